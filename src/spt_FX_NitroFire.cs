using UnityEngine;

public class spt_FX_NitroFire : MonoBehaviour {

	// Use this for initialization
	float tt;
	void Start () {
		// The fire lives three seconds, then destroys itself.
		tt = 3.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(tt>0.0f)
		{
			tt -= Time.deltaTime;
			if(tt <= 0.0f)
			{
				Destroy(this.gameObject);
			}
		}
	
	}
}
