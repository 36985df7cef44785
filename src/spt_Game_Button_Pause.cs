/*
 * Pause button. While the game state equals GAMESTATE_MOVING, a click inside a box twice the
 * button's scale shows the pause UI, plays the press sound and sets the state to 3.
 */
using UnityEngine;

public class spt_Game_Button_Pause : MonoBehaviour {
	
	// Use this for initialization
	public GameObject pauseUI;
	public AudioClip ds_press;
	MainController mc;
	// Use this for initialization
	void Start () {
		mc = GameObject.FindWithTag("GameController").GetComponent("MainController") as MainController;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
				bool isRunning = false;
				// The state is read before anything changes, so only a click made while running is
				// accepted.
				if(MainController.GAMESTATE == MainController.GAMESTATE_MOVING)
				{
					isRunning = true;
				}
				//获取鼠标坐标并且转换成world坐标 
				Vector2 mousePos2D = Input.mousePosition;
				mousePos2D = mc.guiCamera.ScreenToWorldPoint(mousePos2D);
				// The 2*scale/2 terms give a hit box as large as the full scale on each side,
				// twice the button's size, centred on it.
				if(isRunning)
				if(mousePos2D.x > (transform.position.x -2*transform.lossyScale.x/2.0f))
				if(mousePos2D.x < (transform.position.x +2* transform.lossyScale.x/2.0f))
				if(mousePos2D.y > (transform.position.y -2* transform.lossyScale.y/2.0f))
				if(mousePos2D.y < (transform.position.y + 2*transform.lossyScale.y/2.0f))
				{
						pauseUI.SetActive(true);
						mc.PlaySoundOneShot(ds_press);
						if(MainController.GAMESTATE == MainController.GAMESTATE_MOVING)MainController.GAMESTATE = 3;//Pause
						else MainController.GAMESTATE = MainController.GAMESTATE_MOVING;
				}
		}
		
	}
}
