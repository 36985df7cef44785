/*
 * On each left click, maps the pointer through the GUI camera and, if it lies inside this object's
 * scaled box, either hides the revive panel and ends the game (type 0) or requests a revive
 * purchase (type 1).
 */
using UnityEngine;

public class Button_fuhuo : MonoBehaviour {

	private GameObject holding_button = null;
	public GameObject fuhuoObject;
	private MainController mc;
	public int type ;
	private int temptype;
	public AudioClip ds_pressed;
	
	void Start ()
	{
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>();
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 dn = mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			if(dn.x > transform.position.x - transform.lossyScale.x/2)
			if(dn.x < transform.position.x + transform.lossyScale.x/2)
			if(dn.y > transform.position.y - transform.lossyScale.y/2)
			if(dn.y < transform.position.y + transform.lossyScale.y/2)
			{
				if(type == 0){
    				fuhuoObject.SetActive(false);
					mc.PlaySoundOneShot(ds_pressed);
	    			mc.GameOver();
				}else if(type == 1){//点击支付按钮 
					PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Fuhuo);				
				}
			}
			// Runs on every click, whether or not the pointer was inside the box, and sends
			// ButtonDown to any hit collider tagged Button.
			RaycastHit hit;
			Ray ray = new Ray(dn,Vector3.forward);
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.tag == "Button")
				{
					holding_button = hit.collider.gameObject;
					holding_button.SendMessage("ButtonDown");
				}
			}
		}		
	}
}
