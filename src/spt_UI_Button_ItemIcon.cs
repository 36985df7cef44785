/*
 * Icon for one of the current car's equipped-item slots (item_index). SetGear stores an item type
 * in the slot, swaps in its texture and plays a shrink from scale 2 to 1; pressing the icon plays
 * a sound and, 0.1 seconds after release, clears the slot to 0. The texture for a type is
 * tex_item[type - 2], so stored types start at 2, and tex_item[0] is also shown for a cleared
 * slot.
 */
using UnityEngine;

public class spt_UI_Button_ItemIcon : MonoBehaviour {
	
	public int item_index;
	public Texture2D[] tex_item;
	public GameObject item_show;
	public AudioClip ds_pressed;
	
	private MenuController mc;
	private float delay_time;
	private bool set_new_item;
	
	// Use this for initialization
	void Start () {
		delay_time = 0.0f;
		set_new_item = false;
		ResetImage();
		mc = GameObject.FindWithTag("GameController").GetComponent<MenuController>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(delay_time > 0.0f)
		{
			delay_time -= Time.deltaTime;
			if(delay_time <= 0.0f)
			{
				ButtonActive();
			}
		}
		
		if(set_new_item)
		{
			// Shrinks by 2 units per second, so from scale 2 it reaches 1 in about half a second;
			// the scale is then snapped to exactly 1 and the animation ends.
			item_show.transform.localScale -= new Vector3(2,2,2) * Time.deltaTime;
		
			if(item_show.transform.localScale.x < 1 &&
			   item_show.transform.localScale.x < 1 &&
			   item_show.transform.localScale.x < 1)
			{
				item_show.transform.localScale = new Vector3(1,1,1);
				set_new_item = false;
			}
		}
	}
	
	public void Init()
	{
		// A value of 0 marks an empty slot, hidden by setting alpha to 0 rather than by
		// deactivating the object.
		if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][item_index] == 0)
		{
			item_show.renderer.material.color = new Color(item_show.renderer.material.color.r
														 ,item_show.renderer.material.color.g
														 ,item_show.renderer.material.color.b
														 ,0);
		}
		else
		{
			item_show.renderer.material.color = new Color(item_show.renderer.material.color.r
														 ,item_show.renderer.material.color.g
														 ,item_show.renderer.material.color.b
														 ,1);
			item_show.renderer.material.mainTexture = tex_item[GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][item_index]-2];
		}
	}
	
	public void ButtonDown()
	{
		mc.PlaySoundOneShot(ds_pressed);
	}
	
	public void ButtonUp()
	{
		delay_time = 0.1f;
	}
	
	public void ButtonReset()
	{
	}
	
	public void ButtonActive()
	{	
		// Clearing, like SetGear, is ignored while the shrink animation is still running.
		if(!set_new_item)
		{
			Debug.Log("aaaa : " + GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][item_index]);
			GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][item_index] = 0;
			item_show.renderer.material.mainTexture = tex_item[0];
		}
	}
	
	public void SetGear(int itemtype)
	{
		if(!set_new_item)
		{
			GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][item_index] =  itemtype;
			item_show.renderer.material.mainTexture = tex_item[itemtype-2];
			item_show.transform.localScale = new Vector3(2,2,2);
			item_show.renderer.material.color = new Color(item_show.renderer.material.color.r
														 ,item_show.renderer.material.color.g
														 ,item_show.renderer.material.color.b
														 ,1);
			set_new_item = true;
		}
	}
	
	public void UnsetGear()
	{
		GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][item_index] = 0;
		item_show.renderer.material.color = new Color(item_show.renderer.material.color.r
													 ,item_show.renderer.material.color.g
													 ,item_show.renderer.material.color.b
													 ,0);
	}
	
	public void ResetImage()
	{
		// Values of 2 or below fall back to tex_item[0]; for example type 4 shows tex_item[2].
		if(GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][item_index] > 2)
		{
			item_show.renderer.material.mainTexture = tex_item[GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][item_index]-2];
		}
		else
		{
			item_show.renderer.material.mainTexture = tex_item[0];
		}
	}
	
}
