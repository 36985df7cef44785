// The race (Game scene): one test per job, and training.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The "host" collection, together with the assembly-wide switch that turns off parallel runs,
/// makes these tests run one at a time on the shared static engine and game state.
/// </summary>
[Collection("host")]
public class RaceTests
{
	/// <summary>
	/// Frame is the step for single-frame waits and for WaitWhile, so frame counts there convert to
	/// seconds of game time.
	/// </summary>
	const float Frame = EngineDriver.FrameTime;

	static MainController Mc { get { return MainController.GetInstance(); } }
	static spt_PlayerGame Sp { get { return Mc.sp; } }
	static float Z { get { return MainController.GetPlayer().position.z; } }
	/// <summary>
	/// GameObject.Find only finds active objects, and a missing object converts to false, so this
	/// also reports whether a panel is showing.
	/// </summary>
	static bool On(string name) { return GameObject.Find(name); }
	/// <summary>
	/// A missing object or one without a TextMesh throws here, which fails the test rather than
	/// returning empty text.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	// Runs frames while the condition holds, at most that long.
	static void WaitWhile(System.Func<bool> condition, float seconds = 60)
	{
		// The condition is checked before each wait, and t advances by Frame, so the cap is at
		// most seconds / Frame frames. Reaching the cap returns silently, which leaves the
		// caller's next assertion to catch a state that never changed.
		for (float t = 0; t < seconds && condition(); t += Frame) Host.Wait(Frame);
	}

	// A race loaded as the menu loads it, run through its countdown.
	static void Race(GameDatas.GameType type, int car = 0, int level = 0)
	{
		// These statics are set before the load so that the Game scene sees the chosen mode, car
		// and level when it starts.
		GameDatas.currentGameType = type;
		GameDatas.USING_CAR_INDEX = car;
		GameDatas.selectLVIndex = level;
		Application.LoadLevel("Game");
		// The scene change takes effect on a later frame, so GAMESTATE is polled only after one
		// frame has run.
		Host.Wait(Frame);
		WaitWhile(() => MainController.GAMESTATE == 0, 4);
	}

	// The cars from the player's place to dis ahead in lanes x0..x1.
	static sptCar[] Ahead(float dis, int x0 = 0, int x1 = 5)
	{
		// CARSDATA is the lane-by-row grid. Cast flattens it, and `c &&` drops empty or destroyed
		// cells. A car must be strictly ahead of the player and within dis in z, and the lane
		// bounds x0..x1 are inclusive.
		return MainController.CARSDATA.Cast<sptCar>().Where(c => c && c.mapX >= x0 && c.mapX <= x1
			&& c.transform.position.z > Z && c.transform.position.z - Z <= dis).ToArray();
	}

	[Fact]
	public void CountdownThenLanesByKeysAndButtonsAndTheRunCounts()
	{
		TestHost.Fresh();
		Host.Tap("Button_Wujing");
		float z = Z;
		// The key is sent during the countdown, and the assertions below expect both the lane
		// change and forward movement of more than 30 before GAMESTATE leaves 0.
		Host.Key(KeyCode.LeftArrow);
		Host.Wait(2);
		Assert.Equal(0, MainController.GAMESTATE);
		Assert.Equal(3, Sp.mapX);
		Assert.True(Z > z + 30);
		WaitWhile(() => MainController.GAMESTATE == 0, 2);
		Assert.Equal(MainController.GAMESTATE_MOVING, MainController.GAMESTATE);

		Host.Key(KeyCode.RightArrow);
		// Key moves are given 0.3 s to register, while button taps are asserted at once.
		Host.Wait(0.3f);
		Assert.Equal(4, Sp.mapX);
		Host.Key(KeyCode.A);
		Host.Wait(0.3f);
		Assert.Equal(3, Sp.mapX);
		Host.Tap("Button_Left");
		Assert.Equal(2, Sp.mapX);
		Host.Tap("Button_Right");
		Host.Tap("Button_Right");
		Assert.Equal(4, Sp.mapX);
		// The player's x must be exactly the lane's x, not merely near it.
		Assert.Equal(MainController.LANEXPOS[4], MainController.GetPlayer().position.x);

		Assert.True(Mc.played_time >= 1);
		// drived_mile is expected to track the player's z to within 0.1.
		Assert.InRange(Mc.drived_mile, Z - 0.1f, Z + 0.1f);

		// speed rises with score (the lightning scores every car ahead)
		WaitWhile(() => Sp.isinvicible);
		// Once invincibility ends, the base speed is 60000, and the lightning's score is expected
		// to raise it to 70000.
		Assert.Equal(60000, Sp.speed_real);
		Host.Tap("Button_Lightning");
		Assert.True(Mc.drived_score >= 15 * GameDatas.score_per_car);
		Assert.Equal(70000, Sp.speed_real);
	}

