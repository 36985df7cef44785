/*
 * Runs a pointer-driven 3D button in a training scene. It shows a released or pressed texture and,
 * when a release over the button follows a press that began over it, runs the action set by its
 * type. Start sets the released look and finds the training controller; Update then tracks one
 * press at a time through the pressed flag. Level handling depends on the loaded level index, with
 * 5 as the last step on iPhone and 10 elsewhere.
 */
using UnityEngine;

public class spt_ButtonTraining : MonoBehaviour
{
	/// <summary>
	/// b_None must stay last, because Update only reacts when type is below it, so a b_None button
	/// ignores all input.
	/// </summary>
	public enum b_type{
		b_Start,
		b_Quit,
		b_Next,
		b_Restart,
		b_None
	}
	
	public b_type type;

	public Texture2D tex_pressed_button;
	public Texture2D tex_released_button;
	public Texture2D tex2_pressed_button;
	public Texture2D tex2_released_button;
	
	public GameObject loading_image;

	private spt_TrainingController mc;

	/// <summary>
	/// Set only by a press that lands on the button. A release acts only while it is set, so
	/// dragging onto the button and releasing does nothing.
	/// </summary>
	private bool pressed;

	// Use this for initialization
	void Start ()
	{
		mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<spt_TrainingController>();

		if(GameDatas.ISRUNNNINGONIPHONE)
		{
			// The first texture set is used only below the threshold level and only when the
			// second set is unassigned; otherwise the second set is used.
			if(Application.loadedLevel < 5 && !tex2_released_button)
			{
				renderer.material.mainTexture = tex_released_button;
			}else
			{
				renderer.material.mainTexture = tex2_released_button;
			}
		}else
		{
			if(Application.loadedLevel < 10 && !tex2_released_button)
			{
				renderer.material.mainTexture = tex_released_button;
			}else
			{
				renderer.material.mainTexture = tex2_released_button;
			}
		}
		pressed = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0) && type < b_type.b_None)
		{
			Vector2 touchPos = Input.mousePosition;

			if(GameDatas.ISRUNNNINGONIPHONE)
			{
				// On iPhone the screen position is divided by the scale factors before the hit
				// test.
				touchPos = new Vector2((Input.mousePosition.x)/GameDatas.SCREEN_WIDTH_SCALE, (Input.mousePosition.y)/GameDatas.SCREEN_HIEGHT_SCALE);
			}

			// The pointer is compared directly with the button's world position and scale,
			// treating world units as pixels. The hit box is the centre plus or minus half the
			// scale on each axis.
			if (touchPos.x > transform.position.x - transform.lossyScale.x/2 && touchPos.x < transform.position.x + transform.lossyScale.x/2 &&
			    touchPos.y > transform.position.y - transform.lossyScale.y/2 && touchPos.y < transform.position.y + transform.lossyScale.y/2 &&
			    !pressed)
			{
				pressed = true;
				if(GameDatas.ISRUNNNINGONIPHONE)
				{
					if(Application.loadedLevel < 5 && !tex2_pressed_button)
					{
						renderer.material.mainTexture = tex_pressed_button;
					}else
					{
						renderer.material.mainTexture = tex2_pressed_button;
					}
				}else
				{
					if(Application.loadedLevel < 10 && !tex2_pressed_button)
					{
						renderer.material.mainTexture = tex_pressed_button;
					}else
					{
						renderer.material.mainTexture = tex2_pressed_button;
					}
				}
			}
		}else if(Input.GetMouseButtonUp(0) && type < b_type.b_None)
		{
			Vector2 touchPos = Input.mousePosition;

			if(GameDatas.ISRUNNNINGONIPHONE)
			{
				touchPos = new Vector2((Input.mousePosition.x)/GameDatas.SCREEN_WIDTH_SCALE, (Input.mousePosition.y)/GameDatas.SCREEN_HIEGHT_SCALE);
			}

			if (touchPos.x > transform.position.x - transform.lossyScale.x/2 && touchPos.x < transform.position.x + transform.lossyScale.x/2 &&
			    touchPos.y > transform.position.y - transform.lossyScale.y/2 && touchPos.y < transform.position.y + transform.lossyScale.y/2 &&
			    pressed)
			{
				switch(type)
				{
				case b_type.b_Start :
					// Hands control to the training controller and removes the parent object,
					// which takes the button and its siblings with it.
					mc.game_state = 1;
					Destroy(transform.parent.gameObject);
					break;
				case b_type.b_Quit :
					if(loading_image)
						Instantiate(loading_image);
					if(GameDatas.ISRUNNNINGONIPHONE)
					{
						Application.LoadLevel(1);
					}else
					{
						Application.LoadLevel(6);
					}
					break;
				case b_type.b_Next :
					if(GameDatas.ISRUNNNINGONIPHONE)
					{
						// Below the last step this loads the next level index; at the last step it
						// saves and returns to level 1.
						if(Application.loadedLevel < 5){
							if(loading_image)
							Instantiate(loading_image);
							Application.LoadLevel(Application.loadedLevel+1);
						}else
						{
	if(loading_image)
		Instantiate(loading_image);
							GameDatas.SaveFile();
							Application.LoadLevel(1);
						}
					}else
					{
						if(Application.loadedLevel < 10)
						{
							if(loading_image)
							Instantiate(loading_image);
							Application.LoadLevel(Application.loadedLevel+1);
						}else
						{
							if(loading_image)
							Instantiate(loading_image);
							GameDatas.SaveFile();
							Application.LoadLevel(6);
						}
					}
					break;
				case b_type.b_Restart :
					if(loading_image)
						Instantiate(loading_image);
					Application.LoadLevel(Application.loadedLevel);
					break;
				case b_type.b_None :
					break;
				}
			}

			// Any release after a press restores the released look, even when the pointer has left
			// the button.
			if(pressed)
			{
				if(GameDatas.ISRUNNNINGONIPHONE)
				{
					if(Application.loadedLevel < 5 && !tex2_released_button)
					{
						renderer.material.mainTexture = tex_released_button;
					}else
					{
						renderer.material.mainTexture = tex2_released_button;
					}
				}else
				{
					if(Application.loadedLevel < 10 && !tex2_released_button)
					{
						renderer.material.mainTexture = tex_released_button;
					}else
					{
						renderer.material.mainTexture = tex2_released_button;
					}
				}
				pressed = false;
			}
		}
	}
}
