/*
 * A silent button that hands its action on. A press and a release swap textures and start a 0.1
 * second delay, after which ButtonActive is sent on to top_gameObject.
 */
using UnityEngine;

public class spt_Menu_Button_Apply : MonoBehaviour {
	public Texture2D tex_pressed_button, tex_released_button;
	public GameObject top_gameObject;
	
	private float delay_time;

	// Use this for initialization
	void Start () {
		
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
		renderer.material.mainTexture = tex_pressed_button;
	}
	
	// 和Update函数联合起来，实现按下按钮0.1秒才显示文字界面，让UI表现的美观
	public void ButtonUp () {
		delay_time = 0.1f;
	}
	
	// 按下的按钮显示图片复位
	public void ButtonReset () {
		renderer.material.mainTexture = tex_released_button;
	}
	
	// 通知上层对象执行
	public void ButtonActive() {
		// SendMessage requires a receiver by default, so top_gameObject needs a ButtonActive
		// method.
		top_gameObject.SendMessage("ButtonActive");
	}
}
