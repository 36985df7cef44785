/*
 * Shows the weapon and weapon level of the car in use, and opens that car's weapon upgrade window
 * when tapped. A press only plays the click. After the 0.1 second release delay, ButtonActive
 * activates the matching purchase_window and refreshes it through its spt_Menu_CarWeaponInfo.
 */
using UnityEngine;

public class spt_Menu_Button_CarWeapon : MonoBehaviour {
	public Texture2D[] tex_carweapon;
	public GameObject[] purchase_window;
	
	private float delay_time;
	private bool activeted;
	
	private MenuController mc;
	private spt_Menu_CarWeaponInfo spt_info;
	
	public GameObject level;
	public Texture2D[] tex_lv;
	
	public AudioClip ds_pressed;
	
	// Use this for initialization
	void Start () {
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		activeted = false;
		delay_time = 0;
		
		Init();
	}
	
	// Update is called once per frame
	void Update () {
		if(delay_time > 0) {
			delay_time -= Time.deltaTime;
			if(delay_time <= 0) {
				ButtonActive();
			}
		}
	}
	
	// 按钮的触发事件
	public void Init() {	// 初始化
		renderer.material.mainTexture = tex_carweapon[GameDatas.USING_CAR_INDEX];
		// tex_lv is read at level minus one, so level 1 uses tex_lv[0].
		level.renderer.material.mainTexture = tex_lv[GameDatas.CAR_WEAPON_LEVEL[GameDatas.USING_CAR_INDEX]-1];
	}
	
	
	// 当按钮按下的时候触发这个动作， 播放出声音
	public void  ButtonDown () {
		mc.PlaySoundOneShot(ds_pressed);
	}
	
	// 当鼠标抬起的时候触发这个动作， 设置一个0.1秒的延迟，让ButtonActive显示出来。
		public void ButtonUp () {
		delay_time = 0.1f;
	}
	
	/// <summary>
	/// Left empty because this button has no pressed texture to restore.
	/// </summary>
	public void ButtonReset () {
	}
	
	// 执行到这里的时候，会在已有的TOP按钮上面显示一个界面出来。就是升级武器的界面。
	public void ButtonActive() {
		// SetActiveRecursively turns on every child as well, and Init then refreshes the window's
		// contents.
		purchase_window[GameDatas.USING_CAR_INDEX].SetActiveRecursively(true);	// 显示升级武器的界面
		spt_info = purchase_window[GameDatas.USING_CAR_INDEX].GetComponent<spt_Menu_CarWeaponInfo>();
		spt_info.Init();	// 初始化界面的显示
	}
}
