/*
 * Links in-app purchases between the game and the Android activity. Purchase maps each
 * PurchaseType to a numbered Java "Buy" call. While the result is pending, it sets game state 3
 * during a race, or enables the BoxCollider on the menu's collision object. The result comes back
 * as a product id string to AndroidCallback, which grants the goods, refreshes the race or menu
 * UI, saves menu purchases and reports the payment to Umeng. AndroidCallbackAgain grants the same
 * goods without reporting. In debug mode, Purchase calls the callback itself with the matching id.
 */
using UnityEngine;

public class PurchaseAndroid : MonoBehaviour 
{
    /// <summary>
    /// Set in Start only outside the GameMenu scene; the lightning, fuhuo and BuyError handlers
    /// read it.
    /// </summary>
    private MainController mc;
    /// <summary>
    /// Set in Start in the GameMenu scene and looked up again by most menu handlers. BuyError
    /// checks whether it is set to tell the menu apart from a race.
    /// </summary>
    private MenuController cc;
    /// <summary>
    /// The payment source passed with every Umeng payment report.
    /// </summary>
    private Umeng.GA.PaySource paySource = Umeng.GA.PaySource.联通;

    /// <summary>
    /// When true, Purchase skips the Java side and passes the expected product id straight to
    /// AndroidCallback. MyUmeng and Purchase also read this flag.
    /// </summary>
    public static bool IsPurchaseDebug = false;
    /// <summary>
    /// The current Unity Android activity, fetched in Start on Android only; every Java Buy call
    /// goes through it.
    /// </summary>
    public static AndroidJavaObject activity;
    /// <summary>
    /// The last instance to run Start. Purchase.PurchaseItem reaches AndroidCallback through it in
    /// debug mode.
    /// </summary>
    public static PurchaseAndroid Instance;

    /// <summary>
    /// Parallel to price: entry i names the item whose price is price[i], and both arrays hold 14
    /// entries. Car unlocks report entry 6 plus the car index, so only car indices 0 to 7 stay
    /// inside the tables.
    /// </summary>
    private static string[] priceName = new string[]{
        "雷电", "体力全满", "复活", "1000金币", "10000金币", "100000金币", "新手礼包", "解锁公主车", "解锁熔岩车", "解锁爵士车", "解锁圣徒车",
        "解锁ubw 镭射", "解锁毁灭 装甲", "解锁恶魔 黑洞"                                        
    };
    private static int[] price = new int[]{ 6,6,2,5,10,30,30,5,10,15,30,35,40,45};

    /// <summary>
    /// The items the UI can request through Purchase; each one maps to one buy code and one debug
    /// product id.
    /// </summary>
    public enum PurchaseType
    {
        Buy_Fuhuo, Buy_UnlockCar, Buy_Gold_1,
        Buy_Gold_2, Buy_Gold_3, Buy_Power, Buy_Lightning,
        Buy_Libao1
    }
	// Use this for initialization
	void Start ()
    {
        // Gives the object a fixed name, whatever it is called in the scene.
        gameObject . name = "Purchase" ;
        Instance = this ;
        if(Application . platform == RuntimePlatform.Android )
        {
            // get java  Environment
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = jc . GetStatic<AndroidJavaObject> ("currentActivity");
        }

        // The scene decides which controller is cached: MenuController in GameMenu, MainController
        // in every other scene.
        if (Application . loadedLevelName == "GameMenu")
        {
            cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
        }
        else 
        {
            mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>();
        }

	}
	
	// Update is called once per frame
	void Update ()
    {
        // always response  the esc key -----
        if (Application . loadedLevelName == "GameMenu" )
        {
            // Escape triggers the Java quit call only on the menu's main screen, and only when
            // none of the listed panels and not the return button is showing.
            if (cc.gui_main.activeSelf && !cc.GUI_Renwu.activeSelf && !cc.gui_libao.activeSelf  && !cc.GUI_AddGold.activeSelf
                && !cc.GUI_QuitWindow.activeSelf && !cc.GUI_SettingWindow.activeSelf && !cc.Button_Return . activeSelf
                && Input.GetKeyDown(KeyCode.Escape) )
            {
                // The current activity is fetched again here rather than read from the static
                // activity field.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject  curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // Calls the Java method quit_x on the activity, with the argument "quit".
                curActivity.Call("quit_x" ,"quit");
            }
        }
	}

