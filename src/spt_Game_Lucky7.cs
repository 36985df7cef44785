/*
 * Slot-style lucky draw that places itself on screen and starts on a random prize. After a 1
 * second delay it steps backwards through the prizes every 0.1 seconds, a random 6 to 20 times. On
 * the last step it adds lucky_value of that prize to USER_MONEY, spawns an effect and a floating
 * score, and destroys itself destroy_time seconds later.
 */
using UnityEngine;

public class spt_Game_Lucky7 : MonoBehaviour {

	public Texture2D[] tex;
	public int[] lucky_value;
	public float destroy_time;
	public GameObject show_pic;
	public GameObject pre_fx;
	public GameObject scores;

	int steps;
	int curr_type;
	
	float destroy_timer;

	float delay_time = 2.0f;
	// Use this for initialization
	void Start () {
		// Off iPhone the position scales with the screen, e.g. 1024x768 gives (160, 600); on
		// iPhone it is fixed.
		if(!GameDatas.ISRUNNNINGONIPHONE)
			transform.position = new Vector3(Screen.width * 0.15625f,Screen.height * 0.78125f,transform.position.z);
		else
			transform.position = new Vector3(150f,500f,transform.position.z);
		
		// The integer Random.Range leaves out its upper bound, so steps is 6 to 20.
		steps = Random.Range(6,21);
		curr_type = Random.Range(0,lucky_value.Length);
		show_pic.renderer.material.mainTexture = tex[curr_type];


		delay_time = 1.0f;
	}

	void Update () {
		if(delay_time > 0.0f)
		{
			delay_time -= Time.deltaTime;
			if(delay_time < 0.0f)
			{

				
				if(steps > 0)
				{
					steps --;
					curr_type --;
					// The index wraps from 0 to the last prize, e.g. with 7 values 0 becomes 6.
					if(curr_type < 0)
					{
						curr_type = lucky_value.Length - 1;
					}
					else if(curr_type >= lucky_value.Length)
					{
						curr_type = 0;
					}
					show_pic.renderer.material.mainTexture = tex[curr_type];
					if(steps <= 0)
					{
						GameDatas.USER_MONEY += lucky_value[curr_type];
						Instantiate(pre_fx,show_pic.transform.position,Quaternion.identity);
						GameObject temp = (GameObject)Instantiate(scores,new Vector3(show_pic.transform.position.x + 50f,show_pic.transform.position.y,show_pic.transform.position.z),Quaternion.identity);
						spt_Money_Get sptemp = temp.GetComponent("spt_Money_Get") as spt_Money_Get;
						sptemp.SetValue(lucky_value[curr_type]);
						destroy_timer = destroy_time;
					}
						
				}
				delay_time = 0.1f;
			}
		}
		// destroy_timer stays 0 until the final step, so destruction only starts after the prize
		// is paid.
		if(destroy_timer > 0.0f)
		{
			destroy_timer -= Time.deltaTime;
			if(destroy_timer < 0.0f)
			{
				Destroy(this.gameObject);
			}
		}
	}
}
