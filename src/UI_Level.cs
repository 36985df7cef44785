/*
 * Colours one level marker on the map. SetRed gives it red dot and button materials. SetGreen
 * gives it green ones and turns the earned stars huang.
 */
using UnityEngine;

public class UI_Level : MonoBehaviour
{
    public MeshRenderer dot;
    public MeshRenderer button;

    public MeshRenderer[] star;

    float rotateTime = 1f;
    float rotateSpeedMax = 5f;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SetRed()
    {
        dot.material = MenuController.Instance.dotRed;
        button.material = MenuController.Instance.mapButtonRed;
    }

    public void SetGreen(int mapindex)
    {
        dot.material = MenuController.Instance.dotGreen;
        button.material = MenuController.Instance.mapButtonGreen;

        // Only earned stars are assigned a material, and the others keep whatever material they
        // already had. A count of 2, for example, changes star[0] and star[1] and leaves star[2]
        // untouched.
        if (GameDatas.Level_Star[mapindex] == 3)
        {
            star[0].material = MenuController.Instance.starHuang;
            star[1].material = MenuController.Instance.starHuang;
            star[2].material = MenuController.Instance.starHuang;
        }
        else if (GameDatas.Level_Star[mapindex] == 2)
        {
            star[0].material = MenuController.Instance.starHuang;
            star[1].material = MenuController.Instance.starHuang;
        }
        else if (GameDatas.Level_Star[mapindex] == 1)
        {
            star[0].material = MenuController.Instance.starHuang;
        }
    }
}
