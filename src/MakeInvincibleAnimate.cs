/*
 * Flickers the object by switching its y between 0 and 200 every 0.1 seconds for invincibleTime,
 * then sets y to originPositionY and removes this component.
 */
using UnityEngine;
using System . Collections ;

public class MakeInvincibleAnimate : MonoBehaviour
{
    [HideInInspector]
    public float originPositionY = 0 ;
    private float tempPositionY ;

    private float  timerBegin;
    private float  timerEnd;

    /// <summary>
    /// With the default of 0, the first Update ends the effect.
    /// </summary>
    public float invincibleTime = 0 ;

    void Start()
    {
        timerBegin = Time . time ;
        timerEnd  = timerBegin + invincibleTime ;

        originPositionY = 0 ;
        // The first step sets y to 100 + (-100) = 0. The sign then flips, so the next step gives
        // 200.
        tempPositionY = -100 ;
    }

    void Update()
    {
        if (Time . time < timerEnd )
        {
            if (Time.time > timerBegin + 0.1f)
            {
                transform . position = new Vector3(transform.position.x, 100 +  tempPositionY, transform.position.z);
                timerBegin = Time.time;
                tempPositionY = -tempPositionY;
            }
        }
        else
        {
            transform.position = new Vector3(transform.position.x , originPositionY , transform.position.z );
            GameObject.Destroy(this);
        }
    }
}
