/*
 * Drives a close button. Pressing plays a sound through MenuController and shows the pressed
 * texture, and ButtonReset restores the released texture. Releasing waits 0.1 seconds and then
 * deactivates the parent object and all its children.
 */
using UnityEngine;

public class spt_Menu_Button_Close : MonoBehaviour
{
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public AudioClip ds_pressed;

	private MenuController mc;
	private spt_Menu_Infomation spt_info;

	private float delay_time;
	
	// Use this for initialization
	void Start ()
	{
		mc = GameObject.FindWithTag("GameController").GetComponent<MenuController>();
		spt_info = transform.parent.gameObject.GetComponent<spt_Menu_Infomation>();
			
		renderer.material.mainTexture = tex_released_button;
		
		delay_time = 0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The timer only runs while it is positive, so ButtonActive fires once per release; a
		// second release during the wait just restarts the 0.1 seconds.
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
		transform.parent.gameObject.SetActiveRecursively(false);
	}
}
