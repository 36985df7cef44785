using UnityEngine;

/// <summary>
/// Clears the purchase confirmation text when released.
/// </summary>
public class spt_Menu_Button_CloseText : MonoBehaviour
{
	GameObject payConfirmInfo;

	// Use this for initialization
	void Start ()
	{
		payConfirmInfo = GameObject.Find("GUI_Text_Pay");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void ButtonUp()
	{
		// The text object is looked up by name and may be absent, so it is checked before use.
		if(payConfirmInfo)
		{
			payConfirmInfo.GetComponent<GUIText>().text = string.Empty;
		}
	}
}
