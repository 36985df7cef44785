using UnityEngine;

public class spt_FX_NPCDebuff : MonoBehaviour {
	public float rotate_speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Spins around the vertical axis at rotate_speed degrees per second.
		transform.Rotate(Vector3.up*rotate_speed*Time.deltaTime);
	
	}
}
