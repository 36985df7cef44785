/*
 * Slides the item bar between its starting height and y = 0. OpenBar refreshes every item,
 * equipped-item and car weapon button, then sets a speed and state 1; CloseBar sets a speed and
 * state 2. Update moves the bar each frame and returns to state 0 on arrival. Calls made while the
 * bar is moving are ignored.
 */
using UnityEngine;

public class spt_Menu_ItemBar : MonoBehaviour
{
	private int state;
	private Vector3 origin_pos;
	private Vector3 target_pos;
	private float move_speed;
	public GameObject[] button_item;
	public GameObject button_carweapon;
	public GameObject[] button_equipeditem;
	// Use this for initialization
	void Start ()
	{
		state = 0;
		
		origin_pos = transform.position;
		// Opening assumes the bar starts below y = 0; if it starts at or above that height, state
		// 1 ends on the first frame without moving.
		target_pos = new Vector3(origin_pos.x, 0, origin_pos.z);
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch(state)
		{
		case 1:
			if(transform.position.y < target_pos.y)
			{
				transform.position += new Vector3(0.0f, move_speed*Time.deltaTime, 0.0f);
				// A step that overshoots is snapped back to the exact target before the bar goes
				// idle.
				if(transform.position.y > target_pos.y)
				{
					transform.position = target_pos;
					state = 0;
				}
			}
			else
			{
				state = 0;
			}
			break;
		case 2:
			if(transform.position.y > origin_pos.y)
			{
				transform.position -= new Vector3(0.0f, move_speed*Time.deltaTime, 0.0f);
				if(transform.position.y < origin_pos.y)
				{
					transform.position = origin_pos;
					state = 0;
				}
			}
			else
			{
				state = 0;
			}
			break;
		}
	}
	public void Init()
	{
		for(int i=0; i < button_item.Length; ++i)
		{
			// Empty array entries are skipped, but every filled entry must carry the expected
			// script.
			if(button_item[i])
			{
				spt_UI_Button_Item spt = button_item[i].GetComponent<spt_UI_Button_Item>();
				spt.Init();
			}
		}
		
		for(int i=0; i < button_equipeditem.Length; ++i)
		{
			if(button_equipeditem[i])
			{
				spt_UI_Button_ItemIcon spt = button_equipeditem[i].GetComponent<spt_UI_Button_ItemIcon>();
				spt.Init();
			}
		}
		
		if(button_carweapon)
		{
			spt_Menu_Button_CarWeapon spt = button_carweapon.GetComponent<spt_Menu_Button_CarWeapon>();
			spt.Init();
		}
	}
	
	public void OpenBar(float duration)
	{
		if(state == 0)
		{
			Init();
			// The speed covers the remaining distance in duration seconds; for example, 240 units over
			// 0.5 s gives 480 per second. duration must not be zero.
			move_speed = (target_pos.y - transform.position.y) / duration;
			state = 1;
		}
	}
	public void CloseBar(float duration)
	{
		if(state == 0)
		{
			move_speed = (transform.position.y - origin_pos.y) / duration;
			state = 2;
		}
	}
}
