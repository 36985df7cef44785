/*
 * Turns a tap on this quad into a lane change for the player. Start caches the MainController and
 * the player script, and Update hit-tests the mouse in the GUI camera's world space, but only
 * while the game is in the moving state. A press swaps in the pressed texture and calls ChangeLane
 * once; a release restores the released texture and re-arms the button.
 */
using UnityEngine;
public class ButtonMove : MonoBehaviour
{
    public Texture2D tex_pressed;
    public Texture2D tex_released;
    /// <summary>
    /// True between an accepted press and the next release, so a held button cannot call ChangeLane
    /// a second time.
    /// </summary>
    private bool pressed;
    private MainController mc;
    private spt_PlayerGame sp;
    /// <summary>
    /// A value of 0 calls ChangeLane(1); any other value calls ChangeLane(2).
    /// </summary>
    public int type;

	// Use this for initialization
	void Start ()
    {
        pressed = false;
        mc = GameObject.FindWithTag("GameController").GetComponent<MainController>();
        sp = GameObject.FindGameObjectWithTag("Player").GetComponent<spt_PlayerGame>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetMouseButtonDown(0) && MainController.GAMESTATE == MainController.GAMESTATE_MOVING)
        {
            var touchPoint1 = (Vector2)mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
            // The press box is the quad's scaled size widened by 30% of that size on each side.
            // With x at 0 and lossyScale.x 2, presses with x between -1.6 and 1.6 are accepted.
            if (touchPoint1.x > transform.position.x - transform.lossyScale.x / 2 - transform.lossyScale.x * 0.3f)
            {
                if (touchPoint1.x < transform.position.x + transform.lossyScale.x / 2 + transform.lossyScale.x * 0.3f)
                {
                    if (touchPoint1.y > transform.position.y - transform.lossyScale.y / 2 - transform.lossyScale.y * 0.3f)
                    {
                        if (touchPoint1.y < transform.position.y + transform.lossyScale.y / 2 + transform.lossyScale.y * 0.3f && pressed == false)
                        {
                            pressed = true;
                            // Texture2D converts to false when it is unassigned, so a missing
                            // texture leaves the material unchanged.
                            if (tex_pressed)
                            {
                                renderer.material.mainTexture = tex_pressed;
                            }
                            //沿直线移动
                            if (type == 0)
                            {
                                sp.ChangeLane(1);
                            }
                            else
                            {
                                sp.ChangeLane(2);
                            }
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) && MainController.GAMESTATE == MainController.GAMESTATE_MOVING)
        {
            var touchPoint2 = (Vector2)mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
            if (touchPoint2.x > transform.position.x - transform.lossyScale.x / 2)
            {
                if (touchPoint2.x < transform.position.x + transform.lossyScale.x / 2)
                {
                    if (touchPoint2.y > transform.position.y - transform.lossyScale.y / 2)
                    {
                        if (touchPoint2.y < transform.position.y + transform.lossyScale.y / 2 && pressed == true)
                        {
                        }
                    }
                }
            }
            //松手
            if (pressed == true)
            {
                // This reset runs on any release while the game is moving, even outside the
                // button, so the texture always returns once a press was taken.
                if (tex_released)
                {
                    renderer.material.mainTexture = tex_released;
                }
                pressed = false;
            }
        }
	}
}
