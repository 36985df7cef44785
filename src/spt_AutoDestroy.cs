using UnityEngine;

/// <summary>
/// Floats the object vertically at speed and destroys it after destroy_time seconds.
/// </summary>
public class spt_AutoDestroy : MonoBehaviour {
	
	public float		destroy_time;
	public float		speed;
	
	// Use this for initialization
	void Start () {
		Destroy(gameObject, destroy_time);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position	+= new Vector3( 0.0f, speed*Time.deltaTime, 0.0f );
	}
	
}
