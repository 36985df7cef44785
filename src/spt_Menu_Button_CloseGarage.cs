/*
 * Leaves the garage screen. Pressing plays a sound and shows the pressed texture, and 0.2 seconds
 * after release the garage GUI is hidden and the main GUI is shown.
 */
using UnityEngine;

public class spt_Menu_Button_CloseGarage : MonoBehaviour
{
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public AudioClip ds_pressed;
	public Camera camera3d;
	public GameObject GUI_Main;
	public GameObject GUI_Garage;

	private float delay_time;

	private MenuController mc;

	// Use this for initialization
	void Start ()
	{
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
	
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
		renderer.material.mainTexture = tex_pressed_button;
	}
		
	public void ButtonUp()
	{
		// This button waits 0.2 seconds before acting, twice the delay the other menu buttons use.
		delay_time = 0.2f;
	}
		
	public void ButtonReset()
	{
		renderer.material.mainTexture = tex_released_button;
	}

	public void ButtonActive()
	{
		// Both GUI roots come from inspector fields; neither is looked up at run time.
		GUI_Garage.SetActive(false);
		GUI_Main.SetActive(true);
	}
}
