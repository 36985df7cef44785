/*
 * Shows a timed message: other code sets the TextMesh text and show_time, and Update counts
 * show_time down. When it goes below zero, Update clears the text, and for type 0 it also opens
 * the add-gold panel and disables the collision box. It then resets type to -1. A show_time of
 * exactly 0 triggers nothing.
 */
using UnityEngine;

public class Show_A_Moment : MonoBehaviour {
	
	[HideInInspector]
	public float show_time;
	[HideInInspector]
	public int type = -1;
	
	private MenuController cc;
	
	// Use this for initialization
	void Start ()
	{
		GetComponent<TextMesh>().text = string.Empty;
		cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
	}

	void Update ()
	{
		if (show_time > 0f)
		{
			show_time -= Time.deltaTime;
		}
		else if (show_time < 0f)
		{
			show_time = 0f;
			
			GetComponent<TextMesh>().text = string.Empty;
			
			if (type == 0)
			{
				cc.fx_jinbi.SetActive(true);
				cc.GUI_AddGold.SetActive(true);
				cc.collision.GetComponent<BoxCollider>().enabled = false;
			}
			
			type = -1;
		}
	}
}
