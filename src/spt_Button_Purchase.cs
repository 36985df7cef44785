/*
 * A store button driven by PurchaseController's messages. A press plays the click and shows the
 * pressed texture, and 0.1 seconds after release ButtonActive requests the product named by a
 * fixed prefix plus item_id, but only when kkk is set. Start caches the Purchase component and
 * hides the purchasing object until then.
 */
using UnityEngine;

public class spt_Button_Purchase : MonoBehaviour {
	public string item_id;
	public int purchase_type;	// 0: power 1: money  2:noads
	public int purchase_value;
	
	public bool kkk;
	
	public Texture2D tex_pressed_button, tex_released_button;
	
	public AudioClip ds_pressed;
	private PurchaseController mc;
	
	private float delay_time;
	
	private Purchase purchase;
	public GameObject purchasing;
	public GameObject cancelObject;

	// Use this for initialization
	void Start () {
		mc = GameObject.Find("PurchaseController").GetComponent<PurchaseController>();
		renderer.material.mainTexture = tex_released_button;
		delay_time = 0;
		
		if(purchasing) {
			purchase = purchasing.GetComponent<Purchase>();
			purchasing.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(delay_time > 0) {
			delay_time -= Time.deltaTime;
			if(delay_time <= 0) {
				ButtonActive();
			}
		}
	}
	
	
	// 按钮的触发事件
	public void  ButtonDown () {
		mc.PlaySoundOneShot(ds_pressed);
		renderer.material.mainTexture = tex_pressed_button;
	}
	
	// 和Update函数联合起来，实现按下按钮0.1秒才执行，让UI表现的美观
	public void ButtonUp () {
		delay_time = 0.1f;
	}
	
	// 按下的按钮显示图片复位
	public void ButtonReset () {
		renderer.material.mainTexture = tex_released_button;
	}
	
	// 发起购买
	public void ButtonActive() {
		string itemid = "com.Jalrerix.bbracing."+item_id;
		if(kkk)
		{
			purchasing.SetActive(true);
			// Destroy only takes effect at the end of the frame, so the PurchaseItem call below
			// still runs.
			Destroy(transform.gameObject);
			Destroy(cancelObject);
		purchase.PurchaseItem(itemid);
		return;
		}
	}
}
