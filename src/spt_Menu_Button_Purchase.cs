/*
 * Opens a purchase confirmation. Pressing plays a sound through the PurchaseController object and
 * shows the pressed texture. 0.1 seconds after release, payConfirm spawns the confirmation prefab
 * and writes this button's instructInfo into the GUI_Text_Pay label.
 */
using UnityEngine;

public class spt_Menu_Button_Purchase : MonoBehaviour
{
	public static string[] payConfirmInstruction = new string[]{"确认花费2元购买50宝石吗？",
		"确认花费2元购买10万金币吗？",
			"购买200宝石，只需6元！确认吗？",
				"购买200万金币，只需6元！确认吗？"};

	public string instructInfo;
	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public AudioClip ds_pressed;
	public GameObject payConfirmObject;

	private float delay_time;
	private PurchaseController mc;
	private GameObject payConfirmInfo;
	
	// Use this for initialization
	void Start ()
	{
		mc = GameObject.Find("PurchaseController").GetComponent<PurchaseController>();
	
		renderer.material.mainTexture = tex_released_button;
		
		delay_time = 0.0f;
		// This object is looked up once by name; if it does not exist at Start, later
		// confirmations still spawn but no text is written.
		payConfirmInfo = GameObject.Find("GUI_Text_Pay");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(delay_time > 0.0f)
		{
			delay_time -= Time.deltaTime;
			if(delay_time <= 0.0f)
			{
				payConfirm();
			}
		}
	}
	
	public void ButtonDown()
	{
		if(tex_pressed_button)
		{
			renderer.material.mainTexture = tex_pressed_button;
		}
		mc.PlaySoundOneShot(ds_pressed);
	}
		
	public void ButtonUp()
	{
		delay_time = 0.1f;
	}
		
	public void ButtonReset()
	{
		if(tex_released_button)
		{
			renderer.material.mainTexture = tex_released_button;
		}
	}

	public void payConfirm()
	{
		Instantiate(payConfirmObject);
		if(payConfirmInfo)
		{
			// Font size scales with screen width: a 1280-pixel screen gives 38.4, which is
			// truncated to 38.
			payConfirmInfo.GetComponent<GUIText>().fontSize = (int)(Screen.width*0.03);
			payConfirmInfo.GetComponent<GUIText>().text = instructInfo;
		}
	}
	public void ButtonActive()
	{
	}
}
