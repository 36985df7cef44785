/*
 * Shows the car's hit points as a row of child objects, each switched between a full and an empty
 * texture.
 */
using UnityEngine;

public class spt_Game_UI_HPInfo : MonoBehaviour {

	
	public Texture2D hp_full;
	public Texture2D hp_empty;
	
	public GameObject[] g_hp;
	
	spt_PlayerGame sp;
	
	int current_hp;
	void Start ()
	{
		sp = MainController.GetPlayer(). GetComponent<spt_PlayerGame>();
		
		// The starting HP is the car's basic HP, so only that many slots are activated.
		current_hp = sp.car_basic_hp;
		
		
		for(int i =0;i<transform.childCount;i++)
		{
			if(i<current_hp)
			{
				g_hp[i].gameObject.active = true;
			}
		}
	}

	void Update () {
	
	}
	
	
	/// <summary>
	/// Decreasing empties the child at index current_hp-1, increasing fills the child at index
	/// current_hp; current_hp stays between 0 and car_basic_hp.
	/// </summary>
	public void SetHP(bool increase)
	{
	
		if(!increase)
		{
			if( current_hp >0)
			{
				transform.GetChild(current_hp-1).renderer.material.mainTexture  = hp_empty;
				current_hp --;
			}
		}
		else
		{
			if(current_hp<sp.car_basic_hp)
			{
				    transform.GetChild(current_hp).renderer.material.mainTexture = hp_full;
				current_hp++;
			}
		}
		
	}
}
