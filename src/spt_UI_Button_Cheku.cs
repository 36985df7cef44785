/*
 * A garage button: ButtonDown plays the press sound and shows the pressed texture. ButtonUp starts
 * a 0.2 second delay, after which Update hides the main GUI and shows the garage GUI. ButtonReset
 * restores the released texture.
 */
using UnityEngine;

public class spt_UI_Button_Cheku : MonoBehaviour {
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	
	public AudioClip ds_pressed;
	
	public Camera camera3d;
	public GameObject GUI_Main;
	public GameObject GUI_Garage; 
	
	float delay_time;
	
	MenuController mc;
	// Use this for initialization
	void Start () {
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		
		delay_time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(delay_time > 0) {
			delay_time -= Time.deltaTime;
			if (delay_time <= 0) {
				ButtonActive();
			}
		}
	}
	
	public void ButtonDown() {
		mc.PlaySoundOneShot(ds_pressed);
		renderer.material.mainTexture = tex_pressed_button;
	}
	
	public void ButtonUp() {
		// The delay lets the press sound and texture be seen before the menus swap.
		delay_time = 0.2f;
	}
	
	public void ButtonReset() {
		renderer.material.mainTexture = tex_released_button;
	}
	
	public void ButtonActive() {
		GUI_Main.SetActive(false);
		GUI_Garage.SetActive(true);
	}
}
