using UnityEngine;

public class UI_HP : MonoBehaviour {

	MainController mc;
	public TextMesh text;
	public TextMesh hptext;
	// Use this for initialization
	void Start () 
	{
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>();
		text.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// hpPercent is the remaining HP percent, truncated. With 30 of 120 HP, hpPercent is 25 and 75 characters
		// of strW are shown. HP above the basic value would make the length negative.
		int hpPercent = (int)(((float)mc.sp.car_real_hp / mc.sp.car_basic_hp) * 100);
		text.text = GameDatas.strW.Substring(0, 100 - hpPercent);

		hptext.text = "生命           " + mc.sp.car_real_hp.ToString() + "/" + mc.sp.car_basic_hp.ToString();
	}
}