	[Fact]
	public void TrafficComesInRowsAndSameColourChainsInTheAimAreCleaned()
	{
		TestHost.Fresh();
		Host.Tap("Button_Wujing");
		WaitWhile(() => MainController.GAMESTATE == 0);
		int money = GameDatas.USER_MONEY, lone = 0;
		bool[] colours = new bool[3];
		// Invincibility keeps crashes from ending the run while the traffic is sampled for up to
		// 40 * 30 frames. Sampling stops early once a combo has happened and 30 lone aimed cars
		// have been checked.
		Sp.isinvicible = true;
		int[,] map = MainController.MAPDATA;
		int rows = map.GetLength(1);
		for (int f = 0; f < 40 * 30 && (Mc.best_combo == 0 || lone < 30); f++)
		{
			Host.Wait(Frame);
			for (int y = 0; y < rows; y++)
			{
				int n = 0;
				for (int x = 0; x < 6; x++)
				{
					sptCar c = MainController.CARSDATA[x, y];
					// MAPDATA mirrors CARSDATA: colour + 1 for an occupied cell and 0 for an empty
					// one. This is why Place writes both.
					Assert.Equal(c ? c.color + 1 : 0, map[x, y]);
					if (!c) continue;
					n++;
					colours[c.color] = true;
					// No car is left more than 10.6 behind the player.
					Assert.True(c.transform.position.z > Z - 10.6f);
				}
				// Every row leaves at least one of the six lanes empty.
				Assert.True(n < 6);
			}
			// the aimed car has no neighbour of its colour, or it would have gone
			sptCar aimed = Ahead(28, Sp.mapX, Sp.mapX).OrderBy(c => c.transform.position.z).FirstOrDefault();
			if (!aimed) continue;
			int ax = aimed.mapX, ay = aimed.mapY, v = map[ax, ay];
			// Lanes are bounded to 0..5, but rows wrap. With 10 rows, a car in row 0 is compared
			// with rows 1 and 9.
			Assert.False(ax > 0 && map[ax - 1, ay] == v || ax < 5 && map[ax + 1, ay] == v
				|| map[ax, (ay + 1) % rows] == v || map[ax, (ay + rows - 1) % rows] == v);
			lone++;
		}
		Assert.True(colours.All(c => c));
		Assert.True(Mc.best_combo >= 1);
		Assert.True(Mc.kill_total_count >= 2);
		Assert.True(Mc.drived_score >= 50 + 2 * GameDatas.score_per_car);
		Assert.True(lone >= 30);
		// Each kill is expected to add exactly 10 money.
		Assert.Equal(money + 10 * Mc.kill_total_count, GameDatas.USER_MONEY);
	}

	// A grid row well ahead of the traffic's next rows.
	static int FreeRow()
	{
		int rows = MainController.MAPDATA.GetLength(1);
		// The row is taken from the farthest-ahead car, plus 10, wrapped. With 20 rows and a
		// farthest mapY of 15, this gives 5. If no car is on the grid, Last throws.
		return (MainController.CARSDATA.Cast<sptCar>().Where(c => c).OrderBy(c => c.transform.position.z).Last().mapY + 10) % rows;
	}

	// A car of that colour in grid cell (x, y), dz ahead of the player, placed as the traffic places one.
	static sptCar Place(int x, int y, int colour, float dz)
	{
		// The car is cloned from the traffic prefab at the lane's x and dz ahead of the player's
		// current z.
		GameObject g = (GameObject)Object.Instantiate(Mc.pre_npccar, new Vector3(MainController.LANEXPOS[x], 0, Z + dz), Quaternion.identity);
		sptCar c = g.GetComponent<sptCar>();
		c.mapX = x;
		c.mapY = y;
		c.isOnRoad = true;
		c.SetColor(colour);
		// Both grids are written so the game treats the car as its own traffic. Any car already in
		// the cell is replaced in the grids without being destroyed.
		MainController.MAPDATA[x, y] = colour + 1;
		MainController.CARSDATA[x, y] = c;
		return c;
	}