    /// <summary>
    /// Starts a purchase. The buy codes are 0 for lightning, 1 for power, 2 for fuhuo, 3 to 5 for
    /// the three gold packs, 6 for libao, and 6 plus MenuController.select_car_index for a car
    /// unlock. AndroidCallback applies the result later; nothing is granted here.
    /// </summary>
    public void Purchase(PurchaseType type )
    {
      switch (type )
      {    
          case PurchaseType.Buy_Lightning :
            if (IsPurchaseDebug == true )
            {
                AndroidCallback("com.Jalrerix.bbracing.lightning");
            }
            else
            {
                activity.Call("Buy" , 0);
                // During a race the game state is held at 3 until the callback sets it back to
                // moving. BuyError also returns it to moving when the fuhuo prompt is not shown.
                MainController.GAMESTATE = 3 ;
             }
            break ;
          case PurchaseType.Buy_Power :
            if (IsPurchaseDebug == true)
            { 
                AndroidCallback("com.Jalrerix.bbracing.power");
            }
            else	
            {
                activity.Call("Buy" ,1) ;
                // In the menu, the collision object's collider is switched on while the purchase
                // is pending. Every menu result, BuyError included, switches it off again.
                cc.collision.GetComponent<BoxCollider>().enabled = true;
            }
          break ;
          case PurchaseType.Buy_Fuhuo :
            if (IsPurchaseDebug == true)
            {
                AndroidCallback("com.Jalrerix.bbracing.fuhuo");
            }
            else
            {
                activity.Call("Buy" , 2) ;
                MainController.GAMESTATE = 3;
            }
          break ;
          case PurchaseType.Buy_Gold_1 :
            if (IsPurchaseDebug == true)
            {
                AndroidCallback("com.Jalrerix.bbracing.money0");
            }
            else
            {
                activity.Call("Buy" , 3) ;
                cc.collision.GetComponent<BoxCollider>().enabled = true;
            }
          break ;
          case PurchaseType.Buy_Gold_2 :
            if (IsPurchaseDebug == true)
            { 
                AndroidCallback("com.Jalrerix.bbracing.money1");
            }
            else 
            {
                activity.Call("Buy" ,4) ;
                cc.collision.GetComponent<BoxCollider>().enabled = true;
            }
            break ;
          case PurchaseType.Buy_Gold_3 :
            if (IsPurchaseDebug == true)
            {
                AndroidCallback("com.Jalrerix.bbracing.money2");
            }
            else
            {
                activity.Call("Buy" , 5 ) ;
                cc.collision.GetComponent<BoxCollider>().enabled = true;
            }
            break ;
          // ------- 新手礼包 -----
          case PurchaseType.Buy_Libao1 :
            if (IsPurchaseDebug == true)
            {
                AndroidCallback("com.Jalrerix.bbracing.libao");
            }
            else
            {
                activity.Call("Buy" , 6 ) ;
                  cc.collision.GetComponent<BoxCollider>().enabled = true;
            }
            break ;
          case PurchaseType.Buy_UnlockCar :
            if (IsPurchaseDebug == true)
            {
                AndroidCallback("com.Jalrerix.bbracing.unlockcar");
            }
            else
            {
                // For example, a select_car_index of 2 sends buy code 8.
                activity.Call("Buy" , (6 + MenuController.select_car_index ) );
                cc.collision.GetComponent<BoxCollider>().enabled = true;
            }
            break ;
      }
    }

