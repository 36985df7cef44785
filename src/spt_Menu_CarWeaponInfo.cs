/*
 * Shows the upgrade panel for the weapon of the car in use, reading its level from
 * GameDatas.CAR_WEAPON_LEVEL. Init centres the panel and picks the level and price textures. It
 * enables the unlock or upgrade button only when both coins and diamonds cover the price for the
 * current level. Upgrade spends those amounts, raises the level and calls Init again, so the panel
 * and the gear button's spt_Menu_Button_CarWeapon follow the new level.
 */
using UnityEngine;

public class spt_Menu_CarWeaponInfo : MonoBehaviour
{
	public int[] m_price;
	public int[] m_diamond;

	public GameObject button_upgrade;
	public GameObject ui_price;
	public GameObject ui_level;
	public GameObject ui_maininfo;
	public GameObject ui_text_unlock;
	public Texture2D tex_main;
	public Texture2D[] tex_level;
	public Texture2D[] tex_price;
	public Texture2D tex_upgrade;
	public Texture2D tex_upgrade_dark;
	public Texture2D tex_unlock;
	public Texture2D tex_unlock_dark;
	public GameObject gear_button;
	
	private MenuController mc;
	private spt_Menu_Button_CarWeapon spt;

	// Use this for initialization
	void Start ()
	{
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		ui_maininfo.renderer.material.mainTexture = tex_main;
		Init();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void Init()
	{
		// Centres the panel in scaled units; for example, a 960-pixel-wide screen with a width
		// scale of 2 puts x at 240.
		transform.position = new Vector3(Screen.width/GameDatas.SCREEN_WIDTH_SCALE/2,
				Screen.height/GameDatas.SCREEN_HIEGHT_SCALE/2, transform.position.z);
		// Levels 0 to 3 are handled, and level n uses price index n, so m_price, m_diamond and
		// tex_price need three entries; any other level leaves the textures unchanged.
		switch(GameDatas.CAR_WEAPON_LEVEL[GameDatas.USING_CAR_INDEX])
		{
		case 0: 
			ui_level.renderer.material.mainTexture = tex_level[0];
			ui_price.renderer.material.mainTexture = tex_price[0];
			if(GameDatas.USER_MONEY >= m_price[0] && GameDatas.USER_DIAMOND >= m_diamond[0])
			{
				button_upgrade.renderer.material.mainTexture = tex_unlock;
				button_upgrade.collider.enabled = true;
			}
			else
			{
				button_upgrade.renderer.material.mainTexture = tex_unlock_dark;
				button_upgrade.collider.enabled = false;
			}
			break;
		case 1: 
			ui_level.renderer.material.mainTexture = tex_level[0];
			ui_price.renderer.material.mainTexture = tex_price[1];
			if(GameDatas.USER_MONEY >= m_price[1] && GameDatas.USER_DIAMOND >= m_diamond[1])
			{
				button_upgrade.renderer.material.mainTexture = tex_upgrade;
				button_upgrade.collider.enabled = true;
			}
			else
			{
				button_upgrade.renderer.material.mainTexture = tex_upgrade_dark;
				button_upgrade.collider.enabled = false;
			}
			break;
		case 2: 
			ui_level.renderer.material.mainTexture = tex_level[1];
			ui_price.renderer.material.mainTexture = tex_price[2];
			if(GameDatas.USER_MONEY >= m_price[2] && GameDatas.USER_DIAMOND >= m_diamond[2])
			{
				button_upgrade.renderer.material.mainTexture = tex_upgrade;
				button_upgrade.collider.enabled = true;
			}
			else
			{
				button_upgrade.renderer.material.mainTexture = tex_upgrade_dark;
				button_upgrade.collider.enabled = false;
			}
			break;
		case 3: 
			ui_level.renderer.material.mainTexture = tex_level[2];
			// At the top level there is nothing left to buy, so the price, the unlock text and the
			// button are hidden.
			ui_price.active = false;
			ui_text_unlock.active = false;
			button_upgrade.active = false;
			break;
		}
		if(!spt)
		{
			spt = gear_button.GetComponent<spt_Menu_Button_CarWeapon>();
		}
		spt.Init();
	}
	public void Upgrade()
	{
		if(GameDatas.CAR_WEAPON_LEVEL[GameDatas.USING_CAR_INDEX] < 3)
		{
			// Funds are not checked here; the amounts are the ones Init compared. For example, at
			// level 1 with an m_price[1] of 500, this takes 500 coins and moves the weapon to
			// level 2.
			GameDatas.USER_MONEY -= m_price[GameDatas.CAR_WEAPON_LEVEL[GameDatas.USING_CAR_INDEX]];
			GameDatas.USER_DIAMOND -= m_diamond[GameDatas.CAR_WEAPON_LEVEL[GameDatas.USING_CAR_INDEX]];
			++GameDatas.CAR_WEAPON_LEVEL[GameDatas.USING_CAR_INDEX];
			Init();
		}
	}
}