	[Fact]
	public void AChainJoinsSameColourNeighboursAcrossLanesAndRows()
	{
		TestHost.Fresh();
		Race(GameDatas.GameType.EndlessTime);
		Sp.isinvicible = true;
		int rows = MainController.MAPDATA.GetLength(1);
		int a = FreeRow();
		// HolyAttack is given a frame before kills is read, so its own kills are not counted in
		// the +3 below.
		Mc.HolyAttack();
		Host.Wait(Frame);
		int kills = Mc.kill_total_count;
		// These three colour-0 cars link by a row step in lane 3 and a lane step in row a+1. The
		// colour-1 car touches the chain but differs in colour, and the colour-2 car is two rows
		// away, so only the three cars are expected to go, as one combo.
		sptCar[] chain = { Place(3, a, 0, 20), Place(3, (a + 1) % rows, 0, 26), Place(4, (a + 1) % rows, 0, 26) };
		sptCar other = Place(4, a, 1, 20), lone = Place(3, (a + 3) % rows, 2, 29);
		Host.Wait(0.2f);
		Assert.All(chain, c => Assert.False(c));
		Assert.True(other && lone);
		Assert.Equal(kills + 3, Mc.kill_total_count);
		Assert.Equal(1, Mc.best_combo);

		// a type03 reticle closes its first arrow along y only, to arrow 1's height (here its own place)
		spt_AimTool tool = ((GameObject)Object.Instantiate(Sp.pre_aimweapon)).GetComponent<spt_AimTool>();
		tool.type = spt_AimTool.aim_tool_types.type03;
		Host.Wait(Frame);
		tool.LockOnTarget();
		Host.Wait(0.1f);
		// For type03, arrow 0 is expected to end at local (-1, 0, 0) after the lock-on.
		Assert.Equal(new Vector3(-1, 0, 0), tool.arrows[0].transform.localPosition);
	}

	[Fact]
	public void ACrashCostsOneHpAndAWreckOffersReviveOrGameOver()
	{
		TestHost.Fresh();
		Host.Tap("Button_Wujing");
		WaitWhile(() => MainController.GAMESTATE == 0);
		// The run goes on until normal traffic causes the first crash. The frame after it lets the
		// HP display update.
		WaitWhile(() => Sp.car_real_hp == 3);
		Host.Wait(Frame);
		Assert.Equal(2, Sp.car_real_hp);
		Assert.True(Sp.isinvicible);
		Assert.EndsWith("2/3", Text("HP_Text"));
		spt_Game_UI_HPInfo bar = GameObject.Find("HP").GetComponent<spt_Game_UI_HPInfo>();
		// The bar empties from its last segment: child 2 shows the empty texture, and child 1 does
		// not.
		Assert.Same(bar.hp_empty, bar.transform.GetChild(2).renderer.material.mainTexture);
		Assert.NotSame(bar.hp_empty, bar.transform.GetChild(1).renderer.material.mainTexture);

		WaitWhile(() => MainController.GAMESTATE == MainController.GAMESTATE_MOVING);
		// A wreck moves to state 3 with the revive panel, while a give-up moves to state 2 with
		// the game-over panel.
		Assert.Equal(3, MainController.GAMESTATE);
		Assert.True(On("FuhuoPanel"));
		Assert.False(GameDatas.canFuhuo);

		Host.Tap("Fuhuo_GiveUp");
		Assert.Equal(2, MainController.GAMESTATE);
		Assert.True(On("GameOverPanel"));
	}

	[Fact]
	public void ReviveWaitsForBillingAndGoesOnWhenPaidOnceARun()
	{
		TestHost.Fresh();
		Host.Tap("Button_Wujing");
		WaitWhile(() => MainController.GAMESTATE != 3);
		// Without a successful payment, the buy tap leaves the game waiting in state 3 with the
		// panel open.
		Host.Tap("Fuhuo_Buy");
		Host.Wait(1);
		Assert.Equal(3, MainController.GAMESTATE);
		Assert.True(On("FuhuoPanel"));

		// TestPays makes later billing calls succeed.
		AndroidJavaObject.TestPays = true;
		Host.Tap("Fuhuo_Buy");
		Assert.Equal(MainController.GAMESTATE_MOVING, MainController.GAMESTATE);
		Assert.False(On("FuhuoPanel"));
		Assert.Equal(Sp.car_basic_hp, Sp.car_real_hp);
		Assert.Contains(Umeng.Analytics.Events, e => e.StartsWith("Pay 2 "));
		// After a revive, the road within 25 ahead is empty.
		Assert.Empty(Ahead(25));

		// a second wreck of the run is game over
		WaitWhile(() => MainController.GAMESTATE == MainController.GAMESTATE_MOVING);
		Assert.Equal(2, MainController.GAMESTATE);
		Assert.True(On("GameOverPanel"));
	}

