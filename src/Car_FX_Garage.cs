using UnityEngine;

public class Car_FX_Garage : MonoBehaviour {
	
	public GameObject ani_body;
	public GameObject par_body;
	public float SetTime;
	
	private float particle_timer;
	private float replay_timer;
	
	
	// Use this for initialization
	void Start () {
		// Half-second delay before the first play.
		replay_timer = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		// Only in the menu: once the animation has ended and the delay has run out, a 5-second
		// wait before replaying is started.
		if(!ani_body.animation.isPlaying && replay_timer < 0 && Application.loadedLevelName == "GameMenu")
		{
		 	replay_timer = 5f;
		}
		if(replay_timer > 0)
		{
			replay_timer -= Time.deltaTime;
			if(replay_timer < 0)
			{
				ani_body.animation.Play();
				particle_timer = SetTime;
			}
		}
		// The particle effect is spawned SetTime seconds after each play; StopAnime cancels it by
		// zeroing particle_timer.
		if(particle_timer > 0)
		{
			particle_timer -= Time.deltaTime;
			if(particle_timer < 0)
			{
				GameObject lp = Instantiate(par_body,transform.position,Quaternion.identity) as GameObject;
				lp.transform.parent = transform;
			}
		}
	}
	
	public void PlayAnime ()
	{
		ani_body.animation.Play();
		particle_timer = SetTime;
	}
	
	public void StopAnime (){
		if(ani_body.animation.isPlaying)
		{
			ani_body.animation.Stop();
			particle_timer = 0f;
		}
	}
}
