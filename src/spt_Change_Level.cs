using UnityEngine;

public class spt_Change_Level : MonoBehaviour {
	
	AsyncOperation	async;
	
	// Use this for initialization
	void Start () {
		// Loads scene index 1 at once on start.
		Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
