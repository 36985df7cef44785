using UnityEngine;

public class spt_UI_Button_Temp : MonoBehaviour {
	public GameObject window;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each call flips the window's visibility.
	/// </summary>
	public void HitButton() {
		if (window.active) {
			window.active = false;
		} else {
			window.active = true;
		}
	}
}
