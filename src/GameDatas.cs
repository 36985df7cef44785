/*
 * Holds the game's shared state in static fields, restores it from save.txt on Awake, refreshes
 * the daily tasks, and credits energy earned while the game was closed. Awake sizes the arrays
 * before LoadFile runs, because LoadFile reads exactly as many lines as each array holds. SaveFile
 * writes values one per line in the same order LoadFile reads them, so any field added to one must
 * go in the same position in the other. LateUpdate then regenerates energy every frame and, while
 * GameMenu is loaded, drives the menu's countdown label.
 */
using UnityEngine;
using System;
using System.IO;

public class GameDatas : MonoBehaviour
{
	
	/// <summary>
	/// Menu controller, fetched again by tag on every UpdatePower call made while GameMenu is
	/// loaded.
	/// </summary>
	private MenuController cc;
	public enum GameType{
		OneTime,EndlessTime, Training
	}
	//记录当前游戏的状态
	public static GameType currentGameType;
	//屏幕的缩放比例
	public static float SCREEN_HIEGHT_SCALE;//屏幕高的缩放比例
	public static float SCREEN_WIDTH_SCALE;//屏幕的宽的缩放比例
	//是否已经激活
	public static bool IS_Activited;
	//是否完成新手引导
	public static bool IS_FINISHED_TRAINING;
	//用户拥有的金币
	public static  int USER_MONEY;
	//用户拥有的钻石
	public static  int USER_DIAMOND;
	//用户正在使用的小车的序号
	public static  int USING_CAR_INDEX;
	//玩家玩游戏的最高时间记录
	public static  int USER_BEST_PLAYEDTIME;
	//玩家玩游戏的最高COMBO记录
	public static  int USER_BEST_COMBOCOUNT;
	//玩家玩游戏的最高KILL记录
	public static  int USER_BEST_KILLCOUNT;
	//玩家玩游戏驾驶的最高里程记录
	public static  int USER_BEST_DRIVEDMILE;
	//玩家最大的闪电数
	public readonly static int Max_User_Power = 5;
	//汽车开过的总路程
	public static  float[] CAR_MOVED_DISTANCE;
	//哪些车是上锁的
	public static  int[] CAR_LOCK;
	//汽车的武器级别
	public static  int[] CAR_WEAPON_LEVEL;
	//汽车的改装级别
	public static  int[] CAR_GEARS_LEVEL;
	//让汽车装备那件密歇器
	public static int[][] CAR_EQUIPPED_ITEM;
	//车的当前累计奖励数
	public static  int[] CAR_AWARDS;
	//汽车的级别
	public static  int[] CAR_LEVEL;
	//玩家当前拥有的闪电数
	public static  int USER_Power;
	//闪电数最近一次更新时间
	public static  DateTime powerLastSaveTime;
	//闪电数的目标累计时间
	public static  DateTime targetTime;
	//更新闪电数所需的时间，单位seconds
	public static int powerUpdateTime = 300;
	//关卡获得的星星数
	public static int [] Level_Star;
	//兑换比率
	public  readonly static int CoinPerGold = 10;
	//关卡最大数量
	public readonly static int MaxLevelNum = 40;
	/// <summary>
	/// Saved and loaded between the lightning count and the level stars.
	/// </summary>
	public static int currentLevel = 0;
	//选择哪一关
	public static int selectLVIndex = -1; 
	
	
	/*
	*任务系统
	*/
	/* 任务日期 */
	public static string renwu_update_date;
	/* 场景需要无伤*/
	public static int renwu_num_wujing;
	/* 场景无伤*/
	public static int renwu_num_wujing_current;
	/* 通过关卡数量*/
	public static int renwu_num_level;
	/* 通过关卡数量*/
	public static int renwu_num_level_current;
	/* 金币数量*/
	public static int renwu_num_score;
	/* 金币数量*/
	public static int renwu_num_score_current;
	/* 领取金币数量*/
	public static int renwu_getJinbi;
	/* 领取金币数量*/
	public static bool renwu_hasGetJinbi = false;
	/* 完成场景无伤最小数*/
	public static readonly int Min_Finished_Num = 3;
	/* 完成场景无伤最大数*/
	public static readonly int Max_Finished_Num = 6;
	/* 获取金币最小数量*/
	public static readonly int Min_Jinbi = 3000;
	/* 获取金币最大数量*/
	public static readonly int Max_Jinbi = 6000;
	/// <summary>
	/// Not written to the save file, so it resets with each run.
	/// </summary>
	public static int level_get_money;
	/*
	 * 
	*签到系统
	*/
	//签到天数索引
	public static int sign_day_index = 0;
	//签到日期
	public static string sign_date = string.Empty;
	//签到对应金币数
	public static int[] sign_money = {100,200,300,400,500,600,700};
	/*
	 * 
	 *礼包领取系统
	*/
	//礼包是否已领取
	public static bool libao_hasLingqu = false;
	/*
	 * 闪电
	*/
	//闪电
	public static int lightning_num = 0;
	//闪电首大值
	public static readonly int Max_Lightning_Num = 99;
	
