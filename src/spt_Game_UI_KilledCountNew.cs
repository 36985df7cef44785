/*
 * Shows a count of up to three digits, derived from the run's score divided by score_per_car, with
 * leading zeros hidden. Hidden in Training mode, and only updated while the game state is moving.
 */
using UnityEngine;

public class spt_Game_UI_KilledCountNew : MonoBehaviour
{

	public Texture2D[] num_tex;
	public Transform[] aa;
	
	MainController mc;
	int num = 0;


	void Start ()
	{
		
		mc = GameObject.FindGameObjectWithTag ("GameController").
			GetComponent<MainController> ();

		if (GameDatas.currentGameType == GameDatas.GameType.Training) {
			
			this.gameObject.SetActive(false);

		}

	}
		
	void Update ()
	{
	
		if (MainController.GAMESTATE != MainController.GAMESTATE_MOVING) {
			return;
		}
	
		// Integer division drops any partial remainder of the score.
		num = (int)mc.drived_score / GameDatas.score_per_car;
		
		if (num > 999) {
			num = 999;
		}
		
		aa [2].renderer.material.mainTexture = num_tex [num / 100];
		aa [1].renderer.material.mainTexture = num_tex [(num % 100) / 10];
		aa [0].renderer.material.mainTexture = num_tex [num % 10];
		
		//不足3位數前面的0不顯示
		if (num / 100 == 0) {
			aa [2].renderer.enabled = false;
		}
		else {
			aa [2].renderer.enabled = true;
		}

		//不足2位數前面的0不顯示
		if ((num % 100) / 10 == 0 && num / 100 == 0) {
			aa [1].renderer.enabled = false;
		}
		else {
			aa [1].renderer.enabled = true;
		}

	}
	
	/// <summary>
	/// Sets the digit textures only and leaves the slots' visibility as Update last set it.
	/// </summary>
	public void SetValue (int num)
	{
		if (num > 999) {
			num = 999;
		}
		
		aa [2].renderer.material.mainTexture = num_tex [num / 100];
		aa [1].renderer.material.mainTexture = num_tex [(num % 100) / 10];
		aa [0].renderer.material.mainTexture = num_tex [num % 10];
	}
}
