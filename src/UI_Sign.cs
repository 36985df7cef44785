using UnityEngine;

/// <summary>
/// One day slot in the sign-in window.
/// </summary>
public class UI_Sign : MonoBehaviour
{
    public GameObject active;
    public GameObject deactive;
    public GameObject dayInfo;

    public void SetActive()
    {
        dayInfo.SetActive(false);
        active.SetActive(true);
    }

    /// <summary>
    /// deactive is only ever switched on here and never switched off.
    /// </summary>
    public void SetDeActive()
    {
        active.SetActive(false);
        dayInfo.SetActive(true);
        deactive.SetActive(true);
    }

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