	[Fact]
	public void EachCarsSkillDoesItsWorkWithCooldownAndLightningIsSpentThenBought()
	{
		TestHost.Fresh();
		for (int car = 1; car < 8; car++)
		{
			Race(GameDatas.GameType.EndlessTime, car);
			sptCar aimed = Ahead(30, 3, 3).OrderBy(c => c.transform.position.z).FirstOrDefault();
			// a car past the aim in the player's lane, and one in lane 4 (car 5) or lane 0
			int a = FreeRow();
			// Both cars are placed past the aim range, 35 ahead in the same row. The side car goes
			// to lane 4 for car 5 and to lane 0 otherwise, and the per-car assertions below depend
			// on these spots.
			sptCar near = Place(3, a, 0, 35), side = Place(car == 5 ? 4 : 0, a, 1, 35);
			Host.Tap("Button_Skill");
			Assert.True(On("Skill_Recharge"));
			if (car == 1) Assert.Single(Ahead(90).Select(c => c.color).Distinct());
			// The car aimed before the skill must end up the same colour as the placed colour-0
			// car.
			if (car == 1 && aimed) Assert.Equal(aimed.color, near.color);
			if (car == 2) Assert.True(!near && side);
			if (car == 3 || car == 5) Assert.True(!near && !side);
			if (car == 4) Assert.Equal(120000, Sp.speed_real);
			if (car == 4 || car == 6) Assert.True(Sp.isinvicible);
			if (car == 7)
			{
				Assert.True(near && side);
				// Car 7's skill leaves both cars standing at first and removes them within a
				// second.
				Host.Wait(1);
				Assert.True(!near && !side);
			}
		}
		// car 7's skill again: refused in its cooldown, back after car_skill_cd seconds of running
		Sp.isinvicible = true;
		// The wait is kept invincible so that no crash ends the run while the cooldown runs down.
		// The time counts from car 7's earlier use, including the 1 s already waited.
		Host.Wait(CarsData.car_skill_cd[7, 0] - 2);
		Sp.isinvicible = false;
		Host.Tap("Button_Skill");
		Assert.False(On("car7_skill(Clone)"));
		Sp.isinvicible = true;
		Host.Wait(0.5f);
		Assert.True(On("Skill_Glow"));
		Sp.isinvicible = false;
		Host.Tap("Button_Skill");
		Assert.True(On("car7_skill(Clone)"));

		Race(GameDatas.GameType.EndlessTime);
		Host.Tap("Button_Lightning");
		// The lightning empties the road within 90 ahead and takes one charge, from 3 down to 2.
		Assert.Empty(Ahead(90));
		Assert.Equal(2, GameDatas.lightning_num);
		Assert.Equal("2", Text("LightningNum"));
		GameDatas.lightning_num = 0;
		Host.Tap("Button_Lightning");
		// An unpaid lightning purchase leaves the run moving, and the count stays at 0.
		Assert.Equal(MainController.GAMESTATE_MOVING, MainController.GAMESTATE);
		Assert.Equal(0, GameDatas.lightning_num);
		AndroidJavaObject.TestPays = true;
		Host.Tap("Button_Lightning");
		Assert.Equal(MainController.GAMESTATE_MOVING, MainController.GAMESTATE);
		// A paid purchase shows 3 charges.
		Assert.Equal("3", Text("LightningNum"));
	}

