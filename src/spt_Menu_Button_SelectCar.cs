/*
 * Steps the car selection. Pressing plays a sound, and 0.1 seconds after release
 * MenuController.SetCar is told whether this is the right-hand button, so one script serves both
 * directions.
 */
using UnityEngine;

public class spt_Menu_Button_SelectCar : MonoBehaviour
{
	private MenuController mc;

	public bool rightbutton;
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public AudioClip ds_pressed;

	private spt_Menu_CarUnlock spt;

	private float delay_time;
	
	void Start ()
	{
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// delay_time starts at its default of zero, so nothing fires until ButtonUp sets it.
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
		mc.SetCar(rightbutton);
	}
}
