/*
 * Forces the camera's aspect ratio to screenWidth / screenHeight; the defaults give 960 / 640 =
 * 1.5.
 */
using UnityEngine;

public class SetResolution : MonoBehaviour
{
    public  float screenWidth = 960.0f ;
    public  float screenHeight = 640.0f ;

    void Start()
    {
        float  _targetaspect = screenWidth / screenHeight ;
        camera.aspect = _targetaspect ;
    }
 
	// Update is called once per frame
	void Update ()
    {	
	}
}
