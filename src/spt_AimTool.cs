/*
 * Animates a set of arrow objects around an aim point through three states: an idle pulse (0), a
 * converge move after a lock-on (1) and a return move after the target is gone (2). Start records
 * each arrow's local start position, picks per-type destination positions, and derives move speeds
 * so each arrow covers its path in action_time; pulse speeds are a tenth of those. LockOnTarget
 * begins the converge move from state 0. When that move ends, big_image (if set) replaces the
 * arrows, and 0.25 s later DestroyedTarget sends the arrows back, after which Update restores
 * normal textures and returns to state 0.
 */
using UnityEngine;

public class spt_AimTool : MonoBehaviour {
	/// <summary>
	/// Selects the arrow layout: type01 and type02 move four arrows (indices 0 to 3), while type03
	/// moves three (indices 0 to 2).
	/// </summary>
	public enum aim_tool_types
	{
		type01			= 0,
		type02			= 1,
		type03			= 2,
	}
	
	public aim_tool_types	type;
	/// <summary>
	/// At most four entries, because pos_origin_ and pos_target_ are allocated with four slots and
	/// every loop runs over arrows.Length.
	/// </summary>
	public GameObject[]		arrows;
	
	/// <summary>
	/// Both texture arrays need at least two entries: element 0 goes to renderer material 0 and
	/// element 1 to material 1, so each arrow and big_image need two materials.
	/// </summary>
	public Texture2D[]		tex_lockon;
	public Texture2D[]		tex_normal;
	
	/// <summary>
	/// Duration in seconds of both the converge and the return move; it divides the distances in
	/// Start, so it must be above zero.
	/// </summary>
	public float			action_time;
	/// <summary>
	/// Optional; when assigned it is hidden at start and shown in place of the arrows from the end
	/// of the converge move until DestroyedTarget.
	/// </summary>
	public GameObject		big_image;
	
	/// <summary>
	/// 0 = idle pulse, 1 = converging on a locked target, 2 = returning to the start positions.
	/// </summary>
	int		state_;
	
	/// <summary>
	/// Local start positions captured in Start; LockOnTarget and the end of the return move snap
	/// the arrows back to these.
	/// </summary>
	Vector3[]		pos_origin_;
	/// <summary>
	/// Where each arrow ends the converge move; set once in Start from the chosen layout.
	/// </summary>
	Vector3[]		pos_target_;
	
	/// <summary>
	/// Seconds left in the current state 1 or state 2 move; once it goes negative the move stops
	/// advancing.
	/// </summary>
	float		move_time_;
	/// <summary>
	/// Units per second, chosen so the full path takes action_time.
	/// </summary>
	float		move_speed_X_;
	float		move_speed_Y_;
	
	float		pulse_speed_X_;
	float		pulse_speed_Y_;
	
	/// <summary>
	/// False while pulsing inward toward the targets, true while drifting back out to the origins.
	/// </summary>
	bool		pulse_out_;
	
	/// <summary>
	/// Set to 0.25 s when the converge move ends; when it drops below zero, Update calls
	/// DestroyedTarget.
	/// </summary>
	float		release_delay_;
	
