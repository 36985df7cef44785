using UnityEngine;

public class spt_Intro : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		GameDatas.loading	= GameObject.FindGameObjectWithTag("loading");
	}
	
	void Start () {
		GameDatas.isLoading	= true;
		if ( GameDatas.IS_FINISHED_TRAINING ) {
			// Only this branch stores the load operation in GameDatas.async.
			GameDatas.async = Application.LoadLevelAsync(GameDatas.levelName[ 0 ]);
		} else {
			GameDatas.currentGameType	= GameDatas.GameType.Training;
			// First run goes to training before the normal level.
			Application.LoadLevelAsync("Game");
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
