using UnityEngine;

public class spt_FX_Thunder : MonoBehaviour {

	// Use this for initialization
	float tt;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		tt += Time.deltaTime;
		// The effect removes itself two seconds after it starts.
		if(tt>2.0f)
		{
			GameObject.Destroy(this.gameObject);
		}
	}
}
