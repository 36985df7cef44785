/*
 * Controls the player's car in a lane-based driving game. It moves the car forward from its speed,
 * raises that speed as score builds up, and handles lane changes, flying, nitro and hit
 * invincibility. It also clears groups of linked NPC cars from the shared lane grid. InitInGame
 * must run before anything moves: Awake leaves the car not alive, and InitInGame finds the
 * controller, camera and aim tool that Move and the timers use. While the game state is moving,
 * Update runs UpdateTimers, GetInput, Move and DoChangeLane each frame; in state 0 it only moves
 * the car.
 */
using UnityEngine;

public class spt_PlayerGame : MonoBehaviour
{
	private MainController mc;
	private sptCar sc;

	public GameObject car_body;
	public GameObject[] car_wheels;

	public int car_index;

	[HideInInspector]
	public int	car_basic_hp;
	[HideInInspector]
	public int	car_real_hp;

	[HideInInspector]
	private float speed_basic;
	private float speed_max;
	private float speed_min;
	[HideInInspector]
	public float speed_real;

	private bool isalive;

	private float switchLaneSpeed;

	[HideInInspector]
	public	int		playerstate;	//0 : default, 1 : change lane (left), 2 : change lane (right)
	/// <summary>
	/// Index into MainController.LANEXPOS of the lane being moved to.
	/// </summary>
	private int		targetX;		//map

	/// <summary>
	/// Holds up to 100 linked cars in the order SetLinkCars adds them; linkCarsIndex is both the
	/// next free slot and the count.
	/// </summary>
	private Transform[] linkCars;
	private int linkCarsIndex;

	private float theTimer;

	private Transform cameratarget;



	//fallingtime
	private float losetimer;

	private Light pointLight;


	//weapon
	public GameObject pre_aimweapon;
	private Transform aimweapon;

	//fx
	public GameObject colorfx;
	public GameObject pre_nitrofx;
	private Transform nitrofx;
	//invicible mode
	[HideInInspector]
	public bool isinvicible;
	private float timer_invincible;



	public GameObject car_weapon_fx;
	public GameObject	npc_boom_fx;

	[HideInInspector]
	public int mapX = 4;
	[HideInInspector]
	public int mapY = 2;

	[HideInInspector]
	public int weaponPos = 6;

	private sptCameraFollow m_camera;

	private float atime;

	private float cast_holyattack;

	public float debuff_time;
	public GameObject pre_debuff_sleep;

	[HideInInspector]
	public bool usingNitro;

	public AudioClip ds_carskill;
	public AudioClip ds_destroycar;

	public bool isflying;

	public GameObject	pre_speed_up;

	public float speedcount;

	[HideInInspector]
	public spt_AimTool aimtool;


	[HideInInspector]
	public bool isSavingMoney;


	// Use this for initialization
	void Awake ()
	{
		isalive = false;
		isinvicible = false;
		atime = 0f;

		usingNitro = false;
		isSavingMoney = false;
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// State 0 keeps the car rolling without input or timers; states 2 and 3 freeze it.
		switch(MainController.GAMESTATE)
		{
		case 0:
			theTimer+=Time.deltaTime;
			if(isalive){
				Move();
			}
			break;
		case MainController.GAMESTATE_MOVING:
			if(isalive){
				UpdateTimers();
				GetInput();
				Move();

				if(playerstate == 1 || playerstate == 2)
				{
					DoChangeLane();
				}
			}
			break;
		case 2:
			break;
		case 3:
			break;
		}
	}

