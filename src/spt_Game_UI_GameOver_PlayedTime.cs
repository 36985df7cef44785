/*
 * Fills a TextMesh once with one end-of-run statistic, chosen by the inspector field type. Start
 * finds the MainController by the GameController tag and then calls Init, so Init needs mc to be
 * set first. Each case reads a value from MainController or GameDatas, clamps it to a display
 * range, and writes it as text. The Best cases also compare the run's value with the stored record
 * in GameDatas and overwrite the record when the run beats it.
 */
using UnityEngine;

public class spt_Game_UI_GameOver_PlayedTime : MonoBehaviour {

	private int numOfZero;
	private bool beginNum;
	
	public NumType type;
	MainController mc;
	void Start () {
		mc = GameObject.FindGameObjectWithTag("GameController").
			GetComponent<MainController>();
		Init();
	}

	void Update () {
	
	}

	/// <summary>
	/// Runs once from Start; calling it again re-reads the values, and for the Best cases it may
	/// update the stored record again.
	/// </summary>
	public void Init()
	{
		int num=0;

			switch(type)
			{
				case NumType.PlayedTime:
					num = mc.played_time;
			// Seconds are capped at 9999, which splits into 166 minutes; the check below then
			// shows 99:59 for anything from 6000 seconds up.
			if(num >9999){
				num=9999;
			}
					int m = num/60;
					int s = num%60;
					
			if(m>99){
				m=99;
				s =59;
			}
					
					string mm = m.ToString();
					string ss = s.ToString();
					// A char added to a string concatenates, so a single digit gets a leading
					// zero: 125 seconds gives m=2, s=5 and shows "02:05".
					if(mm.Length ==1){
						mm = '0'+mm;
					}
		
		if(ss.Length ==1){
						ss = '0'+ss;
					}
		GetComponent<TextMesh>().text = mm+":"+ss;
				break;
				
				case NumType.GetMoney:
					// Shows money gained this run as the current total minus the amount saved in
					// old_money, floored at 0.
					num = GameDatas.USER_MONEY - mc.old_money;
					if(num<0){
						num=0;
					}
					if(num>99999999){
						num=99999999;
					}
				
					
					GetComponent<TextMesh>().text = num.ToString();
				break;
				
				case NumType.GetDiamond:
					num = mc.old_diamond;
					if(num<0){
						num=0;
					}
			
					if(num>99999)
						num = 99999;
					GetComponent<TextMesh>().text = num.ToString();
				break;
				case NumType.KillCount:
					num = mc.kill_total_count ;
			if(num >99999){
				num=99999;
			}
					GetComponent<TextMesh>().text = num.ToString();
				break;
				
				case NumType.ComboCount:
					num = mc.best_combo;
				if(num >99999){
					num=99999;
				}
					GetComponent<TextMesh>().text = num.ToString();
				
				break;
				
				case NumType.DrivedMile:
					num = (int)mc.drived_mile;
				if(num >99999){
					num=99999;
				}
					GetComponent<TextMesh>().text = num.ToString();
				break;
				
				
				case NumType.BestPlayedTime:
					
					// Only a strictly greater run value replaces the record; a tie keeps the
					// stored value, which then gets the same 99:59 display cap.
					if(mc.played_time > GameDatas.USER_BEST_PLAYEDTIME)
					{
						num = mc.played_time;
					
						GameDatas.USER_BEST_PLAYEDTIME = num;
					}else{
						num = GameDatas.USER_BEST_PLAYEDTIME;
					}
			
					if(num>9999){
						num=9999;
					}
					int m2 = num/60;
					int s2 = num%60;
					
					if(m2>99){
						m2=99;
						s2 = 59;
					}
			
					
					string mm2 = m2.ToString();
					string ss2 = s2.ToString();
					if(mm2.Length ==1){
						mm2 = '0'+mm2;
					}
		
					if(ss2.Length ==1){
						ss2 = '0'+ss2;
					}
					GetComponent<TextMesh>().text = mm2+":"+ss2;
				break;
				
				
				case NumType.BestKillCount:
					if(mc.kill_total_count> GameDatas.USER_BEST_KILLCOUNT)
					{
						num = mc.kill_total_count;
						GameDatas.USER_BEST_KILLCOUNT = num;
					}else{
						num = GameDatas.USER_BEST_KILLCOUNT;
					}
					if(num>99999){
						num=99999;
					}
					GetComponent<TextMesh>().text = num.ToString();
				break;
				
				case NumType.BestComboCount:
					
					if(mc.best_combo > GameDatas.USER_BEST_COMBOCOUNT)
					{
						num = mc.best_combo;
						GameDatas.USER_BEST_COMBOCOUNT = num;
					}else{
						num =GameDatas.USER_BEST_COMBOCOUNT;
					}
					if(num>99999){
						num=99999;
					}
					GetComponent<TextMesh>().text = num.ToString();
				break;
				
				case NumType.BestDrivedMile:
					// The float mileage is compared before truncation, and the record is stored as
					// its truncated int.
					if(mc.drived_mile > GameDatas.USER_BEST_DRIVEDMILE)
					{
						num = (int)mc.drived_mile;
						GameDatas.USER_BEST_DRIVEDMILE = num;
						
					}else{
						num = GameDatas.USER_BEST_DRIVEDMILE;
					}
					
				if(num >99999){
					num=99999;
				}
					GetComponent<TextMesh>().text = num.ToString();
				break;
				
				
				case NumType.DrivedScore:
				num = (int)mc.drived_score;
				if(num<0){
					num=0;
				}
				
				if(num>99999999){
					num=99999999;
				}
					GetComponent<TextMesh>().text = num.ToString();
				break;
				
			}
		
	}
	
	public enum NumType
	{
		PlayedTime,
		GetMoney,
		GetDiamond,
		KillCount,
		ComboCount,
		DrivedMile,
		BestPlayedTime,
		BestKillCount,
		BestComboCount,
		BestDrivedMile,
		DrivedScore
	}
}