	// Use this for initialization
	void Start () {
		state_		= 0;
		pos_origin_	= new Vector3[4];
		pos_target_	= new Vector3[4];
		for ( int i = 0; i < arrows.Length; i ++ ) {
			pos_origin_[i]	= arrows[i].transform.localPosition;
			
			arrows[i].renderer.materials[ 0 ].mainTexture	= tex_normal[ 0 ];
			arrows[i].renderer.materials[ 1 ].mainTexture	= tex_normal[ 1 ];
		}
		// type01: arrows 0 and 1 trade places horizontally and arrows 2 and 3 vertically, so each
		// speed is the gap within a pair divided by action_time. For example, x positions -40 and
		// 40 with action_time 0.5 give move_speed_X_ = 80 / 0.5 = 160.
		if ( type == aim_tool_types.type01 ) {
			pos_target_[0]	= pos_origin_[1];
			pos_target_[1]	= pos_origin_[0];
			pos_target_[2]	= pos_origin_[3];
			pos_target_[3]	= pos_origin_[2];
			
			move_speed_X_	= (Mathf.Abs(arrows[0].transform.localPosition.x-arrows[1].transform.localPosition.x))/action_time;
			move_speed_Y_	= (Mathf.Abs(arrows[2].transform.localPosition.y-arrows[3].transform.localPosition.y))/action_time;
		} else if ( type == aim_tool_types.type02 ) {
			pos_target_[0]	= pos_origin_[3];
			pos_target_[1]	= pos_origin_[2];
			pos_target_[2]	= pos_origin_[1];
			pos_target_[3]	= pos_origin_[0];
			
			move_speed_X_	= (Mathf.Abs(arrows[0].transform.localPosition.x-arrows[1].transform.localPosition.x))/action_time;
			move_speed_Y_	= (Mathf.Abs(arrows[0].transform.localPosition.y-arrows[2].transform.localPosition.y))/action_time;
		} else if ( type == aim_tool_types.type03 ) {
			pos_target_[0]	= new Vector3(pos_origin_[0].x, pos_origin_[1].y, pos_origin_[0].z);
			pos_target_[1]	= pos_origin_[2];
			pos_target_[2]	= pos_origin_[1];
			
			move_speed_X_	= (Mathf.Abs(arrows[1].transform.localPosition.x-arrows[2].transform.localPosition.x))/action_time;
			move_speed_Y_	= (Mathf.Abs(arrows[0].transform.localPosition.y-arrows[1].transform.localPosition.y))/action_time;
		}
		// The idle pulse runs at a tenth of the converge speed.
		pulse_speed_X_ = move_speed_X_*0.1f;
		pulse_speed_Y_ = move_speed_Y_*0.1f;
		pulse_out_ = false;
		if ( big_image ) {
			big_image.active = false;
			big_image.renderer.materials[ 0 ].mainTexture	= tex_lockon[ 0 ];
			big_image.renderer.materials[ 1 ].mainTexture	= tex_lockon[ 1 ];
		}
	}
	