	//动态选择位置
	public static float [] LANEXPOS ;
	
	/// <summary>
	/// These flags are set to false again in Awake; AndroidCallback turns sound and music on or off
	/// together.
	/// </summary>
	public static bool PLAY_SOUND = false;
	public static bool PLAY_MUSIC = false;
	public static bool ENABLE_PAYMENT = false;
	public static bool SHOWIMAGE ;
	public static bool ISRUNNNINGONIPHONE;
	/// <summary>
	/// Only the exact string "true" enables sound and music; any other message, including a
	/// different letter case, disables both.
	/// </summary>
	public void AndroidCallback(String msg)
	{
		if(msg=="true"){
			PLAY_MUSIC = PLAY_SOUND = true;
		}else{
			PLAY_MUSIC = PLAY_SOUND = false;
		}
		
	}
	
	/// <summary>
	/// Runs before LoadFile and sets defaults that the save file then overwrites. DontDestroyOnLoad
	/// keeps this object alive across scene loads.
	/// </summary>
	void Awake ()
	{
		name = "GameDatas";
		DontDestroyOnLoad(this);
		ISRUNNNINGONIPHONE = true;
		ENABLE_PAYMENT = false;
		// Scales against a 960x640 reference; for example, a 1280x720 screen gives 1.333 for width
		// and 1.125 for height.
		SCREEN_HIEGHT_SCALE = Screen.height / 640f;
		SCREEN_WIDTH_SCALE = Screen.width / 960f;
		LANEXPOS = new float[]{0.0f,1.9f,3.8f,5.7f,7.6f,9.5f};
		USING_CAR_INDEX = 0;
		CAR_MOVED_DISTANCE = new float[8];
		// Weapon, award and equipment arrays cover 5 cars, gears cover 7, and lock, distance and
		// level cover 8. Only the last three are saved.
		CAR_EQUIPPED_ITEM = new int[5][];
		CAR_WEAPON_LEVEL = new int[5];
		CAR_AWARDS = new int[5];
		
		for(int i=0;i<CAR_EQUIPPED_ITEM.Length;i++)
		{
			CAR_EQUIPPED_ITEM[i] = new int[2];
			CAR_WEAPON_LEVEL[i] = 1;
			
		}
		
		CAR_GEARS_LEVEL = new int[7];
		// By default only car 0 is unlocked; a complete save file replaces these values.
		CAR_LOCK = new int[]{1,0,0,0,0,0,0,0};
		
		
		PLAY_SOUND = false;
		PLAY_MUSIC = false;
		
		SHOWIMAGE = false;
		
		//载入游戏数据
		CAR_LEVEL = new int[8];
		Level_Star = new int[MaxLevelNum];
		
		// If LoadFile stops early, every field after the missing line keeps the default set above.
		LoadFile();
		// ToShortDateString uses the current culture, so the stored date must have been written
		// under the same date format to match.
		if(renwu_update_date!=DateTime.Now.ToShortDateString()){ //每日任务
			GenerateRenwuData();
		}
		
		
		//处理体力数据
		if(USER_Power < Max_User_Power){
			// Whole 300-second steps elapsed since the last save become energy; the remainder is
			// kept. Example: 760 s gives earned = 2, leftover = 160.
			int elapsed = (int)DateTime.Now.Subtract(powerLastSaveTime).TotalSeconds;
			int earned = elapsed / powerUpdateTime;
			int leftover = elapsed % powerUpdateTime;
			
			USER_Power += earned;
			// When the cap is reached, the leftover is discarded and the clock restarts from now.
			// Below the cap, the clock is backdated by the leftover so that partial progress
			// carries over.
			if(USER_Power > Max_User_Power){
				USER_Power = Max_User_Power;
				powerLastSaveTime = DateTime.Now;
			}else{
				powerLastSaveTime = DateTime.Now.AddSeconds(-leftover);
			}
			Debug.Log("==============>" + USER_Power);
			SaveFile();
		}
		
		// Car slot 4 being unlocked counts as the gift pack already claimed.
		if(CAR_LOCK[4] == 1){
			libao_hasLingqu = true;
		}
		
		
	}
	
	
	void LateUpdate()
	{
		UpdatePower ();
	}
	
