/*
 * Runs the in-game car skill button. A tap inside it, when the player may act, fires the selected
 * car's skill and starts a cooldown read from the car data table for that car and level. The
 * cooldown runs only while the game is moving. When it ends, the button pops to 1.5 times its size
 * and shrinks back.
 */
using UnityEngine;

public class spt_game_button_weapon : MonoBehaviour
{
	private MainController mc;
	private spt_PlayerGame sp;

	public Texture2D[] tex_normal;
	public Texture2D[] tex_recharging;

	private bool cooldown;

	public GameObject recharge_shadow;
	private spt_Recharge recharge;
	private float _rechargetime;

	private Vector3 origin_scale;
	private float speed;
	public GameObject glow;
	// Use this for initialization
	void Start ()
	{
		cooldown = false;
		mc = MainController.GetInstance ();
		sp = MainController.GetPlayer().GetComponent<spt_PlayerGame>();
		recharge = recharge_shadow.GetComponent<spt_Recharge>();
		origin_scale = transform.localScale;

		renderer.material.mainTexture = tex_normal[GameDatas.USING_CAR_INDEX];

		// Car 0 has no skill, so its button is hidden.
		if(GameDatas.USING_CAR_INDEX == 0)
		{
			gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if(GameDatas.USING_CAR_INDEX > 0)
		{
			if(Input.GetMouseButtonDown (0))
			{
				Vector2 touchPos = Input.mousePosition;
				// The tap is converted through the GUI camera before the half-scale box test.
				touchPos = mc.guiCamera.ScreenToWorldPoint(touchPos);

				if (touchPos.x > transform.position.x - transform.lossyScale.x/2 && touchPos.x < transform.position.x + transform.lossyScale.x/2 &&
				    touchPos.y > transform.position.y - transform.lossyScale.y/2 && touchPos.y < transform.position.y + transform.lossyScale.y/2 &&
				    !cooldown)
				{

					// Taps are ignored while flying, while invincible, and in game states 2 and 3.
					if(cooldown || sp.isflying || sp.isinvicible || MainController.GAMESTATE == 3 || MainController.GAMESTATE == 2)
					{
						return;
					}
					cooldown = true;
					_rechargetime = CarsData.car_skill_cd[GameDatas.USING_CAR_INDEX, GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX]];
					recharge_shadow.SetActive(true);
					glow.SetActive(false);
					recharge.SetRechargeTime(_rechargetime);
					renderer.material.mainTexture = tex_recharging[GameDatas.USING_CAR_INDEX];
					
					sp.ActiveCarWeaponNew();
				}
			}
		}

		if(_rechargetime > 0 && MainController.GAMESTATE == MainController.GAMESTATE_MOVING)
		{
			_rechargetime -= Time.deltaTime;

			if(_rechargetime <= 0)
			{
				renderer.material.mainTexture = tex_normal[GameDatas.USING_CAR_INDEX];
				cooldown = false;
				transform.localScale = new Vector3(origin_scale.x*1.5f, origin_scale.y*1.5f, transform.localScale.z);
				// This rate returns the button to normal size in 0.5 seconds; with scale 1 it
				// jumps to 1.5 and shrinks at 1 per second.
				speed = (transform.localScale.x - origin_scale.x)/0.5f;
			}
		}

		if(transform.localScale.x > origin_scale.x && MainController.GAMESTATE == MainController.GAMESTATE_MOVING)
		{
			transform.localScale -= new Vector3(speed * Time.deltaTime, speed * Time.deltaTime, 0);
			
			if(transform.localScale.x < origin_scale.x)
			{
				transform.localScale = origin_scale;
			}
		}
	}
}
