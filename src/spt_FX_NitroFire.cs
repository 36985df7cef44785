using UnityEngine;

public class spt_FX_NitroFire : MonoBehaviour {

	// Use this for initialization
	float time_left;
	void Start () {
		// The fire lives three seconds, then destroys itself.
		time_left = 3.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(time_left>0.0f)
		{
			time_left -= Time.deltaTime;
			if(time_left <= 0.0f)
			{
				Destroy(this.gameObject);
			}
		}
	
	}
}
