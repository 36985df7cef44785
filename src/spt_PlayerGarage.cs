using UnityEngine;

public class spt_PlayerGarage : MonoBehaviour
{

	public GameObject[] show_fx;

	private float show_fx_timer;
	// Use this for initialization
	void Awake ()
	{
	}

	// Use this for initialization
	void Start()
	{
		show_fx_timer = 3;
	}

	// Update is called once per frame
	void Update ()
	{
		// In the GameMenu level, the show effects are checked every 3 seconds.
		if(show_fx_timer > 0 && Application.loadedLevelName=="GameMenu")
		{
			show_fx_timer -= Time.deltaTime;
			if(show_fx_timer <0)
			{
				foreach(GameObject g in show_fx){
					if(g && !g.animation.isPlaying)
					{
						g.animation.Play ();
					}
				}
				show_fx_timer = 3;
			}
		}
	}

	public void AddItem(int itemposition, int itemtype)
	{
	}

	public void UnloadItem(int itemposition)
	{
	}

	public void SetItem(int position)
	{
	}
}
