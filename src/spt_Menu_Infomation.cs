/*
 * Shows the panel for one car gear, chosen by m_index into GameDatas.CAR_GEARS_LEVEL, with an
 * unlock/upgrade button and an equip button for the car in use. Init centres the panel and sets
 * every texture and collider from three things: the gear's level, the player's coins and diamonds,
 * and the car's two equip slots in GameDatas.CAR_EQUIPPED_ITEM. Upgrade spends the price for the
 * current level, tells the gear button to unlock on the first purchase, raises the level, saves,
 * and calls Init to redraw.
 */
using UnityEngine;

public class spt_Menu_Infomation : MonoBehaviour
{
	/// <summary>
	/// This is the index of the gear in CAR_GEARS_LEVEL, and the value an equip slot holds while
	/// this gear is equipped.
	/// </summary>
	public int m_index;
	public int[] m_price;
	public int[] m_diamond;

	public GameObject button_equip;
	public GameObject button_upgrade;
	public GameObject ui_price;
	public GameObject ui_level;
	public GameObject ui_maininfo;
	public GameObject ui_text_unlock;
	public GameObject unlock_or_upgrade;
	public Texture2D tex_main;
	public Texture2D[] tex_level;
	public Texture2D[] tex_price;
	public Texture2D tex_unlock;
	public Texture2D tex_unlock_dark;
	public Texture2D tex_equip;
	public Texture2D tex_equip_dark;
	public Texture2D tex_unequip;
	public Texture2D tex_upgrade;
	public Texture2D tex_upgrade_dark;
	public Texture2D[] tex_up;

	public GameObject gear_button;
	private bool equipted;
	
