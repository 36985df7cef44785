/*
 * Pulses the scale: it grows at the set speeds, then reverses each second, so the size swings
 * between its start and one second's growth.
 */
using UnityEngine;

public class spt_UI_NewRecord : MonoBehaviour {
	public float scale_speed_X;
	public float scale_speed_Y;
	float flip_timer;
	float speed_x;
	float speed_y;
	// Use this for initialization
	void Start () {
		speed_x = scale_speed_X;
		speed_y = scale_speed_Y;
		flip_timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		flip_timer += Time.deltaTime;
		transform.localScale += new Vector3(speed_x * Time.deltaTime, speed_y * Time.deltaTime, 0);
		// The timer is reset to 0 rather than reduced by 1, so any overshoot is dropped.
		if(flip_timer > 1) {
			speed_x = -speed_x;
			speed_y = -speed_y;
			flip_timer = 0;
		}
	}
}
