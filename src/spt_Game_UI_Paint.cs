/*
 * A paint splat that appears at a random screen position, tinted by color_type, and fades out
 * before destroying itself. It starts fully transparent and becomes opaque once life_time drops
 * below 5.5 seconds. From 5 seconds it fades, and the object is destroyed when life_time goes
 * below 0.
 */
using UnityEngine;

public class spt_Game_UI_Paint : MonoBehaviour {

	public int color_type ; //0: red,1:yellow,2:blue

	public Texture2D[] paint_tex;

	public float life_time;
	float dis_speed;
	void Start () {
	
		// The int overload excludes its upper bound, so only paint_tex[0] or paint_tex[1] is
		// chosen.
		int type = Random.Range(0,2);
		
		renderer.material.mainTexture = paint_tex[type];
		
		float x = Random.Range(256.0f,704.0f);
		float y = Random.Range(256.0f,384.0f);
		

		transform.position = new Vector3(x,y,transform.position.z);
		switch(color_type)
		{
			case 0:
				renderer.material.color = Color.red;
			break;
			
			case 1:
				renderer.material.color = Color.yellow;
			break;
			
			case 2:
				renderer.material.color = Color.blue;
			break;
		}
		renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,0);
		
		// The fade rate is in alpha per second; with life_time 6 it is 0.2, so alpha goes from 1
		// to 0 over the last 5 seconds.
		dis_speed = 1.0f/(life_time-1.0f);
		
	}
	
	void Update () {
	
		if(life_time >0)
		{
			life_time -= Time.deltaTime;

			if(life_time<5.5f)
			{
				Color c = renderer.material.color;
				if(c.a ==0)
				{
				renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,1);	
				}
				
			}
			
			if(life_time<5)
			{
				if(renderer.material.color.a >0)
				{
					renderer.material.color -= new Color(0,0,0,dis_speed * Time.deltaTime );
				}
				
				
				
			}
			
			if(life_time<0)
			{
				Destroy(gameObject);
			}
		}	
		
	}
}
