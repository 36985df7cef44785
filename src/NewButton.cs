/*
 * Handles every menu button, with the behaviour chosen by buttonType. ButtonDown plays a sound and
 * switches to the pressed texture, ButtonReset switches back, and ButtonUp arms a 0.1 s delay.
 * When that delay runs out, Update calls ButtonActive once. ButtonActive is a single switch that
 * acts on the MenuController found by tag in Start and on static GameDatas state. Depending on the
 * type, it opens or closes panels, browses garage cars and map pages, starts the Game scene,
 * begins PurchaseAndroid purchases, pays the sign-in reward, or calls the Android activity. Cases
 * that change money or the car selection call GameDatas.SaveFile.
 */
using System;

using UnityEngine;
using Umeng;
public class NewButton : MonoBehaviour
{
    public Texture2D tex_pressed_button;
    public Texture2D tex_released_button;

    public AudioClip ds_pressed;

    /// <summary>
    /// Unity stores an enum field as its integer value, so inserting or reordering members shifts
    /// the buttonType of every button already set up in a scene.
    /// </summary>
    public enum ButtonType
    { 
        Cheku,
        Wujing,
        Bisai,
        Return,
        AddStar,
        AddGold,
        Shenji,
        GarageLeft,
        GarageRight,
        UnlockCar,
        Renwu,
        Renwu_Close,
        Renwu_Lingqu,
        Quit,
        Quit_Confirm,
        Quit_Close,
        Setting,
        Setting_Close,
        Setting_About,
        Setting_About_Close,
        Map_Next,
        Map_Prev,
        Map_Return,
        Default,
        Map_Level_Close,
        Map_Level_Start,
        Sign_Lingqu,
        Buy_Gold,
        Buy_Gold_Close,
        Libao_Lingqu, Libao_Close, Libao_Open, Map_Lock, MoreGame
    }
    public ButtonType buttonType;
    private float delay_time;
    private float tt;

    private MenuController cc;

	// Use this for initialization
	void Start ()
    {
        cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
        delay_time = 0f;
        tt = 0f;
	}

    void Update()
    {
        if (delay_time > 0)
        {
            delay_time -= Time.deltaTime;
            if (delay_time <= 0f)
            {
                ButtonActive();
            }
        }
    }

    public void ButtonDown()
    {
        cc.PlaySoundOneShot(ds_pressed);

        // The texture swap changes the renderer's material, and it stays until ButtonReset puts
        // the released texture back.
        renderer.material.mainTexture = tex_pressed_button;
    }

    public void ButtonUp()
    {
        // A second release inside the 0.1 s window only restarts the delay, so ButtonActive still
        // runs once.
        delay_time = 0.1f;
    }

    public void ButtonReset()
    {
        renderer.material.mainTexture = tex_released_button;
    }

