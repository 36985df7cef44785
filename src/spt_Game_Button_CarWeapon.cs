/*
 * Weapon button. A click inside its rectangle, measured in the GUI camera's world space, uses the
 * thunder skill through MainController, or starts a lightning purchase when no lightning remains.
 */
using UnityEngine;

public class spt_Game_Button_CarWeapon : MonoBehaviour {

	// Use this for initialization
	public Texture2D weaponicon;
	public Texture2D weaponicon_dark;
	public GameObject glow;

	MainController mc;
	spt_PlayerGame sp;
	Vector3 button_position;

	void Start () {
		mc = GameObject.FindWithTag("GameController").GetComponent("MainController") as MainController;
		sp = MainController.GetPlayer().GetComponent("spt_PlayerGame") as spt_PlayerGame;
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			Vector2 location = mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			// The hit test treats lossyScale as the button's full width and height, centred on its
			// position.
			if(location.x > (transform.position.x - transform.lossyScale.x/2.0f))
			if(location.x < (transform.position.x + transform.lossyScale.x/2.0f))
			if(location.y > (transform.position.y - transform.lossyScale.y/2.0f))
			if(location.y < (transform.position.y + transform.lossyScale.y/2.0f))
			{
						// Clicks are ignored while the player is flying or while the game state is
						// 0, 2 or 3, and 3 is the state the pause button sets.
						if(sp.isflying||MainController.GAMESTATE == 0||MainController.GAMESTATE == 2 || MainController.GAMESTATE == 3)
						return;
							//当雷电数量小于0时，购买雷电
							if(GameDatas.lightning_num <= 0)
							{
								// The check is <= 0, so a zero or negative count leads to the
								// purchase and the skill is not used.
								PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Lightning);
								return;
							}
						mc.UseCarSkillThunder();
				}
		}
		
	}
}
