using UnityEngine;

public class spt_PlayerImage : MonoBehaviour {
	public Texture2D[] tex_player;	// Use this for initialization
	void Start () {
		// tex_player needs an entry for every car index.
		renderer.material.mainTexture = tex_player[GameDatas.USING_CAR_INDEX];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
