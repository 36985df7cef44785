/*
 * Close button that plays a click sound and shows its pressed texture on press, then 0.1 seconds
 * after release opens next_window if one is assigned and destroys its parent object.
 */
using UnityEngine;

public class spt_Option_close : MonoBehaviour {
	
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public GameObject next_window;
	public AudioClip ds_pressed;
	
	private MenuController mc;
	private float delay_time;
	
	// Use this for initialization
	void Start () {
		// ButtonDown relies on this reference to play the press sound.
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		renderer.material.mainTexture = tex_released_button;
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
		// With no next_window the parent is still destroyed, so the window just closes.
		if(next_window)
		{
			Instantiate(next_window);
		}
		Destroy(transform.parent.gameObject);
	}
}
