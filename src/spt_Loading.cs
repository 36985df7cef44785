using UnityEngine;

public class spt_Loading : MonoBehaviour {
	
	public Texture2D[]		tex;
	
	float					timercount;
	int						counter;
	
	// Use this for initialization
	void Start () {
		timercount		= 0.0f;
		counter			= 0;
	}
	
	// Update is called once per frame
	void Update () {
		timercount -= Time.deltaTime;
		if ( timercount < 0.0f ) {
			// Shows the next frame every 0.05 s; tex must hold at least 12 frames.
			timercount	= 0.05f;
			renderer.material.mainTexture	= tex[ counter ];
			
			counter ++;
			if ( counter >= 12 ) {
				counter	= 0;
			}
		}
	}
}
