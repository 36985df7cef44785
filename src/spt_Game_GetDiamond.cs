/*
 * Moves the object in a straight line for life_time seconds toward the point the player will reach
 * by then, then destroys it.
 */
using UnityEngine;

public class spt_Game_GetDiamond : MonoBehaviour {
	
	public float		life_time;
	Transform			player;
	
	float				sx;
	float				sy;
	float				sz;
	
	// Use this for initialization
	void Start () {
		player	= GameObject.FindWithTag("Player").transform;
		
		spt_PlayerGame	spt_p	= player.GetComponent<spt_PlayerGame>();
		// The target z is advanced by speed_real / 3600 × life_time; for example, speed_real 3600
		// and life_time 0.5 put the target 0.5 units ahead of the player.
		Vector3	target_point	= new Vector3(player.position.x, player.position.y, player.position.z+spt_p.speed_real/3600.0f*life_time);
		
		// Per-second velocity that covers the offset in exactly life_time seconds.
		sx	= (target_point.x-transform.position.x)/life_time;
		sy	= (target_point.y-transform.position.y)/life_time;
		sz	= (target_point.z-transform.position.z)/life_time;
	}
	
	// Update is called once per frame
	void Update () {
		if ( life_time > 0.0f ) {
			transform.position	+= new Vector3(sx*Time.deltaTime, sy*Time.deltaTime, sz*Time.deltaTime);
			life_time -= Time.deltaTime;
			
			if ( life_time < 0.0f ) {
				Destroy(gameObject);
			}
		}
	}
}
