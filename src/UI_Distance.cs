/*
 * Shows progress toward the level's distance and hides itself in endless and training modes. Each
 * frame, rate is drived_mile divided by the level distance, capped at 1.
 */
using UnityEngine;

public class UI_Distance : MonoBehaviour {

	public TextMesh blackText;
	public GameObject moveBar;

	private MainController mc;
	private Vector3 originPos;

	private float moveBarPosX = 235; 

	// Use this for initialization
	void Start () {
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>();

		if (GameDatas.currentGameType == GameDatas.GameType.EndlessTime 
			|| GameDatas.currentGameType == GameDatas.GameType.Training)
		{
			gameObject.SetActive(false);
		}

		blackText.text = GameDatas.strW;

		originPos = moveBar.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// For example, at half the distance rate is 0.5, so 50 characters of strW remain and the
		// bar sits 117.5 units (235 × 0.5) right of its start, less 3.
		float rate = mc.drived_mile / LevelData.Level_Distance[GameDatas.selectLVIndex];

		if (rate > 1)
		{
			rate = 1;
		}

		blackText.text = GameDatas.strW.Substring(0, (int)((1 - rate) * 100));

		//moveBar
		float posX = moveBarPosX * rate;

		if (posX > moveBarPosX)
		{
			posX = moveBarPosX;
		}

		moveBar.transform.position = new Vector3(originPos.x + posX - 3, originPos.y, originPos.z);
	}
}
