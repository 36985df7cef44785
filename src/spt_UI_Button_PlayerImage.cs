/*
 * Button that, 0.1 seconds after release, spawns the player image prefab, but only when CAR_LOCK
 * for the car at USING_CAR_INDEX equals 1.
 */
using UnityEngine;

public class spt_UI_Button_PlayerImage : MonoBehaviour {
	
	public GameObject pre_playerimage;
	
	private float delay_time;
	
	// Use this for initialization
	void Start () {
		delay_time = 0.0f;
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
	}
	
	public void ButtonDown()
	{
	}
	
	/// <summary>
	/// Only release has an effect here; ButtonDown and ButtonReset do nothing.
	/// </summary>
	public void ButtonUp()
	{
		delay_time = 0.1f;
	}
	
	public void ButtonReset()
	{
	}
	
	public void ButtonActive()
	{	
		if(GameDatas.CAR_LOCK[GameDatas.USING_CAR_INDEX] == 1)
		{
			Instantiate(pre_playerimage);
		}
	}
}
