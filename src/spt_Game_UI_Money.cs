/*
 * Draws the player's money as nine digit textures, with aa[0] holding the ones digit. Update
 * redraws only when GameDatas.USER_MONEY differs from the last drawn value kept in num.
 */
using UnityEngine;

public class spt_Game_UI_Money : MonoBehaviour {

	public Texture2D[] num_tex ;
	public Transform[] aa;
	int num =0;
	void Start () {
	
	}
	
	void Update () {
	
		if(num == GameDatas.USER_MONEY){
			return ;
		}
		
		num = GameDatas.USER_MONEY;
		
		// The cap is also written back to USER_MONEY, so the stored total never stays above what
		// nine digits can show.
		if(num>999999999)
		{
			num = 999999999 ;
			GameDatas.USER_MONEY = 999999999;
		}
			
			// For 1234567, aa[8] and aa[7] show 0 and aa[6] down to aa[0] show 1 through 7.
			aa[8].renderer.material.mainTexture = num_tex[num/100000000] ;
		aa[7].renderer.material.mainTexture = num_tex[(num%100000000)/10000000] ;
		aa[6].renderer.material.mainTexture = num_tex[(num%10000000)/1000000] ;
		aa[5].renderer.material.mainTexture = num_tex[(num%1000000)/100000] ;
		aa[4].renderer.material.mainTexture = num_tex[(num %100000)/10000] ;
		aa[3].renderer.material.mainTexture = num_tex[(num%10000)/1000] ;
		aa[2].renderer.material.mainTexture = num_tex[(num%1000)/100] ;
		aa[1].renderer.material.mainTexture = num_tex[(num%100)/10] ;
		aa[0].renderer.material.mainTexture = num_tex[num%10] ;
		
		
	}
	
	/// <summary>
	/// Storing val in num makes Update skip redrawing only while USER_MONEY equals it; if they
	/// differ, the next frame redraws USER_MONEY.
	/// </summary>
	public void SetValue(int val)
	{
		if(val>999999999)
		{
			val = 999999999 ;
			GameDatas.USER_MONEY = 999999999;
		}
		num = val;
			aa[8].renderer.material.mainTexture = num_tex[num/100000000] ;
		aa[7].renderer.material.mainTexture = num_tex[(num%100000000)/10000000] ;
		aa[6].renderer.material.mainTexture = num_tex[(num%10000000)/1000000] ;
		aa[5].renderer.material.mainTexture = num_tex[(num%1000000)/100000] ;
		aa[4].renderer.material.mainTexture = num_tex[(num %100000)/10000] ;
		aa[3].renderer.material.mainTexture = num_tex[(num%10000)/1000] ;
		aa[2].renderer.material.mainTexture = num_tex[(num%1000)/100] ;
		aa[1].renderer.material.mainTexture = num_tex[(num%100)/10] ;
		aa[0].renderer.material.mainTexture = num_tex[num%10] ;
		
		
	}
}
