/*
 * Resume button. A press inside its bounds (mouse converted through mc.guiCamera) shows
 * tex_pressed. A later release inside sets MainController.GAMESTATE to GAMESTATE_MOVING and
 * deactivates the parent object.
 */
using UnityEngine;

public class spt_Game_Button_Continue : MonoBehaviour {
	
	public Texture2D	tex_pressed;
	public Texture2D	tex_released;
	
	bool				pressed;
	
	MainController		mc;
	
	// Use this for initialization
	void Start () {
		pressed	= false;
		
		// Requires an object tagged GameController that carries a MainController.
		mc		= GameObject.FindWithTag("GameController").GetComponent<MainController>();
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetMouseButtonDown(0) ) {
			Vector2	mousePos	= mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			
			if ( mousePos.x > transform.position.x-transform.lossyScale.x/2.0f ) {
				if ( mousePos.x < transform.position.x+transform.lossyScale.x/2.0f ) {
					if ( mousePos.y > transform.position.y-transform.lossyScale.y/2.0f ) {
						if ( mousePos.y < transform.position.y+transform.lossyScale.y/2.0f ) {
							if ( !pressed ) {
								pressed	= true;
								
								if ( tex_pressed ) {
									renderer.material.mainTexture	= tex_pressed;
								}
							}
						}
					}
				}
			}
		} else if ( Input.GetMouseButtonUp(0) ) {
			Vector2	mousePos	= mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			
			if ( mousePos.x > transform.position.x-transform.lossyScale.x/2.0f ) {
				if ( mousePos.x < transform.position.x+transform.lossyScale.x/2.0f ) {
					if ( mousePos.y > transform.position.y-transform.lossyScale.y/2.0f ) {
						if ( mousePos.y < transform.position.y+transform.lossyScale.y/2.0f ) {
							if ( pressed ) {
								MainController.GAMESTATE	= MainController.GAMESTATE_MOVING;
								transform.parent.gameObject.SetActive(false);
							}
						}
					}
				}
			}
			
			// A release anywhere restores tex_released and clears the press, so releasing outside
			// cancels without resuming.
			if ( pressed ) {
				if ( tex_released ) {
					renderer.material.mainTexture	= tex_released;
				}
				
				pressed	= false;
			}
		}
	}
}
