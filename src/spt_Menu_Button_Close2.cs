/*
 * A silent close button that swaps between its pressed and released textures and destroys its
 * parent object 0.1 seconds after release.
 */
using UnityEngine;

public class spt_Menu_Button_Close2 : MonoBehaviour
{
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	
	private float delay_time;
	
	// Use this for initialization
	void Start ()
	{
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
		// Destroy removes the parent, and this button with it, at the end of the current frame
		// rather than at once.
		Destroy(transform.parent.gameObject);
	}
}
