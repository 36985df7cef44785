// The main menu (GameMenu scene): one test per job, then the rules those jobs rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one after another, and every test here drives the same
/// static host, World lists and GameDatas, so they must not overlap.
/// </summary>
[Collection("host")]
public class MenuTests
{
	static MenuController CC { get { return MenuController.Instance; } }
	/// <summary>
	/// Formatted by the current culture, as the saved dates are; the tests write "1/1/2000" only as
	/// a day that is not today.
	/// </summary>
	static string Today { get { return DateTime.Now.ToShortDateString(); } }
	static string Info { get { return Txt(CC.Info); } }
	/// <summary>
	/// True while the collider on CC.collision is enabled, which the tests read as taps being held
	/// back: a garage tap during the opening changes nothing.
	/// </summary>
	static bool Blocked { get { return CC.collision.GetComponent<BoxCollider>().enabled; } }
	static string Txt(GameObject go) { return go.GetComponent<TextMesh>().text; }
	static string Txt(TextMesh tm) { return tm.text; }
	/// <summary>
	/// The recorded analytics events that start with "Pay ", in order; the purchase tests compare
	/// them with exact strings.
	/// </summary>
	static string[] Pays { get { return Umeng.Analytics.Events.Where(e => e.StartsWith("Pay ")).ToArray(); } }

	/// <summary>
	/// Host.Tap returns a report, so a test stops at the first tap whose report does not start with
	/// "tapped" and that name.
	/// </summary>
	static void Tap(string name) { Assert.StartsWith("tapped " + name, Host.Tap(name)); }

	// A first start (training done) and a new start on the same save, each run to the menu's first frame.
	static void Fresh() { TestHost.Fresh(); Host.Wait(EngineDriver.FrameTime); }
	static void Again() { TestHost.Restart(); Host.Wait(EngineDriver.FrameTime); }

	// Changes the progress, saves it, and starts the app again on that save.
	static void Restart(Action change)
	{
		change();
		// Saved before the restart, because Again starts from the save; a change left only in
		// memory would not reach the new start.
		GameDatas.SaveFile();
		Again();
	}

	static void FreshWith(Action change)
	{
		// A first start makes the save; the change then goes through a start-up, where the date
		// and offline-stamina checks are expected to act.
		Fresh();
		Restart(change);
	}

	// ---- one test per job ----

