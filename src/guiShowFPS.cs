using UnityEngine;

public class guiShowFPS : MonoBehaviour {
	private int fps;
	private int frames;
	private float timeleft;

	// Use this for initialization
	void Start () {
		timeleft = 1.0f;
		frames = 0;
		guiText.material.color = Color.red;
	}
	
	// Update is called once per frame
	void Update () {
		frames ++;
		timeleft -= Time.deltaTime;
		if(timeleft <= 0.0f)
		{
			// Counts frames until a full second of deltaTime has passed, so the shown value is the
			// frame count of the last whole second.
			fps = frames;
			timeleft = 1.0f;
			frames = 0;
		}
		guiText.text = "FPS: " + fps;
	}
}
