/*
 * Menu button that plays ds_pressed on ButtonDown. Starting 0.1 s after ButtonUp, it calls Upgrade
 * on the parent's spt_Menu_Infomation and then re-initializes that panel's gear_button, leaving
 * the panel active. ButtonDown and ButtonUp are not called in this class.
 */
using UnityEngine;

public class spt_Menu_Button_Upgrade : MonoBehaviour {
	
	public Texture2D	tex_pressed_button;
	public Texture2D	tex_released_button;
	public AudioClip	ds_pressed;
	
	MenuController		mc;
	
	spt_Menu_Infomation		spt_info;
	
	float				delay_time;
	
	// Use this for initialization
	void Start () {
		mc		= GameObject.FindWithTag("GameController").GetComponent<MenuController>();
		// The spt_Menu_Infomation must be on the direct parent, because ButtonActive uses it
		// without a check.
		spt_info	= transform.parent.gameObject.GetComponent<spt_Menu_Infomation>();
		
		delay_time	= 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if ( delay_time > 0.0f ) {
			delay_time -= Time.deltaTime;
			if ( delay_time <= 0.0f ) {
				ButtonActive();
			}
		}
	}
	
	public void ButtonDown() 
	{
		mc.PlaySoundOneShot(ds_pressed);
	}
	
	public void ButtonUp() 
	{
		delay_time = 0.1f;
	}
	
	public void ButtonReset()
	{
	}
	
	public void ButtonActive()
	{
		// Upgrade runs before Init is called on gear_button's spt_UI_Button_Item.
		spt_info.Upgrade();
		spt_UI_Button_Item	spt_button	= spt_info.gear_button.GetComponent<spt_UI_Button_Item>(); 
		spt_button.Init();
	}
}
