using UnityEngine;

public class spt_Talk_Controller1 : MonoBehaviour {

    public GameObject misson_info;

	// Use this for initialization
	void Start () {
        if (misson_info)
        {
            misson_info.SetActiveRecursively(true);
        }
        // Shows the mission info once, clears the SHOWIMAGE flag, then removes this helper object.
        GameDatas.SHOWIMAGE = false;
        Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
