/*
 * Shows the item equipped in slot index of the current car, and hides itself when that slot holds
 * 0.
 */
using UnityEngine;

public class spt_Game_Item : MonoBehaviour {
	
	// Use this for initialization
	public Texture2D[] tex_item;
	public int index;
	[HideInInspector]
	public int item_type;
	
	public GameObject fx;
	
	void Start () {
		
		item_type = GameDatas.CAR_EQUIPPED_ITEM[GameDatas.USING_CAR_INDEX][index];
		if(item_type == 0)
		{
			gameObject.active = false;
			return;
		}
		
		// Item textures start at type 3, e.g. type 3 uses tex_item[0] and type 5 uses tex_item[2].
		renderer.material.mainTexture = tex_item[item_type-3];
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}

	/// <summary>
	/// Spawns the optional fx prefab at the item's position.
	/// </summary>
	public void Active()
	{
		if(fx)
		{
			Instantiate(fx,transform.position,Quaternion.identity);
		}
	}
}
