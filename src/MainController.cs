using UnityEngine;
using System.Collections.Generic;

// The race (object tagged GameController in the Game scene): player, traffic, aim chains,
// crashes, skills, level finish and training.
public class MainController : MonoBehaviour
{
	//0 : countdown, 1 : running, 2 : over, 3 : paused (pause menu, revive offer, purchase)
	public static int GAMESTATE;
	public const int GAMESTATE_MOVING = 1;

	public static float[] LANEXPOS = {0.0f,1.9f,3.8f,5.7f,7.6f,9.5f};

	//[lane,row] : 0 empty, else colour + 1; row r of the road is row r % MAP_ROWS here
	public static int[,] MAPDATA;
	public static sptCar[,] CARSDATA;

	private const int MAP_ROWS = 32;
	private const float ROW_DIS = 6f;		//z between rows
	private const float FIRST_ROW_Z = 80f;
	private const float SPAWN_DIS = 100f;	//rows are placed this far ahead
	private const float BEHIND_DIS = 10f;	//cars this far behind are removed
	private const float AIM_DIS = 30f;
	private const float HIT_DIS = 2f;
	private const float DASH_DIS = 60f;
	private const float SHADOW_DIS = 40f;
	private const float RECOVER_DIS = 40f;

	private static MainController instance;
	private static Transform player;

	public Camera guiCamera;
	public Transform CameraTarget;
	public GameObject Info;
	public GameObject LightningNum;
	public GameObject gui_button_lightning;
	public GameObject pre_fuhuo;
	public GameObject gui_gameover;
	public GameObject gui_levelfinish;
	public spt_Game_UI_HPInfo hp_bar;

	public GameObject[] player_prefabs_min;
	public GameObject[] player_prefabs_max;
	public GameObject pre_npccar;
	public GameObject pre_dash;
	public GameObject speed_up;
	public GameObject speed_down;
	public GameObject lightning_fx;

	public AudioClip lightning_Sound;
	public GameObject sounds;

	[HideInInspector]
	public spt_PlayerGame sp;

	//the run's figures
	public float drived_mile;
	public float drived_score;
	public float drived_score_temp;
	public int played_time;
	public int old_money;
	public int old_diamond;
	public int kill_total_count;
	public int best_combo;
	public int repeatCount;

	private float play_timer;
	private int combo;
	private int next_row;

	//training : 0 start, 1..4 training_info_1..4 shown, 5 leaving
	private int training_step;
	private float training_timer;

	public static Transform GetPlayer()
	{
		return player;
	}

	public static MainController GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
		GAMESTATE = 0;
		MAPDATA = new int[6, MAP_ROWS];
		CARSDATA = new sptCar[6, MAP_ROWS];
		next_row = (int)(FIRST_ROW_Z / ROW_DIS);

		old_money = GameDatas.USER_MONEY;
		old_diamond = GameDatas.USER_DIAMOND;

