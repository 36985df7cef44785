/*
 * Shows a floating number. SetValue paints each decimal digit onto up to five digit quads and
 * starts the lifetime. Update then lifts the object and destroys it when the lifetime runs out.
 * Over the whole lifetime it rises 80 units on the GUI layer and 6 units on other layers.
 */
using UnityEngine;

public class spt_Money_Get : MonoBehaviour {
	public GameObject num0;
	public GameObject num1;
	public GameObject num2;
	public GameObject num3;
	public GameObject num4;
	public Texture2D[] tex_num;
	public float life_time;
	public GameObject addsign;
	public Texture2D tex_add;
	float life_left;
	float speed;
	// Use this for initialization
	void Start () {
		addsign.renderer.material.mainTexture = tex_add;
		if (this.gameObject.layer == LayerMask.NameToLayer("GUI")) {
			// With life_time 2, the speed is 40 units per second on the GUI layer.
			speed = 80 / life_time;
		} else {
			speed = 6 / life_time;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// life_left is 0 until SetValue runs, so nothing moves or dies before then.
		if (life_left > 0) {
			transform.Translate(Vector3.up * speed * Time.deltaTime);
			life_left-=Time.deltaTime;
			if(life_left < 0) {
				Destroy(this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// The leading digit always goes on num4 and the following digits go on num3 downward; unused
	/// low slots are hidden. For 345, num4 shows 3, num3 shows 4, num2 shows 5, and num1 and num0
	/// are hidden. For 100000 or more no branch matches, so the digits keep their current textures
	/// but the lifetime still starts.
	/// </summary>
	public void SetValue(int val) {
		if (val > 9999 && val < 100000) {
			num4.renderer.material.mainTexture = tex_num[(val/10000)];
			num3.renderer.material.mainTexture = tex_num[((val % 10000)/1000)];
			num2.renderer.material.mainTexture = tex_num[((val % 1000)/100)];
			num1.renderer.material.mainTexture = tex_num[((val % 100)/10)];
			num0.renderer.material.mainTexture = tex_num[(val % 10)];
		} else if (val > 999 && val < 10000) {
			num0.active = false;
			num4.renderer.material.mainTexture = tex_num[(val/1000)];
			num3.renderer.material.mainTexture = tex_num[((val % 1000)/100)];
			num2.renderer.material.mainTexture = tex_num[((val % 100)/10)];
			num1.renderer.material.mainTexture = tex_num[(val % 10)];
		} else if (val > 99 && val < 1000) {
			num0.active = false;
			num1.active = false;
			num4.renderer.material.mainTexture = tex_num[(val/100)];
			num3.renderer.material.mainTexture = tex_num[((val % 100)/10)];
			num2.renderer.material.mainTexture = tex_num[(val % 10)];
		} else if (val > 9 && val < 100) {
			num0.active = false;
			num1.active = false;
			num2.active = false;
			num4.renderer.material.mainTexture = tex_num[(val/10)];
			num3.renderer.material.mainTexture = tex_num[(val % 10)];
		} else if (val < 10) {
			num0.active = false;
			num1.active = false;
			num2.active = false;
			num3.active = false;
			num4.renderer.material.mainTexture = tex_num[(val)];
		}
		// Setting life_left above 0 is what lets Update start moving the number.
		life_left = life_time;
	}
}
