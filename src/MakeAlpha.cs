/*
 * Blinks an object's materials for InvincibleTime seconds by toggling their alpha, then restores
 * full alpha and removes itself.
 */
using UnityEngine;

public class MakeAlpha : MonoBehaviour {
    private float timerBegin;
    private float timerEnd;
    private System.Collections.Generic.List<Material> mats;
    Color[] cs;
    float value = -0.99f;
	// Use this for initialization
    public float InvincibleTime = 1.5f;
	void Start () {
        timerBegin = Time.time;
        timerEnd = Time.time + InvincibleTime;
        // Each material's colour is copied into cs, so its alpha can be shifted and written back
        // for that material.
        cs = new Color[renderer.materials.Length];
        mats = new System.Collections.Generic.List<Material>();
        for (int i = 0; i < renderer.materials.Length; ++i)
        {
                mats.Add(renderer.materials[i]);
                cs[i] = renderer.materials[i].color ;
        }
	}
    /*
     *  count time 
     */
	// Update is called once per frame
	void Update ()
    {
        if (Time.time < timerEnd)
        {
            if (Time.time > timerBegin + 0.1f)
            {
                for(int i = 0 ; i < mats.Count ; ++i)
                {
                  // value flips sign after each step, so alpha moves by -0.99 and then by +0.99.
                  // Starting from 1.0, alpha goes to 0.01 and back to 1.0, one step about every
                  // 0.1 seconds.
                  cs[i].a += value;
                  mats[i].color = cs[i];
                }
                timerBegin = Time.time;
                value = -value;
            }
        }
        else
        {
                for(int i = 0 ; i < mats.Count ; ++i)
                {
                    cs[i].a = 1.0f;
                    mats[i].color = cs[i];
                }
            // Only this component is destroyed; the object stays alive at alpha 1.
            GameObject.Destroy(this);
        }
	}
}