	[Fact]
	public void PauseContinueQuitAndReplay()
	{
		TestHost.Fresh();
		Host.Tap("Button_Wujing");
		WaitWhile(() => MainController.GAMESTATE == 0);
		Host.Tap("Button_Pause");
		Assert.Equal(3, MainController.GAMESTATE);
		float z = Z;
		int t = Mc.played_time;
		Host.Wait(2);
		// While paused (state 3), neither position nor played time advances.
		Assert.Equal(z, Z);
		Assert.Equal(t, Mc.played_time);
		Host.Tap("Pause_Continue");
		Assert.Equal(MainController.GAMESTATE_MOVING, MainController.GAMESTATE);
		Assert.False(On("PausePanel"));

		// endless: the score goes to the task
		WaitWhile(() => Mc.drived_score == 0);
		int task = GameDatas.renwu_num_score_current + (int)Mc.drived_score;
		Host.Tap("Button_Pause");
		Host.Tap("Pause_Quit");
		Assert.Equal("GameMenu", Application.loadedLevelName);
		// Quitting an endless run adds its score to the task progress, capped at renwu_num_score.
		Assert.Equal(System.Math.Min(task, GameDatas.renwu_num_score), GameDatas.renwu_num_score_current);

		// level: the coins of the run go back, the map shows on return
		int money = GameDatas.USER_MONEY;
		Host.Tap("Button_Bisai");
		Host.Tap("Level_1");
		Host.Tap("Button_Map_Level_Start");
		// The wait lasts until the level run has changed the money, so that the quit below must
		// undo a real change.
		WaitWhile(() => GameDatas.USER_MONEY == money);
		Host.Tap("Button_Pause");
		Host.Tap("Pause_Quit");
		Assert.Equal(money, GameDatas.USER_MONEY);
		Assert.True(On("Level_1"));

		// replay spends stamina, and refuses at 0
		Host.Tap("Button_Map_Return");
		Host.Tap("Button_Wujing");
		WaitWhile(() => MainController.GAMESTATE == 0);
		int power = GameDatas.USER_Power;
		Host.Tap("Button_Pause");
		Host.Tap("Pause_Replay");
		Assert.Equal(0, MainController.GAMESTATE);
		// A replay costs one stamina and restarts the countdown (state 0).
		Assert.Equal(power - 1, GameDatas.USER_Power);
		WaitWhile(() => MainController.GAMESTATE == 0);
		GameDatas.USER_Power = 0;
		Host.Tap("Button_Pause");
		Host.Tap("Pause_Replay");
		Assert.Equal(3, MainController.GAMESTATE);
		// With no stamina, the replay is refused: the game stays paused and shows this exact text
		// in Info.
		Assert.Equal("体力值不足，需要去主界面购买!", Text("Info"));
	}

	[Fact]
	public void GameOverShowsTheRunAndRaisesAndSavesTheBests()
	{
		TestHost.Fresh();
		// The preset best combo is above anything one run reaches, so it is expected to be kept,
		// while time and kills on fresh data become the new bests.
		GameDatas.USER_BEST_COMBOCOUNT = 500;
		Host.Tap("Button_Wujing");
		WaitWhile(() => MainController.GAMESTATE != 3);
		Host.Tap("Fuhuo_GiveUp");
		int time = Mc.played_time;
		// Time is shown as minutes and seconds, each padded to two digits: 75 s gives "01:15".
		Assert.Equal((time / 60).ToString("00") + ":" + (time % 60).ToString("00"), Text("GameOver_PlayedTime"));
		Assert.Equal(Text("GameOver_PlayedTime"), Text("GameOver_BestPlayedTime"));
		Assert.Equal((GameDatas.USER_MONEY - Mc.old_money).ToString(), Text("GameOver_GetMoney"));
		Assert.Equal("0", Text("GameOver_GetDiamond"));
		Assert.Equal(((int)Mc.drived_mile).ToString(), Text("GameOver_DrivedMile"));
		Assert.Equal(((int)Mc.drived_score).ToString(), Text("GameOver_DrivedScore"));
		Assert.Equal(Mc.kill_total_count.ToString(), Text("GameOver_KillCount"));
		Assert.Equal(Mc.kill_total_count.ToString(), Text("GameOver_BestKillCount"));
		Assert.Equal(Mc.best_combo.ToString(), Text("GameOver_ComboCount"));
		Assert.Equal("500", Text("GameOver_BestComboCount"));
		Assert.True(Mc.kill_total_count > 0);

		Host.Tap("GameOver_Quit");
		// The restart reloads from the same data folder, so these values prove the bests were
		// saved.
		TestHost.Restart();
		Assert.Equal(time, GameDatas.USER_BEST_PLAYEDTIME);
		Assert.True(GameDatas.USER_BEST_KILLCOUNT > 0);
		Assert.True(GameDatas.USER_BEST_DRIVEDMILE > 100);
		Assert.Equal(500, GameDatas.USER_BEST_COMBOCOUNT);
	}

