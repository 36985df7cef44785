/*
 * A dialog cancel button. A press plays the click through MenuController and shows the pressed
 * texture, and 0.1 seconds after release ButtonActive destroys the button's parent, closing the
 * dialog.
 */
using UnityEngine;

public class spt_Exit_Cancel : MonoBehaviour {
	public Texture2D tex_pressed_button, tex_released_button;
	public AudioClip ds_pressed;
	
	private float delay_time;
	private MenuController mc;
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
		// Needs a parent. The whole parent hierarchy, this button included, is removed.
		Destroy(transform.parent.gameObject);
	}
}