    public void ButtonActive()
    {
        switch (buttonType)
        {
            case ButtonType.Cheku:
                // This enables the collision box and arms Show_A_Moment_New with 1 s and type 0.
                // When that timer runs out it disables the box again, so the box stays on for
                // about a second.
                cc.collision.GetComponent<BoxCollider>().enabled = true;
                cc.collision.GetComponent<Show_A_Moment_New>().show_time = 1f;
                cc.collision.GetComponent<Show_A_Moment_New>().type = 0;

                cc.Button_Return.SetActive(true);
                cc.OpenGarage(true);

                // The car in use is unlocked (CAR_LOCK 1), so the garage opens on it without the
                // unlock, price and buy widgets.
                if (GameDatas.CAR_LOCK[GameDatas.USING_CAR_INDEX] == 1) //选择车辆上锁
                {
                    cc.car_unlock.SetActive(false);
                    cc.car_price.SetActive(false);
                    cc.car_price_buy.SetActive(false);
                }
                break;

            case ButtonType.Quit:
                // This calls the Java method quit_x with "quit" on the current Unity Android
                // activity. It only works on an Android player.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("quit_x", "quit");
                break;

            case ButtonType.Return:
                cc.Button_Return.SetActive(false);
                cc.OpenGarage(false);

                // This arms the same one-second collision window as Cheku.
                cc.collision.GetComponent<BoxCollider>().enabled = true;
                cc.collision.GetComponent<Show_A_Moment_New>().show_time = 1f;
                cc.collision.GetComponent<Show_A_Moment_New>().type = 0;

                // An unlocked selection is already the car in use (SetCar made it so). A locked one
                // is put back to the car in use, shown and recorded as select_car_index.
                if (GameDatas.CAR_LOCK[MenuController.select_car_index] == 1) //选择车辆上锁
                {
                }
                else
                {
                    //换车辆
                    cc.SetNewCar(GameDatas.USING_CAR_INDEX);

                    MenuController.select_car_index = GameDatas.USING_CAR_INDEX; // 保存当前正在使用的车索引
                }

                cc.car_unlock.SetActive(false);
                // The save runs after any revert, so the stored selection is always a car the
                // player can use.
                GameDatas.SaveFile();

                cc.button_wujing.SetActive(true);
                cc.button_bisai.SetActive(true);
                cc.button_buyCar.SetActive(false);

                cc.ResetUI();
                break;

            case ButtonType.Setting:
                cc.GUI_SettingWindow.SetActive(true);
                break;
            case ButtonType.Setting_Close:
                cc.GUI_SettingWindow.SetActive(false);
                break;
            case ButtonType.Setting_About:
                cc.GUI_Setting_About.SetActive(true);
                break;
            case ButtonType.Setting_About_Close:
                cc.GUI_Setting_About.SetActive(false);
                break;

            case ButtonType.Wujing:
                // With zero power, a message shows for 1 s and the method returns before any power
                // is spent or any scene loads.
                if (GameDatas.USER_Power == 0)
                {
                    cc.Info.GetComponent<TextMesh>().text = "体力值不足，需要购买！";
                    cc.Info.GetComponent<Show_A_Moment>().show_time = 1f;
                    return;
                }

                // The game type is set and power is spent before the Game scene is requested, so
                // the new scene reads the endless mode.
                GameDatas.currentGameType = GameDatas.GameType.EndlessTime;
                cc.DecreaseUserPower();

                GameDatas.loading.SetActive(true);
                Application.LoadLevelAsync("Game");
                GameDatas.canFuhuo = true;
                break;

            case ButtonType.GarageLeft:
                cc.SetCar(false);
                cc.ResetUI();
                break;

            case ButtonType.GarageRight:
                cc.SetCar(true);
                cc.ResetUI();
                break;

            case ButtonType.UnlockCar:
                //解锁车辆
                PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_UnlockCar);
                break;

            case ButtonType.Shenji:
                cc.collision.GetComponent<BoxCollider>().enabled = true;
                cc.AddCarLevel();
                break;

            case ButtonType.AddStar:
                // At full power this does nothing. Otherwise it starts the power purchase.
                if (GameDatas.USER_Power == GameDatas.Max_User_Power)
                {
                }
                else
                {
                    PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Power);
                }
                break;

            case ButtonType.AddGold:
                cc.GUI_AddGold.SetActive(true);
                cc.fx_jinbi.SetActive(true);
                break;

            case ButtonType.Renwu:
                cc.GUI_Renwu.SetActive(true);
                break;

            case ButtonType.Renwu_Close:
                cc.GUI_Renwu.SetActive(false);
                break;

            case ButtonType.Renwu_Lingqu:
                // The reward pays only when all three task counters equal their targets and it has
                // not been claimed yet. Setting renwu_hasGetJinbi and saving at once prevents a
                // second payout. Otherwise info1 shows for 1 s with type 1, which Show_A_Moment
                // only clears.
                if (GameDatas.renwu_num_wujing_current == GameDatas.renwu_num_wujing && GameDatas.renwu_num_level_current == GameDatas.renwu_num_level && GameDatas.renwu_num_score_current == GameDatas.renwu_num_score && !GameDatas.renwu_hasGetJinbi)
                {
                    GameDatas.renwu_hasGetJinbi = true;
                    GameDatas.USER_MONEY += GameDatas.renwu_getJinbi;
                    GameDatas.SaveFile();
                    cc.Renwu_Lingqu.SetActive(false);
                    cc.Renwu_finish.SetActive(true);
                    cc.ResetUI();
                }
                else
                {
                    cc.Info.GetComponent<TextMesh>().text = GameDatas.info1;
                    cc.Info.GetComponent<Show_A_Moment>().show_time = 1f;
                    cc.Info.GetComponent<Show_A_Moment>().type = 1;
                }
                break;

            case ButtonType.Quit_Confirm:
                AndroidJavaClass jc2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo2 = jc2.GetStatic<AndroidJavaObject>("currentActivity");
                jo2.Call("quit_x", "quit");
                // After the activity call, Application.Quit also ends the Unity player.
                Application.Quit();
                break;
            case ButtonType.Quit_Close:
                cc.GUI_QuitWindow.SetActive(false);
                break;

            case ButtonType.Bisai:
                // Entering the map view disables the 3D camera and hides the main, other and
                // garage views.
                cc.camera3d.camera.enabled = false;
                cc.gui_main.SetActive(false);
                cc.gui_other.SetActive(false);
                cc.gui_map.SetActive(true);
                cc.gui_garage.SetActive(false);
                cc.OpenGarage(false);

                // All map pages are hidden first so that only the page at currentMapIndex ends up
                // visible.
                for (int i = 0; i < cc.mapNums; i++)
                {
                    cc.Map[i].SetActive(false);
                }
                cc.Map[GameDatas.currentMapIndex].SetActive(true);

                cc.map_unlock.SetActive(false);

