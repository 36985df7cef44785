using UnityEngine;
/// <summary>
/// All behaviour comes from spt_Buttons, which is polled every frame.
/// </summary>
public class spt_UI_Button_Account : spt_Buttons {
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GetInput();
	}
}
