using UnityEngine;
public class spt_UI_Button_Start : spt_Buttons {
		
	// Use this for initialization
	void Start () {
		// Until training is finished, the start button is removed.
		if (!GameDatas.IS_FINISHED_TRAINING) {
			Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		GetInput();
	}
	
	public override void HitMe() {
	// Saves before loading scene 2 so the data is written before the menu goes away.
	GameDatas.SaveFile();
	Application.LoadLevel(2);
	}
}
