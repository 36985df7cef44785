/*
 * A menu button that opens a window. ButtonDown plays the click through the scene's MenuController
 * and shows the pressed texture. ButtonUp starts a 0.1 second countdown, and when it runs out
 * Update calls ButtonActive, which instantiates sub_window if one is set.
 */
using UnityEngine;

public class spt_Button_GamerCenter : MonoBehaviour {
	
	public GameObject sub_window;
	
	public AudioClip ds_pressed;
		
	public Texture2D tex_pressed_button, tex_released_button;
	
	
	private float delay_time;
	private MenuController mc;

	// Use this for initialization
	void Start () {
		renderer.material.mainTexture = tex_released_button;
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		delay_time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(delay_time > 0) {
			delay_time -= Time.deltaTime;
			if(delay_time <= 0) {
				ButtonActive();
			}
		}
	}
	
	
	// 按钮的触发事件
	public void  ButtonDown () {
		mc.PlaySoundOneShot(ds_pressed);
		renderer.material.mainTexture = tex_pressed_button;
		
	}
	
	public void ButtonUp () {
		delay_time = 0.1f;
	}
	
	public void ButtonReset () {
		renderer.material.mainTexture = tex_released_button;
	}
	
	public void ButtonActive() {
		if(sub_window) {
			Instantiate(sub_window);
		}
	}
}
