/*
 * Adds up distance from the player's speed each frame while the game state is moving and draws the
 * whole part as six digits. Accumulating stops once the total reaches 999999.
 */
using UnityEngine;

public class spt_Game_UI_Miles : MonoBehaviour {

	
	public Texture2D[] num_tex ;
	public Transform[] aa;
	spt_PlayerGame splayer;
	float miles;
	
	void Start () {
	
		miles = 0.0f;
		splayer = MainController.GetPlayer().GetComponent<spt_PlayerGame>();
	}
	
	void Update () {
	
		
		if(MainController.GAMESTATE == MainController.GAMESTATE_MOVING)
		{
			
		// Unity's bool conversion is false for a missing or destroyed component, so no distance is
		// added in that case.
		if(!splayer)
			{
				Debug.Log("spt_Game_UI_Miles has no spt_PlayerGame");
				return ;
			}
			
			
			//車子的速度為0時，不會增加哩程數
			if(miles <999999.0f)
			{
					// Distance for the frame is speed times frame time, so a speed of 0 adds
					// nothing.
					miles += (splayer.speed_real * Time.deltaTime) ;
					SetValue((int)miles);
				
			}
			
		}
		
	}
	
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
