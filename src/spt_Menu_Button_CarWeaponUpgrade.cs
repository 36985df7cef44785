/*
 * Handles a press on the weapon upgrade button. Pressing plays a sound through the scene's
 * MenuController, and releasing starts a 0.1-second delay, after which the parent's
 * spt_Menu_CarWeaponInfo performs the upgrade.
 */
using UnityEngine;

public class spt_Menu_Button_CarWeaponUpgrade : MonoBehaviour
{
	public AudioClip ds_pressed;

	private MenuController mc;
	private spt_Menu_CarWeaponInfo spt_info;

	private float delay_time;
	
	// Use this for initialization
	void Start ()
	{
		mc = GameObject.FindWithTag("GameController").GetComponent<MenuController>();
		// The button must sit directly under the object that holds spt_Menu_CarWeaponInfo.
		spt_info = transform.parent.gameObject.GetComponent<spt_Menu_CarWeaponInfo>();
		
		delay_time = 0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(delay_time > 0.0f)
		{
			delay_time -= Time.deltaTime;
			if(delay_time <= 0.0f)
			{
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
		spt_info.Upgrade();
	}
}
