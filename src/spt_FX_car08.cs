/*
 * Effect placed 1 left of, 0.6 above and 10 ahead of the player each frame. It calls
 * MainController.ShadowAttack(false) once, about one second after Start, and destroys itself after
 * live_time seconds.
 */
using UnityEngine;

public class spt_FX_car08 : MonoBehaviour {

	// Use this for initialization
	float timer;
	public float live_time;//特效存活时间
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

		// After the first call canSkill is false, so later frames only reposition the effect.
		if(Time.time - timer > 1 && canSkill )
		{
			canSkill = false;
			mainController.ShadowAttack(false);
		}

		Vector3 tempv = MainController.GetPlayer().position;
		tempv.x -= 1;
		tempv.y += 0.6f;
		tempv.z += 10;
		transform.position = tempv;
	}
}