    /// <summary>
    /// Applies the purchase result named by msg, which comes from the Java side or from Purchase in
    /// debug mode. Each product case grants its goods and updates the UI it affects. Menu purchases
    /// are saved with GameDatas.SaveFile, and every case reports the price and name from the tables
    /// to Umeng. An unknown msg does nothing.
    /// </summary>
    public void AndroidCallback( string msg )
    {
        switch (msg)
        {
            case "com.Jalrerix.bbracing.lightning" :
                // Lightning adds 3 charges, rewrites the counter text, and restores the weapon
                // button's icon and glow before the race resumes.
                GameDatas.lightning_num += 3 ;
                mc .LightningNum . GetComponent<TextMesh>() . text = GameDatas . lightning_num . ToString() ;
                mc.gui_button_lightning.GetComponent<MeshRenderer>().material.mainTexture = mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().weaponicon;
                mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().glow.SetActive(true);
                MainController.GAMESTATE = MainController.GAMESTATE_MOVING;
                Umeng . GA . Pay (price[0] , paySource , priceName[0] , 1 , 0 ) ;
                break;
            case "com.Jalrerix.bbracing.power" :
                // Menu handlers look up MenuController again, because the cached cc is set only
                // when Start ran in GameMenu.
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                // Power is refilled to GameDatas.Max_User_Power, not raised by a fixed amount.
                GameDatas.USER_Power = GameDatas.Max_User_Power;
                GameDatas.SaveFile();
                cc.ResetUI();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                Umeng . GA . Pay (price[1] , paySource , priceName[1] , 1 , 0 ) ;
                break;
            case "com.Jalrerix.bbracing.fuhuo" :
                mc.pre_fuhuo . SetActive(false);
                // A revive hides the fuhuo prompt, lets MainController.GameRecover restore the
                // run, and resumes the moving state.
                mc.GameRecover();
                MainController.GAMESTATE = MainController.GAMESTATE_MOVING;
                Umeng . GA . Pay (price[2] , paySource , priceName[2] , 1 , 0 ) ;
                break;
            case "com.Jalrerix.bbracing.money0" :
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                // The three gold packs add 1000, 10000 and 100000 coins respectively.
                GameDatas.USER_MONEY += 1000;
                GameDatas.SaveFile();
                cc.ResetUI();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                Umeng . GA . Pay (price[3] , paySource , priceName[3] , 1 , 0 ) ;
                break;
            case "com.Jalrerix.bbracing.money1" :
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                GameDatas.USER_MONEY += 10000;
                GameDatas.SaveFile();
                cc.ResetUI();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                Umeng . GA . Pay (price[4] , paySource , priceName[4] , 1 , 0 ) ;
                break;
            case "com.Jalrerix.bbracing.money2" :
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                GameDatas.USER_MONEY += 100000;
                GameDatas.SaveFile();
                cc.ResetUI();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                Umeng . GA . Pay (price[5] , paySource , priceName[5] , 1 , 0 ) ;
                break;
            case "com.Jalrerix.bbracing.libao" :
                // The libao unlocks car 4, adds 1000 coins and marks itself claimed. Unlike the
                // other menu cases, it uses cc as cached, without a new lookup.
                GameDatas.CAR_LOCK[4] = 1;
                GameDatas.USER_MONEY += 1000;
                GameDatas.libao_hasLingqu = true;
                cc.ResetUI();
                // If car 4 is the car on display, its lock and price widgets are hidden,
                // button_wujing, button_bisai and shenji are shown, and it becomes the car in use,
                // as in the unlock case.
                if (MenuController.select_car_index == 4)
                {
                    cc.car_unlock.SetActive(false);
                    cc.car_price.SetActive(false);
                    cc.car_price_buy.SetActive(false);
                    cc.button_wujing.SetActive(true);
                    cc.button_bisai.SetActive(true);
                    cc.shenji.SetActive(true);
                    GameDatas.USING_CAR_INDEX = MenuController.select_car_index;
                }
                GameDatas.SaveFile();
                cc.gui_libao.SetActive(false);
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                Umeng . GA . Pay (price[6] , paySource , priceName[6] , 1 , 0 ) ;

                break;

            case "com.Jalrerix.bbracing.unlockcar" :
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                // Unlocking marks the displayed car as owned and selects it for use.
                GameDatas.CAR_LOCK[MenuController.select_car_index] = 1;
                GameDatas.USING_CAR_INDEX = MenuController.select_car_index;
                cc.car_unlock.SetActive(false);
                cc.car_price.SetActive(false);
                cc.car_price_buy.SetActive(false);
                cc.button_wujing.SetActive(true);
                cc.button_bisai.SetActive(true);
                cc.shenji.SetActive(true);
                // Unlocking car 4 also sets libao_hasLingqu, the flag the libao purchase sets when
                // it grants car 4.
                if (GameDatas.USING_CAR_INDEX == 4)
                {
                    GameDatas.libao_hasLingqu = true;
                    cc.ResetUI();
                }
                GameDatas.SaveFile();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                // For example, unlocking car 1 reports price[7] with priceName[7].
                Umeng . GA . Pay (price[6 + GameDatas.USING_CAR_INDEX ] , paySource , priceName[6 + GameDatas.USING_CAR_INDEX] , 1 , 0 ) ;
                break;

            case "BuyError" :
                // cc is set only in the menu, so its presence selects the menu branch. In a race,
                // the state returns to moving unless the fuhuo prompt is still showing.
                if (cc)
                {
                    cc.collision.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    if (!mc.pre_fuhuo.activeSelf)
                    {
                        MainController.GAMESTATE = MainController.GAMESTATE_MOVING;
                    }
                }
                break;          
        }
    }

