/*
 * Rescales and moves the object in proportion to the screen, treating authored values as laid out
 * for 960 by 640; at 1920 wide, an x of 480 becomes 960.
 */
using UnityEngine;

public class spt_AdjustPosAndSize : MonoBehaviour {
	public bool adjust_size = true;
	public bool adjust_pos  = true;
	void Start () {
		if(adjust_size) this.transform.localScale = new Vector3(this.transform.localScale.x / 960 * Screen.width, this.transform.localScale.y / 640 * Screen.height, this.transform.localScale.z);
		if(adjust_pos ) this.transform.position = new Vector3(this.transform.position.x / 960 * Screen.width, this.transform.position.y / 640 * Screen.height, this.transform.position.z);
	}
}
