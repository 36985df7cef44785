using UnityEngine;

/// <summary>
/// Centres the object in view of the camera tagged guiCamera once at Start, keeping its own z as
/// the depth.
/// </summary>
public class spt_AdjustPosition : MonoBehaviour {
	

	Camera guiCamera;
	
	// Use this for initialization
	void Start () 
	{
		guiCamera  = GameObject.FindWithTag("guiCamera").GetComponent<Camera>();
				
		// If a tagged object exists without a Camera, the position is left unchanged. If no object
		// has the tag, the GetComponent call throws first.
		if (guiCamera)
		{
			this.transform.position = guiCamera.ScreenToWorldPoint
				(new Vector3(Screen.width / 2, Screen.height / 2, transform.position.z));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
