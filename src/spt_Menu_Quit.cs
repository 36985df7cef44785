/*
 * Quits the application. Pressing plays a sound through MenuController and shows the pressed
 * texture, ButtonReset restores the released texture, and Application.Quit is called 0.1 seconds
 * after release.
 */
using UnityEngine;

public class spt_Menu_Quit : MonoBehaviour
{
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public AudioClip ds_pressed;

	private MenuController mc;

	private float delay_time;
	
	// Use this for initialization
	void Start ()
	{
		mc = GameObject.FindWithTag("GameController").GetComponent<MenuController>();
			
		renderer.material.mainTexture = tex_released_button;
		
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
		delay_time = 0.1f;
	}
		
	public void ButtonReset()
	{
		renderer.material.mainTexture = tex_released_button;
	}

	public void ButtonActive()
	{
		// Application.Quit is ignored in the Unity editor, so this only takes effect in a built
		// player.
		Application.Quit();
	}
}
