/*
 * Runs the main menu scene. On Start it spawns the display car for the car in use, fills the
 * garage stats, level map, sign-in and task panels, and may jump straight to the map when coming
 * back from a level. Each frame it casts mouse presses through the 2D camera and sends ButtonDown,
 * ButtonUp and ButtonReset messages to the tagged button it hits, and the button scripts then act
 * on their own. Switching cars, upgrading and changing power edit the shared GameDatas values,
 * save, and call ResetUI to redraw. The static Instance and PLAYER let other scripts reach this
 * controller and the car on display.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	/// <summary>
	/// The car model on display. Whenever the shown car changes, the old one is destroyed before a
	/// new one is instantiated.
	/// </summary>
	public static GameObject PLAYER;
	/// <summary>
	/// Index of the car being browsed in the garage. It can differ from GameDatas.USING_CAR_INDEX
	/// while a locked car is shown, and ResetUI reads its stats through this index.
	/// </summary>
	public static int select_car_index;
	public MeshRenderer playerName;
	public GameObject button_wujing;
	public GameObject button_bisai;
	public GameObject button_buyCar;
	public GameObject collision;
	public GameObject car_unlock;
	public GameObject map_unlock;
	public GameObject sounds;
	public AudioClip ds_pressbutton;
	public GameObject music_player;

	/// <summary>
	/// The button that received ButtonDown on the current press, kept so the release fires ButtonUp
	/// only on that same button.
	/// </summary>
	private GameObject holding_button;
	//ui
	public Camera camera2d, camera3d;
	public GameObject gui_main, gui_garage, gui_other, gui_map, gui_sign, gui_libao, libao;
	public Texture[] playerNames;
	/// <summary>
	/// Indexed by car. The min model is used below CarsData.car_max_level_index and the max model
	/// at that level.
	/// </summary>
	public GameObject[] player_prefabs_min;
	public GameObject[] player_prefabs_max;
	public Texture[] skill_texture;
	/// <summary>
	/// Each array holds three stacked bar layers: [0] is the full base, [1] is the value after the
	/// next upgrade, and [2] is the current value.
	/// </summary>
	public TextMesh[] bar_level, bar_hp, bar_weight;
	public MeshRenderer skill_pic;
	public TextMesh bar_level_num, bar_hp_num, bar_weight_num, player_gold_num;
	/// <summary>
	/// One icon per power point. ResetUI reaches indices up to Max_User_Power - 1.
	/// </summary>
	public MeshRenderer[] player_power;
	public Texture power_red, power_black;
	public GameObject star_max;
	public GameObject Button_Return;
	public TextMesh power_update_time;
	public GameObject car_price, car_price_buy;
	
	// 任务功能
	public Animator UIAnimator;
	public GameObject GUI_Renwu;
	public TextMesh Renwu1_Jindu_Num;
	public TextMesh Renwu1_Jindu;
	public TextMesh Renwu2_Jindu_Num;
	public TextMesh Renwu2_Jindu;
	public TextMesh Renwu3_Jindu_Num;
	public TextMesh Renwu3_Jindu;
	public TextMesh Renwu_Jiangli_Num;
	public GameObject Renwu_Lingqu;
	public GameObject Renwu_Num;
	public GameObject Renwu_Num_BG;
	public GameObject Renwu_finish;
	
	// 设置界面功能
	public GameObject GUI_SettingWindow;
	public GameObject GUI_Setting_About;

	
	// 退出游戏功能
	public GameObject GUI_QuitWindow;
	
	// 添加金币功能
	public GameObject GUI_AddGold;
	
	
	// 加载界面
	public GameObject loading_image;
	
	// 地图的功能
	public GameObject[] Map;
	/// <summary>
	/// Level buttons indexed by level number. InitUI touches indices up to GameDatas.MaxLevelNum -
	/// 1.
	/// </summary>
	public GameObject[] Level;
	public Material dotGreen, dotRed;
	public Material mapButtonGreen, mapButtonRed;
	public Material starHui, starHuang;
	
	public GameObject GUI_LevelStart;
	public TextMesh Level_Name;
	public TextMesh Level_Description;
	public TextMesh Level_Jiangli_jinbi;
	public TextMesh Level_TargetDescription;
	public GameObject Level_Tiaozhan;
	public GameObject Level_TiaozhanAgain;
	public MeshRenderer[] Level_Start_Star;
	public Material mapStar_hui, mapStar_huang;
	
	/// <summary>
	/// One sign-in cell per day. The popup only opens while sign_day_index is below 7, so indices 0
	/// to 6 are reached.
	/// </summary>
	public UI_Sign[] signDay;
	
	// 升级车辆，会显示的对话框
	public TextMesh shenjiNeedMoney;
	public GameObject Info;
	public GameObject pre_gamedatas;
	
	public GameObject  shenji_partical;
	// 升级车辆 升级按钮
	public GameObject shenji;
	public static MenuController Instance;
	public readonly int mapNums = 4;
	
	public GameObject fx_jinbi;

	
	void Awake () {
	}
	
	// 游戏开始执行！
	void Start () {
		// Set before anything else so that button scripts in the same scene can reach this
		// controller.
		Instance = this;
		
		// 数据管理，创建PLAYER显示
		if(GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX] == CarsData.car_max_level_index)
		{
			PLAYER = Instantiate(player_prefabs_max[GameDatas.USING_CAR_INDEX]) as GameObject;
		}
		else
		{
			PLAYER = Instantiate(player_prefabs_min[GameDatas.USING_CAR_INDEX]) as GameObject;
		}
		// Must be set before InitUI, because ResetUI reads the browsed car's stats and level
		// through select_car_index.
		select_car_index = GameDatas.USING_CAR_INDEX;

		
		// Falls back to a scene object tagged Player when instantiation gave nothing.
		if(!PLAYER) {
			PLAYER = GameObject.FindGameObjectWithTag("Player");
		}

		//ui
		InitUI();
		
		// 任务初始化
		InitRenwu();
		
		
		// Loading这个图片，在游戏的所有场景都不会被销毁。
		GameDatas.loading = GameObject.FindGameObjectWithTag("loading");
		if(!GameDatas.loading) {	// 游戏一开始是没有这个图片的， 首先创建它然后让它消失，当游戏场景切换的时候他会显示出来。
			GameDatas.loading = Instantiate(loading_image) as GameObject;
			GameDatas.loading.SetActive(false);
			GameDatas.loading.name = "Loading_Image";
		}
		
		// 如果 从 关卡游戏返回到  主界面 ，而不是  第一次进入游戏 的时候会执行,自动进入关卡界面
		if(GameDatas.needToMap)
		{
			// Cleared at once, so the next load of this scene opens the main screen unless it is
			// set again.
			GameDatas.needToMap = false;
			
			camera3d.camera.enabled = false;
			gui_main.SetActive(false);
			gui_other.SetActive(false);
			gui_map.SetActive(true);
			// Hides every map page, then shows only the page for GameDatas.currentMapIndex.
			for (int i = 0; i < mapNums; i++) {
				Map[i].SetActive(false);
			}
			Map[GameDatas.currentMapIndex].SetActive(true);
			
			map_unlock.SetActive(false);
			// Simplifies to currentLevel < currentMapIndex * 10. For map index 1 the prompt shows
			// while currentLevel is below 10; at 10, 20 is not below 20 and it stays hidden.
			if(GameDatas.currentLevel + 10 < (GameDatas.currentMapIndex + 1) * 10)
			{
				map_unlock.SetActive(true);
			}
		}
	
		// 如果不允许播放背景音乐的话，就关闭背景音乐
		if(!GameDatas.PLAY_MUSIC)
		{
			music_player.audio.Stop();
		}
		
	}
	
	// 初始化 UI界面， ，，，关于 汽车 ，，技能 ，， 的 显示
	private void InitUI()
	{
		// ResetUI runs first, so power, gold and the car bars are drawn before the level and
		// sign-in panels are set.
		ResetUI();

		int i;
		// 已经通关的关卡显示为 绿色
		for(i=0;i<GameDatas.currentLevel;i++)
		{
			Level[i].SetActive(true);
			Level[i].GetComponent<UI_Level>().SetGreen(i);
		}
		
		// 当前解锁的关卡显示为 红色
		if(GameDatas.currentLevel<GameDatas.MaxLevelNum)
		{
			// The levels below currentLevel are green, so currentLevel is the next one, shown red.
			// Once it reaches MaxLevelNum no red level is shown.
			Level[GameDatas.currentLevel].SetActive(true);
			Level[GameDatas.currentLevel].GetComponent<UI_Level>().SetRed();

		}
		
		// 当前没有解锁的关卡不显示
		for(i=GameDatas.currentLevel+1;i<GameDatas.MaxLevelNum;i++)
		{
			// Example: with currentLevel 3 and MaxLevelNum 10, levels 0 to 2 are green, 3 is red
			// and 4 to 9 are hidden.
			Level[i].SetActive(false);
		}
		
		
		// 如果当前日期不是今天，那么就弹出对话框，否则不执行。这个只会在显示主界面的时候显示一次
		if(GameDatas.sign_date != System.DateTime.Now.ToShortDateString() && GameDatas.sign_day_index<7)
		{
			// The popup returns whenever the saved short-date string differs from today's. Days
			// before sign_day_index are shown as taken and that day as the active one.
			for(i=0;i<GameDatas.sign_day_index;i++)
			{
				signDay[i].SetDeActive();
			}
			signDay[GameDatas.sign_day_index].SetActive();
			gui_sign.SetActive(true);
		}
		
		// 如果体力到达上限，就不显示恢复时间。
		if(GameDatas.USER_Power==GameDatas.Max_User_Power)
		{
			power_update_time.text = string.Empty;
			star_max.SetActive(true);
		}
	}
	
	
	// 任务界面上面的显示
	private void InitRenwu()
	{
		// Each task row shows "current/target" and a bar made of the first percentage characters
		// of GameDatas.strW. For example, 3 of 10 gives 30 characters, and a full task takes 100.
		Renwu1_Jindu_Num.text=GameDatas.renwu_num_wujing_current.ToString()+"/"+GameDatas.renwu_num_wujing.ToString();
		// Casting to float keeps the division from truncating to 0 before it is scaled to a
		// percentage.
		int jindu = (int)((float)GameDatas.renwu_num_wujing_current / (float)GameDatas.renwu_num_wujing * 100);
		Renwu1_Jindu.text = GameDatas.strW.Substring(0,jindu);
		
		Renwu2_Jindu_Num.text=GameDatas.renwu_num_level_current.ToString()+"/"+GameDatas.renwu_num_level.ToString();
		 jindu = (int)((float)GameDatas.renwu_num_level_current / (float)GameDatas.renwu_num_level * 100);
		Renwu2_Jindu.text = GameDatas.strW.Substring(0,jindu);
		
		Renwu3_Jindu_Num.text=GameDatas.renwu_num_score_current.ToString()+"/"+GameDatas.renwu_num_score.ToString();
		 jindu = (int)((float)GameDatas.renwu_num_score_current / (float)GameDatas.renwu_num_score * 100);
		Renwu3_Jindu.text = GameDatas.strW.Substring(0,jindu);
		
		Renwu_Jiangli_Num.text = GameDatas.renwu_getJinbi.ToString();

		
		
		// Once the reward has been claimed, the claim button is swapped for the finished marker.
		if(GameDatas.renwu_hasGetJinbi)
		{
			Renwu_Lingqu.SetActive(false);
			Renwu_finish.SetActive(true);
		}
		
		
		// 下面的显示是 当前有多少个任务还没有完成。
		int num_renwu =0;
		// A task counts as open while its current value differs from its target. The badge shows
		// this count and is hidden when the count is 0.
		if(GameDatas.renwu_num_wujing_current != GameDatas.renwu_num_wujing) num_renwu ++;
		
		if(GameDatas.renwu_num_level_current != GameDatas.renwu_num_level) num_renwu ++;
		
		if(GameDatas.renwu_num_score_current != GameDatas.renwu_num_score) num_renwu ++;
		
		if(num_renwu == 0)
		{
			Renwu_Num_BG.SetActive(false);
			Renwu_Num.SetActive(false);
		}
		else
		{
			Renwu_Num.GetComponent<TextMesh>().text = num_renwu.ToString();
		}
		
	}

	// 每一帧都会执行
	void Update () {
		
		
	// Loading这个图片。游戏还在执行加载的时候，显示加载画面，加载结束后让他消失掉。
		if(GameDatas.isLoading && GameDatas.async.isDone)
		{
			// GameDatas.async is only checked while isLoading is set, because the && stops early.
			// The image is hidden once the scene operation reports done.
			GameDatas.loading.SetActive(false);
			GameDatas.isLoading = false;
		}
	
		// 鼠标按下 ，就执行按钮功能
		if(Input.GetMouseButtonDown(0)){	//Down
			RaycastHit hit;
			Vector2 v = Input.mousePosition;

			// The screen point is mapped through the 2D camera and stored back in a Vector2,
			// dropping z. The ray therefore starts at z = 0 and points along +z.
			v = camera2d.ScreenToWorldPoint(v);
			if(Physics.Raycast(v, Vector3.forward, out hit)) {
				// Only colliders tagged Button take part. The click sound plays here, before the
				// button's own ButtonDown.
				if(hit.collider.tag == "Button") {
					
					// 播放按钮按下的音乐
					PlaySoundOneShot(ds_pressbutton);
					
					holding_button = hit.collider.gameObject;
					holding_button.SendMessage("ButtonDown");
				}
			}
		}
		
		else if(Input.GetMouseButtonUp(0)){	//Up
			RaycastHit hit;
			Vector2 v = Input.mousePosition;
			v = camera2d.ScreenToWorldPoint(v);
			if(Physics.Raycast(v, Vector3.forward, out hit)) {
				// ButtonUp starts a button's action. It only fires if the release lands on the
				// object that was pressed, so sliding off a button cancels it.
				if(hit.collider.gameObject == holding_button) {
					holding_button.SendMessage("ButtonUp");
				}

			}

			// On every release, hit or not, the pressed button gets ButtonReset and the held
			// reference is cleared.
			if(holding_button) {
				holding_button.SendMessage("ButtonReset");
				holding_button = null;
			}
		}
		
	}

	
	/*	设置汽车的种类
	 * 		bool nextcar       true 是 下一个种类车辆, false 不是(上一个种类车辆)
	 * 
	 * */
	public void SetCar(bool nextcar)
	{
		// 如果有PLAYER,就删除。
		if(PLAYER) {
			Destroy(PLAYER);
		}
		
		// 数据管理，select_car_index 设置为下一个或者前一个
		if(nextcar) {
			// Wraps around using the length of player_prefabs_min. With 4 cars, next from 3 goes
			// to 0, and previous from 0 goes to 3.
			select_car_index++;
			if(select_car_index > player_prefabs_min.Length-1) {
				select_car_index = 0;
			}
		}
		else {
			select_car_index--;
			if(select_car_index < 0) {
				select_car_index = player_prefabs_min.Length-1;
			}
		}
		
		// 数据管理，设置根据 select_car_index 显示不同的 PLAYER
		if(GameDatas.CAR_LEVEL[select_car_index] == CarsData.car_max_level_index)
		{
			// The prefab depends on the browsed car's own saved level, so a car at top level shows
			// its max model.
			PLAYER = Instantiate(player_prefabs_max[select_car_index]) as GameObject;
		}
		else
		{
			PLAYER = Instantiate(player_prefabs_min[select_car_index]) as GameObject;
		}

		
		// 数据管理，如果车辆已经解锁
		if(GameDatas.CAR_LOCK[select_car_index]==1) {
			// 载入关卡的时候会使用 USING_CAR_INDEX 来读取车辆类型
			GameDatas.USING_CAR_INDEX = select_car_index;
			
			// 一些显示
			car_unlock.SetActive(false);
			car_price.SetActive(false);
			car_price_buy.SetActive(false);
			// Owned car: the play and upgrade buttons are shown and the buy controls hidden. The
			// else branch shows the opposite set for a locked car.
			button_wujing.SetActive(true);
			button_bisai.SetActive(true);
			shenji.SetActive(true);
			button_buyCar.SetActive(false);
		}
		else {
			// 一些显示
			car_unlock.SetActive(true);
			car_price.SetActive(true);
			car_price_buy.SetActive(true);
			button_wujing.SetActive(false);
			button_bisai.SetActive(false);
			shenji.SetActive(false);
			button_buyCar.SetActive(true);
			
			// USING_CAR_INDEX is only updated for owned cars, so while a locked car is browsed,
			// levels keep using the last owned car.
			int car_price_num = CarsData.car_price[select_car_index];
			
			
			car_price.GetComponent<TextMesh>().text = car_price_num+"元";
		}
	}
	
	// 设置新的车辆，select_car_index 不会变换
	public void SetNewCar(int carindex)
	{
		// 如果有PLAYER,就删除。
		if(PLAYER) {
			// Only the model is swapped here; no panel or button state is touched.
			Destroy(PLAYER);
		}
		
		// 数据管理，设置根据 select_car_index 显示不同的 PLAYER
		PLAYER = Instantiate(GameDatas.CAR_LEVEL[carindex] == CarsData.car_max_level_index ? player_prefabs_max[carindex] : player_prefabs_min[carindex]) as GameObject;

	}

	// 升级按钮
	public void AddCarLevel() {
		// Upgrades apply to the car in use, not the browsed one, and index is its current level.
		int index = GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX];
		
		if(index == CarsData.car_max_level_index) {	// 1= > max
			// At top level nothing is charged. The collision BoxCollider is turned off here, as it
			// also is after a successful upgrade.
			collision.GetComponent<BoxCollider>().enabled = false;
			Debug.Log("max level");
		}
		else {
			// The cost table is indexed by [car, current level], so this is the price of going
			// from this level to the next.
			int coin = CarsData.car_update_coin[GameDatas.USING_CAR_INDEX, index];
			if(GameDatas.USER_MONEY >= coin) {
				GameDatas.USER_MONEY -= coin;
				GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX]++;
				// Saved right after both the money and the level change.
				GameDatas.SaveFile();

				int startX = 420;
			int endX = 550;
			int levelIndex=GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX]+1;
				// Places the upgrade effect on x between 420 and 550 by the new level's share.
				// With car_max_level_index 4 and a new level of 2, levelIndex is 3 and x = 130 * 3
				// / 5 + 420 = 498.
				float currentX=(endX-startX)*((float)levelIndex/(CarsData.car_max_level_index+1))+startX;
				
				
				
				GameObject partical = Instantiate(shenji_partical) as GameObject;
				partical.transform.position = new Vector3(currentX,partical.transform.position.y,partical.transform.position.z);
				// The effect object is removed after one second.
				Destroy(partical,1);
				// The model is rebuilt only on reaching top level, which switches it to the max
				// prefab.
				if(GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX] == CarsData.car_max_level_index)
				{
					if(PLAYER)
					{
						Destroy(PLAYER);
					}
					// 数据管理，设置根据 select_car_index 显示不同的 PLAYER
					if(GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX] == CarsData.car_max_level_index)
					{
						PLAYER = Instantiate(player_prefabs_max[GameDatas.USING_CAR_INDEX]) as GameObject;
					}
					else
					{
						PLAYER = Instantiate(player_prefabs_min[GameDatas.USING_CAR_INDEX]) as GameObject;
					}
				}
				
				

				// Redraws gold, the bars and the upgrade price for the new level.
				ResetUI();

				collision.GetComponent<BoxCollider>().enabled = false;
			} else {
				// Not enough gold: nothing is charged, and the Info text is set with a show_time
				// of 0.8 and type 0 on its Show_A_Moment.
				Info.GetComponent<TextMesh>().text = "金币不足，需要购买！";
				Info.GetComponent<Show_A_Moment>().show_time = 0.8f;
				Info.GetComponent<Show_A_Moment>().type = 0;
			}
			
		}
	}
	
	// 增加USER_Power
	public void AddUserPower() {
		// Power is capped at Max_User_Power. Each accepted change is saved and then redrawn.
		if(GameDatas.USER_Power == GameDatas.Max_User_Power) {
			return;
		}
		else {
			GameDatas.USER_Power++;	
			GameDatas.SaveFile();
			ResetUI();
		}
	}
	
	// 降低USER_Power
	public void DecreaseUserPower() {
		// At 0 nothing happens, so power never goes below zero.
		if(GameDatas.USER_Power == 0) {
			return;
		}
		else {
			if(GameDatas.USER_Power == GameDatas.Max_User_Power) {
				// The time is only recorded on the drop from full, so later drops keep the time of
				// that first drop.
				GameDatas.powerLastSaveTime = System.DateTime.Now;
			}
			
			GameDatas.USER_Power--;
			
			// Spending power also advances the task that matches the current game type, up to its
			// target. EndlessTime counts toward the wujing task and OneTime toward the level task.
			if(GameDatas.currentGameType == GameDatas.GameType.EndlessTime) {
				if(GameDatas.renwu_num_wujing_current < GameDatas.renwu_num_wujing) {
					GameDatas.renwu_num_wujing_current ++;
				}
			}
			else if(GameDatas.currentGameType == GameDatas.GameType.OneTime){
				if(GameDatas.renwu_num_level_current < GameDatas.renwu_num_level) {
					GameDatas.renwu_num_level_current ++;
				}
			}
			
			GameDatas.SaveFile();
			ResetUI();
		}
	}
	
	
	// 打开升级界面
	public void OpenGarage(bool open) {
		// The garage panel is driven by the OpenGarage bool on UIAnimator, not by SetActive.
		UIAnimator.SetBool("OpenGarage", open);
	}
	
	
	// 更新UI界面，如果体力值有变化或者是车辆改变 ，这个函数就会执行一次。
	public void ResetUI() {
		// Stats come from the browsed car at its saved level and are shown against its values at
		// the top level.
		int indexmax = CarsData.car_max_level_index;
		int index = select_car_index;
		int indexu = GameDatas.CAR_LEVEL[index];

		//update user power
		int i;
		// Icons below USER_Power turn red and the rest black. With max 5 and power 3, icons 0 to 2
		// are red and the second loop paints 4 and then 3 black.
		for(i=0;i<GameDatas.USER_Power;i++) {
			player_power[i].material.mainTexture = power_red;
		}
		for(i=GameDatas.Max_User_Power;i>GameDatas.USER_Power;i--) {
			player_power[i-1].material.mainTexture = power_black;
		}
		
		//update user gold
		player_gold_num.text = GameDatas.USER_MONEY.ToString();
		
		// Car 0 has its skill picture hidden, but the texture is still assigned.
		if(index == 0)
		{
			skill_pic.enabled = false;
		}
		else
		{
			skill_pic.enabled = true;
		}
		skill_pic.material.mainTexture = skill_texture[index];
		
		//update car text
		string bar_level_str = CarsData.car_level[index, indexu].ToString() + "/" + CarsData.car_level[index, indexmax].ToString();
		string bar_hp_str = CarsData.car_hp[index, indexu].ToString() + "/" + CarsData.car_hp[index, indexmax].ToString();
		string bar_weight_str = CarsData.car_weight[index, indexu].ToString() + "/" + CarsData.car_weight[index, indexmax].ToString();

		
		bar_level_num.text = bar_level_str;
		bar_hp_num.text = bar_hp_str;
		bar_weight_num.text = bar_weight_str;
		
		
		// Each bar is a prefix of strW scaled to 100 characters, so strW must hold at least 100
		// characters.
		string str = GameDatas.strW;
		int full_len = 100;
		
		// 设置底板
		bar_level[0].text = str;
		bar_hp[0].text = str;
		bar_weight[0].text = str;
		
		// 车辆原本的数值
		int num_1 = (int)(((float)CarsData.car_level[index, indexu])/((float)CarsData.car_level[index, indexmax])*full_len);
		bar_level[2].text = str.Substring(0,num_1);
		int num_2;
		// Layer [1] previews the next level. At top level it equals the current bar, so no preview
		// shows.
		if(indexu == indexmax)
		{
			 num_2 = (int)(((float)CarsData.car_level[index, indexu])/((float)CarsData.car_level[index, indexmax])*full_len);
		}
		else
		{
			 num_2 = (int)(((float)CarsData.car_level[index, indexu+1])/((float)CarsData.car_level[index, indexmax])*full_len);
		}
		// 要升级的数值
		bar_level[1].text =str.Substring(0,num_2);
		
		// 车辆原本的数值
		num_1 = (int)(((float)CarsData.car_hp[index, indexu])/((float)CarsData.car_hp[index, indexmax])*full_len);
		bar_hp[2].text =str.Substring(0,num_1);
		if(indexu == indexmax)
		{
		 num_2 = (int)(((float)CarsData.car_hp[index, indexu])/((float)CarsData.car_hp[index, indexmax])*full_len);
		}
		else
		{
		 num_2 = (int)(((float)CarsData.car_hp[index, indexu+1])/((float)CarsData.car_hp[index, indexmax])*full_len);
		}
		// 要升级的数值
		bar_hp[1].text =str.Substring(0,num_2);
		
		// 车辆原本的数值
		num_1 = (int)(((float)CarsData.car_weight[index, indexu])/((float)CarsData.car_weight[index, indexmax])*full_len);
		bar_weight[2].text = str.Substring(0,num_1);
		if(indexu == indexmax)
		{
			 num_2 = (int)(((float)CarsData.car_weight[index, indexu])/((float)CarsData.car_weight[index, indexmax])*full_len);
		}
		else
		{
			 num_2 = (int)(((float)CarsData.car_weight[index, indexu+1])/((float)CarsData.car_weight[index, indexmax])*full_len);
		}
		// 要升级的数值
		bar_weight[1].text = str.Substring(0,num_2);
		
		// 升级按钮的显示控制
		if(GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX] == CarsData.car_max_level_index) 
		{
			// The upgrade button follows the car in use, not the browsed car.
			shenji.SetActive(false);
		}
		else 
		{
			// An active car_unlock means a locked car is on display, and then the button stays
			// hidden.
			if(!car_unlock.activeSelf) {
				shenji.SetActive(true);
			}
			
			// This is the same [car, level] cost that AddCarLevel charges.
			int shenjiNumCoin = CarsData.car_update_coin[GameDatas.USING_CAR_INDEX,GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX]];
			shenjiNeedMoney.text = shenjiNumCoin.ToString();
		}
		
		// 显示对应的 车辆名称
		playerName.material.mainTexture = playerNames[index];
		
		// 如果领取了限时礼包，就关闭显示。
		if(GameDatas.libao_hasLingqu) {
			libao.SetActive(false);
		}
		
	}

	
	// 删除游戏场景的PLAYER
	public void DestroyPlayer() {
		Destroy(PLAYER.gameObject);
	}
	
	// 播放按钮按下的音乐
	public void PlaySoundOneShot(AudioClip clip) {
		// With sound off nothing plays. Otherwise anything still playing on the shared source is
		// stopped first, so only the newest click is heard.
		if(!GameDatas.PLAY_SOUND) {
			return;
		}
		else {
			if(sounds.audio.isPlaying) {
				sounds.audio.Stop();
			}
			
			sounds.audio.PlayOneShot(clip);
		}
	}
}
