/*
 * Quit button: pressing plays a sound and swaps to the pressed texture, and releasing starts a 0.1
 * second delay, after which game data is saved and the application quits.
 */
using UnityEngine;
public class spt_UI_Button_QuitGame : MonoBehaviour {
	public Texture2D tex_pressed_button;	
	public Texture2D tex_released_button;
	
	public AudioClip ds_pressed;
	
	MenuController mc;		
	
	spt_Menu_Infomation spt_info;
	
	float delay_time;
	
	void Start () {
		mc = GameObject.FindWithTag("GameController").GetComponent<MenuController>();		
		spt_info = this.transform.parent.gameObject.GetComponent<spt_Menu_Infomation>();		
		
		this.renderer.material.mainTexture = tex_released_button;
		
		delay_time = 0.0f;
	}
	
	void Update(){
		// A zero delay means no release is pending; the countdown calls ButtonActive once, on the
		// frame it reaches zero.
		if (delay_time > 0.0f) {
			delay_time -= Time.deltaTime;
			if(delay_time <= 0.0f){
				ButtonActive ();
			}	
		}
	}
	
	public void ButtonDown(){
		mc.PlaySoundOneShot(ds_pressed);
		
		this.renderer.material.mainTexture = tex_pressed_button;
	}
	
	public void ButtonUp(){
		delay_time = 0.1f;		
	}
	
	public void ButtonReset(){
		this.renderer.material.mainTexture = tex_released_button;			
	}
	
	public void ButtonActive(){
		GameDatas.SaveFile();						
		Application.Quit();
	}	
}
