/*
 * Quit button that returns to the GameMenu scene. A press on the button shows the pressed texture
 * and sets pressed. A release on the button while pressed applies bookkeeping for the game mode,
 * saves, shows the loading overlay and starts loading the menu asynchronously. Any release while
 * pressed restores the released texture, so a drag off the button cancels the quit.
 */
using UnityEngine;

public class spt_Game_Button_Quit : MonoBehaviour {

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
				// pressed ties the release to a press that began on the button, and a release
				// alone does nothing.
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
					if(GameDatas.currentGameType == GameDatas.GameType.OneTime)
					{
						// In OneTime mode, USER_MONEY is set back to mc.old_money and needToMap is
						// set.
						GameDatas.USER_MONEY = mc.old_money;
						GameDatas.needToMap = true;
					}
					else if(GameDatas.currentGameType == GameDatas.GameType.EndlessTime)
					{
						// In Endless mode, the run's score is added to the task total and capped
						// at renwu_num_score, e.g. current 900, run 300, cap 1000 gives 1000.
						GameDatas.renwu_num_score_current += (int)mc.drived_score;
						if(GameDatas.renwu_num_score_current > GameDatas.renwu_num_score)
						{
							GameDatas.renwu_num_score_current = GameDatas.renwu_num_score;
						}
					}
					// Saving happens before the scene load starts, so the changes above are
					// written first.
					GameDatas.SaveFile();
					//显示切换图
					if(GameDatas.loading)
					{
						GameDatas.loading.SetActive(true);
					}
					GameDatas.isLoading = true;
					// The load operation is kept in GameDatas.async, next to the isLoading flag.
					GameDatas.async = Application.LoadLevelAsync("GameMenu");
				}
			}
			// This runs on every release, inside the button or not, so the pressed texture never
			// sticks.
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
