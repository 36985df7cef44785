/*
 * Menu button that shows its pressed texture on ButtonDown and, 0.1 seconds after ButtonUp, spawns
 * the about prefab and destroys its parent object.
 */
using UnityEngine;

public class spt_Option_About : MonoBehaviour {

	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public GameObject pre_about;
	
	private float delay_time;
	
	// Use this for initialization
	void Start () {
		renderer.material.mainTexture = tex_released_button;
		delay_time = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Zero means idle; the countdown fires ButtonActive once, on the first frame it drops to
		// or below zero.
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
		Instantiate(pre_about);
		Destroy(transform.parent.gameObject);
	}
}
