// Scene 2 "Game": the race's objects, built in code; art is a blank placeholder.
// GUI objects are laid out in screen pixels (960 x 640); the race's buttons test the touch against
// their own box (centre +- scale / 2), so they carry no "Button" tag, only a box for `show` and `tap`.
// The road runs along z from the origin, lanes at MainController.LANEXPOS.
using UnityEngine;
using static SceneKit;

public static class GameScene
{
	// A race button: a renderer and a box the size of its scale, no "Button" tag.
	static GameObject Btn(string name, GameObject parent, float x, float y, float w = 100, float h = 60)
	{
		GameObject go = Button(name, parent, x, y, w, h);
		go.tag = "Untagged";
		return go;
	}

	// A prefab that removes itself after t seconds.
	static GameObject Fx(string name, float t)
	{
		GameObject go = Prefab(name);
		go.AddComponent<spt_AutoDestroy>().destroy_time = t;
		return go;
	}

	// n digit pictures under a readout, digit 0 (the units) first.
	static Transform[] Digits(GameObject parent, int n)
	{
		Transform[] digits = new Transform[n];
		for (int i = 0; i < n; i++) digits[i] = Pic("digit" + i, parent, -20 * i).transform;
		return digits;
	}

	// The aim tool: 4 arrows of 2 materials, closing in on lock-on.
	static GameObject AimTool()
	{
		GameObject aim = Prefab("AimTool");
		float[,] at = { { -1, 0 }, { 1, 0 }, { 0, -1 }, { 0, 1 } };
		GameObject[] arrows = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			arrows[i] = Obj("arrow" + i, aim, at[i, 0], at[i, 1]);
			arrows[i].AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
		}
		GameObject big = Obj("big_image", aim);
		big.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
		spt_AimTool tool = Add<spt_AimTool>(aim, ("tex_lockon", 2), ("tex_normal", 2));
		tool.type = spt_AimTool.aim_tool_types.type01;
		tool.arrows = arrows;
		tool.big_image = big;
		tool.action_time = 0.2f;
		return aim;
	}

	// Player car i (min or max model): wheels, colour effect and the car's skill effect.
	static GameObject PlayerCar(int i, string model, GameObject aim, GameObject nitro, GameObject boom, GameObject speedUp)
	{
		GameObject car = Prefab("car" + i + "_" + model);
		GameObject body = Obj("body", car);
		GameObject[] wheels = new GameObject[4];
		for (int w = 0; w < 4; w++) wheels[w] = Obj("wheel" + w, body);
		GameObject colorfx = Pic("colorfx", car).gameObject;
		colorfx.AddComponent<Animation>();

		GameObject weaponFx;
		if (i == 5)
		{
			weaponFx = Prefab("car5_skill");
			spt_FX_car06 fx = weaponFx.AddComponent<spt_FX_car06>();
			fx.live_time = 1f;
			fx.live_dis = 60;
		}
		else if (i == 6)
		{
			weaponFx = Prefab("car6_skill");
			weaponFx.AddComponent<spt_FX_car07>().live_time = 6f;
		}
		else if (i == 7)
		{
			weaponFx = Prefab("car7_skill");
			weaponFx.AddComponent<spt_FX_car08>().live_time = 1.5f;
		}
		else weaponFx = Fx("car" + i + "_weapon_fx", 1f);

		spt_PlayerGame sp = car.AddComponent<spt_PlayerGame>();
		sp.car_index = i;
		sp.car_body = body;
		sp.car_wheels = wheels;
		sp.pre_aimweapon = aim;
		sp.colorfx = colorfx;
		sp.pre_nitrofx = nitro;
		sp.car_weapon_fx = weaponFx;
		sp.npc_boom_fx = boom;
		sp.pre_speed_up = speedUp;
		sp.pre_debuff_sleep = Prefab("debuff_sleep");
		sp.ds_carskill = new AudioClip();
		sp.ds_destroycar = new AudioClip();
		return car;
	}

	// For `show`: the cars on the road from beside the player to 60 ahead, one line a row, farthest first
	// (lanes 0..5 left to right; R red, Y yellow, B blue; P the player).
	public static string Road()
	{
		Transform player = MainController.GetPlayer();
		if (!player || MainController.CARSDATA == null) return "";
		var rows = new System.Collections.Generic.SortedDictionary<int, char[]>();
		foreach (sptCar car in MainController.CARSDATA)
		{
			if (!car) continue;
			int dz = (int)System.Math.Round(car.transform.position.z - player.position.z);
			if (dz < -2 || dz > 60) continue;
			if (!rows.ContainsKey(dz)) rows[dz] = "......".ToCharArray();
			rows[dz][car.mapX] = "RYB"[car.color];
		}
		System.Text.StringBuilder sb = new System.Text.StringBuilder("road (lanes 0-5; R/Y/B cars, P you):\n");
		foreach (int dz in System.Linq.Enumerable.Reverse(rows.Keys))
			sb.AppendLine(string.Format("  {0,4} {1}", (dz > 0 ? "+" : "") + dz, new string(rows[dz])));
		char[] me = "......".ToCharArray();
		me[player.GetComponent<spt_PlayerGame>().mapX] = 'P';
		return sb.AppendLine("     0 " + new string(me)).ToString();
	}

	public static void Build()
	{
		// Cameras: the 2D one for the GUI, the 3D one following the CameraTarget behind the player.
		GameObject gui = Obj("GuiCamera", null, 480, 320, "guiCamera");
		Camera guiCamera = gui.AddComponent<Camera>();
		GameObject cam = Obj("MainCamera", null, 0, 0, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<sptCameraFollow>();
		GameObject target = Obj("CameraTarget");

		// The road: two pieces that leap forward as the player passes them.
		for (int i = 0; i < 2; i++)
		{
			GameObject road = Obj("Road" + i);
			road.transform.position = new Vector3(4.7f, 0, 450 * i);
			road.AddComponent<MeshRenderer>();
			road.AddComponent<sptRoad>();
		}

		GameObject countdown = Pic("Countdown", null, 480, 400).gameObject;
		Add<spt_Countdown>(countdown, ("tex", 4));

		GameObject sounds = Obj("Sounds");
		sounds.AddComponent<AudioSource>();

		// HUD: HP slots (one a hit point, shown up to the car's HP), HP text, level distance bar, digit readouts.
		GameObject hp = Obj("HP", null, 100, 600);
		GameObject[] slots = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			slots[i] = Pic("hp" + i, hp, 30 * i).gameObject;
			slots[i].SetActive(false);
		}
		spt_Game_UI_HPInfo hpInfo = Add<spt_Game_UI_HPInfo>(hp);
		hpInfo.g_hp = slots;
		UI_HP uiHp = Add<UI_HP>(Obj("HP_Bar", null, 100, 570));
		uiHp.text = Text("HP_Lost", uiHp.gameObject);
		uiHp.hptext = Text("HP_Text", uiHp.gameObject, 0, -25);

		GameObject distance = Obj("Distance", null, 360, 610);
		UI_Distance uiDistance = distance.AddComponent<UI_Distance>();
		uiDistance.blackText = Text("Distance_Left", distance);
		uiDistance.moveBar = Pic("Distance_Car", distance).gameObject;

		GameObject time = Obj("Time", null, 600, 610);
		Add<spt_Game_UI_Time>(time, ("num_tex", 10)).aa = Digits(time, 4);
		GameObject score = Obj("Score", null, 800, 610);
		Add<spt_Game_UI_KilledCount>(score, ("num_tex", 10)).aa = Digits(score, 6);
		GameObject miles = Obj("Miles", null, 800, 570);
		spt_Game_UI_KilledCount milesUi = Add<spt_Game_UI_KilledCount>(miles, ("num_tex", 10));
		milesUi.type = 1;
		milesUi.aa = Digits(miles, 6);
		GameObject kills = Obj("Kills", null, 800, 530);
		Add<spt_Game_UI_KilledCountNew>(kills, ("num_tex", 10)).aa = Digits(kills, 3);

		GameObject info = Text("Info", null, 480, 450).gameObject;
		info.AddComponent<Show_A_Moment>();
		TextMesh lightningNum = Text("LightningNum", null, 130, 240);

		// Lane buttons at the bottom corners.
		ButtonMove left = Add<ButtonMove>(Btn("Button_Left", null, 120, 70, 200, 100));
		left.type = 0;
		ButtonMove right = Add<ButtonMove>(Btn("Button_Right", null, 840, 70, 200, 100));
		right.type = 1;

		// Lightning and the car's skill on the left.
		GameObject lightning = Btn("Button_Lightning", null, 60, 280, 80, 80);
		spt_Game_Button_CarWeapon carWeapon = Add<spt_Game_Button_CarWeapon>(lightning);
		carWeapon.glow = Obj("Lightning_Glow", lightning);
		GameObject skill = Btn("Button_Skill", null, 60, 400, 80, 80);
		GameObject skillGlow = Obj("Skill_Glow", skill);
		GameObject shadow = Pic("Skill_Recharge", skill).gameObject;
		spt_Recharge recharge = Add<spt_Recharge>(shadow);
		recharge.glow = skillGlow;
		spt_game_button_weapon weapon = Add<spt_game_button_weapon>(skill, ("tex_normal", 8), ("tex_recharging", 8));
		weapon.glow = skillGlow;
		weapon.recharge_shadow = shadow;

		// Pause: the button top right, the panel in the middle (Continue hides its parent).
		GameObject pausePanel = Panel("PausePanel", null, false);
		Add<spt_Game_Button_Continue>(Btn("Pause_Continue", pausePanel, 480, 400));
		Add<spt_Game_Button_Quit>(Btn("Pause_Quit", pausePanel, 480, 320));
		Add<spt_Game_Button_Replay>(Btn("Pause_Replay", pausePanel, 480, 240));
		Add<spt_Game_Button_Pause>(Btn("Button_Pause", null, 910, 590, 50, 50)).pauseUI = pausePanel;

		// The revive offer.
		GameObject fuhuo = Panel("FuhuoPanel", null, false);
		Button_fuhuo giveUp = Add<Button_fuhuo>(Btn("Fuhuo_GiveUp", fuhuo, 380, 280));
		giveUp.type = 0;
		giveUp.fuhuoObject = fuhuo;
		Button_fuhuo buy = Add<Button_fuhuo>(Btn("Fuhuo_Buy", fuhuo, 580, 280));
		buy.type = 1;
		buy.fuhuoObject = fuhuo;

		// Game over: one readout per NumType, then quit and replay.
		GameObject gameOver = Panel("GameOverPanel", null, false);
		int row = 0;
		foreach (spt_Game_UI_GameOver_PlayedTime.NumType t in System.Enum.GetValues(typeof(spt_Game_UI_GameOver_PlayedTime.NumType)))
		{
			TextMesh readout = Text("GameOver_" + t, gameOver, 480, 560 - 30 * row++);
			readout.gameObject.AddComponent<spt_Game_UI_GameOver_PlayedTime>().type = t;
		}
		Add<spt_Game_Button_Quit>(Btn("GameOver_Quit", gameOver, 380, 150));
		Add<spt_Game_Button_Replay>(Btn("GameOver_Replay", gameOver, 580, 150));

		// Level finished: back to the map, or try again.
		GameObject finish = Panel("LevelFinishPanel", null, false);
		Add<GameButton>(Btn("Finish_Map", finish, 380, 280)).buttonType = GameButton.GameButtonType.toMainMenu;
		Add<GameButton>(Btn("Finish_Retry", finish, 580, 280)).buttonType = GameButton.GameButtonType.chongxintiaozhan;

		Obj("Purchase").AddComponent<PurchaseAndroid>();

		// Prefabs: the player cars (min and max models), NPC car, effects.
		GameObject aim = AimTool();
		GameObject nitro = Prefab("nitro_fx");
		nitro.AddComponent<spt_FX_NitroFire>();
		GameObject boom = Prefab("npc_boom_fx");
		GameObject speedUp = Prefab("speed_up_fx");
		GameObject[] carsMin = new GameObject[8], carsMax = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			carsMin[i] = PlayerCar(i, "min", aim, nitro, boom, speedUp);
			carsMax[i] = PlayerCar(i, "max", aim, nitro, boom, speedUp);
		}
		GameObject npc = Prefab("npc_car");
		npc.AddComponent<MeshRenderer>();
		Add<sptCar>(npc, ("tex_color", 3));
		GameObject dash = Prefab("dash_fx");
		spt_FX_Dash dashFx = dash.AddComponent<spt_FX_Dash>();
		dashFx.live_time = 0.5f;
		dashFx.live_dis = 10;
		dashFx.pre_flameFX = Fx("flame_fx", 0.5f);
		GameObject thunder = Prefab("lightning_fx");
		thunder.AddComponent<spt_FX_Thunder>();

		GameObject gc = Obj("GameController", null, 0, 0, "GameController");
		MainController mc = gc.AddComponent<MainController>();
		mc.guiCamera = guiCamera;
		mc.CameraTarget = target.transform;
		mc.Info = info;
		mc.LightningNum = lightningNum.gameObject;
		mc.gui_button_lightning = lightning;
		mc.pre_fuhuo = fuhuo;
		mc.gui_gameover = gameOver;
		mc.gui_levelfinish = finish;
		mc.hp_bar = hpInfo;
		mc.player_prefabs_min = carsMin;
		mc.player_prefabs_max = carsMax;
		mc.pre_npccar = npc;
		mc.pre_dash = dash;
		mc.speed_up = Prefab("speed_up");
		mc.speed_down = Prefab("speed_down");
		mc.lightning_fx = thunder;
		mc.lightning_Sound = new AudioClip();
		mc.sounds = sounds;
	}
}
