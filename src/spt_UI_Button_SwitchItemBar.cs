using UnityEngine;
public class spt_UI_Button_SwitchItemBar : spt_Buttons {
		public GameObject a_buttons;
		public GameObject b_buttons;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GetInput();
	}
	
	public override void HitMe() {
		// Acts only while a_buttons is hidden: it shows a and hides b, and never switches back.
		if(!a_buttons.active) {
		a_buttons.SetActiveRecursively(true);
		b_buttons.SetActiveRecursively(false);
		}
	}
}
