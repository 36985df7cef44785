// Scene 1 "GameMenu": the objects the engine scene would hold, built in code; art is a blank placeholder.
// GUI objects are laid out in screen pixels (960 x 640) on a grid of 10 x 10 cells, one button a cell, so
// no two buttons overlap on screen; buttons sit at z = 10, the input blocker `collision` in front at z = 1.
using UnityEngine;
using static SceneKit;

public static class MenuScene
{
	const float ButtonZ = 10f;

	// The centre of grid cell (column c, row r), row 0 at the top.
	static float X(int c) { return 48 + 96 * c; }
	static float Y(int r) { return 608 - 64 * r; }

	// A menu button of that type in cell (c, r), named Button_<type>.
	static GameObject Btn(NewButton.ButtonType type, GameObject parent, int c, int r, string name = null)
	{
		GameObject go = Cell(name ?? "Button_" + type, parent, c, r);
		Add<NewButton>(go).buttonType = type;
		return go;
	}

	static GameObject Cell(string name, GameObject parent, int c, int r, float w = 80, float h = 50)
	{
		GameObject go = Button(name, parent, X(c), Y(r), w, h);
		go.transform.localPosition = new Vector3(X(c), Y(r), ButtonZ);
		return go;
	}

	static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	static TextMesh[] Bar(string name, GameObject parent, float y)
	{
		TextMesh[] bar = new TextMesh[3];
		for (int i = 0; i < 3; i++) bar[i] = Text(name + "_" + i, parent, 700, y);
		return bar;
	}

	// A menu car: the garage show effects and the body animation with its particle effect.
	static GameObject Car(string name)
	{
		GameObject car = Prefab(name);
		car.tag = "Player";
		GameObject fx = Obj("show_fx", car);
		fx.AddComponent<Animation>();
		Add<spt_PlayerGarage>(car).show_fx = new[] { fx };
		GameObject body = Obj("body", car);
		body.AddComponent<Animation>();
		GameObject particle = Prefab(name + "_particle");
		particle.AddComponent<spt_AutoDestroy>().destroy_time = 1f;
		Car_FX_Garage garage = Add<Car_FX_Garage>(car);
		garage.ani_body = body;
		garage.par_body = particle;
		garage.SetTime = 0.5f;
		return car;
	}

	public static void Build()
	{
		// Cameras: the 2D one for the GUI, the 3D one circling the car on its stand at the origin.
		GameObject cam2d = Obj("camera2d", null, 480, 320, "guiCamera");
		Camera camera2d = cam2d.AddComponent<Camera>();
		GameObject stand = Obj("CarStand");
		GameObject cam3d = Obj("camera3d");
		cam3d.transform.position = new Vector3(0, 3, -8);
		Camera camera3d = cam3d.AddComponent<Camera>();
		spt_Menu_Camera orbit = Add<spt_Menu_Camera>(cam3d);
		orbit.player = stand.transform;
		orbit.rotate_speed = orbit.rotate_speed_origin = 0.2f;
		orbit.rotate_speed_min = -3f;
		orbit.rotate_speed_max = 3f;

		GameObject controller = Obj("MenuController", null, 0, 0, "GameController");
		MenuController cc = Add<MenuController>(controller, ("playerNames", 8), ("skill_texture", 8));
		cc.camera2d = camera2d;
		cc.camera3d = camera3d;

		GameObject sounds = Obj("sounds", controller);
		sounds.AddComponent<AudioSource>();
		cc.sounds = sounds;
		GameObject music = Obj("music_player", controller);
		AudioSource track = music.AddComponent<AudioSource>();
		track.clip = new AudioClip();
		track.loop = true;
		track.playOnAwake = true;
		cc.music_player = music;

		cc.player_prefabs_min = new GameObject[8];
		cc.player_prefabs_max = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			cc.player_prefabs_min[i] = Car("Car" + i + "_min");
			cc.player_prefabs_max[i] = Car("Car" + i + "_max");
		}
		cc.shenji_partical = Prefab("shenji_partical");

		// The loading image, made once by the menu and kept across scene loads.
		GameObject loading = Prefab("Loading_Image");
		loading.tag = "loading";
		loading.AddComponent<MeshRenderer>();
		loading.AddComponent<spt_LoadingImage>();
		Add<spt_Loading>(loading, ("tex", 12));
		cc.loading_image = loading;

		// Main screen: the race and garage buttons.
		GameObject main = Panel("gui_main");
		cc.gui_main = main;
		Btn(NewButton.ButtonType.Cheku, main, 2, 8);
		cc.button_wujing = Btn(NewButton.ButtonType.Wujing, main, 4, 8);
		cc.button_bisai = Btn(NewButton.ButtonType.Bisai, main, 6, 8);
		Btn(NewButton.ButtonType.Default, main, 9, 8);