    /// <summary>
    /// Makes the same grants and UI updates as AndroidCallback, case for case, but sends no Umeng
    /// payment reports.
    /// </summary>
    public void AndroidCallbackAgain( string msg )
    {
        switch (msg)
        {
            case "com.Jalrerix.bbracing.lightning" :
                GameDatas.lightning_num += 3;
                mc.LightningNum.GetComponent<TextMesh>().text = GameDatas.lightning_num.ToString();
                mc.gui_button_lightning.GetComponent<MeshRenderer>().material.mainTexture = mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().weaponicon;
                mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().glow.SetActive(true);
                MainController.GAMESTATE = MainController.GAMESTATE_MOVING;
                break;
            case "com.Jalrerix.bbracing.power" :
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                GameDatas.USER_Power = GameDatas.Max_User_Power;
                GameDatas.SaveFile();
                cc.ResetUI();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                break;
            case "com.Jalrerix.bbracing.fuhuo" :
                mc.pre_fuhuo.SetActive(false);
                mc.GameRecover();
                MainController.GAMESTATE = MainController.GAMESTATE_MOVING;
                break;
            case "com.Jalrerix.bbracing.money0" :
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                GameDatas.USER_MONEY += 1000;
                GameDatas.SaveFile();
                cc.ResetUI();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                break;
            case "com.Jalrerix.bbracing.money1" :
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                GameDatas.USER_MONEY += 10000;
                GameDatas.SaveFile();
                cc.ResetUI();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                break;
            case "com.Jalrerix.bbracing.money2" :
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                GameDatas.USER_MONEY += 100000;
                GameDatas.SaveFile();
                cc.ResetUI();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                break;
            case "com.Jalrerix.bbracing.libao" :
                GameDatas.CAR_LOCK[4] = 1;
                GameDatas.USER_MONEY += 1000;
                GameDatas.libao_hasLingqu = true;
                cc.ResetUI();
                if (MenuController.select_car_index == 4)
                {
                    cc.car_unlock.SetActive(false);
                    cc.car_price.SetActive(false);
                    cc.car_price_buy.SetActive(false);
                    cc.button_wujing.SetActive(true);
                    cc.button_bisai.SetActive(true);
                    cc.shenji.SetActive(true);
                    GameDatas.USING_CAR_INDEX = MenuController.select_car_index;
                }
                GameDatas.SaveFile();
                cc.gui_libao.SetActive(false);
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                break;

            case "com.Jalrerix.bbracing.unlockcar" :
                cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
                GameDatas.CAR_LOCK[MenuController.select_car_index] = 1;
                GameDatas.USING_CAR_INDEX = MenuController.select_car_index;
                cc.car_unlock.SetActive(false);
                cc.car_price.SetActive(false);
                cc.car_price_buy.SetActive(false);
                cc.button_wujing.SetActive(true);
                cc.button_bisai.SetActive(true);
                cc.shenji.SetActive(true);
                if (GameDatas.USING_CAR_INDEX == 4)
                {
                    GameDatas.libao_hasLingqu = true;
                    cc.ResetUI();
                }
                GameDatas.SaveFile();
                cc.collision.GetComponent<BoxCollider>().enabled = false;
                break;

            case "BuyError" :
                if (cc)
                {
                    cc.collision.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    if (!mc.pre_fuhuo.activeSelf)
                    {
                        MainController.GAMESTATE = MainController.GAMESTATE_MOVING;
                    }
                }
                break;
                    
        }
    }

    /// <summary>
    /// Exits through Application.Quit.
    /// </summary>
    public void QuitGame()
    {
        Application.Quit();
    }
}
