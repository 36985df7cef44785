/*
 * Refills power one point per 70 s up to 10, timing each point from the last refill, and shows the
 * time left. For a positive span under a day, TimeSpan.ToString starts with "hh:mm:ss", so
 * Substring(3, 5) gives "mm:ss", such as "01:09".
 */
using System;

using UnityEngine;

/// <summary>
/// 体力值每70秒增加1，上限10，初始5
/// </summary>
public class TestTime : MonoBehaviour
{
    DateTime powerLastSaveTime;
    DateTime targetTime;
    int currentPower = 5;
    int maxPower = 10;
    int powerUpdateTime = 70; // 秒
    
	// Use this for initialization
	void Start ()
    {
        powerLastSaveTime = DateTime.Now;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(currentPower < maxPower)
        {
            targetTime = powerLastSaveTime.AddSeconds(powerUpdateTime);
            string s = targetTime.Subtract(DateTime.Now).ToString().Substring(3, 5);
            if(DateTime.Now >= targetTime)
            {
                powerLastSaveTime = DateTime.Now;
                currentPower++;
            }
            gameObject.GetComponent<TextMesh>().text = s;
        }
        else
        {
            Debug.Log("体力值已经最大");
        }
	}
}
