/*
 * Keeps the camera at the CameraTarget plus an offset that eases toward the wanted view, adds a
 * timed shake and aims at the target each LateUpdate; SetCamera and the shake methods only set the
 * values it reads.
 */
using UnityEngine;

// On the MainCamera: follows the GameController's CameraTarget.
public class sptCameraFollow : MonoBehaviour
{
	public Vector3 offset_normal = new Vector3(0f, 5f, -12f);
	public Vector3 offset_far = new Vector3(0f, 7f, -17f);	//nitro

	private Transform target;
	private Vector3 offset;
	private Vector3 offset_wanted;

	private float shake_time;
	private float shake_power;

	void Start()
	{
		target = GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>().CameraTarget;
		offset = offset_normal;
		offset_wanted = offset_normal;
	}

	void LateUpdate()
	{
		if(!target)
			return;

		// Closes 3 × deltaTime of the gap each frame, which is a tenth of it per frame at 30
		// frames a second.
		offset = Vector3.Lerp(offset, offset_wanted, 3f * Time.deltaTime);
		Vector3 pos = target.position + offset;

		if(shake_time > 0)
		{
			shake_time -= Time.deltaTime;
			// The shake keeps a fixed size, shake_power, until shake_time runs out.
			pos += new Vector3(Mathf.Sin(shake_time * 80f), Mathf.Cos(shake_time * 70f), 0f) * shake_power;
		}

		transform.position = pos;
		transform.LookAt(target);
	}

	//0 : normal view, 1 : the farther nitro view
	public void SetCamera(int type)
	{
		if(type == 1)
			offset_wanted = offset_far;
		else
			offset_wanted = offset_normal;
	}

	public void ShakeCamera()
	{
		shake_time = 0.3f;
		shake_power = 0.2f;
	}

	public void ShakeCameraThunder()
	{
		shake_time = 0.5f;
		shake_power = 0.5f;
	}
}
