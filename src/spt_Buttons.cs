/*
 * Button base that tracks a press and release inside its own rectangle and calls the overridable
 * HitMe on a completed click. GetInput scales the mouse position by the GameDatas scale factors
 * and tests it against the transform's position plus or minus half its lossy scale. Update does
 * not call GetInput, so input is only read when GetInput is invoked.
 */
using UnityEngine;

public class spt_Buttons : MonoBehaviour {
	
	public Texture2D	tex_normal;
	public Texture2D	tex_highlight;
	
	/// <summary>
	/// Set when a press lands inside the button; a release counts as a hit only while this is set.
	/// </summary>
	bool				istouchedme;
	// Use this for initialization
	void Start () {
		istouchedme	= false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Empty here; subclasses override it to act on a click.
	/// </summary>
	public virtual void HitMe()
	{
	}
	
	public virtual void GetInput()
	{
		if ( Input.GetMouseButtonDown(0) ) {
			if ( Input.mousePosition.x*GameDatas.SCREEN_WIDTH_SCALE > transform.position.x-transform.lossyScale.x/2.0f &&
				Input.mousePosition.x*GameDatas.SCREEN_WIDTH_SCALE < transform.position.x+transform.lossyScale.x/2.0f && 
				Input.mousePosition.y*GameDatas.SCREEN_HIEGHT_SCALE > transform.position.y-transform.lossyScale.y/2.0f && 
				Input.mousePosition.y*GameDatas.SCREEN_HIEGHT_SCALE < transform.position.y+transform.lossyScale.y/2.0f ) {
				istouchedme	= true;
				
				if ( tex_highlight ) {
					renderer.material.mainTexture	= tex_highlight;
				}
			}
		}
		// HitMe fires only if the release is still inside the rectangle, but the texture and flag
		// reset either way, so dragging off cancels the click.
		if ( Input.GetMouseButtonUp(0) && istouchedme ) {
			if ( Input.mousePosition.x*GameDatas.SCREEN_WIDTH_SCALE > transform.position.x-transform.lossyScale.x/2.0f &&
				Input.mousePosition.x*GameDatas.SCREEN_WIDTH_SCALE < transform.position.x+transform.lossyScale.x/2.0f && 
				Input.mousePosition.y*GameDatas.SCREEN_HIEGHT_SCALE > transform.position.y-transform.lossyScale.y/2.0f && 
				Input.mousePosition.y*GameDatas.SCREEN_HIEGHT_SCALE < transform.position.y+transform.lossyScale.y/2.0f ) {
				HitMe();
			}
			
			if ( tex_normal ) {
				renderer.material.mainTexture	= tex_normal;
			}
			istouchedme	= false;
		}
	}
}