	// Update is called once per frame
	void Update () {
		if ( release_delay_ > 0.0f ) {
			release_delay_ -= Time.deltaTime;
			if ( release_delay_ < 0.0f ) {
				DestroyedTarget();
			}
		}
		
		// Idle pulse: the arrows drift toward their targets until the watched arrow's x drops
		// below 75% of its origin x, then drift back until it passes the origin again. For
		// example, an origin x of 100 turns back at 75.
		if ( state_ == 0 ) {
			if ( !pulse_out_ ) {
				if ( type == aim_tool_types.type01 ) {
					arrows[0].transform.localPosition	+= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[3].transform.localPosition	-= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					
					if ( arrows[1].transform.localPosition.x < pos_origin_[1].x*0.75f ) {
						pulse_out_ = true;
					}
				} else if ( type == aim_tool_types.type02 ) {
					arrows[0].transform.localPosition	+= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[0].transform.localPosition	-= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[3].transform.localPosition	-= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[3].transform.localPosition	+= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					
					if ( arrows[1].transform.localPosition.x < pos_origin_[1].x*0.75f ) {
						pulse_out_ = true;
					}
				} else if ( type == aim_tool_types.type03 ) {
					arrows[0].transform.localPosition	-= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					
					// type03 watches arrow 2 instead of arrow 1.
					if ( arrows[2].transform.localPosition.x < pos_origin_[2].x*0.75f ) {
						pulse_out_ = true;
					}
				}
			} else {
				if ( type == aim_tool_types.type01 ) {
					arrows[0].transform.localPosition	-= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[3].transform.localPosition	+= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					
					if ( arrows[1].transform.localPosition.x > pos_origin_[1].x ) {
						pulse_out_ = false;
					}
				} else if ( type == aim_tool_types.type02 ) {
					arrows[0].transform.localPosition	-= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[0].transform.localPosition	+= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[3].transform.localPosition	+= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[3].transform.localPosition	-= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					
					if ( arrows[1].transform.localPosition.x > pos_origin_[1].x ) {
						pulse_out_ = false;
					}
				} else if ( type == aim_tool_types.type03 ) {
					arrows[0].transform.localPosition	+= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(pulse_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(0.0f, pulse_speed_Y_*Time.deltaTime, 0.0f);
					
					if ( arrows[2].transform.localPosition.x > pos_origin_[2].x ) {
						pulse_out_ = false;
					}
				}
			}
		} else if ( state_ == 1 ) {
			// Converge: same directions as the inward pulse, but at full move speed for
			// action_time seconds.
			if ( move_time_ > 0.0f ) {
				move_time_ -= Time.deltaTime;
				
				if ( type == aim_tool_types.type01 ) {
					arrows[0].transform.localPosition	+= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[3].transform.localPosition	-= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
				} else if ( type == aim_tool_types.type02 ) {
					arrows[0].transform.localPosition	+= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[0].transform.localPosition	-= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[3].transform.localPosition	-= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[3].transform.localPosition	+= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
				} else if ( type == aim_tool_types.type03 ) {
					arrows[0].transform.localPosition	-= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
				}
				
				// The last frame overshoots slightly, so positions are snapped exactly onto
				// pos_target_. The arrows are hidden only when big_image exists to replace them.
				if ( move_time_ < 0.0f ) {
					for ( int i = 0; i < arrows.Length; i ++ ) {
						arrows[i].transform.localPosition	= pos_target_[i];
						
						if ( big_image ) {
							arrows[i].active = false;
						}
					}
					if ( big_image ) {
						big_image.active = true;
					}
					release_delay_	= 0.25f;
				}
			}
		} else if ( state_ == 2 ) {
			// Return move: the reverse of state 1, again lasting action_time.
			if ( move_time_ > 0.0f ) {
				move_time_ -= Time.deltaTime;
				
				if ( type == aim_tool_types.type01 ) {
					arrows[0].transform.localPosition	-= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[3].transform.localPosition	+= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
				} else if ( type == aim_tool_types.type02 ) {
					arrows[0].transform.localPosition	-= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[0].transform.localPosition	+= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	+= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[3].transform.localPosition	+= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[3].transform.localPosition	-= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
				} else if ( type == aim_tool_types.type03 ) {
					arrows[0].transform.localPosition	+= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[1].transform.localPosition	-= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
					arrows[2].transform.localPosition	+= new Vector3(move_speed_X_*Time.deltaTime, 0.0f, 0.0f);
					arrows[2].transform.localPosition	-= new Vector3(0.0f, move_speed_Y_*Time.deltaTime, 0.0f);
				}
				
				// Snap back to the origins, restore the normal textures and resume the pulse from
				// its inward phase.
				if ( move_time_ < 0.0f ) {
					for ( int i = 0; i < arrows.Length; i ++ ) {
						arrows[i].transform.localPosition	= pos_origin_[i];
						
						arrows[i].renderer.materials[ 0 ].mainTexture	= tex_normal[ 0 ];
						arrows[i].renderer.materials[ 1 ].mainTexture	= tex_normal[ 1 ];
					}
					state_	= 0;
					pulse_out_ = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Ignored unless idle. Snapping to pos_origin_ first removes any pulse offset, so the
	/// fixed-speed, fixed-time move ends exactly on pos_target_. Only type01 switches the arrows to
	/// the lock-on textures.
	/// </summary>
	public void LockOnTarget()
	{
		if ( state_ == 0 ) {
			for ( int i = 0; i < arrows.Length; i ++ ) {
				if ( type == aim_tool_types.type01 ) {
					arrows[i].renderer.materials[ 0 ].mainTexture	= tex_lockon[ 0 ];
					arrows[i].renderer.materials[ 1 ].mainTexture	= tex_lockon[ 1 ];
				}
				arrows[i].transform.localPosition	= pos_origin_[i];
			}
			state_		= 1;
			move_time_			= action_time;
		}
	}
	
	/// <summary>
	/// Starts the return move from wherever the arrows are. Update calls it 0.25 s after the
	/// converge ends; it does not check state_. When big_image is set, it re-shows the arrows and
	/// hides big_image.
	/// </summary>
	public void DestroyedTarget()
	{
		state_		= 2;
		move_time_			= action_time;
		if ( big_image ) {
			for ( int i = 0; i < arrows.Length; i ++ ) {
				arrows[i].active = true;
			}
			big_image.active = false;
		}
	}
}
