/*
 * Moves this road piece forward along z once the tagged Player has got far enough ahead of it, so
 * a few pieces can be reused to form an unending road. Each frame it measures how far the player
 * is ahead. The game type, and in OneTime mode the map index of the selected level, choose the
 * distance that triggers a jump and the size of the jump. In OneTime mode each jump also
 * increments repeatCount on the MainController found in Start.
 */
using UnityEngine;

public class sptRoad : MonoBehaviour {
	private Transform player;
	private float distance;
	MainController mc;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").transform;
		mc = GameObject.FindWithTag("GameController").GetComponent("MainController") as MainController;
	}
	
	// Update is called once per frame
	void Update () {
		// If the player object is gone, the road stops moving.
		if (!player)
			return;
		// A positive distance means the player is ahead of this piece.
		distance = player.position.z - transform.position.z;
		
		if(GameDatas.currentGameType == GameDatas.GameType.EndlessTime)
		{
			if(distance >= 4000.0f)
			{
				// Example: a piece at z=0 with the player at z=4000 jumps to z=6000.
				transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + 6000.0f);
			}
		}
		else if(GameDatas.currentGameType == GameDatas.GameType.OneTime)
		{
			
			if(LevelData.Level_MapIndex[GameDatas.selectLVIndex] == 1)
			{
				if(distance >= 500.0f)
				{
					// Map 1: once the player is 500 ahead, the piece jumps 900 forward.
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + 900.0f);
					mc.repeatCount ++;
				}
			}
			else if(LevelData.Level_MapIndex[GameDatas.selectLVIndex] == 2)
			{
				if(distance >= 728.0f)
				{
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + 1356.0f);
					mc.repeatCount ++;
				}
			}
			else if(LevelData.Level_MapIndex[GameDatas.selectLVIndex] == 3)
			{
				if(distance >= 344.0f)
				{
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + 588.0f);
					mc.repeatCount ++;
				}
			}
			else if(LevelData.Level_MapIndex[GameDatas.selectLVIndex] == 4)
			{
				if(distance >= 579.0f)
				{
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + 1058.0f);
					mc.repeatCount ++;
				}
			}

		}else if(GameDatas.currentGameType == GameDatas.GameType.Training)
		{
				if(distance >= 4000.0f)
				{
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + 6000.0f);
				}

		}
		
	}
}
