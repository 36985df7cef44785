using UnityEngine;

public class spt_UI_NewRecord : MonoBehaviour {
	public float scale_speed_X;
	public float scale_speed_Y;
	float tt;
	float xx;
	float yy;
	// Use this for initialization
	void Start () {
		xx = scale_speed_X;
		yy = scale_speed_Y;
		tt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		tt += Time.deltaTime;
		transform.localScale += new Vector3(xx * Time.deltaTime, yy * Time.deltaTime, 0);
		// Growth direction flips every second, so the scale pulses back and forth.
		if(tt > 1) {
			xx = -xx;
			yy = -yy;
			tt = 0;
		}
	}
}
