/*
 * Shows the tex images from index 3 down to 0, one per second, then destroys itself. Switching to
 * index 0 sets MainController.GAMESTATE to GAMESTATE_MOVING.
 */
using UnityEngine;

public class spt_Countdown : MonoBehaviour {
	
	/// <summary>
	/// Needs at least four textures, since index 3 is shown first.
	/// </summary>
	public Texture2D[]		tex;
	
	float					time_left;
	int						index;
	
	// Use this for initialization
	void Start () {
		index	= 3;
		time_left		= 1.0f;
		
		renderer.material.mainTexture	= tex[ index ];
	}
	
	// Update is called once per frame
	void Update () {
		if ( time_left > 0.0f ) {
			time_left -= Time.deltaTime;
			if ( time_left < 0.0f ) {
				index --;
				if ( index < 0 ) {
					Destroy(gameObject);
					return;
				}
				renderer.material.mainTexture	= tex[ index ];
				
				if ( index == 0 ) {
					MainController.GAMESTATE	= MainController.GAMESTATE_MOVING;
				}
				
				time_left		= 1.0f;
			}
		}
	}
}
