/*
 * Shows the car warning object for three seconds at a time and hides it when the countdown in
 * Update runs out.
 */
using UnityEngine;

public class spt_Menu_CarUnlock : MonoBehaviour
{
	public GameObject car_warning;
	
	private float warning_time;
	private MenuController mc;
	// Use this for initialization
	void Start ()
	{
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(warning_time > 0.0f)
		{
			warning_time -= Time.deltaTime;
			if(warning_time <= 0.0f)
			{
				car_warning.SetActive(false);
			}
		}
	}
	public void Init()
	{
		car_warning.SetActive(false);
	}
	public void ShowWarning()
	{
		car_warning.SetActive(true);
		// Calling this again while the warning is visible restarts the full three seconds.
		warning_time = 3.0f;
	}
}
