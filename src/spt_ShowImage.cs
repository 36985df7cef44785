using UnityEngine;

public class spt_ShowImage : MonoBehaviour {
public Texture2D tex;
public Texture2D tex2;
	// Use this for initialization
	void Start () {
		renderer.material.mainTexture = tex;
		
		// tex2 replaces tex only once training is finished and tex2 is assigned.
		if(GameDatas.IS_FINISHED_TRAINING && tex2) {
		renderer.material.mainTexture = tex2;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