		// Top bar: stamina, coins, tasks, gift, settings, quit.
		GameObject other = Panel("gui_other");
		cc.gui_other = other;
		Btn(NewButton.ButtonType.AddStar, other, 0, 0);
		Btn(NewButton.ButtonType.AddGold, other, 1, 0);
		GameObject renwu = Btn(NewButton.ButtonType.Renwu, other, 2, 0);
		cc.Renwu_Num_BG = Obj("Renwu_Num_BG", renwu);
		cc.Renwu_Num = Text("Renwu_Num", renwu).gameObject;
		cc.libao = Btn(NewButton.ButtonType.Libao_Open, other, 3, 0);
		Btn(NewButton.ButtonType.MoreGame, other, 4, 0);
		Btn(NewButton.ButtonType.Setting, other, 5, 0);
		Btn(NewButton.ButtonType.Quit, other, 6, 0);
		cc.player_power = new MeshRenderer[GameDatas.Max_User_Power];
		for (int i = 0; i < cc.player_power.Length; i++) cc.player_power[i] = Pic("player_power_" + (i + 1), other, 20 + 30 * i, 560);
		cc.star_max = Off(Obj("star_max", other, 180, 560));
		cc.power_update_time = Text("power_update_time", other, 180, 560);
		cc.player_gold_num = Text("player_gold_num", other, 300, 560);

		// Garage: the browsed car's name, skill and bars, browsing, upgrade, unlock and return.
		GameObject garage = Panel("gui_garage");
		cc.gui_garage = garage;
		cc.UIAnimator = garage.AddComponent<Animator>();
		cc.playerName = Pic("playerName", garage, 480, 500);
		cc.skill_pic = Pic("skill_pic", garage, 600, 500);
		cc.bar_level = Bar("bar_level", garage, 300);
		cc.bar_hp = Bar("bar_hp", garage, 260);
		cc.bar_weight = Bar("bar_weight", garage, 220);
		cc.bar_level_num = Text("bar_level_num", garage, 900, 300);
		cc.bar_hp_num = Text("bar_hp_num", garage, 900, 260);
		cc.bar_weight_num = Text("bar_weight_num", garage, 900, 220);
		Btn(NewButton.ButtonType.GarageLeft, garage, 0, 6);
		Btn(NewButton.ButtonType.GarageRight, garage, 9, 6);
		cc.shenji = Btn(NewButton.ButtonType.Shenji, garage, 3, 7);
		cc.shenjiNeedMoney = Text("shenjiNeedMoney", cc.shenji);
		cc.Button_Return = Off(Btn(NewButton.ButtonType.Return, garage, 5, 7));
		cc.car_unlock = Off(Obj("car_unlock", garage, 480, 380));
		cc.car_price = Off(Text("car_price", garage, 480, 180).gameObject);
		// the price panel holds the buy button: the paid unlock hides the two by hiding the panel
		cc.car_price_buy = Off(Obj("car_price_buy", garage));
		cc.button_buyCar = Off(Btn(NewButton.ButtonType.UnlockCar, cc.car_price_buy, 4, 7));

		// Map: four pages of ten level markers, page buttons, the lock overlay and the level panel.
		GameObject map = Panel("gui_map", null, false);
		cc.gui_map = map;
		cc.Map = new GameObject[cc.mapNums];
		cc.Level = new GameObject[GameDatas.MaxLevelNum];
		for (int p = 0; p < cc.mapNums; p++)
		{
			cc.Map[p] = Panel("Map_" + (p + 1), map, false);
			for (int k = 0; k < 10; k++)
			{
				int n = p * 10 + k + 1;
				GameObject marker = Cell("Level_" + n, cc.Map[p], 2 + k % 5, k < 5 ? 3 : 5, 60, 50);
				Add<Level_Button>(marker).LV_Index = n;
				UI_Level ui = marker.AddComponent<UI_Level>();
				ui.button = marker.GetComponent<MeshRenderer>();
				ui.dot = Pic("dot", marker);
				ui.star = new[] { Pic("star_1", marker), Pic("star_2", marker), Pic("star_3", marker) };
				cc.Level[n - 1] = marker;
			}
		}
		Btn(NewButton.ButtonType.Map_Prev, map, 0, 4);
		Btn(NewButton.ButtonType.Map_Next, map, 9, 4);
		Btn(NewButton.ButtonType.Map_Return, map, 8, 0);
		cc.map_unlock = Panel("map_unlock", map, false);
		Btn(NewButton.ButtonType.Map_Lock, cc.map_unlock, 4, 4);
		GameObject levelStart = Panel("GUI_LevelStart", map, false);
		cc.GUI_LevelStart = levelStart;
		cc.Level_Name = Text("Level_Name", levelStart, 480, 200);
		cc.Level_Description = Text("Level_Description", levelStart, 480, 170);
		cc.Level_Jiangli_jinbi = Text("Level_Jiangli_jinbi", levelStart, 480, 140);
		cc.Level_TargetDescription = Text("Level_TargetDescription", levelStart, 480, 110);
		cc.Level_Start_Star = new MeshRenderer[3];
		for (int i = 0; i < 3; i++) cc.Level_Start_Star[i] = Pic("Level_Start_Star_" + (i + 1), levelStart, 700 + 40 * i, 200);
		GameObject start = Btn(NewButton.ButtonType.Map_Level_Start, levelStart, 5, 9);
		cc.Level_Tiaozhan = Obj("Level_Tiaozhan", start);
		cc.Level_TiaozhanAgain = Off(Obj("Level_TiaozhanAgain", start));
		Btn(NewButton.ButtonType.Map_Level_Close, levelStart, 3, 9);

