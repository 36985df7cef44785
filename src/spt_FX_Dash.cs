using UnityEngine;

public class spt_FX_Dash : MonoBehaviour {

	// Use this for initialization
	public float live_time;//特效存活时间
	public int live_dis;//移动距离
	public GameObject pre_flameFX;//火焰效果预设
	private float move_speed;
	float per_time;		//每现火焰的时间间隔
	float timer;//记时器
	
	void Start () {
		// Speed is chosen so the effect covers five times live_dis over live_time, before the
		// extra factor of three in Update.
		move_speed = live_dis*5.0f/live_time;//计算移动叔颗
		// One flame is spawned per unit of distance, e.g. live_time 2 and live_dis 10 gives a
		// flame every 0.2 seconds.
		per_time = live_time / live_dis;//计算火焰产生时间间隔
	}
	
	// Update is called once per frame
	void Update () {
	
		if(live_time > 0)
		{
			live_time -= Time.deltaTime;
			timer += Time.deltaTime;
			if(timer > per_time)//火焰产生
			{
				Instantiate(pre_flameFX,transform.position,Quaternion.identity);
				timer = 0;
			}
			// Checked after the decrement so the object is destroyed on the frame its time runs
			// out.
			if(live_time < 0)//存活时间结束
			{
					Destroy(this.gameObject);
			}
			transform.Translate(Vector3.forward * move_speed * Time.deltaTime * 3.0f);
		}
	
	}
	//设置移动距离
	public void SetDistance(int dis)
	{
		live_dis = dis;
		move_speed = live_dis*5.0f/live_time;
		per_time = live_time / live_dis;
	}
}