	public void InitInGame()
	{
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController> ();
		cameratarget =  mc.CameraTarget;

		playerstate = 0;
		targetX = 0;

		linkCarsIndex = 0;
		linkCars = new Transform[100];

		theTimer = 0;
		losetimer = 3;

		// The car starts in lane 3. mapX is the current lane index into LANEXPOS, which ChangeLane
		// keeps between 0 and 5.
		mapX = 3;

		isflying = false;

		speedcount = 0;

		isSavingMoney = false;

		// Move divides speeds by 3600, so 60000 gives about 16.7 units per second and 120000 about
		// 33.3.
		speed_min = 60000;
		speed_max = 120000;
		speed_basic = speed_min;
		speed_real = speed_basic;

		transform.position = new Vector3(MainController.LANEXPOS[mapX], 0f, 0f);

		transform.rotation = Quaternion.identity;

		aimweapon = ((GameObject)Instantiate(pre_aimweapon)).transform;
		aimtool = aimweapon.GetComponent<spt_AimTool>();

		m_camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sptCameraFollow>();


		// Hit points come from the table row of the selected car at its upgrade level.
		car_basic_hp = CarsData.car_hp[GameDatas.USING_CAR_INDEX, GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX]];
		car_real_hp = car_basic_hp;

		isalive = true;
	}

	private void UpdateTimers()
	{
		//Adhoc Speed
		if(usingNitro)
		{
			// The checks run in order: expiry, then the last second, then the last three seconds.
			// Example for car 4 with Invicible(6), basic 80000 and max 120000: 120000 for three
			// seconds, then 100000 with camera mode 0, then 80000 for the final second.
			timer_invincible -= Time.deltaTime;
			if(timer_invincible < 0)
			{
				speed_real = speed_basic;
				isinvicible = false;
				usingNitro = false;
				timer_invincible = 0;

			}else if(timer_invincible < 1 && car_index == 4)
			{
				speed_real = speed_basic;
			}else if(timer_invincible <3 && car_index == 4)
			{
				m_camera.SetCamera(0);
				speed_real = (speed_basic + speed_max)/2;
			}
		}

		// Hit invincibility counts down only while nitro is off, so during nitro the nitro timer
		// decides when invincibility ends.
		if(atime > 0 && !usingNitro)
		{
			atime -= Time.deltaTime;
			if(atime < 0)
			{
				isinvicible = false;
			}
		}

		if(debuff_time > 0)
		{
			debuff_time -= Time.deltaTime;
		}

		//holy attack
		if(cast_holyattack > 0)
		{
			cast_holyattack -= Time.deltaTime;
			// When the cast delay crosses zero, the controller performs the holy attack, the car
			// stops flying, and it gets one second of invincibility through atime.
			if(cast_holyattack < 0)
			{
				mc.HolyAttack();
				isflying = false;

				//Invincible
				atime = 1;
				isinvicible = true;
			}
		}

		//Flying
		if(isflying) {
			// The car climbs or sinks at 2.5 units per second, clamped to heights 2.5 and 0.
			if(transform.position.y < 2.5f) {
				transform.position += new Vector3 (0f, 2.5f*Time.deltaTime, 0f);
				if(transform.position.y > 2.5f) {
					transform.position = new Vector3 (transform.position.x, 2.5f, transform.position.z);
				}
			}
		}else{
			if(transform.position.y  > 0) {
				transform.position -= new Vector3 (0f, 2.5f*Time.deltaTime, 0f);
				if(transform.position.y < 0) {
					transform.position = new Vector3 (transform.position.x, 0f, transform.position.z);
				}
			}
		}
	}

	public void Move()
	{
		// Distance per frame is speed_real/3600 times the frame time. The same amount is added to
		// the controller's mileage, the car's saved distance and speedcount.
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (speed_real/3600 * Time.deltaTime));

		mc.drived_mile += (speed_real/3600) * Time.deltaTime;
		GameDatas.CAR_MOVED_DISTANCE[GameDatas.USING_CAR_INDEX] += (speed_real/3600) * Time.deltaTime;

		speedcount += (speed_real/3600) * Time.deltaTime;

		// Every 15 cars' worth of temporary score raises base speed: by 10000 below 90000, then by
		// a fifth of the gap to the maximum. From 60000 this gives 70000, 80000, 90000, 96000,
		// 100800 and so on, up to 120000.
		if(mc.drived_score_temp >= 15 * GameDatas.score_per_car)
		{
			if(!isinvicible)
			{
				GameObject speedup = Instantiate(mc.speed_up) as GameObject;
				Destroy(speedup, 1);
			}

			if(speed_basic < 90000)
			{
				speed_basic += 10000;
			}else{
				speed_basic += (speed_max - speed_basic)*0.2f;
			}

			if(speed_basic > speed_max)
				speed_basic = speed_max;

			// While invincible or flying, only base speed changes; speed_real picks it up when
			// nitro ends or on the next hit.
			if(!isinvicible && !isflying)
				speed_real = speed_basic;

			speedcount = 0;

			mc.drived_score_temp = 0;

			GameObject speedup_fx = Instantiate(pre_speed_up) as GameObject;
			speedup_fx.transform.position = new Vector3(speedup_fx.transform.position.x, speedup_fx.transform.position.y, transform.position.z - 10);
			Destroy(speedup_fx, 3);
		}

		if(car_wheels.Length > 0){
			foreach(GameObject g in car_wheels){
				if(g)
				{
					// Cars 6 and 7 spin their wheels about the x axis and the others about z, at
					// 3600 degrees per second.
					if(car_index == 6 || car_index == 7)
					{
						g.transform.Rotate(Vector3.right*3600*Time.deltaTime);
					}else{
						g.transform.Rotate(Vector3.forward*3600*Time.deltaTime);
					}
				}
			}
		}

		// The camera target stays at x 4.7 and 7 units ahead of the car, except in state 2.
		if(cameratarget && MainController.GAMESTATE != 2)
			cameratarget.position = new Vector3(4.7f, cameratarget.position.y, transform.position.z + 7);

		if(aimweapon)
			aimweapon.transform.position = new Vector3(transform.position.x,1,transform.position.z + 7.5f);

		if(nitrofx)
			nitrofx.transform.position = transform.position;

		// update point light
		if(pointLight)
		{
			pointLight.transform.position = new Vector3(pointLight.transform.position.x,
			                                            pointLight.transform.position.y,
			                                            transform.position.z);
		}
	}

	public void ChangeLane(int direction)
	{
		// A lane change starts only when none is running. Direction 1 goes left and 2 goes right,
		// and lanes below 0 or above 5 are refused. The car yaws 10 degrees toward the new lane,
		// and DoChangeLane turns it back on arrival.
		if(playerstate == 0)
		{
			if(mapX > 0 && direction == 1)
			{
				transform.Rotate(Vector3.up*-10);
				playerstate = direction;
				targetX = mapX - 1;
			}else if(mapX < 5 && direction == 2)
			{
				transform.Rotate(Vector3.up*10);
				playerstate = direction;
				targetX = mapX + 1;
			}
		}
	}

	public void DoChangeLane()
	{
		switch(playerstate)
		{
			//[LEFT]
		case 1:
			switchLaneSpeed = 20;
			// The car slides at 20 units per second. mapX switches to the target lane once the car
			// is past the halfway point, so lane checks see the new lane before the move ends.
			if(transform.position.x >MainController.LANEXPOS[targetX]){
				transform.position = new Vector3(transform.position.x - switchLaneSpeed * Time.deltaTime, transform.position.y, transform.position.z);
				if(mapX != targetX)
				{
					if(transform.position.x - MainController.LANEXPOS[targetX]< (MainController.LANEXPOS[mapX]- MainController.LANEXPOS[targetX])/2)
					{
						mapX = targetX;
					}
				}
			}else
				{
					// On reaching or passing the target, the position snaps to the lane centre and
					// the yaw is undone.
					transform.position = new Vector3(MainController.LANEXPOS[targetX], transform.position.y, transform.position.z);
					playerstate = 0;
					transform.Rotate(Vector3.up*10);
				}
			break;
			//[RIGHT]
		case 2:
			switchLaneSpeed = 20;
			if(transform.position.x < MainController.LANEXPOS[targetX]){
				transform.position = new Vector3(transform.position.x + switchLaneSpeed * Time.deltaTime, transform.position.y, transform.position.z);
				if(mapX != targetX)
				{
					if(MainController.LANEXPOS[targetX]-transform.position.x < (MainController.LANEXPOS[targetX]-MainController.LANEXPOS[mapX])/2)
					{
						mapX = targetX;
					}
				}
			}else
				{
					transform.position = new Vector3(MainController.LANEXPOS[targetX], transform.position.y, transform.position.z);
					playerstate = 0;
					transform.Rotate(Vector3.up*-10);
				}
			break;
		}
	}

	private void GetInput()
	{
		// Keyboard lane changes are read on every platform except iPhone.
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
		if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
		{
			ChangeLane(1);
		}else if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
		{
			ChangeLane(2);
		}}
	}

	public void ResetLinkCars()
	{
		linkCarsIndex = 0;
		for(int i = 0 ; i < linkCars.Length ; i++)
		{
			linkCars[i] = null;
		}
	}

	public void SetLinkCars(Transform lc)
	{
		linkCars[linkCarsIndex] = lc;
		linkCarsIndex++;
	}

	public void CleanLinkCars(bool showfx)
	{
		Vector3 showpos = Vector3.zero;

		for(int i = 0 ; i < linkCars.Length ; i++)
		{
			// Each linked car's cell in MAPDATA and CARSDATA is emptied before the car is cleaned;
			// showfx only adds the weapon effect.
			if(linkCars[i])
			{
				sc = linkCars[i].GetComponent<sptCar> ();
				if(i==1)
				{
				showpos = linkCars[i].position;
				}
				MainController.MAPDATA[sc.mapX, sc.mapY] = 0;
				MainController.CARSDATA[sc.mapX, sc.mapY] = null;

				if(showfx){
					Instantiate(car_weapon_fx, linkCars[i].position , Quaternion.Euler(new Vector3(0,90,0)));
					sc.CleanCar(true, true);
				}
				else
				{
					sc.CleanCar(true, true);
				}
			}
		}
		// The 50 points are given once per call when any car was linked, not once per car.
		if(linkCarsIndex > 0){
			mc.drived_score+=50;
			mc.drived_score_temp +=	50;
		}
		ResetLinkCars();
	}

	public void CleanLinkCarsWithThunder(bool showfx) {
		mc.PlaySoundOneShot(mc.lightning_Sound);

		Vector3 showpos = Vector3.zero;

		for(int i = 0 ; i < linkCars.Length ; i++) {

			// Cars no longer on the road are skipped here, but ResetLinkCars still empties their
			// slots.
			if(linkCars[i] && (linkCars[i].GetComponent<sptCar>()).isOnRoad) {
				sc = linkCars[i].GetComponent<sptCar> ();
				if(i==1)
				{
					showpos = linkCars[i].position;
				}
				MainController.MAPDATA[sc.mapX, sc.mapY] = 0;
				MainController.CARSDATA[sc.mapX, sc.mapY] = null;

				// With six or fewer linked cars, each one gets its own lightning effect.
				if(showfx && linkCarsIndex <= 6)
				{
					Instantiate(mc.lightning_fx, linkCars[i].position , Quaternion.Euler(new Vector3(0,90,0)));
					sc.CleanCarThunder(true, true);
				}
				else if(showfx) {
					// More than six linked cars: lightning effects only on even slots, which limits the
					// number of effects.
					if(i%2 == 0)
						Instantiate(mc.lightning_fx, linkCars[i].position , Quaternion.Euler(new Vector3(0,90,0)));
					sc.CleanCarThunder(true, true);
				}
				else
				{
					sc.CleanCarThunder(false, true);
				}
			}
		}

		// Outside training, each strike uses one stored lightning, updates the counter label and
		// saves. At zero the button switches to its dark icon and loses its glow.
		if(GameDatas.currentGameType != GameDatas.GameType.Training && GameDatas.lightning_num > 0)
		{
			GameDatas.lightning_num--;
			mc.LightningNum.GetComponent<TextMesh>().text = GameDatas.lightning_num.ToString();
			GameDatas.SaveFile ();
			if(GameDatas.lightning_num <= 0)
			{
				mc.gui_button_lightning.GetComponent<MeshRenderer>().material.mainTexture = mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().weaponicon_dark;
				mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().glow.SetActive(false);
			}
		}

		SetAAThunder ();

		if(linkCarsIndex > 0){
			mc.drived_score+=50;
			mc.drived_score_temp +=	50;
		}
		ResetLinkCars();
	}

	public void PlayChangeColorFX(int color)
	{
		// 0 is red, 1 yellow and 2 blue; any other value keeps the current tint but still plays
		// the animation.
		switch(color)
		{
		case 0:
			colorfx.renderer.material.SetColor("_TintColor", Color.red);
			break;
		case 1:
			colorfx.renderer.material.SetColor("_TintColor", Color.yellow);
			break;
		case 2:
			colorfx.renderer.material.SetColor("_TintColor", Color.blue);
			break;
		}
		colorfx.animation.Play();
	}


	public void Invicible(float duration)
	{
		GameObject speedup = Instantiate(pre_speed_up) as GameObject;
		speedup.transform.position = new Vector3(speedup.transform.position.x, speedup.transform.position.y, transform.position.z - 10);
		speedup.transform.parent = transform;
		Destroy(speedup, 6);
		// The nitro effect is parented to the car so it follows it. UpdateTimers ends the boost
		// when timer_invincible runs out.
		nitrofx = ((GameObject)Instantiate(pre_nitrofx, transform.position, Quaternion.identity)).transform;
		nitrofx.parent = transform;

		// Nitro sets the current speed to the maximum and leaves base speed untouched, so the car
		// returns to base speed on expiry.
		speed_real = speed_max;
		if(speed_real > speed_max)
		{
			speed_real = speed_max;
		}
		timer_invincible = duration;
		m_camera.SetCamera(1);

		isinvicible = true;
		usingNitro = true;
	}

	public void Invicible_07(float duration)
	{
		// Uses the same invincibility timer as nitro, but without the speed change or camera
		// switch.
		GameObject weaponfx = Instantiate(car_weapon_fx) as GameObject;
		weaponfx.transform.position = transform.position;

		timer_invincible = duration;

		isinvicible = true;
		usingNitro = true;
	}

	public void ActiveLightning()
	{
		mc.UseCarSkillThunder();
	}

	public void ActiveCarWeaponNew()
	{
		// Picks the skill by car index 0 to 7. Other values do nothing, but the skill sound still
		// plays if one is set.
		switch(car_index)
		{
		case 0:
			//No Skill
			break;
		case 1:
			mc.ChangeNPCColor();
			break;
		case 2:
			mc.UseCarSkillDash(0);
			break;
		case 3:
			mc.ShadowAttack(false);
			break;
		case 4:
			Invicible(6);
			break;
		case 5:
			mc.UseCarSkillDash(1);
			break;
		case 6:
			Invicible_07(6);
			break;
		case 7:
			mc.ShadowAttack(true);
			break;
		}

		if(ds_carskill)
		{
			mc.PlaySoundOneShot(ds_carskill);
		}
	}

	public void SetAA()
	{
		m_camera.ShakeCamera();

		// On a hit the car gets two seconds of invincibility with the blink component, and base
		// and current speed drop by 10000, but not below 60000.
		atime = 2;
		isinvicible = true;
		transform.gameObject.AddComponent<MakeInvincibleAnimate>();

		transform.gameObject.GetComponent<MakeInvincibleAnimate>().invincibleTime = atime;

		speed_basic -= 10000;
		if(speed_basic < speed_min)
		{
			speed_basic = speed_min;
		}
		speed_real = speed_basic;

		GameObject speeddown = Instantiate(mc.speed_down) as GameObject;
		Destroy(speeddown, 1);
	}

	public void SetAAThunder()
	{
		m_camera.ShakeCameraThunder ();
	}

	public void CreateAimTool()
	{
		aimweapon = ((GameObject)Instantiate(pre_aimweapon)).transform;
	}
}
