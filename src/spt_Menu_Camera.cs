/*
 * Orbits the camera around the vertical axis through the world origin, keeping its starting
 * horizontal distance and height and always looking at the player. Dragging inside a fixed screen
 * rectangle adds to the spin speed. After release, the speed eases back to rotate_speed_origin at
 * 2 units per second each second.
 */
using UnityEngine;

public class spt_Menu_Camera : MonoBehaviour {
	public Transform player;

	public float rotate_speed;
	public float rotate_speed_max;
	public float rotate_speed_min;
	public float rotate_speed_origin;
	
	private Vector2 prev_touch;
	
	float radius;
	float angle;
	float hight;
	
	bool _move_camera;
	// Use this for initialization
	void Start () {
		if (player) {
			transform.LookAt(player);
		} else {
			player = GameObject.FindGameObjectWithTag("Player").transform;
		}
		// The orbit radius is the horizontal distance from the world origin, not from the player;
		// a start position of (3, y, 4) gives a radius of 5.
		radius = Mathf.Sqrt(transform.position.x * transform.position.x + transform.position.z * transform.position.z);
		hight = transform.position.y;
		// The angle starts at 0, so on the first frame the camera jumps to the +x side of the
		// orbit whatever its placed angle was.
		angle = 0;
		_move_camera = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!player) {
			player = GameObject.FindGameObjectWithTag("Player").transform;
		}
		// The drag rectangle is given in reference pixels and scaled by the GameDatas screen
		// factors, so it covers the same part of any screen.
		if (Input.GetMouseButtonDown(0) &&
			Input.mousePosition.x > 100 * GameDatas.SCREEN_WIDTH_SCALE &&
			Input.mousePosition.x < 860 * GameDatas.SCREEN_WIDTH_SCALE &&
			Input.mousePosition.y > 230 * GameDatas.SCREEN_HIEGHT_SCALE &&
			Input.mousePosition.y < 540 * GameDatas.SCREEN_HIEGHT_SCALE) {
				prev_touch = Input.mousePosition;
				_move_camera = true;
		} else if (Input.GetMouseButtonUp(0)) {
			_move_camera = false;
		}
		
		if (_move_camera) {
			// When the drag direction reverses, the speed is zeroed first so the new drag does not
			// have to cancel the spin already built up.
			if(prev_touch.x > Input.mousePosition.x && rotate_speed < 0 ||
			   prev_touch.x < Input.mousePosition.x && rotate_speed > 0) {
				rotate_speed = 0;
			}
			// Dragging left by 100 pixels adds 1 radian per second; dragging right subtracts.
			rotate_speed += (prev_touch.x - Input.mousePosition.x) / 100f;
			prev_touch = Input.mousePosition;
		} else {
			if(rotate_speed > rotate_speed_origin) {
				rotate_speed -= 2 * Time.deltaTime;
				if (rotate_speed < rotate_speed_origin) {
					rotate_speed = rotate_speed_origin;
				}
			} else if (rotate_speed < rotate_speed_origin) {
				rotate_speed += 2 * Time.deltaTime;
				if (rotate_speed > rotate_speed_origin) {
					rotate_speed = rotate_speed_origin;
				}
			}
		}
		// Cos and Sin take radians, so rotate_speed is in radians per second.
		angle += rotate_speed * Time.deltaTime;
		Vector2 home = new Vector2(radius * Mathf.Cos(angle), radius * Mathf.Sin(angle));
		transform.position = new Vector3(home.x, hight, home.y);
		transform.LookAt(player);
	}
}
