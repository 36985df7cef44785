/*
 * A bar that, after SetRechargeTime(t), rises 0.43 and stretches 0.87 along local y over t
 * seconds, but only while the game is in the moving state. When the time runs out it hides itself
 * and shows the glow object. Start records the rest pose that each new recharge resets to.
 */
using UnityEngine;

public class spt_Recharge : MonoBehaviour {
	public Texture2D tex;
	
	float _time;
	float _movespeed;
	float _growspeed;
	
	Vector3 _origin_pos;
	Vector3 _origin_scale;
	
	public GameObject glow;
	// Use this for initialization
	void Start () {
		renderer.material.mainTexture = tex;
		_origin_scale = transform.localScale;
		_origin_pos = transform.localPosition;
		this.gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown only advances in the moving state, so any other state freezes the bar
		// where it is.
		if (_time > 0 && MainController.GAMESTATE == MainController.GAMESTATE_MOVING) {
			transform.localPosition += new Vector3(0, _movespeed * Time.deltaTime, 0);
			transform.localScale += new Vector3(0, _growspeed * Time.deltaTime, 0);
			_time -= Time.deltaTime;
			if (_time < 0) {
				this.gameObject.active = false;
				glow.SetActive(true);
			}
		}
	}
	
	public void SetRechargeTime(float time) {
		// With time 2, the bar moves 0.215 and grows 0.435 per second.
		_movespeed = .43f / time;
		_growspeed = .87f / time;
		transform.localPosition = _origin_pos;
		transform.localScale = _origin_scale;
		_time = time;
	}
}
