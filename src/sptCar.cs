using UnityEngine;

// An NPC car on the road; MainController places it in its grid cell.
public class sptCar : MonoBehaviour
{
	public Texture2D[] tex_color;	//0 : red, 1 : yellow, 2 : blue
	public int coin = 10;

	[HideInInspector]
	public int mapX;
	[HideInInspector]
	public int mapY;
	[HideInInspector]
	public bool isOnRoad;
	[HideInInspector]
	public int color;

	public void SetColor(int c)
	{
		color = c;
		renderer.material.mainTexture = tex_color[c];
	}

	public void CleanCar(bool showfx, bool addcoin)
	{
		MainController mc = MainController.GetInstance();
		isOnRoad = false;

		if(showfx)
		{
			GameObject boom = Instantiate(mc.sp.npc_boom_fx, transform.position, Quaternion.identity) as GameObject;
			Destroy(boom, 1);
			if(mc.sp.ds_destroycar)
			{
				mc.PlaySoundOneShot(mc.sp.ds_destroycar);
			}
		}

		if(addcoin)
		{
			GameDatas.USER_MONEY += coin;
			mc.kill_total_count++;
			mc.drived_score += GameDatas.score_per_car;
			mc.drived_score_temp += GameDatas.score_per_car;
		}

		Destroy(gameObject);
	}

	// struck by lightning: the effect is the caller's, the rest as CleanCar
	public void CleanCarThunder(bool showfx, bool addcoin)
	{
		CleanCar(showfx, addcoin);
	}
}
