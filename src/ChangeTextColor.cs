using UnityEngine;

/// <summary>
/// Sets the material colour once at start; later changes to color are not reapplied.
/// </summary>
public class ChangeTextColor : MonoBehaviour
{
    public Color color;

    // Use this for initialization
    void Start ()
    {
        renderer.material.color = color ;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