		// Daily sign-in: seven days and the claim button.
		GameObject sign = Panel("gui_sign", null, false);
		cc.gui_sign = sign;
		cc.signDay = new UI_Sign[7];
		for (int i = 0; i < 7; i++)
		{
			GameObject day = Obj("Sign_Day_" + (i + 1), sign, 100 + 110 * i, 60);
			UI_Sign ui = day.AddComponent<UI_Sign>();
			ui.active = Off(Obj("active", day));
			ui.deactive = Off(Obj("deactive", day));
			ui.dayInfo = Obj("dayInfo", day);
			cc.signDay[i] = ui;
		}
		Btn(NewButton.ButtonType.Sign_Lingqu, sign, 8, 2);

		// Gift pack window.
		GameObject libao = Panel("gui_libao", null, false);
		cc.gui_libao = libao;
		Btn(NewButton.ButtonType.Libao_Lingqu, libao, 7, 1);
		Btn(NewButton.ButtonType.Libao_Close, libao, 8, 1);

		// Daily tasks window.
		GameObject tasks = Panel("GUI_Renwu", null, false);
		cc.GUI_Renwu = tasks;
		cc.Renwu1_Jindu_Num = Text("Renwu1_Jindu_Num", tasks, 200, 450);
		cc.Renwu1_Jindu = Text("Renwu1_Jindu", tasks, 400, 450);
		cc.Renwu2_Jindu_Num = Text("Renwu2_Jindu_Num", tasks, 200, 400);
		cc.Renwu2_Jindu = Text("Renwu2_Jindu", tasks, 400, 400);
		cc.Renwu3_Jindu_Num = Text("Renwu3_Jindu_Num", tasks, 200, 350);
		cc.Renwu3_Jindu = Text("Renwu3_Jindu", tasks, 400, 350);
		cc.Renwu_Jiangli_Num = Text("Renwu_Jiangli_Num", tasks, 200, 300);
		cc.Renwu_Lingqu = Btn(NewButton.ButtonType.Renwu_Lingqu, tasks, 0, 1);
		cc.Renwu_finish = Off(Obj("Renwu_finish", tasks, X(0), Y(1)));
		Btn(NewButton.ButtonType.Renwu_Close, tasks, 1, 1);

		// Settings window with the music and sound switches; the about window.
		GameObject settings = Panel("GUI_SettingWindow", null, false);
		cc.GUI_SettingWindow = settings;
		Btn(NewButton.ButtonType.Setting_About, settings, 2, 1);
		Btn(NewButton.ButtonType.Setting_Close, settings, 3, 1);
		spt_Option_button.button_type[] switches = {
			spt_Option_button.button_type.music_on, spt_Option_button.button_type.music_off,
			spt_Option_button.button_type.sound_on, spt_Option_button.button_type.sound_off };
		for (int i = 0; i < switches.Length; i++)
			Add<spt_Option_button>(Cell("Button_" + switches[i], settings, i, 2), ("tex", 2)).type = switches[i];
		GameObject about = Panel("GUI_Setting_About", null, false);
		cc.GUI_Setting_About = about;
		Btn(NewButton.ButtonType.Setting_About_Close, about, 4, 1);

		// Quit window.
		GameObject quit = Panel("GUI_QuitWindow", null, false);
		cc.GUI_QuitWindow = quit;
		Btn(NewButton.ButtonType.Quit_Confirm, quit, 5, 1);
		Btn(NewButton.ButtonType.Quit_Close, quit, 6, 1);

		// Gold shop window: three packs (told apart by name) and close.
		GameObject gold = Panel("GUI_AddGold", null, false);
		cc.GUI_AddGold = gold;
		for (int i = 1; i <= 3; i++) Btn(NewButton.ButtonType.Buy_Gold, gold, 3 + i, 2, "Button_Buy_" + i);
		Btn(NewButton.ButtonType.Buy_Gold_Close, gold, 7, 2);
		cc.fx_jinbi = Panel("fx_jinbi", null, false);

		// The input blocker: full screen, in front of every button, its box off at first.
		GameObject collision = Obj("collision");
		collision.transform.localPosition = new Vector3(480, 320, 1);
		collision.transform.localScale = new Vector3(960, 640, 1);
		collision.AddComponent<BoxCollider>().enabled = false;
		collision.AddComponent<Show_A_Moment_New>();
		cc.collision = collision;

		// The message line.
		GameObject info = Text("Info", null, 480, 250).gameObject;
		info.AddComponent<Show_A_Moment>();
		cc.Info = info;

		// Billing.
		Obj("Purchase").AddComponent<PurchaseAndroid>();
	}
}