	/// <summary>
	/// Adds one energy point when powerLastSaveTime plus 300 seconds has passed, then resets the
	/// clock to now, which drops any overshoot. The countdown takes characters 3 to 7 of the
	/// TimeSpan text, so "00:04:12" becomes "04:12".
	/// </summary>
	private void UpdatePower()
	{
		if(USER_Power < Max_User_Power)
		{
			targetTime = powerLastSaveTime.AddSeconds(powerUpdateTime);
			String countdown = targetTime.Subtract(DateTime.Now).ToString().Substring(3,5);
			if(DateTime.Now >= targetTime)
			{
				USER_Power ++ ;
				if(USER_Power > Max_User_Power)
				{
					USER_Power = Max_User_Power;
				}
				powerLastSaveTime = DateTime.Now;
				SaveFile();
				// Refreshes the menu as soon as energy rises, not only when the countdown label
				// changes.
				if(Application.loadedLevelName == "GameMenu")
					GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>().ResetUI();
			}
			// Below the cap, the menu shows the countdown and hides star_max. At the cap, the else
			// branch clears the label and shows star_max.
			if(Application.loadedLevelName == "GameMenu"){
				cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
				cc.star_max.SetActive(false);
				cc.power_update_time.text = countdown;
			}
		}else if(Application.loadedLevelName == "GameMenu"){
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			cc.power_update_time.text = string.Empty;
			cc.star_max.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Deletes and recreates save.txt under persistentDataPath, then writes each value on its own
	/// line. Booleans are written as True or False, which Convert.ToBoolean and bool.Parse read
	/// back.
	/// </summary>
	public static void SaveFile()
	{
		
		string path =Application.persistentDataPath + Path.DirectorySeparatorChar + "save.txt";
		if(File.Exists(path)){
			File.Delete(path);
		}
		FileStream f = new FileStream(path,FileMode.CreateNew);
		StreamWriter w = new StreamWriter(f);
		
		w.WriteLine(IS_Activited.ToString());//bool
		w.WriteLine(IS_FINISHED_TRAINING.ToString()); //bool
		w.WriteLine(USER_MONEY.ToString());//int
		w.WriteLine(USER_DIAMOND.ToString());//int
		w.WriteLine(USING_CAR_INDEX.ToString());//int
		w.WriteLine(USER_BEST_PLAYEDTIME.ToString());//int
		w.WriteLine(USER_BEST_COMBOCOUNT.ToString());//int
		w.WriteLine(USER_BEST_KILLCOUNT.ToString());//int
		w.WriteLine(USER_BEST_DRIVEDMILE.ToString());//int;
		for(int i=0;i<CAR_LOCK.Length;i++)
		{
		   w.WriteLine(CAR_LOCK[i].ToString());//int
		}
		for(int i=0;i<CAR_MOVED_DISTANCE.Length;i++)
		{
		   w.WriteLine(CAR_MOVED_DISTANCE[i].ToString());//float
		}
		for(int i=0;i<CAR_LEVEL.Length;i++)
		{
			w.WriteLine(CAR_LEVEL[i].ToString());//int
		}
		
		w.WriteLine(USER_Power); //int
		// Written in the current culture's date format and read back with Convert.ToDateTime, so
		// both steps depend on the same culture settings.
		w.WriteLine(powerLastSaveTime.ToString()); //DateTime
		
		w.WriteLine(sign_day_index); //int
		w.WriteLine(sign_date); //string
		
		w.WriteLine(libao_hasLingqu); //Boolean
		w.WriteLine(lightning_num); //int
		
		w.WriteLine(currentLevel.ToString()); //int
		
		// Writes exactly MaxLevelNum entries, which matches the fixed-count loop in LoadFile.
		for(int i=0;i<MaxLevelNum;i++)
		{
			w.WriteLine(Level_Star[i]); //int
		}
		//任务
		w.WriteLine(renwu_update_date); //string
		w.WriteLine(renwu_num_wujing);//场景需要无伤
		w.WriteLine(renwu_num_wujing_current);//场景无伤
		w.WriteLine(renwu_num_level);//通过关卡数量
		w.WriteLine(renwu_num_level_current);//通过关卡数量
		w.WriteLine(renwu_num_score);//金币数量
		w.WriteLine(renwu_num_score_current);//金币数量
		w.WriteLine(renwu_getJinbi);//领取金币数量
		w.WriteLine(renwu_hasGetJinbi);//领取金币数量
		// Closing the writer flushes buffered lines to the file.
		w.Close();
		f.Close();
		f.Dispose();
		
		Debug.Log("Save as " + path);
	}
	
	
	//产生任务数据
	public static void GenerateRenwuData()
	{
		// The integer form of Random.Range excludes its maximum, so the two counts fall between 3
		// and 5 and the gold target between 3000 and 5999.
		renwu_num_wujing = UnityEngine.Random.Range(Min_Finished_Num,Max_Finished_Num);//场景需要无伤
		renwu_num_wujing_current = 0;//场景无伤
		renwu_num_level = UnityEngine.Random.Range(Min_Finished_Num,Max_Finished_Num);//通过关卡数量
		renwu_num_level_current = 0;//通过关卡数量
		renwu_num_score = UnityEngine.Random.Range(Min_Jinbi,Max_Jinbi);//金币数量
		renwu_num_score_current = 0;//金币数量
		// The reward is one tenth of the gold target; for example, 4500 gives 450.
		renwu_getJinbi = renwu_num_score / 10;//领取金币数量
		renwu_hasGetJinbi = false;
		renwu_update_date = DateTime.Now.ToShortDateString();
		// Saves straight away, so a fresh task set survives even if the game is closed without
		// another save.
		SaveFile();
		Debug.Log("generate renwu data");
	}
	
	
	/// <summary>
	/// With no save file, sets full energy, 3 lightning and a past sign date, then generates tasks,
	/// which also writes the first save. A missing line logs its field name and returns. An
	/// unparsable line throws from Parse.
	/// </summary>
	public static void LoadFile()
	{
		string path ;
		if(Application.platform == RuntimePlatform.IPhonePlayer){//如果在ＩＯＳ平台上
			// Drops the last five characters of dataPath and then its final path segment, then
			// appends Documents/save.txt. On other platforms the path matches the one SaveFile
			// uses.
			path = Application.dataPath.Substring(0,Application.dataPath.Length-5);
			path = path.Substring(0,path.LastIndexOf('/'));
			path = path + "/Documents/save.txt";
		}else {
			path =Application.persistentDataPath + Path.DirectorySeparatorChar + "save.txt";
		}
		
		if(!File.Exists(path)){
			USER_Power = Max_User_Power;
			powerLastSaveTime = DateTime.Now;
			lightning_num = 3;
			sign_date = "1/1/1997";
			GenerateRenwuData();
			Debug.Log("data file not exist!");
			return;
		}
		
		// The using block disposes the reader on every early return.
		using (StreamReader r = new StreamReader(path))
		{
			
			string str;
			
			
			if((str = r.ReadLine())!=null){	
				IS_Activited = System.Convert.ToBoolean(str);
			}else{
				Debug.Log("error : IS_Activited");
				return;
			}
			if((str = r.ReadLine())!=null){
				IS_FINISHED_TRAINING = System.Convert.ToBoolean(str);
			}else{
				Debug.Log("error : IS_FINISHED_TRAINING");
				return;
			}
			
			if((str = r.ReadLine())!=null){
				USER_MONEY = int.Parse(str);
			}else{
				Debug.Log("error : USER_MONEY");
				return;
			}
			
			
			if((str = r.ReadLine())!=null){
				USER_DIAMOND = int.Parse(str);
			}else{
				Debug.Log("error : USER_DIAMOND");
				return;
			}
			
			if((str = r.ReadLine())!=null){
				USING_CAR_INDEX = int.Parse(str);
			}else{
				Debug.Log("error : USING_CAR_INDEX");
				return;
			}
			
			
			if((str = r.ReadLine())!=null){
				USER_BEST_PLAYEDTIME = int.Parse(str);
			}else{
				Debug.Log("error : USER_BEST_PLAYEDTIME");
				return;
			}
			
			if((str = r.ReadLine())!=null){	
				USER_BEST_COMBOCOUNT = int.Parse(str);
			}else{
				Debug.Log("error : USER_BEST_COMBOCOUNT");
				return;
			}
			
			if((str = r.ReadLine())!=null){
				USER_BEST_KILLCOUNT = int.Parse(str);
			}else{
				Debug.Log("error : USER_BEST_KILLCOUNT");
				return;
			}
			
			if((str = r.ReadLine())!=null){
				
				USER_BEST_DRIVEDMILE = int.Parse(str);
				
			}else{
				Debug.Log("error : USER_BEST_DRIVEDMILE");
				return;
			}
			
			for (int i=0; i < CAR_LOCK.Length; i++)
			{
				if ((str = r.ReadLine()) != null ) {
					CAR_LOCK[i] =  int.Parse(str);
				}else{
					Debug.Log("error : CAR_LOCK");
					return;
				}
         	 }
			
			for (int i=0; i < CAR_MOVED_DISTANCE.Length; i++)
			{
				if ((str = r.ReadLine()) != null ) {
					CAR_MOVED_DISTANCE[i] =  float.Parse(str);
				}else{
					Debug.Log("error : CAR_MOVED_DISTANCE");
					return;
				}
         	 }
			
			
			for (int i=0; i < CAR_LEVEL.Length; i++)
			{
				if((str = r.ReadLine())!=null){
					CAR_LEVEL[i] =  int.Parse(str);
				}else{
					// Only the slot whose line is missing gets this fallback from CarsData before
					// loading stops.
					CAR_LEVEL[i] = CarsData.car_level[USING_CAR_INDEX,0];
					Debug.Log("error : CAR_LEVEL");
					return;
				}
         	}
			
			
			if((str = r.ReadLine())!=null){
				USER_Power = int.Parse(str);
			}else{
				
				Debug.Log("error : USER_Power");
				return;	
			}
			
			if((str = r.ReadLine())!=null){
				powerLastSaveTime = Convert.ToDateTime(str);
			}else{
				Debug.Log("error : Power_Last_Save_Time");
				return;	
			}
			
			if((str = r.ReadLine())!=null){
				sign_day_index = int.Parse(str);
			}else{
				Debug.Log("error: sign_day_index;");
				return;
			}
			
			if((str = r.ReadLine())!=null){
				 sign_date = str;
			}else{
				Debug.Log("error: sign_date;");
				return;
			}
			
			if((str = r.ReadLine())!=null){
				libao_hasLingqu = bool.Parse(str);
			}else{
				Debug.Log("error: libao_lingqu;");
				return;
			}
			
			if((str = r.ReadLine())!=null){
				lightning_num = int.Parse(str);
			}else{
				Debug.Log("error: lightning_num;");
				return;
			}	
			
			if((str = r.ReadLine())!=null){
				currentLevel = int.Parse(str);
			}else{
				Debug.Log("error : currentLevel");
				return;	
			}
			
			for(int i =0;i<MaxLevelNum;i++){
				if((str = r.ReadLine())!=null){
					Level_Star[i] = int.Parse(str);
				}else{
					Debug.Log("error : Level_Star");
					return;	
				}
			}
			if((str = r.ReadLine())!=null){ //任务
				renwu_update_date = str;
			}else{
				Debug.Log("error: renwu_update_date");
				return;
			}
			// Task values are read only when the stored date is today. Otherwise they keep their
			// defaults, and Awake then regenerates them because the date differs.
			if(renwu_update_date == DateTime.Now.ToShortDateString()){
			if((str = r.ReadLine())!=null){
				renwu_num_wujing = int.Parse(str);
			}else{
				Debug.Log("error: renwu_num_wujing;");
				return;
			}
			if((str = r.ReadLine())!=null){
				renwu_num_wujing_current = int.Parse(str);
			}else{
				Debug.Log("error: renwu_num_wujing_current;");
				return;
			}
			if((str = r.ReadLine())!=null){
				renwu_num_level = int.Parse(str);
			}else{
				Debug.Log("error: renwu_num_level;");
				return;
			}
			if((str = r.ReadLine())!=null){
				renwu_num_level_current = int.Parse(str);
			}else{
				Debug.Log("error: renwu_num_level_current;");
				return;
			}
			if((str = r.ReadLine())!=null){
				renwu_num_score = int.Parse(str);
			}else{
				Debug.Log("error: renwu_num_jinbi;");
				return;
			}
			if((str = r.ReadLine())!=null){
				renwu_num_score_current = int.Parse(str);
			}else{
				Debug.Log("error: renwu_num_jinbi_current;");
				return;
			}
			if((str = r.ReadLine())!=null){
				renwu_getJinbi = int.Parse(str);
			}else{
				Debug.Log("error: renwu_getJinbi;");
				return;
			}
			if((str = r.ReadLine())!=null){
				renwu_hasGetJinbi = bool.Parse(str);
			}else{
				Debug.Log("error: renwu_hasGetJinbi;");
				return;
			}
			}
			// Logged only when every expected line was present.
			Debug.Log("load success");
			
		}
	}
	
	
	
	public readonly static string strW = "wwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwww";
	public readonly static string training_info_1 = "点击屏幕下边的左右区域，让车变道，避免相撞";
	public readonly static string training_info_2 = "让瞄准器对准连续相同颜色的车辆，自动消车";
	public readonly static string training_info_3 = "点击左侧技能图标，使用技能消车";
	public readonly static string training_info_4 = "恭喜你完成新手教程！";
	
	public readonly static string info1 = "请先完成所有任务！";
	public static bool needToMap = false;
	public static int currentMapIndex = 0;
	public static int score_per_car = 5;
	/// <summary>
	/// Index 0 is the menu scene name that UpdatePower and Car_FX_Garage compare against.
	/// </summary>
	public static string[] levelName = {"GameMenu","Racing_Environment","Racing_Mountain","Racing_Building","Racing_Tunnel","Racing_Birdge"};
	public static bool canFuhuo = false;
	public static bool  isLoading;
	public static AsyncOperation async ;
	public static GameObject loading ;
}