	private MenuController mc;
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
		transform.position = new Vector3(Screen.width/GameDatas.SCREEN_WIDTH_SCALE/2,
				Screen.height/GameDatas.SCREEN_HIEGHT_SCALE/2, transform.position.z);
		// Level 0 is locked, 1 and 2 can be upgraded, and 3 is the maximum; level n reads price
		// index n, and any other value changes nothing.
		switch(GameDatas.CAR_GEARS_LEVEL[m_index])
		{
		case 0: 
			ui_level.renderer.material.mainTexture = tex_level[0];
			ui_price.renderer.material.mainTexture = tex_price[0];
			if(button_equip)
			{
				// A locked gear cannot be equipped, so its equip button is hidden.
				button_equip.active = false;
			}
			if(unlock_or_upgrade)
			{
				unlock_or_upgrade.renderer.material.mainTexture = tex_up[0];
			}
			// Both currencies must cover the price; with 800 coins against an m_price[0] of 1000,
			// the unlock button goes dark and its collider is turned off.
			if(GameDatas.USER_MONEY >= m_price[0] && GameDatas.USER_DIAMOND >= m_diamond[0])
			{
				button_upgrade.renderer.material.mainTexture = tex_unlock;
				button_upgrade.collider.enabled = true;
				if(button_equip && tex_equip_dark)
				{
					button_equip.renderer.material.mainTexture = tex_equip_dark;
					button_equip.collider.enabled = false;
				}
			}
			else
			{
				button_upgrade.renderer.material.mainTexture = tex_unlock_dark;
				button_upgrade.collider.enabled = false;
				if(button_equip && tex_equip_dark)
				{
					button_equip.renderer.material.mainTexture = tex_equip_dark;
					button_equip.collider.enabled = false;
				}
			}
			break;
		case 1: 
			ui_level.renderer.material.mainTexture = tex_level[0];
			ui_price.renderer.material.mainTexture = tex_price[1];
			if(button_equip)
			{
				button_equip.active = true;
			}
			if(unlock_or_upgrade)
			{
				unlock_or_upgrade.renderer.material.mainTexture = tex_up[1];
			}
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
			// The car has two equip slots; if either one holds m_index, the button offers unequip.
			if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][0] == m_index ||
				GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][1] == m_index)
			{
				if(button_equip)
				{
					button_equip.renderer.material.mainTexture = tex_unequip;
					equipted = true;
					button_equip.collider.enabled = true;
				}
			}
			else
			{
				if(button_equip)
				{
					// A slot holding 0 counts as free. If a slot is free, the equip button is
					// live; if both slots hold other gears, it is dark and disabled.
					if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][0] == 0 ||
						GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][1] == 0)
					{
						button_equip.renderer.material.mainTexture = tex_equip;
						equipted = false;
						button_equip.collider.enabled = true;
					}
					else
					{
						button_equip.renderer.material.mainTexture = tex_equip_dark;
						equipted = false;
						button_equip.collider.enabled = false;
					}
				}
			}
			break;
		case 2: 
			// From here tex_level lags the level by one: level 1 used entry 0, level 2 uses entry
			// 1, and level 3 uses entry 2.
			ui_level.renderer.material.mainTexture = tex_level[1];
			ui_price.renderer.material.mainTexture = tex_price[2];
			if(button_equip)
			{
				button_equip.active = true;
			}
			if(unlock_or_upgrade)
			{
				unlock_or_upgrade.renderer.material.mainTexture = tex_up[1];
			}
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
			if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][0] == m_index ||
				GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][1] == m_index)
			{
				if(button_equip)
				{
				button_equip.renderer.material.mainTexture = tex_unequip;
				equipted = true;
					button_equip.collider.enabled = true;
				}
			}
			else
			{
				if(button_equip)
				{
					if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][0] == 0 ||
						GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][1] == 0)
					{
						button_equip.renderer.material.mainTexture = tex_equip;
						equipted = false;
						button_equip.collider.enabled = true;
					}
					else
					{
						button_equip.renderer.material.mainTexture = tex_equip_dark;
						equipted = false;
						button_equip.collider.enabled = false;
					}
				}
			}
			break;
		case 3: 
			ui_level.renderer.material.mainTexture = tex_level[2];
			// At the top level the price, unlock text, upgrade button and its label are hidden,
			// but equip handling stays the same as for levels 1 and 2.
			ui_price.active = false;
			ui_text_unlock.active = false;
			if(button_equip)
			{
				button_equip.active = true;
			}
			button_upgrade.active = false;
			if(unlock_or_upgrade)
			{
				unlock_or_upgrade.active = false;
			}
			if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][0] == m_index ||
				GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][1] == m_index)
			{
				if(button_equip)
				{
				button_equip.renderer.material.mainTexture = tex_unequip;
					equipted = true;
					button_equip.collider.enabled = true;
				}
			}
			else
			{
				if(button_equip)
				{
					if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][0] == 0 ||
						GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][1] == 0)
					{
						button_equip.renderer.material.mainTexture = tex_equip;
						equipted = false;
						button_equip.collider.enabled = true;
					}
					else
					{
						button_equip.renderer.material.mainTexture = tex_equip_dark;
						equipted = false;
						button_equip.collider.enabled = false;
					}
				}
			}
			break;
		}
	}
	public void Upgrade()
	{
		// Funds are not checked here; the amounts taken are the ones Init compared.
		if(GameDatas.CAR_GEARS_LEVEL[m_index] < 3)
		{
			GameDatas.USER_MONEY -= m_price[GameDatas.CAR_GEARS_LEVEL[m_index]];
			GameDatas.USER_DIAMOND -= m_diamond[GameDatas.CAR_GEARS_LEVEL[m_index]];
			// This is checked before the increment, so Unlock is sent only on the purchase that
			// takes the gear from level 0 to 1. SendMessage calls an Unlock method on the gear
			// button's components.
			if(GameDatas.CAR_GEARS_LEVEL[m_index] == 0)
			{
				gear_button.SendMessage("Unlock");
			}
			++GameDatas.CAR_GEARS_LEVEL[m_index];
			// The save runs before Init, so the stored data already holds the new level and
			// balances. For example, at level 0 with 1500 coins and an m_price[0] of 1000, it
			// records 500 coins and level 1.
			GameDatas.SaveFile();
			Init();
		}
	}
}
