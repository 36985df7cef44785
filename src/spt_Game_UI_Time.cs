/*
 * Counts elapsed seconds while the game state is moving and draws them as MM:SS with four digit
 * textures.
 */
using UnityEngine;

public class spt_Game_UI_Time : MonoBehaviour {

	public Texture2D[] num_tex ;
	public Transform[] aa;
	float t_seconds;
	void Start () {
	
		t_seconds = 0.0f;
	}
	
	void Update () {
	
		
		if(MainController.GAMESTATE == MainController.GAMESTATE_MOVING)
		{
			
		
		t_seconds += Time.deltaTime;
		
		SetValue((int)t_seconds);
			
		}
	}
	
	public void SetValue(int num)
	{
		// Capped at 5940 seconds, which shows 99:00.
		if(num>5940)//99min = 99*60
		num = 5940 ;
		
		int m,s;
		if(num >= 60)
		{
			m = num/60;
			// For num of 60 or more, num mod m*60 equals num minus m*60: 125 gives m=2, s=5.
			s = num %(m*60);
		}else{
			m =0;
			s = num;
		}
		
		aa[3].renderer.material.mainTexture = num_tex[m/10] ;
		aa[2].renderer.material.mainTexture = num_tex[m%10] ;
		aa[1].renderer.material.mainTexture = num_tex[s/10] ;
		aa[0].renderer.material.mainTexture = num_tex[s%10] ;
	}
}