	[Fact]
	public void FirstStartGetsDefaultsAndSavedProgressComesBack()
	{
		Fresh();
		Assert.Equal("GameMenu", Application.loadedLevelName);
		Assert.Equal(GameDatas.Max_User_Power, GameDatas.USER_Power);
		Assert.Equal(3, GameDatas.lightning_num);
		Assert.Equal(0, GameDatas.USER_MONEY);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0 }, GameDatas.CAR_LOCK);
		Assert.Equal(0, GameDatas.currentLevel);

		// Each value set here is checked below after the save and restart; the gold label must
		// show the loaded 1234 too, not only the data.
		Restart(() =>
		{
			GameDatas.USER_MONEY = 1234;
			GameDatas.CAR_LOCK[3] = 1;
			GameDatas.USING_CAR_INDEX = 3;
			GameDatas.CAR_LEVEL[3] = 2;
			GameDatas.currentLevel = 7;
			GameDatas.Level_Star[6] = 2;
			GameDatas.lightning_num = 9;
			GameDatas.USER_BEST_KILLCOUNT = 42;
			GameDatas.renwu_num_score_current = 77;
		});
		Assert.Equal(1234, GameDatas.USER_MONEY);
		Assert.Equal("1234", Txt(CC.player_gold_num));
		Assert.Equal(new[] { 1, 0, 0, 1, 0, 0, 0, 0 }, GameDatas.CAR_LOCK);
		Assert.Equal(3, GameDatas.USING_CAR_INDEX);
		Assert.Equal(2, GameDatas.CAR_LEVEL[3]);
		Assert.Equal(7, GameDatas.currentLevel);
		Assert.Equal(2, GameDatas.Level_Star[6]);
		Assert.Equal(9, GameDatas.lightning_num);
		Assert.Equal(42, GameDatas.USER_BEST_KILLCOUNT);
		Assert.Equal(77, GameDatas.renwu_num_score_current);
		// Car 3 at level 2 still shows its min model, which means level 2 is below
		// CarsData.car_max_level_index.
		Assert.StartsWith("Car3_min", MenuController.PLAYER.name);
	}

	[Fact]
	public void StaminaRefillsOfflineCountsDownLiveAndShowsFull()
	{
		Fresh();
		Assert.True(CC.star_max.activeSelf);
		Assert.Equal("", Txt(CC.power_update_time));

		// Worked case with a 300 s step: 760 s offline gives 2 points (1 becomes 3) and leaves 140
		// s, shown as 02:20, inside the pattern's 02:10 to 02:29.
		Restart(() => { GameDatas.USER_Power = 1; GameDatas.powerLastSaveTime = DateTime.Now.AddSeconds(-760); });
		Assert.Equal(3, GameDatas.USER_Power);
		Assert.Matches("^02:[12][0-9]$", Txt(CC.power_update_time));
		Assert.False(CC.star_max.activeSelf);

		// Moved back 301 s while running, so the live countdown must grant the next point within
		// the 0.1 s wait; the next countdown starts near 05:00, hence 04 or 05.
		GameDatas.powerLastSaveTime = DateTime.Now.AddSeconds(-301);
		Host.Wait(0.1f);
		Assert.Equal(4, GameDatas.USER_Power);
		Assert.Matches("^0[45]:[0-9][0-9]$", Txt(CC.power_update_time));
	}

	[Fact]
	public void DailyTasksRenewShowProgressAndPayOnce()
	{
		// An old renewal date with progress and a paid claim: start-up must renew the tasks for
		// today, zero progress, clear the claim and set the reward to a tenth of the score target
		// (integer division, so 505 pays 50).
		FreshWith(() => { GameDatas.renwu_update_date = "1/1/2000"; GameDatas.renwu_num_level_current = 9; GameDatas.renwu_hasGetJinbi = true; });
		Assert.Equal(Today, GameDatas.renwu_update_date);
		Assert.InRange(GameDatas.renwu_num_level, 3, 5);
		Assert.Equal(0, GameDatas.renwu_num_level_current);
		Assert.False(GameDatas.renwu_hasGetJinbi);
		Assert.Equal(GameDatas.renwu_num_score / 10, GameDatas.renwu_getJinbi);

		Restart(() => { GameDatas.renwu_num_wujing = 4; GameDatas.renwu_num_wujing_current = 2; });
		Tap("Button_Renwu");
		Assert.True(CC.GUI_Renwu.activeSelf);
		Assert.Equal("2/4", Txt(CC.Renwu1_Jindu_Num));
		Assert.Equal(50, Txt(CC.Renwu1_Jindu).Length);
		Assert.Equal("3", Txt(CC.Renwu_Num));
		// Claiming with the endless task at 2 of 4 only shows GameDatas.info1 and pays nothing.
		Tap("Button_Renwu_Lingqu");
		Assert.Equal(GameDatas.info1, Info);
		Assert.Equal(0, GameDatas.USER_MONEY);

		// All three targets met in memory; the claim then pays renwu_getJinbi once, and after the
		// restart it stays paid with the claim button and count hidden.
		GameDatas.renwu_num_wujing_current = GameDatas.renwu_num_wujing;
		GameDatas.renwu_num_level_current = GameDatas.renwu_num_level;
		GameDatas.renwu_num_score_current = GameDatas.renwu_num_score;
		Tap("Button_Renwu_Lingqu");
		int reward = GameDatas.renwu_getJinbi;
		Assert.Equal(reward, GameDatas.USER_MONEY);
		Assert.True(CC.Renwu_finish.activeSelf);
		Assert.False(CC.Renwu_Lingqu.activeSelf);

		Again();
		Assert.Equal(reward, GameDatas.USER_MONEY);
		Assert.True(GameDatas.renwu_hasGetJinbi);
		Assert.False(CC.Renwu_Lingqu.activeSelf);
		Assert.False(CC.Renwu_Num.activeSelf);
	}

	[Fact]
	public void SignInOpensOnANewDayAndPaysThatDay()
	{
		Fresh();
		Assert.True(CC.gui_sign.activeSelf);
		Assert.True(CC.signDay[0].active.activeSelf);
		// Day 1 pays 100 and stores today, so a restart on the same day keeps the panel closed.
		Tap("Button_Sign_Lingqu");
		Assert.False(CC.gui_sign.activeSelf);
		Assert.Equal(100, GameDatas.USER_MONEY);
		Assert.Equal(1, GameDatas.sign_day_index);
		Assert.Equal(Today, GameDatas.sign_date);

		Again();
		Assert.False(CC.gui_sign.activeSelf);
		Assert.Equal(100, GameDatas.USER_MONEY);

		// An old date reopens it at day 2 with day 1 shown as taken; day 2 pays 200, so 100 + 200
		// = 300.
		Restart(() => GameDatas.sign_date = "1/1/2000");
		Assert.True(CC.signDay[0].deactive.activeSelf);
		Assert.True(CC.signDay[1].active.activeSelf);
		Tap("Button_Sign_Lingqu");
		Assert.Equal(300, GameDatas.USER_MONEY);
		Assert.Equal(2, GameDatas.sign_day_index);
	}

	[Fact]
	public void GarageBrowsesTheEightCarsWithWrapAndShowsLockedPrices()
	{
		// Car 7 is unlocked so that the leftward wrap from car 0 lands on an owned car.
		FreshWith(() => GameDatas.CAR_LOCK[7] = 1);
		Tap("Button_Cheku");
		Assert.True(CC.Button_Return.activeSelf);
		Assert.True(CC.UIAnimator.GetBool("OpenGarage"));
		Host.Wait(1);

		// Car 1 is locked: selecting it shows its price and buy button but leaves car 0 in use.
		Tap("Button_GarageRight");
		Assert.Equal(1, MenuController.select_car_index);
		Assert.Equal("5元", Txt(CC.car_price));
		Assert.True(CC.button_buyCar.activeSelf);
		Assert.False(CC.button_wujing.activeSelf);
		Assert.Equal(0, GameDatas.USING_CAR_INDEX);

		// Car 1, then car 0, then wrap to car 7; selecting an unlocked car makes it the car in use
		// at once.
		Tap("Button_GarageLeft");
		Tap("Button_GarageLeft");
		Assert.Equal(7, GameDatas.USING_CAR_INDEX);
		Assert.False(CC.car_price.activeSelf);
		Assert.True(CC.button_wujing.activeSelf);
		Assert.StartsWith("Car7_min", MenuController.PLAYER.name);
		Tap("Button_GarageRight");
		Assert.Equal(0, MenuController.select_car_index);

		Tap("Button_Return");
		Assert.False(CC.Button_Return.activeSelf);
		Assert.False(CC.UIAnimator.GetBool("OpenGarage"));
		// The last selection, car 0, was unlocked and so became the car in use, which is what the
		// restart reads.
		Again();
		Assert.Equal(0, GameDatas.USING_CAR_INDEX);
	}

	[Fact]
	public void UpgradeSpendsCoinsUpToTheMaxModelAndTooFewCoinsOpensTheGoldPanel()
	{
		Fresh();
		// With 0 coins the tap shows the not-enough-coins message and holds taps; one second later
		// the gold panel opens and the message and blocker clear.
		Tap("Button_Shenji");
		Assert.Equal("金币不足，需要购买！", Info);
		Assert.True(Blocked);
		Assert.False(CC.GUI_AddGold.activeSelf);
		Host.Wait(1);
		Assert.True(CC.GUI_AddGold.activeSelf);
		Assert.False(Blocked);
		Assert.Equal("", Info);

		// Set in memory only, which the open menu reads; 100000 must cover every step, or a tap
		// would open the gold panel instead of upgrading.
		int money = GameDatas.USER_MONEY = 100000;
		// At each level the shown price is car_update_coin[0, level]; paying it raises
		// CAR_LEVEL[0] by one, and money tracks the running total.
		for (int level = 0; level < CarsData.car_max_level_index; level++)
		{
			Assert.StartsWith("Car0_min", MenuController.PLAYER.name);
			Assert.Equal(CarsData.car_update_coin[0, level].ToString(), Txt(CC.shenjiNeedMoney));
			money -= CarsData.car_update_coin[0, level];
			Tap("Button_Shenji");
			Assert.Equal(level + 1, GameDatas.CAR_LEVEL[0]);
			Assert.Equal(money, GameDatas.USER_MONEY);
			Assert.False(Blocked);
		}
		Assert.StartsWith("Car0_max", MenuController.PLAYER.name);
		Assert.False(CC.shenji.activeSelf);
		// The restart shows that both the spending and the max model were saved.
		Again();
		Assert.Equal(money, GameDatas.USER_MONEY);
		Assert.StartsWith("Car0_max", MenuController.PLAYER.name);
	}

	[Fact]
	public void MapPagesWrapWithTheirLockAndAMarkerFillsTheLevelPanel()
	{
		FreshWith(() => { GameDatas.currentLevel = 12; GameDatas.Level_Star[10] = 2; });
		Tap("Button_Bisai");
		Assert.False(CC.gui_main.activeSelf);
		Assert.False(CC.camera3d.enabled);
		Assert.True(CC.Map[0].activeSelf);
		// Four pages wrap both ways (0, 1, 2, 3, then 0, and back to 3); pages 2 and 3 show the
		// lock, page 1 does not.
		Tap("Button_Map_Next");
		Assert.True(CC.Map[1].activeSelf);
		Assert.False(CC.Map[0].activeSelf);
		Assert.False(CC.map_unlock.activeSelf);
		Tap("Button_Map_Next");
		Assert.True(CC.map_unlock.activeSelf);
		Tap("Button_Map_Next");
		Tap("Button_Map_Next");
		Assert.Equal(0, GameDatas.currentMapIndex);
		Tap("Button_Map_Prev");
		Assert.Equal(3, GameDatas.currentMapIndex);
		Assert.True(CC.map_unlock.activeSelf);
		Tap("Button_Map_Prev");
		Tap("Button_Map_Prev");
		// Back on page 1, markers are shown up to Level[12], the current level, and none beyond
		// it.
		Assert.True(CC.Level[12].activeInHierarchy);
		Assert.False(CC.Level[13].activeSelf);

		// Marker names count from 1 and selectLVIndex from 0, so Level_11 selects index 10; its 2
		// stars give two mapStar_huang and one mapStar_hui.
		Tap("Level_11");
		Assert.True(CC.GUI_LevelStart.activeSelf);
		Assert.Equal(10, GameDatas.selectLVIndex);
		Assert.Equal(LevelData.Level_Name[10], Txt(CC.Level_Name));
		Assert.Equal(LevelData.Level_Description[10], Txt(CC.Level_Description));
		Assert.Equal(LevelData.Level_Jiangli_Jinbi[10].ToString(), Txt(CC.Level_Jiangli_jinbi));
		Assert.Equal("在" + LevelData.Level_FinishedTime[10] + "秒内完成", Txt(CC.Level_TargetDescription));
		Assert.Equal(new[] { CC.mapStar_huang, CC.mapStar_huang, CC.mapStar_hui }, CC.Level_Start_Star.Select(s => s.material));
		Assert.True(CC.Level_TiaozhanAgain.activeSelf);

		Tap("Button_Map_Level_Close");
		// -1 means that no level is selected.
		Assert.Equal(-1, GameDatas.selectLVIndex);
		Assert.False(CC.GUI_LevelStart.activeSelf);
		Tap("Button_Map_Return");
		Assert.False(CC.gui_map.activeSelf);
		Assert.True(CC.gui_main.activeSelf);
		Assert.True(CC.camera3d.enabled);
	}

	[Fact]
	public void EndlessAndLevelRacesSpendStaminaCountTheirTaskAndLoadTheGame()
	{
		Fresh();
		// From full stamina, 5 becomes 4, the endless task counts 1, and the Game scene loads in
		// EndlessTime with canFuhuo set.
		Tap("Button_Wujing");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(GameDatas.GameType.EndlessTime, GameDatas.currentGameType);
		Assert.Equal(4, GameDatas.USER_Power);
		Assert.Equal(1, GameDatas.renwu_num_wujing_current);
		Assert.True(GameDatas.canFuhuo);

		Again();
		// The spent point was saved; a level race then spends another (4 to 3), counts only the
		// level task and stores Level_1 as index 0.
		Assert.Equal(4, GameDatas.USER_Power);
		Tap("Button_Bisai");
		Tap("Level_1");
		Tap("Button_Map_Level_Start");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(GameDatas.GameType.OneTime, GameDatas.currentGameType);
		Assert.Equal(0, GameDatas.selectLVIndex);
		Assert.Equal(3, GameDatas.USER_Power);
		Assert.Equal(1, GameDatas.renwu_num_level_current);
		Assert.Equal(1, GameDatas.renwu_num_wujing_current);
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundAndOpenAbout()
	{
		Fresh();
		// Music is off on a fresh start; switching it on must start the player and switching it
		// off must stop it.
		AudioSource music = CC.music_player.audio;
		Assert.False(music.isPlaying);
		Tap("Button_Setting");
		Assert.True(CC.GUI_SettingWindow.activeSelf);
		Tap("Button_music_on");
		Tap("Button_sound_on");
		Assert.True(GameDatas.PLAY_MUSIC && GameDatas.PLAY_SOUND && music.isPlaying);
		Tap("Button_music_off");
		Assert.False(GameDatas.PLAY_MUSIC || music.isPlaying);
		Tap("Button_sound_off");
		Assert.False(GameDatas.PLAY_SOUND);

		Tap("Button_Setting_About");
		Assert.True(CC.GUI_Setting_About.activeSelf);
		Tap("Button_Setting_About_Close");
		Assert.False(CC.GUI_Setting_About.activeSelf);
		Tap("Button_Setting_Close");
		Assert.False(CC.GUI_SettingWindow.activeSelf);

		// The platform callback carries "true" or "false" and sets music and sound together.
		GameObject.Find("GameDatas").SendMessage("AndroidCallback", "true");
		Assert.True(GameDatas.PLAY_MUSIC && GameDatas.PLAY_SOUND);
		GameObject.Find("GameDatas").SendMessage("AndroidCallback", "false");
		Assert.False(GameDatas.PLAY_MUSIC || GameDatas.PLAY_SOUND);
	}

	[Fact]
	public void PaidPurchasesAreGrantedSavedAndReported()
	{
		FreshWith(() => { GameDatas.USER_Power = 2; GameDatas.powerLastSaveTime = DateTime.Now; });
		// Payments succeed from here on; without this, as the unpaid test shows, nothing is
		// granted.
		AndroidJavaObject.TestPays = true;
		Tap("Button_AddStar");
		Assert.Equal(GameDatas.Max_User_Power, GameDatas.USER_Power);
		Tap("Button_AddGold");
		Tap("Button_Buy_1");
		Tap("Button_Buy_2");
		Tap("Button_Buy_3");
		// 1000 + 10000 + 100000 = 111000 from the three gold packs, starting from 0 coins.
		Assert.Equal(111000, GameDatas.USER_MONEY);
		Tap("Button_Libao_Open");
		Tap("Button_Libao_Lingqu");
		Assert.Equal(1, GameDatas.CAR_LOCK[4]);
		// The gift pack unlocks car 4 and adds 1000 coins, 111000 + 1000 = 112000.
		Assert.Equal(112000, GameDatas.USER_MONEY);
		Assert.False(CC.libao.activeSelf);
		Tap("Button_GarageRight");
		Tap("Button_UnlockCar");
		Assert.Equal(1, GameDatas.CAR_LOCK[1]);
		Assert.Equal(1, GameDatas.USING_CAR_INDEX);
		Assert.True(CC.button_wujing.activeSelf);
		Assert.False(GameObject.Find("Button_UnlockCar"));
		Assert.False(Blocked);
		// One Pay event per purchase, in tap order, with the prices 6, 5, 10, 30, 30 and 5.
		Assert.Equal(new[] { "Pay 6 联通 体力全满 1 0", "Pay 5 联通 1000金币 1 0", "Pay 10 联通 10000金币 1 0",
			"Pay 30 联通 100000金币 1 0", "Pay 30 联通 新手礼包 1 0", "Pay 5 联通 解锁公主车 1 0" }, Pays);

		Again();
		Assert.Equal(112000, GameDatas.USER_MONEY);
		Assert.Equal(new[] { 1, 1, 0, 0, 1, 0, 0, 0 }, GameDatas.CAR_LOCK);
		Assert.True(GameDatas.libao_hasLingqu);
		// A purchase delivered again by the platform is still granted, 112000 + 1000 = 113000, yet
		// the new run records no Pay event for it.
		GameObject.Find("Purchase").SendMessage("AndroidCallbackAgain", "com.Jalrerix.bbracing.money0");
		Assert.Equal(113000, GameDatas.USER_MONEY);
		Assert.Empty(Pays);
	}

	[Fact]
	public void QuitButtonConfirmAndEscapeQuitThroughTheActivity()
	{
		Fresh();
		Tap("Button_Quit");
		Assert.True(EngineDriver.QuitRequested);

		Again();
		// The window is opened directly; closing it must not quit, while confirming reports that
		// the app quit.
		CC.GUI_QuitWindow.SetActive(true);
		Tap("Button_Quit_Close");
		Assert.False(CC.GUI_QuitWindow.activeSelf);
		CC.GUI_QuitWindow.SetActive(true);
		Assert.Equal("tapped Button_Quit_Confirm (the app quit)", Host.Tap("Button_Quit_Confirm"));

		Again();
		Host.Key(KeyCode.Escape);
		Assert.True(EngineDriver.QuitRequested);
	}

	[Fact]
	public void AnalyticsReportTheStartTheLevelStartAndTheEnd()
	{
		FreshWith(() => GameDatas.currentLevel = 2);
		// At start-up only the resume, followed by two spaces, and the start with key and channel
		// are reported.
		Assert.Equal(new[] { "onResume  ", "StartWithAppKeyAndChannelId YOUR_UMENG_APP_KEY Liantong-WoYueDu" }, Umeng.Analytics.Events);
		Tap("Button_Bisai");
		Tap("Level_3");
		Tap("Button_Map_Level_Start");
		// With currentLevel 2, Level_3 is open and starts as StartLevel 2, its zero-based index.
		Assert.Equal("StartLevel 2", Umeng.Analytics.Events.Last());
		Host.Run("quit");
		Assert.Equal("onKillProcess", Umeng.Analytics.Events.Last());
	}

	// ---- the rules the jobs rest on ----

	[Fact]
	public void TheBlockerHoldsTapsWhileTheViewChanges()
	{
		Fresh();
		Tap("Button_Cheku");
		Assert.True(Blocked);
		// The garage is still opening, so this tap is held and the car does not change.
		Tap("Button_GarageRight");
		Assert.Equal(0, MenuController.select_car_index);
		Host.Wait(1);
		Assert.False(Blocked);
		Tap("Button_GarageRight");
		Assert.Equal(1, MenuController.select_car_index);
	}

	[Fact]
	public void ReturnFromALockedCarGoesBackToTheCarInUse()
	{
		// Car 2 is owned, in use and at the max level.
		FreshWith(() => { GameDatas.CAR_LOCK[2] = 1; GameDatas.USING_CAR_INDEX = 2; GameDatas.CAR_LEVEL[2] = CarsData.car_max_level_index; });
		Tap("Button_Cheku");
		Host.Wait(1);
		Tap("Button_GarageRight");
		Assert.Equal(3, MenuController.select_car_index);
		Assert.False(CC.shenji.activeSelf);
		// Leaving the garage on locked car 3 goes back to car 2, with its max model, both race
		// buttons and no buy button.
		Tap("Button_Return");
		Assert.Equal(2, MenuController.select_car_index);
		Assert.StartsWith("Car2_max", MenuController.PLAYER.name);
		Assert.True(CC.button_wujing.activeSelf && CC.button_bisai.activeSelf);
		Assert.False(CC.button_buyCar.activeSelf);
	}

	[Fact]
	public void NoStaminaRefusesBothRacesAndTaskCountsStopAtTheirTarget()
	{
		FreshWith(() => { GameDatas.USER_Power = 0; GameDatas.powerLastSaveTime = DateTime.Now; });
		Tap("Button_Wujing");
		Assert.Equal("体力值不足，需要购买！", Info);
		Tap("Button_Bisai");
		Tap("Level_1");
		Tap("Button_Map_Level_Start");
		Assert.Equal("GameMenu", Application.loadedLevelName);
		// Neither refused race counts toward a task.
		Assert.Equal(0, GameDatas.renwu_num_wujing_current + GameDatas.renwu_num_level_current);

		// Task already at its target with full stamina: the race runs, the count stays at the
		// target, and spending from full sets powerLastSaveTime to now, checked within 5 s.
		Restart(() => { GameDatas.USER_Power = GameDatas.Max_User_Power; GameDatas.renwu_num_wujing_current = GameDatas.renwu_num_wujing; });
		Tap("Button_Wujing");
		Assert.Equal(GameDatas.renwu_num_wujing, GameDatas.renwu_num_wujing_current);
		Assert.InRange((DateTime.Now - GameDatas.powerLastSaveTime).TotalSeconds, 0, 5);
	}

	[Fact]
	public void StaminaCapsAtFiveOfflineAndFullStaminaBuysNothing()
	{
		// 3 points and an hour offline would pass the cap; start-up stops at Max_User_Power.
		FreshWith(() => { GameDatas.USER_Power = 3; GameDatas.powerLastSaveTime = DateTime.Now.AddHours(-1); });
		Assert.Equal(GameDatas.Max_User_Power, GameDatas.USER_Power);
		Assert.True(CC.star_max.activeSelf);
		AndroidJavaObject.TestPays = true;
		Tap("Button_AddStar");
		Assert.Empty(Pays);
	}

	[Fact]
	public void UnpaidPurchasesGrantNothingAndReleaseTheBlocker()
	{
		// No payment is made to succeed in this test, so each purchase must grant nothing and
		// still release the blocker.
		Fresh();
		Tap("Button_GarageRight");
		Tap("Button_UnlockCar");
		Tap("Button_Libao_Open");
		Tap("Button_Libao_Lingqu");
		Tap("Button_AddGold");
		Tap("Button_Buy_3");
		Assert.False(Blocked);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0 }, GameDatas.CAR_LOCK);
		Assert.Equal(0, GameDatas.USER_MONEY);
		Assert.Empty(Pays);
	}

	[Fact]
	public void SignInStopsAfterTheSeventhDay()
	{
		// Seven days already taken: even with an old date the panel stays closed.
		FreshWith(() => { GameDatas.sign_day_index = 7; GameDatas.sign_date = "1/1/2000"; });
		Assert.False(CC.gui_sign.activeSelf);
	}

	[Fact]
	public void EscapeQuitsOnlyFromThePlainMainScreen()
	{
		Fresh();
		// Each opener leaves a panel or view over the main screen, where Escape must not quit; the
		// restart before each gives a plain main screen, and open names the failing case.
		foreach (string open in new[] { "Button_Setting", "Button_Renwu", "Button_AddGold", "Button_Libao_Open", "Button_Cheku", "Button_Bisai" })
		{
			Again();
			Tap(open);
			Host.Key(KeyCode.Escape);
			Assert.False(EngineDriver.QuitRequested, open);
		}
	}
}
