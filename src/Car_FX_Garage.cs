using UnityEngine;

public class Car_FX_Garage : MonoBehaviour {
	
	public GameObject ani_body;
	public GameObject par_body;
	public float SetTime;
	
	private float tt;
	private float tt2;
	
	
	// Use this for initialization
	void Start () {
		// Half-second delay before the first play.
		tt2 = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		// Only in the menu: once the animation has ended and the delay has run out, a 5-second
		// wait before replaying is started.
		if(!ani_body.animation.isPlaying && tt2 < 0 && Application.loadedLevelName == "GameMenu")
		{
		 	tt2 = 5f;
		}
		if(tt2 > 0)
		{
			tt2 -= Time.deltaTime;
			if(tt2 < 0)
			{
				ani_body.animation.Play();
				tt = SetTime;
			}
		}
		// The particle effect is spawned SetTime seconds after each play; StopAnime cancels it by
		// zeroing tt.
		if(tt > 0)
		{
			tt -= Time.deltaTime;
			if(tt < 0)
			{
				GameObject lp = Instantiate(par_body,transform.position,Quaternion.identity) as GameObject;
				lp.transform.parent = transform;
			}
		}
	}
	
	public void PlayAnime ()
	{
		ani_body.animation.Play();
		tt = SetTime;
	}
	
	public void StopAnime (){
		if(ani_body.animation.isPlaying)
		{
			ani_body.animation.Stop();
			tt = 0f;
		}
	}
}
