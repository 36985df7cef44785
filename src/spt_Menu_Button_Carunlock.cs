using UnityEngine;

/// <summary>
/// Holds no behaviour; Start is empty.
/// </summary>
public class spt_Menu_Button_Carunlock : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
}
