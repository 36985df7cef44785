using UnityEngine;

public class spt_Game_Player_ColorFX : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Removes the effect once its animation has finished.
		if ( !animation.isPlaying ) {
			Destroy(gameObject);
		}
	}
}
