using UnityEngine;

public class spt_FX_Thunder : MonoBehaviour {

	// Use this for initialization
	float timer;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// The effect removes itself two seconds after it starts.
		if(timer>2.0f)
		{
			GameObject.Destroy(this.gameObject);
		}
	}
}
