/*
 * Drives the end-of-game buttons. Update records a press inside the quad's scaled bounds in the
 * GUI camera's space, and the button acts only when the release also lands inside. The actions run
 * only when GameDatas.currentGameType is OneTime. toMainMenu starts loading the first entry of
 * GameDatas.levelName, and chongxintiaozhan spends one power point to reload the "Game" scene.
 * Both actions show the shared loading object and store the async load in GameDatas.
 */
using UnityEngine;

public class GameButton : MonoBehaviour
{
    /// <summary>
    /// Selects which action a completed press-and-release runs; it is set for each button in the
    /// Inspector.
    /// </summary>
    public enum GameButtonType
    {
        chongxintiaozhan,
        toMainMenu 
    }
    public Texture2D tex_pressed;
    public Texture2D tex_released;
    /// <summary>
    /// Set by a press inside the bounds and cleared on any release, so an action needs both ends of
    /// the gesture to land on the same button.
    /// </summary>
    private bool pressed;
    private MainController mc;
    public GameButtonType buttonType; 

	// Use this for initialization
	void Start ()
    {
        pressed = false;
        mc = GameObject.FindWithTag("GameController").GetComponent<MainController>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var touchPoint1 = (Vector2)mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
            // Unlike the lane buttons, press and release here use the exact scaled bounds with no
            // extra margin.
            if (touchPoint1.x > transform.position.x - transform.lossyScale.x / 2)
            {
                if (touchPoint1.x < transform.position.x + transform.lossyScale.x / 2)
                {
                    if (touchPoint1.y > transform.position.y - transform.lossyScale.y / 2)
                    {
                        if (touchPoint1.y < transform.position.y + transform.lossyScale.y / 2 && pressed == false)
                        {
                            pressed = true;
                            if (tex_pressed)
                            {
                                renderer.material.mainTexture = tex_pressed;
                            }
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) )
        {
            var touchPoint2 = (Vector2)mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
            if (touchPoint2.x > transform.position.x - transform.lossyScale.x / 2)
            {
                if (touchPoint2.x < transform.position.x + transform.lossyScale.x / 2)
                {
                    if (touchPoint2.y > transform.position.y - transform.lossyScale.y / 2)
                    {
                        // A release inside the bounds with no earlier press, or in any other game
                        // type, runs no action but still resets the texture below.
                        if (touchPoint2.y < transform.position.y + transform.lossyScale.y / 2 && pressed == true
                             && GameDatas.currentGameType == GameDatas.GameType.OneTime )
                        {
                        	switch(buttonType )
                        	{
                        	case GameButtonType.toMainMenu : 
                        	        /* show  loading screen 
                        	        */                        	    
                        	        if (GameDatas.loading)
                                    {
                                        // The loading object is activated only if
                                        // GameDatas.loading is set.
                                        GameDatas.loading . SetActive(true);
                                    }

                        	        // The flags and the pending async load are written to static
                        	        // GameDatas fields, which outlive this component's scene;
                        	        // needToMap is set after the load starts.
                        	        GameDatas.isLoading = true ;
                        	        GameDatas.async = Application.LoadLevelAsync(GameDatas.levelName[0]);
                        	        GameDatas.needToMap = true ;
                        	        break ;
                            	case GameButtonType.chongxintiaozhan :
                                    // With zero power the retry is refused: the shared Info text
                                    // shows a message for 1 second and no scene loads.
                                    if (GameDatas.USER_Power == 0)
                                    {
                                        mc.Info.GetComponent<TextMesh>().text = "体力值不足，需要去主界面购买!";
                                        mc.Info.GetComponent<Show_A_Moment>().show_time = 1.0f;
                                        break ;
                                    }
                                    else 
                                    {
                                        // Power is spent before the load starts. The level index
                                        // in GameDatas.selectLVIndex is then reported to Umeng
                                        // analytics as a level start.
                                        mc . DecreaseUserPower();
                                        if (GameDatas.loading)
                                        {
                                            GameDatas.loading.SetActive(true);
                                        }
                                        GameDatas.async = Application.LoadLevelAsync("Game");
                                        GameDatas.isLoading = true;

                                        Umeng . GA . StartLevel (GameDatas . selectLVIndex . ToString()) ;
                                        break ;
                                    }
        
                            }
                        }
                    }
                }
            }
            //松手
            if (pressed == true)
            {
                // This runs on every release, inside the bounds or not.
                if (tex_released)
                {
                    renderer.material.mainTexture = tex_released;
                }
                pressed = false;
            }
        }
	}
}