		// made here: ButtonMove, sptRoad, the HP bar and the weapon buttons find the player in their Start
		int ci = GameDatas.USING_CAR_INDEX;
		GameObject p;
		if(GameDatas.CAR_LEVEL[ci] == CarsData.car_max_level_index)
		{
			p = Instantiate(player_prefabs_max[ci]) as GameObject;
		}
		else
		{
			p = Instantiate(player_prefabs_min[ci]) as GameObject;
		}
		p.tag = "Player";
		player = p.transform;
		sp = p.GetComponent<spt_PlayerGame>();
		sp.InitInGame();
	}

	void Start()
	{
		if(GameDatas.loading)
		{
			GameDatas.loading.SetActive(false);
		}
		GameDatas.isLoading = false;

		LightningNum.GetComponent<TextMesh>().text = GameDatas.lightning_num.ToString();
		if(GameDatas.lightning_num <= 0)
		{
			spt_Game_Button_CarWeapon bw = gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>();
			gui_button_lightning.GetComponent<MeshRenderer>().material.mainTexture = bw.weaponicon_dark;
			bw.glow.SetActive(false);
		}

		pre_fuhuo.SetActive(false);
		gui_gameover.SetActive(false);
		gui_levelfinish.SetActive(false);
	}

	void Update()
	{
		if(GAMESTATE == 0 || GAMESTATE == GAMESTATE_MOVING)
		{
			UpdateTraffic();
		}

		// Show_A_Moment clears Info in its Start, so the first text goes on here
		if(GameDatas.currentGameType == GameDatas.GameType.Training && training_step == 0)
		{
			ShowInfo(GameDatas.training_info_1);
			training_step = 1;
		}

		if(GAMESTATE != GAMESTATE_MOVING)
			return;

		play_timer += Time.deltaTime;
		played_time = (int)play_timer;

		CheckAim();
		CheckCrash();

		if(GAMESTATE != GAMESTATE_MOVING)
			return;

		if(GameDatas.currentGameType == GameDatas.GameType.OneTime)
		{
			if(drived_mile >= LevelData.Level_Distance[GameDatas.selectLVIndex])
			{
				LevelFinish();
			}
			else if(play_timer > LevelData.Level_FinishedTime[GameDatas.selectLVIndex])
			{
				GameOver();
			}
		}
		else if(GameDatas.currentGameType == GameDatas.GameType.Training)
		{
			UpdateTraining();
		}
	}

	// rows of NPC cars ahead, cars left behind removed
	private void UpdateTraffic()
	{
		float pz = player.position.z;

		while(next_row * ROW_DIS < pz + SPAWN_DIS)
		{
			SpawnRow(next_row);
			next_row += Random.Range(1, 4);
		}

		for(int x = 0; x < 6; x++)
		{
			for(int y = 0; y < MAP_ROWS; y++)
			{
				if(CARSDATA[x, y] && CARSDATA[x, y].transform.position.z < pz - BEHIND_DIS)
				{
					RemoveCar(x, y, false);
				}
			}
		}
	}

	// two to four cars, never a full row
	private void SpawnRow(int row)
	{
		int y = row % MAP_ROWS;
		int n = Random.Range(2, 5);
		for(int i = 0; i < n; i++)
		{
			int x = Random.Range(0, 6);
			if(MAPDATA[x, y] != 0)
				continue;

			int c = Random.Range(0, 3);
			GameObject g = Instantiate(pre_npccar, new Vector3(LANEXPOS[x], 0f, row * ROW_DIS), Quaternion.identity) as GameObject;
			sptCar car = g.GetComponent<sptCar>();
			car.mapX = x;
			car.mapY = y;
			car.isOnRoad = true;
			car.SetColor(c);
			MAPDATA[x, y] = c + 1;
			CARSDATA[x, y] = car;
		}
	}

	private void RemoveCar(int x, int y, bool showfx)
	{
		sptCar car = CARSDATA[x, y];
		MAPDATA[x, y] = 0;
		CARSDATA[x, y] = null;
		car.CleanCar(showfx, false);
	}

	// the nearest car ahead in the player's lane within aim range
	private sptCar AimedCar()
	{
		float pz = player.position.z;
		sptCar target = null;
		for(int y = 0; y < MAP_ROWS; y++)
		{
			sptCar car = CARSDATA[sp.mapX, y];
			if(car)
			{
				float dz = car.transform.position.z - pz;
				if(dz > 0 && dz <= AIM_DIS && (!target || car.transform.position.z < target.transform.position.z))
				{
					target = car;
				}
			}
		}
		return target;
	}

	// the aimed car and every car of its colour joined to it through neighbouring cells
	private void CheckAim()
	{
		sptCar target = AimedCar();
		if(!target)
			return;

		List<sptCar> chain = new List<sptCar>();
		bool[,] seen = new bool[6, MAP_ROWS];
		Stack<sptCar> open = new Stack<sptCar>();
		int colour = MAPDATA[target.mapX, target.mapY];
		seen[target.mapX, target.mapY] = true;
		open.Push(target);
		while(open.Count > 0)
		{
			sptCar car = open.Pop();
			chain.Add(car);
			for(int i = 0; i < 4; i++)
			{
				int x = car.mapX + (i == 0 ? -1 : i == 1 ? 1 : 0);
				int y = (car.mapY + (i == 2 ? -1 : i == 3 ? 1 : 0) + MAP_ROWS) % MAP_ROWS;
				if(x < 0 || x > 5 || seen[x, y] || MAPDATA[x, y] != colour)
					continue;
				seen[x, y] = true;
				open.Push(CARSDATA[x, y]);
			}
		}

		// a lone car is not cleaned: the player must change lane
		if(chain.Count < 2)
			return;

		foreach(sptCar car in chain)
		{
			sp.SetLinkCars(car.transform);
		}
		sp.aimtool.LockOnTarget();
		sp.CleanLinkCars(true);

		combo++;
		if(combo > best_combo)
		{
			best_combo = combo;
		}

		if(training_step == 2)
		{
			ShowInfo(GameDatas.training_info_3);
			training_step = 3;
		}
	}

	// a car in the player's lane at the player's place
	private void CheckCrash()
	{
		float pz = player.position.z;
		int x = sp.mapX;
		for(int y = 0; y < MAP_ROWS; y++)
		{
			sptCar car = CARSDATA[x, y];
			if(!car || Mathf.Abs(car.transform.position.z - pz) >= HIT_DIS)
				continue;

			if(sp.isinvicible)
			{
				MAPDATA[x, y] = 0;
				CARSDATA[x, y] = null;
				car.CleanCar(true, true);
				continue;
			}

			RemoveCar(x, y, true);
			sp.SetAA();
			combo = 0;

			// in training a crash slows and shakes but costs no HP
			if(GameDatas.currentGameType == GameDatas.GameType.Training)
				continue;

			sp.car_real_hp--;
			hp_bar.SetHP(false);
			if(sp.car_real_hp <= 0)
			{
				if(GameDatas.canFuhuo)
				{
					GameDatas.canFuhuo = false;
					pre_fuhuo.SetActive(true);
					GAMESTATE = 3;
				}
				else
				{
					GameOver();
				}
				return;
			}
		}
	}

	private void LevelFinish()
	{
		int lv = GameDatas.selectLVIndex;

		int star = 1;
		if(sp.car_real_hp == sp.car_basic_hp)
		{
			star = 3;
		}
		else if(sp.car_real_hp * 2 >= sp.car_basic_hp)
		{
			star = 2;
		}
		if(star > GameDatas.Level_Star[lv])
		{
			GameDatas.Level_Star[lv] = star;
		}

		if(lv == GameDatas.currentLevel)
		{
			GameDatas.currentLevel++;
		}
		GameDatas.USER_MONEY += LevelData.Level_Jiangli_Jinbi[lv];
		GameDatas.SaveFile();

		GAMESTATE = 2;
		gui_levelfinish.SetActive(true);
	}

	private void UpdateTraining()
	{
		if(training_step == 1 && sp.playerstate != 0)
		{
			ShowInfo(GameDatas.training_info_2);
			training_step = 2;
		}
		else if(training_step == 4)
		{
			training_timer -= Time.deltaTime;
			if(training_timer < 0)
			{
				training_step = 5;
				GameDatas.IS_FINISHED_TRAINING = true;
				GameDatas.SaveFile();
				if(GameDatas.loading)
				{
					GameDatas.loading.SetActive(true);
				}
				GameDatas.isLoading = true;
				GameDatas.async = Application.LoadLevelAsync("GameMenu");
			}
		}
	}

	private void ShowInfo(string text)
	{
		Info.GetComponent<TextMesh>().text = text;
	}

	// links the cars in lanes x0..x1 from the player's place to dis ahead; returns how many
	private int LinkCars(int x0, int x1, float dis)
	{
		float pz = player.position.z;
		int n = 0;
		for(int x = Mathf.Max(x0, 0); x <= Mathf.Min(x1, 5); x++)
		{
			for(int y = 0; y < MAP_ROWS; y++)
			{
				sptCar car = CARSDATA[x, y];
				if(car)
				{
					float dz = car.transform.position.z - pz;
					if(dz > 0 && dz <= dis)
					{
						sp.SetLinkCars(car.transform);
						n++;
					}
				}
			}
		}
		return n;
	}

	public void GameOver()
	{
		GAMESTATE = 2;
		gui_gameover.SetActive(true);
	}

	// after a paid revive: HP full again and the cars just ahead removed
	public void GameRecover()
	{
		while(sp.car_real_hp < sp.car_basic_hp)
		{
			sp.car_real_hp++;
			hp_bar.SetHP(true);
		}

		float pz = player.position.z;
		for(int x = 0; x < 6; x++)
		{
			for(int y = 0; y < MAP_ROWS; y++)
			{
				if(CARSDATA[x, y])
				{
					float dz = CARSDATA[x, y].transform.position.z - pz;
					if(dz > -HIT_DIS && dz <= RECOVER_DIS)
					{
						RemoveCar(x, y, false);
					}
				}
			}
		}
	}

	// lightning: every car on the road ahead
	public void UseCarSkillThunder()
	{
		if(LinkCars(0, 5, SPAWN_DIS + ROW_DIS) > 0)
		{
			sp.CleanLinkCarsWithThunder(true);

			if(training_step == 3)
			{
				ShowInfo(GameDatas.training_info_4);
				training_step = 4;
				training_timer = 3f;
			}
		}
	}

	//0 : car 2, the player's lane; 1 : car 5, its effect calls 2 : the player's lane and both neighbours
	public void UseCarSkillDash(int type)
	{
		switch(type)
		{
		case 0:
			Instantiate(pre_dash, player.position, Quaternion.identity);
			if(LinkCars(sp.mapX, sp.mapX, DASH_DIS) > 0)
			{
				sp.CleanLinkCars(false);
			}
			break;
		case 1:
			Instantiate(sp.car_weapon_fx);
			break;
		case 2:
			if(LinkCars(sp.mapX - 1, sp.mapX + 1, DASH_DIS) > 0)
			{
				sp.CleanLinkCars(false);
			}
			break;
		}
	}

	// true : car 7, its effect calls false : the nearest rows ahead, all lanes (also car 3)
	public void ShadowAttack(bool showfx)
	{
		if(showfx)
		{
			Instantiate(sp.car_weapon_fx);
			return;
		}
		if(LinkCars(0, 5, SHADOW_DIS) > 0)
		{
			sp.CleanLinkCars(false);
		}
	}

	// car 1 : every car ahead takes the aimed car's colour, else a random one
	public void ChangeNPCColor()
	{
		sptCar target = AimedCar();
		int c;
		if(target)
		{
			c = target.color;
		}
		else
		{
			c = Random.Range(0, 3);
		}

		float pz = player.position.z;
		for(int x = 0; x < 6; x++)
		{
			for(int y = 0; y < MAP_ROWS; y++)
			{
				sptCar car = CARSDATA[x, y];
				if(car && car.transform.position.z > pz)
				{
					car.SetColor(c);
					MAPDATA[x, y] = c + 1;
				}
			}
		}
		sp.PlayChangeColorFX(c);
	}

	// every car on the road, nothing spent
	public void HolyAttack()
	{
		int n = 0;
		for(int x = 0; x < 6; x++)
		{
			for(int y = 0; y < MAP_ROWS; y++)
			{
				if(CARSDATA[x, y])
				{
					sp.SetLinkCars(CARSDATA[x, y].transform);
					n++;
				}
			}
		}
		if(n > 0)
		{
			sp.CleanLinkCars(false);
		}
	}

	public void PlaySoundOneShot(AudioClip clip)
	{
		if(!GameDatas.PLAY_SOUND)
		{
			return;
		}
		else
		{
			if(sounds.audio.isPlaying)
			{
				sounds.audio.Stop();
			}

			sounds.audio.PlayOneShot(clip);
		}
	}

	// as MenuController's, less its ResetUI
	public void DecreaseUserPower()
	{
		if(GameDatas.USER_Power == 0)
		{
			return;
		}
		else
		{
			if(GameDatas.USER_Power == GameDatas.Max_User_Power)
			{
				GameDatas.powerLastSaveTime = System.DateTime.Now;
			}

			GameDatas.USER_Power--;

			if(GameDatas.currentGameType == GameDatas.GameType.EndlessTime)
			{
				if(GameDatas.renwu_num_wujing_current < GameDatas.renwu_num_wujing)
				{
					GameDatas.renwu_num_wujing_current ++;
				}
			}
			else if(GameDatas.currentGameType == GameDatas.GameType.OneTime)
			{
				if(GameDatas.renwu_num_level_current < GameDatas.renwu_num_level)
				{
					GameDatas.renwu_num_level_current ++;
				}
			}

			GameDatas.SaveFile();
		}
	}
}
