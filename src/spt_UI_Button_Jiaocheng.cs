/*
 * A tutorial button with the same press, delay and reset pattern. When the delay ends it spawns
 * the loading image, if one is set. It then loads build scene 3 when running on iPhone, and scene
 * 8 otherwise.
 */
using UnityEngine;

public class spt_UI_Button_Jiaocheng : MonoBehaviour {
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public GameObject loading_image;
	
	public AudioClip ds_pressed;
	
	float delay_time;
	
	MenuController mc;
	// Use this for initialization
	void Start () {
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		renderer.material.mainTexture = tex_released_button;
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
		delay_time = 0.2f;
	}
	
	public void ButtonReset() {
		renderer.material.mainTexture = tex_released_button;
	}
	
	public void ButtonActive() {
		// The loading image is optional; if it is unset, only the scene load happens.
		if (loading_image) {
			Instantiate(loading_image);
		}
		
		if(GameDatas.ISRUNNNINGONIPHONE) {
		Application.LoadLevel(3);
		} else {
		Application.LoadLevel(8);
		}
	}
}
