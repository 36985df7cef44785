/*
 * Handles taps on the purchase screen with the main menu's press protocol. A press on a collider
 * tagged Button sends it ButtonDown; a release sends ButtonUp only if it ends on that same button,
 * and then always ButtonReset. Here the ray starts from raw screen coordinates, divided by the
 * GameDatas scale factors on iPhone. PlaySoundOneShot supplies the click for purchase buttons.
 */
using UnityEngine;

public class PurchaseController : MonoBehaviour {
	private GameObject holding_button;
	public GameObject sounds;
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){	//Down
			RaycastHit hit;
			Vector2 v = Input.mousePosition;
			if(GameDatas.ISRUNNNINGONIPHONE) {
				v = new Vector2(Input.mousePosition.x/GameDatas.SCREEN_WIDTH_SCALE,Input.mousePosition.y/GameDatas.SCREEN_HIEGHT_SCALE);
			}

			if(Physics.Raycast(v, Vector3.forward, out hit)) {
				if(hit.collider.tag == "Button") {
					holding_button = hit.collider.gameObject;
					holding_button.SendMessage("ButtonDown");
				}
			}
		}
		
		else if(Input.GetMouseButtonUp(0)){	//Up
			RaycastHit hit;
			Vector2 v = Input.mousePosition;
			if(GameDatas.ISRUNNNINGONIPHONE) {
				v = new Vector2(Input.mousePosition.x/GameDatas.SCREEN_WIDTH_SCALE,Input.mousePosition.y/GameDatas.SCREEN_HIEGHT_SCALE);
			}

			if(Physics.Raycast(v, Vector3.forward, out hit)) {
				if(hit.collider.gameObject == holding_button) {
					holding_button.SendMessage("ButtonUp");
				}

			}

			if(holding_button) {
				holding_button.SendMessage("ButtonReset");
				holding_button = null;
			}
		}
	}

	
	public void PlaySoundOneShot(AudioClip clip) {
		if(!GameDatas.PLAY_SOUND) {
			return;
		}
		else {
			if(sounds.audio.isPlaying) {
				sounds.audio.Stop();
			}
			
			sounds.audio.PlayOneShot(clip);
		}
	}
}
