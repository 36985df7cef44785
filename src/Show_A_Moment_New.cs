/*
 * Runs a one-shot timer with no text. When show_time goes below zero and type is 0, it disables
 * cc.collision's BoxCollider, ending the window that NewButton opens. type then resets to -1.
 */
using UnityEngine;
public class Show_A_Moment_New : MonoBehaviour {
	
	[HideInInspector]
	public float show_time;
	[HideInInspector]
	public int type = -1;
	
	private MenuController cc;
	
	// Use this for initialization
	void Start ()
	{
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
			
			if (type == 0)
			{
				cc.collision.GetComponent<BoxCollider>().enabled = false;
			}
			
			type = -1;
		}
	}
}