	[Fact]
	public void LevelFinishGivesStarsRewardAndTheNextLevelAndRunningOutOfTimeIsGameOver()
	{
		TestHost.Fresh();
		// Car 0 at level 2 is expected to have 4 basic HP, which gives the retry loop its range.
		GameDatas.CAR_LEVEL[0] = 2;
		Host.Tap("Button_Bisai");
		Host.Tap("Level_1");
		Host.Tap("Button_Map_Level_Start");
		WaitWhile(() => MainController.GAMESTATE == 0);
		Assert.True(On("Distance"));
		int left = Text("Distance_Left").Length;
		// nitro for the whole level: invincible, at top speed
		Sp.Invicible(LevelData.Level_FinishedTime[0]);
		Sp.car_real_hp = 1;
		Host.Wait(5);
		Assert.True(Text("Distance_Left").Length < left);

		WaitWhile(() => MainController.GAMESTATE == MainController.GAMESTATE_MOVING);
		Assert.True(Mc.drived_mile >= LevelData.Level_Distance[0]);
		Assert.True(Mc.played_time <= LevelData.Level_FinishedTime[0]);
		Assert.True(On("LevelFinishPanel"));
		Assert.Equal(1, GameDatas.Level_Star[0]);
		Assert.Equal(1, GameDatas.currentLevel);
		Assert.Equal(Mc.old_money + LevelData.Level_Jiangli_Jinbi[0] + 10 * Mc.kill_total_count, GameDatas.USER_MONEY);

		// retry with more HP (of 4): the best stars are kept, the next level was given once
		Assert.Equal(4, Sp.car_basic_hp);
		// HP 2 gives 2 stars and HP 4 gives 3. HP 1 then still leaves 3, because the best is kept,
		// and currentLevel stays 1 because the next level is unlocked only once.
		int[] hp = { 2, 4, 1 }, stars = { 2, 3, 3 };
		for (int i = 0; i < 3; i++)
		{
			int power = GameDatas.USER_Power;
			Host.Tap("Finish_Retry");
			Assert.Equal(power - 1, GameDatas.USER_Power);
			WaitWhile(() => MainController.GAMESTATE == 0);
			Sp.Invicible(LevelData.Level_FinishedTime[0]);
			Sp.car_real_hp = hp[i];
			WaitWhile(() => MainController.GAMESTATE == MainController.GAMESTATE_MOVING);
			Assert.Equal(stars[i], GameDatas.Level_Star[0]);
			Assert.Equal(1, GameDatas.currentLevel);
		}

		Host.Tap("Finish_Map");
		Assert.Equal("GameMenu", Application.loadedLevelName);
		Assert.True(On("Level_2"));

		// out of time before the distance: a car that can't be hurt, left alone at the starting speed
		Race(GameDatas.GameType.OneTime, 0, 1);
		Sp.isinvicible = true;
		WaitWhile(() => MainController.GAMESTATE == MainController.GAMESTATE_MOVING);
		Assert.True(On("GameOverPanel"));
		Assert.True(Mc.drived_mile < LevelData.Level_Distance[1]);
		// An invincible car left at the starting speed is expected to use the full time limit, to
		// the second.
		Assert.Equal(LevelData.Level_FinishedTime[1], Mc.played_time);
		Assert.Equal(0, GameDatas.Level_Star[1]);
		Assert.Equal(1, GameDatas.currentLevel);
	}

	[Fact]
	public void TrainingOnFirstStartThenTheMenu()
	{
		// Without finished training, the app starts straight in the Game scene.
		TestHost.Fresh(false);
		Assert.Equal("Game", Application.loadedLevelName);
		WaitWhile(() => MainController.GAMESTATE == 0);
		Assert.Equal(GameDatas.training_info_1, Text("Info"));
		Assert.False(On("Distance"));
		Assert.False(On("Kills"));

		// One lane move advances training from its first message to its second. The second then
		// gives way to the third by itself.
		Host.Key(KeyCode.RightArrow);
		Host.Wait(Frame);
		Assert.Equal(GameDatas.training_info_2, Text("Info"));
		WaitWhile(() => Text("Info") == GameDatas.training_info_2);
		Assert.Equal(GameDatas.training_info_3, Text("Info"));
		Host.Wait(10);
		// Ten seconds into this stage, the car has still lost no HP.
		Assert.Equal(3, Sp.car_real_hp);

		Host.Tap("Button_Lightning");
		Assert.Equal(GameDatas.training_info_4, Text("Info"));
		// The training lightning leaves 3 charges, and training ends in the menu. After a restart
		// the app still opens there, because completion was saved.
		Assert.Equal(3, GameDatas.lightning_num);
		Host.Wait(3);
		Assert.Equal("GameMenu", Application.loadedLevelName);
		Assert.True(GameDatas.IS_FINISHED_TRAINING);
		TestHost.Restart();
		Assert.Equal("GameMenu", Application.loadedLevelName);
	}
}
