using UnityEngine;

public class spt_LoadingImage : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Camera			cameraGUI	= GameObject.FindWithTag("guiCamera").GetComponent<Camera>();
		// Centres the image in the GUI camera view but keeps its own depth.
		transform.position	= cameraGUI.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, transform.position.z));
		
		// Kept across scene loads so it stays visible while the next level loads.
		DontDestroyOnLoad( this );
	}
	
	// Update is called once per frame
	void Update () {
	}
}
