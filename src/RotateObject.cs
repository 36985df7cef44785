using UnityEngine;

/// <summary>
/// Spins the object around its local Z axis at speed degrees per second. rotateDirection picks the
/// sign.
/// </summary>
public class RotateObject : MonoBehaviour {

	public bool rotateDirection;
	public int speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (rotateDirection)
		{
			transform.Rotate(0f, 0f, speed * Time.deltaTime);
		}
		else
		{
			transform.Rotate(0f, 0f, -speed * Time.deltaTime);
		}
	}
}
