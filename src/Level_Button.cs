/*
 * Drives a level-select button on the map: when the button is released, it fills MenuController's
 * level-start panel with that level's data and opens the panel, while the button's own scale keeps
 * pulsing. ButtonUp only arms a 0.1 s delay. Update counts that delay down and calls ButtonActive
 * once it runs out. Update also moves the scale back and forth on a timer. Start must find a
 * GameObject tagged GameController that carries a MenuController, because every later call goes
 * through cc.
 */
using UnityEngine;
using Umeng;
public class Level_Button : MonoBehaviour
{
    /// <summary>
    /// LV_Index is 1-based. ButtonActive subtracts 1 to get the 0-based index into LevelData and
    /// GameDatas, so LV_Index 1 reads entry 0.
    /// </summary>
    public int LV_Index;
    public AudioClip ds_pressed;
    private float delay_time;

    private MenuController cc;

    private Vector3 origin_scale;
    private Vector3 target_scale;
    private float time;
    private float time_scale = 1.5f;

	// Use this for initialization
	void Start ()
    {
        cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
        delay_time = 0f;

        origin_scale = transform.localScale;
        // The shrink uses fixed offsets rather than a ratio, so the pulse is the same absolute
        // size whatever scale the button starts at.
        target_scale = new Vector3(origin_scale.x - 10f, origin_scale.y - 13.75f, origin_scale.z);
        time = time_scale;
	}

    void Update()
    {
        if (delay_time > 0)
        {
            delay_time -= Time.deltaTime;
            if (delay_time <= 0f)
            {
                ButtonActive();
            }
        }

        // time starts at 1.5. While it is positive the scale eases toward target_scale. It then
        // eases back toward origin_scale until time drops below -1.5, when it resets, so one pulse
        // takes about 3 s. A Lerp factor of deltaTime only approaches the goal and never quite
        // reaches it.
        time -= Time.deltaTime;
        if (time > 0f)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, target_scale, 1f * Time.deltaTime);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, origin_scale, 1f * Time.deltaTime);
            if (time < -1f * time_scale)
            {
                time = time_scale;
            }
        }
    }

    public void ButtonDown()
    {
        cc.PlaySoundOneShot(ds_pressed);
    }

    public void ButtonUp()
    {
        // Pressing again before the delay runs out just restarts the 0.1 s, so a single release
        // leads to one ButtonActive call.
        delay_time = 0.1f;
    }

    public void ButtonReset()
    {

    }

    public void ButtonActive()
    {
        GameDatas.selectLVIndex = LV_Index - 1;
        cc.Level_Name.text = LevelData.Level_Name[GameDatas.selectLVIndex];
        cc.Level_Description.text = LevelData.Level_Description[GameDatas.selectLVIndex];
        cc.Level_Jiangli_jinbi.text = LevelData.Level_Jiangli_Jinbi[GameDatas.selectLVIndex].ToString();

        cc.Level_TargetDescription.text = "在" + LevelData.Level_FinishedTime[GameDatas.selectLVIndex].ToString() + "秒内完成";

        // Levels below currentLevel count as already passed. For example, currentLevel 3 with
        // index 2 shows Level_TiaozhanAgain, while index 3 shows Level_Tiaozhan.
        if (GameDatas.currentLevel > GameDatas.selectLVIndex)
        {
            cc.Level_Tiaozhan.SetActive(false);
            cc.Level_TiaozhanAgain.SetActive(true);
        }
        else
        {
            cc.Level_Tiaozhan.SetActive(true);
            cc.Level_TiaozhanAgain.SetActive(false);
        }

		// A star count of 1 to 3 turns that many stars huang and leaves the rest hui. Any other
		// value, 0 included, turns all three hui.
		if (GameDatas.Level_Star[GameDatas.selectLVIndex] == 3)
		{
			cc.Level_Start_Star[0].material = cc.mapStar_huang;
			cc.Level_Start_Star[1].material = cc.mapStar_huang;
			cc.Level_Start_Star[2].material = cc.mapStar_huang;
		}
		else if (GameDatas.Level_Star[GameDatas.selectLVIndex] == 2)
		{
			cc.Level_Start_Star[0].material = cc.mapStar_huang;
			cc.Level_Start_Star[1].material = cc.mapStar_huang;
			cc.Level_Start_Star[2].material = cc.mapStar_hui;
		}
		else if (GameDatas.Level_Star[GameDatas.selectLVIndex] == 1)
		{
			cc.Level_Start_Star[0].material = cc.mapStar_huang;
			cc.Level_Start_Star[1].material = cc.mapStar_hui;
			cc.Level_Start_Star[2].material = cc.mapStar_hui;
		}
		else
		{
			cc.Level_Start_Star[0].material = cc.mapStar_hui;
			cc.Level_Start_Star[1].material = cc.mapStar_hui;
			cc.Level_Start_Star[2].material = cc.mapStar_hui;
		}
        // The panel is shown only after all its fields are filled, so it never appears with the
        // previous level's data.
        cc.GUI_LevelStart.SetActive(true);
    }
}
