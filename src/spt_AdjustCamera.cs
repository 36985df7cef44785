using UnityEngine;

/// <summary>
/// Has no behaviour. Its Start and Update methods are empty.
/// </summary>
public class spt_AdjustCamera : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
