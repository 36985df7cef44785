/*
 * Shop entry for one gear type (item_type) on the current car. It shows a lock overlay while that
 * gear's level is 0, a level badge otherwise, and the pressed texture whenever the gear sits in
 * either of the car's two equipped slots. Pressing plays a sound; 0.1 seconds after release it
 * activates purchase_window and re-initialises its spt_Menu_Infomation.
 */
using UnityEngine;

public class spt_UI_Button_Item : MonoBehaviour {
	
	public int item_type;
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public Texture2D tex_lock_button;
	public Texture2D[] tex_lv;
	
	public GameObject item_lock;
	public GameObject purchase_window;
	public GameObject level;
	public AudioClip ds_pressed;
	
	private float delay_time;
	private bool activeted;
	
	private MenuController mc;	
	private spt_Menu_Infomation spt_info;
	
	// Use this for initialization
	void Start () {
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		if(purchase_window)
		{
			spt_info = purchase_window.GetComponent<spt_Menu_Infomation>();
		}
		renderer.material.mainTexture = tex_released_button;
		// Slots 0 and 1 of CAR_EQUIPPED_ITEM for the car at USING_CAR_INDEX are checked; Init and
		// ButtonReset repeat this test so an equipped item stays highlighted after a press.
		if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][0] == item_type
		|| GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][1] == item_type)
		{
			renderer.material.mainTexture = tex_pressed_button;
		}
		activeted = false;
		delay_time = 0.0f;
		
		Init();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(delay_time > 0.0f)
		{
			delay_time -= Time.deltaTime;
			if(delay_time <= 0.0f)
			{
				ButtonActive();
			}
		}
	}
	
	public void Init()
	{
		item_lock.renderer.material.mainTexture = tex_lock_button;
		if(GameDatas.CAR_GEARS_LEVEL[item_type] == 0)
		{
			item_lock.active = true;
		}
		else
		{
			item_lock.active = false;
		}
		
		if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][0] == item_type
		|| GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][1] == item_type)
		{
			renderer.material.mainTexture = tex_pressed_button;
		}
		else
		{
			renderer.material.mainTexture = tex_released_button;
		}
		
		if(GameDatas.CAR_GEARS_LEVEL[item_type] > 0)
		{
			// The badge index is level minus one, so level 1 uses tex_lv[0]; tex_lv needs one
			// entry per level above zero.
			level.renderer.material.mainTexture = tex_lv[GameDatas.CAR_GEARS_LEVEL[item_type]-1];
		}
	}
	
	public void ButtonDown()
	{
		mc.PlaySoundOneShot(ds_pressed);
		renderer.material.mainTexture = tex_pressed_button;
	}
	
	public void ButtonUp()
	{
		delay_time = 0.1f;
	}
	
	public void ButtonReset()
	{
		renderer.material.mainTexture = tex_released_button;
		if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][0] == item_type
		|| GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][1] == item_type)
		{
			renderer.material.mainTexture = tex_pressed_button;
		}
	}
	
	public void ButtonActive()
	{	
		purchase_window.SetActiveRecursively(true);
		// spt_info is only fetched in Start when purchase_window is set, so this call needs
		// purchase_window assigned.
		spt_info.Init();
	}
	
	public void Unlock()
	{
		item_lock.active = false;
	}
}
