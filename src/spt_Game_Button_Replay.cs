/*
 * Replay button that restarts the current scene, with the same press and release handling as the
 * quit button. A completed release requires USER_Power above zero. If so, it applies the mode
 * bookkeeping, saves, calls DecreaseUserPower and reloads the loaded level asynchronously.
 * Otherwise it shows a short message on mc.Info.
 */
using UnityEngine;

public class spt_Game_Button_Replay : MonoBehaviour {

	// Use this for initialization
	public Texture2D tex_pressed;
	public Texture2D tex_released;
	public GameObject loading_image;
	bool pressed;
	MainController mc;
	void Start () {
		
		pressed = false;
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent("MainController") as MainController;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 location = mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			if(location.x > (transform.position.x - transform.lossyScale.x/2.0f))
			if(location.x < (transform.position.x + transform.lossyScale.x/2.0f))
			if(location.y > (transform.position.y - transform.lossyScale.y/2.0f))
			if(location.y < (transform.position.y + transform.lossyScale.y/2.0f))
			if(!pressed)
			{
				pressed = true;
				if(tex_pressed)
				{
					renderer.material.mainTexture = tex_pressed;
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			Vector2 location = mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			{
				if(location.x > (transform.position.x - transform.lossyScale.x/2.0f))
				if(location.x < (transform.position.x + transform.lossyScale.x/2.0f))
				if(location.y > (transform.position.y - transform.lossyScale.y/2.0f))
				if(location.y < (transform.position.y + transform.lossyScale.y/2.0f))
				if(pressed)
				{
					// With zero or negative power nothing is saved or reloaded, and only the
					// message appears.
					if(GameDatas.USER_Power > 0)
					{
						if(GameDatas.currentGameType == GameDatas.GameType.OneTime)
						{
							GameDatas.USER_MONEY = mc.old_money;
							// A OneTime restart also reports the level start to Umeng analytics,
							// using the level index as a string.
							Umeng.GA.StartLevel(""+GameDatas.selectLVIndex);
						}
						else if(GameDatas.currentGameType == GameDatas.GameType.EndlessTime)
						{
							// The Endless score is handled as on the quit button: the run's score
							// is added and clamped to renwu_num_score.
							GameDatas.renwu_num_score_current += (int)mc.drived_score;
							if(GameDatas.renwu_num_score_current > GameDatas.renwu_num_score)
							{
								GameDatas.renwu_num_score_current = GameDatas.renwu_num_score;
							}
						}
						
						GameDatas.SaveFile();
						mc.DecreaseUserPower();
						//显示切换图
						if(GameDatas.loading)
						{
							GameDatas.loading.SetActive(true);
						}
						// Unlike quit, the operation is not stored and isLoading is not set.
						Application.LoadLevelAsync(Application.loadedLevel);
					}
					else
					{
						// The message tells the player that power is too low and must be bought
						// from the main menu, and show_time is set to 1.0.
						mc.Info.GetComponent<TextMesh>().text = "体力值不足，需要去主界面购买!";
						mc.Info.GetComponent<Show_A_Moment>().show_time = 1.0f;
					}
				}
			}
			// Any release restores the released texture and clears pressed.
			if(pressed)
			{
				if(tex_released)
				{
					renderer.material.mainTexture = tex_released;
				}
				pressed = false;
			}
		}
		
	}
}
