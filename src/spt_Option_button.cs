/*
 * Toggle button for music or sound that, every frame, shows tex[0] when the GameDatas setting
 * matches the state it selects and tex[1] otherwise. Releasing it arms a 0.1-second delay, after
 * which ButtonActive writes the setting into GameDatas and, for music, starts or stops the
 * MenuController's music player.
 */
using UnityEngine;

public class spt_Option_button : MonoBehaviour {
	
	public enum button_type
	{
		music_on,
		music_off,
		sound_on,
		sound_off,
	}
	public button_type type;
	public Texture2D[] tex;
	MenuController mc;
	
	private float delay_time;
	
	// Use this for initialization
	void Start () {
		delay_time = 0.0f;
		mc = GameObject.FindWithTag ("GameController").GetComponent<MenuController> ();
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
		
		// The texture is read from GameDatas every frame, so an on/off pair stays in sync when
		// either is pressed; for example music_off shows tex[0] only while PLAY_MUSIC is false.
		switch(type)
		{
		case button_type.music_on:
			if(GameDatas.PLAY_MUSIC)
			{
				renderer.material.mainTexture = tex[0];
			}
			else
			{
				renderer.material.mainTexture = tex[1];
			}
			break;
		case button_type.music_off:
			if(GameDatas.PLAY_MUSIC)
			{
				renderer.material.mainTexture = tex[1];
			}
			else
			{
				renderer.material.mainTexture = tex[0];
			}
			break;
		case button_type.sound_on:
			if(GameDatas.PLAY_SOUND)
			{
				renderer.material.mainTexture = tex[0];
			}
			else
			{
				renderer.material.mainTexture = tex[1];
			}
			break;
		case button_type.sound_off:
			if(GameDatas.PLAY_SOUND)
			{
				renderer.material.mainTexture = tex[1];
			}
			else
			{
				renderer.material.mainTexture = tex[0];
			}
			break;
		}
	}
	
	public void ButtonDown()
	{
	}
	
	public void ButtonUp()
	{
		delay_time = 0.1f;
	}
	
	public void ButtonReset()
	{
	}
	
	public void ButtonActive()
	{	
		switch(type)
		{
		case button_type.music_on:
			GameDatas.PLAY_MUSIC = true;
			// Playback is only changed when a MenuController was found in Start.
			if(mc)
			{
				mc.music_player.audio.Play ();
			}
			break;
		case button_type.music_off:
			GameDatas.PLAY_MUSIC = false;
			if(mc)
			{
				mc.music_player.audio.Stop ();
			}
			break;
		case button_type.sound_on:
			GameDatas.PLAY_SOUND = true;
			break;
		case button_type.sound_off:
			GameDatas.PLAY_SOUND = false;
			break;
		}
	}
}
