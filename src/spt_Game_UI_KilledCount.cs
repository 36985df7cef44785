/*
 * Draws a six-digit number by giving each Transform in aa the digit texture from num_tex, with
 * aa[0] holding the ones digit. The field type picks the source: 0 reads the run's score, 1 its
 * mileage. The display hides itself in Training mode and only refreshes while the game state is
 * moving.
 */
using UnityEngine;

public class spt_Game_UI_KilledCount : MonoBehaviour {

	public Texture2D[] num_tex ;
	public Transform[] aa;
	
	MainController mc;
	int num=0;
public int type=0;// 0:score ,1:miles

void Start () {
		
		mc = GameObject.FindGameObjectWithTag("GameController").
			GetComponent<MainController>();

		if(GameDatas.currentGameType == GameDatas.GameType.Training)
		{
			this.gameObject.SetActive(false);
		}

	}
	
	void Update () {
	
		if(MainController.GAMESTATE != MainController.GAMESTATE_MOVING)
		{
			return;
		}
		
		
		if(type == 0)
		{
			num = (int)mc.drived_score;
			
		}else if(type == 1){
			
			num = (int)mc.drived_mile;
		}
		
		// Values above 999999 are capped so the top digit index stays within 0-9.
		if(num>999999)
		num = 999999 ;
		
		// For 123456 the slots from aa[5] down to aa[0] get 1, 2, 3, 4, 5, 6.
		aa[5].renderer.material.mainTexture = num_tex[num/100000] ;
		aa[4].renderer.material.mainTexture = num_tex[(num%100000)/10000] ;
		aa[3].renderer.material.mainTexture = num_tex[(num%10000)/1000] ;
		aa[2].renderer.material.mainTexture = num_tex[(num %1000)/100] ;
		aa[1].renderer.material.mainTexture = num_tex[(num%100)/10] ;
		aa[0].renderer.material.mainTexture = num_tex[num%10] ;
		
		

	}
	
	/// <summary>
	/// Draws a given value with the same digit split, without reading MainController.
	/// </summary>
	public void SetValue(int num)
	{
		if(num>999999)
		num = 999999 ;
		
		aa[5].renderer.material.mainTexture = num_tex[num/100000] ;
		aa[4].renderer.material.mainTexture = num_tex[(num%100000)/10000] ;
		aa[3].renderer.material.mainTexture = num_tex[(num%10000)/1000] ;
		aa[2].renderer.material.mainTexture = num_tex[(num %1000)/100] ;
		aa[1].renderer.material.mainTexture = num_tex[(num%100)/10] ;
		aa[0].renderer.material.mainTexture = num_tex[num%10] ;
	}
}
