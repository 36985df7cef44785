/*
 * Steps through a dialogue. Init sets the character, background and first talk textures. Each
 * release, after 0.1 seconds, shows the next page of tex_talk, or destroys the parent object once
 * the last page has been shown.
 */
using UnityEngine;

public class spt_Menu_UnlockTalk : MonoBehaviour
{
	public GameObject ui_text;
	public GameObject ui_char1;
	public GameObject ui_char2;
	public GameObject ui_bg;
	public Texture2D tex_char1;
	public Texture2D tex_char2;
	public Texture2D tex_bg;
	public Texture2D[] tex_talk;

	private int c_talk_index;
	
	private float delay_time;
	private bool activeted;
	// Use this for initialization
	void Start ()
	{
		Init();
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
	public void Init()
	{
		if(tex_char1 && ui_char1)
		{
			ui_char1.renderer.material.mainTexture = tex_char1;
		}
		if(tex_char2 && ui_char2)
		{
			ui_char2.renderer.material.mainTexture = tex_char2;
		}
		// Init reads tex_talk[0], so the array must hold at least one entry.
		if(tex_talk[0] && ui_text)
		{
			ui_text.renderer.material.mainTexture = tex_talk[0];
		}
		if(tex_bg && ui_bg)
		{
			ui_bg.renderer.material.mainTexture = tex_bg;
		}
		c_talk_index = 0;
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
		// With three pages, the first two releases show pages 1 and 2, and the third removes the
		// dialogue.
		if(c_talk_index < tex_talk.Length-1)
		{
			++c_talk_index;
			if(tex_talk[c_talk_index])
			{
				ui_text.renderer.material.mainTexture = tex_talk[c_talk_index];
			}
		}
		else
		{
			Destroy(transform.parent.gameObject);
		}
	}
}
