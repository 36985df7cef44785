using UnityEngine;

/// <summary>
/// Main button bar that slides down to y = -240 and back up to its starting position.
/// </summary>
public class spt_Menu_MainButtonsBar: MonoBehaviour
{
	private int state;
	private Vector3 origin_pos;
	private Vector3 target_pos;
	private float move_speed;

	// Use this for initialization
	void Start ()
	{
		state = 0;
		
		// The closed position sits at a fixed y of -240, and the open position is wherever the bar
		// starts.
		origin_pos = new Vector3(transform.position.x, -240, transform.position.z);
		target_pos = transform.position;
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
	
	public void OpenBar(float duration)
	{
		if(state == 0)
		{
			// The bar reaches its goal in about duration seconds; moves requested while it is moving are
			// ignored.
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
