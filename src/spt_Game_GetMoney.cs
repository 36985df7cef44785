using UnityEngine;

public class spt_Game_GetMoney : MonoBehaviour {
	public float	Destroy_Time;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if ( Destroy_Time > 0.0f ) {
			Destroy_Time	-= Time.deltaTime;
			// Layer 8 moves 50 times faster; the speed rises as Destroy_Time falls toward zero.
			if ( gameObject.layer == 8 ) {
				transform.Translate(-Vector3.up*Time.deltaTime*(50.0f/Destroy_Time));
			} else {
				transform.Translate(-Vector3.up*Time.deltaTime*(1.0f/Destroy_Time));
			}
			
			if ( Destroy_Time < 0.0f ) {
				Destroy(gameObject);
			}
		}
	}
}
