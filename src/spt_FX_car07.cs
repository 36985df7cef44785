using UnityEngine;

public class spt_FX_car07 : MonoBehaviour {

	// Use this for initialization
	public float live_time;//特效存活时间
	MainController mainController;

	private bool canSkill = true;
	void Start () {
		mainController = GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>();
		// The effect destroys itself after live_time seconds and tracks the player position until
		// then.
		Destroy(this.gameObject, live_time);
	}

	// Update is called once per frame
	void Update () {
		
		// Copies the player position every frame so the effect stays on the car.
		transform.position = MainController.GetPlayer().position;
	}
}
