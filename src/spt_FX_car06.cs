/*
 * Effect that sits 0.3 above the player every frame. About 0.15 seconds after it starts, it
 * triggers the dash skill once through MainController.UseCarSkillDash(2), and it destroys itself
 * after live_time seconds.
 */
using UnityEngine;

public class spt_FX_car06 : MonoBehaviour {

	// Use this for initialization
	public float live_time;//特效存活时间
	public int live_dis;//移动距离
	float timer;//记时器
	MainController mainController;

	private bool canSkill = true;
	void Start () {
		timer += Time.time;
		mainController = GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>();
		transform.Rotate(new Vector3(270, 0.100004f, 0));
		Destroy(this.gameObject, live_time);
	}

	// Update is called once per frame
	void Update () {

		// timer holds Time.time from Start, and canSkill limits the skill call to one.
		if(Time.time - timer > 0.15f && canSkill)
		{
			canSkill = false;
			mainController.UseCarSkillDash(2);
		}
		Vector3 tempv = MainController.GetPlayer().position;
		tempv.y += 0.3f;
		transform.position = tempv;
	}
}
