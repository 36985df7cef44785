/*
 * Each frame picks the medal from the distance driven by the car in use. Above 5000 it uses
 * textures[1], above 10000 it uses textures[2], and above 50000 it destroys the medal object.
 */
using UnityEngine ;

public class Medal : MonoBehaviour
{
    public System.Collections.Generic.List<Texture> textures ;

	// Use this for initialization
	void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (GameDatas.CAR_MOVED_DISTANCE[GameDatas.USING_CAR_INDEX] > 50000 )
        {
            Destroy(gameObject ) ;
        }
        else if (GameDatas.CAR_MOVED_DISTANCE[GameDatas.USING_CAR_INDEX] > 10000)
        {
            this.renderer.material.mainTexture = textures[2];
        }
        else if (GameDatas.CAR_MOVED_DISTANCE[GameDatas.USING_CAR_INDEX] > 5000 )
        {
            this.renderer.material.mainTexture = textures[1];
        }
        
	}
}
