/*
 * Shop button that plays a click sound and shows its pressed texture on press, then 0.1 seconds
 * after release spawns sub_window if one is assigned.
 */
using UnityEngine;

public class spt_UI_Button_Shop : MonoBehaviour {
	
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public GameObject sub_window;
	public AudioClip ds_pressed;
	
	private float delay_time;
	private MenuController mc;
	
	// Use this for initialization
	void Start () {
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		delay_time = 0.0f;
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
		// Nothing is destroyed here, so sub_window opens over the current menu, which stays in
		// place.
		if(sub_window)
		{
			Instantiate(sub_window);
		}
	}
}