                // The condition reduces to currentLevel < 10 × map index. For example, with
                // currentLevel 5, map 0 stays open (15 < 10 fails) and map 1 shows map_unlock (15
                // < 20).
                if (GameDatas.currentLevel + 10 < (GameDatas.currentMapIndex + 1) * 10)
                {
                    cc.map_unlock.SetActive(true);
                }
                break;

            case ButtonType.Map_Next:
                cc.Map[GameDatas.currentMapIndex].SetActive(false);

                // Paging forward from the last map wraps around to map 0.
                if (GameDatas.currentMapIndex + 1 >= cc.mapNums)
                {
                    GameDatas.currentMapIndex = 0;
                }
                else
                {
                    GameDatas.currentMapIndex++;
                }

                cc.Map[GameDatas.currentMapIndex].SetActive(true);
                cc.map_unlock.SetActive(false);

                // This is the same lock test as when entering the map view, applied to the new
                // page.
                if (GameDatas.currentLevel + 10 < (GameDatas.currentMapIndex + 1) * 10)
                {
                    cc.map_unlock.SetActive(true);
                }

                break;

            case ButtonType.Map_Prev:
                cc.Map[GameDatas.currentMapIndex].SetActive(false);

                // Paging back from map 0 wraps around to the last map.
                if (GameDatas.currentMapIndex - 1 < 0)
                {
                    GameDatas.currentMapIndex = cc.mapNums - 1;
                }
                else
                {
                    GameDatas.currentMapIndex --;
                }

                cc.Map[GameDatas.currentMapIndex].SetActive(true);
                cc.map_unlock.SetActive(false);

                if (GameDatas.currentLevel + 10 < (GameDatas.currentMapIndex + 1) * 10)
                {
                    cc.map_unlock.SetActive(true);
                }

                break;

            case ButtonType.Map_Return:
                cc.gui_map.SetActive(false);
                cc.gui_main.SetActive(true);
                cc.gui_other.SetActive(true);
                cc.camera3d.camera.enabled = true;
                cc.gui_garage.SetActive(true);
                cc.Button_Return.SetActive(false);
                break;

            case ButtonType.Map_Level_Close:
                // -1 marks that no level is selected once the panel is closed.
                GameDatas.selectLVIndex = -1;
                cc.GUI_LevelStart.SetActive(false);
                break;

            case ButtonType.Map_Level_Start:
                if (GameDatas.USER_Power == 0)
                {
                    cc.Info.GetComponent<TextMesh>().text = "体力值不足，需要购买！";
                    cc.Info.GetComponent<Show_A_Moment>().show_time = 1f;
                    return;
                }


                // selectLVIndex, set earlier by Level_Button, is left unchanged so the Game scene
                // plays that level.
                GameDatas.currentGameType = GameDatas.GameType.OneTime;
                cc.DecreaseUserPower();

                GameDatas.canFuhuo = true;

                GameDatas.loading.SetActive(true);
                Application.LoadLevelAsync("Game");

                Umeng.GA.StartLevel(GameDatas.selectLVIndex.ToString());
                break;

            case ButtonType.Map_Lock:
                Debug.Log("lock");
                break;

            case ButtonType.Sign_Lingqu:
                cc.gui_sign.SetActive(false);


                if (GameDatas.sign_day_index > 6)
                {
                    Debug.Log("error");
                }

                //签到获得金币
                GameDatas.USER_MONEY += GameDatas.sign_money[GameDatas.sign_day_index];

                // The index advances only after the reward is read, so the first claim pays
                // sign_money[0].
                GameDatas.sign_day_index++; // 签到天数
                // The date is stored as the local short-date string.
                GameDatas.sign_date = System.DateTime.Now.ToShortDateString(); // 表示按了签到领取按钮

                cc.ResetUI();

                GameDatas.SaveFile();
               
                break;

			case ButtonType.Buy_Gold:
				// The product depends on the GameObject's name, so renaming the button changes
				// what it buys, and any other name buys nothing.
				string btnName = this.gameObject.name;
				
				switch (btnName)
				{
				case "Button_Buy_1":
					PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Gold_1);
					break;
				case "Button_Buy_2":
					PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Gold_2);
					break;
				case "Button_Buy_3":
					PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Gold_3);
					break;
				default:
					break;
				}
				break;
			
			case ButtonType.Buy_Gold_Close:
				cc.GUI_AddGold.SetActive(false);
				cc.fx_jinbi.SetActive(false);
				break;

            case ButtonType.Libao_Lingqu:
                PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Libao1);
                break;

            case ButtonType.Libao_Close:
                cc.gui_libao.SetActive(false);
                break;

            case ButtonType.Libao_Open:
                cc.gui_libao.SetActive(true);
                break;

            case ButtonType.MoreGame:
                // This opens an external web page through the platform's browser.
                Application.OpenURL("http://www.play.cn");
                break;

            default: break;
        }

    }
}
