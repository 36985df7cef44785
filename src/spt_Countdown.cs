using UnityEngine;

public class spt_Countdown : MonoBehaviour {
	
	public Texture2D[]		tex;
	
	float					tt;
	int						index;
	
	// Use this for initialization
	void Start () {
		// Counts down from tex[3] to tex[0], one image per second, so tex needs at least four
		// entries.
		index	= 3;
		tt		= 1.0f;
		
		renderer.material.mainTexture	= tex[ index ];
	}
	
	// Update is called once per frame
	void Update () {
		if ( tt > 0.0f ) {
			tt -= Time.deltaTime;
			if ( tt < 0.0f ) {
				index --;
				if ( index < 0 ) {
					Destroy(gameObject);
					return;
				}
				renderer.material.mainTexture	= tex[ index ];
				
				// Gameplay starts when the last image appears; the object is removed one second
				// later.
				if ( index == 0 ) {
					MainController.GAMESTATE	= MainController.GAMESTATE_MOVING;
				}
				
				tt		= 1.0f;
			}
		}
	}
}
