/*
 * Drives the player car through a lane-based training run. Each in-game frame it ticks its timers,
 * reads keyboard or tap input, moves the car forward and slides it toward a target lane.
 * InitInGame finds the controller tagged GameController and the main camera, places the car on
 * lane mapX, and in training phases above zero spawns an aiming tool that then rides a fixed
 * distance ahead. SetLinkCars appends cars to linkCars, and the two clean methods empty their
 * controller MAPDATA and CARSDATA cells before resetting the list. Invicible, SetAA and
 * ActiveCarWeapon start timed states that UpdateTimers counts down.
 */
using UnityEngine;
using Umeng;

public class spt_PlayerTraining : MonoBehaviour
{
    /// <summary>
    /// Chooses the ActiveCarWeapon branch: 0 asks the controller to destroy cars, 1 starts the
    /// thunder effect for 10 seconds, and 2 to 4 do nothing.
    /// </summary>
    public int car_index = 0;

    /// <summary>
    /// Current lane index into GameDatas.LANEXPOS, kept within 0 to 5 by ChangeLane. It switches to
    /// targetX midway through a lane change, not at its end.
    /// </summary>
    public int mapX = 4;
    /// <summary>
    /// Row count that sets the aim tool's lead: it sits gridHeight * mapY - 10 units ahead of the
    /// car on z.
    /// </summary>
    public int mapY = 2;
    [HideInInspector]
    public float speed_real;
    public float speed_basic = 13;
    [HideInInspector]
    public int weaponPos = 6;
    public float invicible_duration = 10;
    public float speed_invincible = 20;
    public GameObject[] car_wheels;

    private spt_TrainingController mc;
    private spt_TrainingController smc;
    private sptCar sc;


    private bool isalive;
    /// <summary>
    /// Sideways units per second. DoChangeLane resets it to 10 every frame.
    /// </summary>
    private float switchLaneSpeed;
    /// <summary>
    /// 0 drives straight, 1 slides toward a lower lane index, and 2 slides toward a higher one.
    /// ChangeLane only accepts input in state 0, so a second lane change cannot be queued
    /// mid-slide.
    /// </summary>
    private int playerstate;
    private int targetX;
    /// <summary>
    /// Has 20 slots that SetLinkCars fills in order. No more than 20 cars may be added between
    /// resets, because the index is used unchecked.
    /// </summary>
    private Transform[] linkCars;
    private int linkCarsIndex = 0;

    private Transform cameratarget;
    /// <summary>
    /// Seconds the camera target keeps pulling back after game over. At 5 units per second, 3
    /// seconds moves it back 15 units.
    /// </summary>
    private float losetimer = 3;

    private Light pointLight;

    public GameObject pre_aimweapon;
    private Transform aimweapon;
    [HideInInspector]
    public spt_AimTool aimtool;
    public GameObject[] colorfx;
    public GameObject pre_nitrofx;
    private Transform nitrofx;
    [HideInInspector]
    public bool isinvicible = false;
    private float timer_invincible;
    public GameObject car_weapon_fx;
    public GameObject car_weapon_fx_durative;
    public float car_weapon_fx_durative_time;

    public GameObject npc_boom_fx;

    sptCameraFollow m_camera;

    private int killed_cars = 0;
    /// <summary>
    /// While above zero, the invincibility countdown pauses and isinvicible is kept true each
    /// frame.
    /// </summary>
    private float atime;

    public float debuff_time;
    public GameObject pre_debuff_sleep;
    /// <summary>
    /// Total forward distance driven. It is reported to the controller as a whole number each
    /// frame.
    /// </summary>
    private float moved;

    public AudioClip ds_destroycar;
    public AudioClip ds_carskill;

    private void Awake()
    {
        isalive = false;
        isinvicible = false;
        atime = 0;
    }

    // Use this for initialization
    void Start()
    {
        InitInGame();
    }

    // Update is called once per frame
    void Update()
    {
        // Only the in-game and game-over states do any work here.
        switch (mc.game_state)
        {
            case spt_GameConfigure.STATE_MAINMENU:

                break;

            case spt_GameConfigure.STATE_ININGAME:
                if (isalive)
                {
                    UpdateTimers();

                    GetInput();
                    Move();

                    // Runs after Move, so forward and sideways motion both apply in the same
                    // frame.
                    if (playerstate == 1 || playerstate == 2)
                    {
                        DoChangeLane();
                    }
                }
                break;

            case spt_GameConfigure.STATE_FINISH:

                break;

            case spt_GameConfigure.STATE_GAMEOVER:
                if (losetimer > 0)
                {
                    losetimer -= Time.deltaTime;
                    cameratarget.position -= new Vector3(0, 0, 5 * Time.deltaTime);
                }
                break;
        }
    }

    public void InitInGame()
    {
        // Needs an object tagged GameController that carries spt_TrainingController. Update reads
        // mc every frame.
        mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<spt_TrainingController>();

        cameratarget = mc.CameraTarget;

        pointLight = mc.pointLight;

        playerstate = 0;
        speed_real = speed_basic;
        targetX = 0;
        linkCarsIndex = 0;
        linkCars = new Transform[20];

        losetimer = 3;

        // Snaps the car sideways onto the center of lane mapX and keeps its height and distance.
        transform.position = new Vector3(GameDatas.LANEXPOS[mapX], transform.position.y, transform.position.z);

        // The null check keeps a repeated InitInGame from spawning a second aim tool.
        if (mc.training_phase > 0 && !aimweapon)
        {
            aimweapon = ((GameObject)Instantiate(pre_aimweapon)).transform;
            aimweapon.transform.position = new Vector3(transform.position.x, 1, transform.position.z + mc.gridHeight * mapY - 10);
            aimtool = aimweapon.GetComponent<spt_AimTool>();
        }

        m_camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sptCameraFollow>();

        killed_cars = 0;

        // Car 1 starts with its lasting weapon effect hidden and its timer cleared.
        if (car_index == 1)
        {
            car_weapon_fx_durative.SetActiveRecursively(false);
            car_weapon_fx_durative_time = 0;
        }


        isalive = true;

        if (cameratarget)
        {
            // The camera target sits at a fixed x of 4.7, 7 units ahead of the car.
            cameratarget.position = new Vector3(4.7f, cameratarget.position.y, transform.position.z + 7);
        }

    }

    private void UpdateTimers()
    {
        // Below 3 seconds left, camera mode 0 is requested every frame. At zero, speed drops back
        // to speed_basic and invincibility ends.
        if (isinvicible && atime <= 0)
        {
            timer_invincible -= Time.deltaTime;
            if (timer_invincible < 3)
            {
                m_camera.SetCamera(0);
            }

            if (timer_invincible <= 0)
            {
                speed_real = speed_basic;
                isinvicible = false;
            }
        }
        // Keeps the flag SetAA set, so the countdown above runs on (or ends it) once atime is over.
        if (atime > 0)
        {
            atime -= Time.deltaTime;
            isinvicible = true;
        }

        // Hides the lasting thunder effect once the 10 seconds set by ActiveCarWeapon run out.
        if (car_weapon_fx_durative_time > 0)
        {
            car_weapon_fx_durative_time -= Time.deltaTime;
            if (car_weapon_fx_durative_time <= 0)
            {
                car_weapon_fx_durative.SetActiveRecursively(false);
            }
        }

        // Only counted down here; nothing in this class reads it.
        if (debuff_time > 0)
        {
            debuff_time -= Time.deltaTime;
        }
    }

    private void Move()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speed_real * Time.deltaTime);
        moved += speed_real * Time.deltaTime;
        mc.SetDistanceValue((int)moved);
        // In phase 0, passing 100 units driven asks the controller to start the finish countdown.
        if (moved > 100 && mc.training_phase == 0)
        {
            mc.FinishTrainingCountDown(1);
        }

        // Wheels spin at 3600 degrees per second whatever the car's speed.
        foreach (GameObject wheel in car_wheels)
        {
            if (wheel)
                wheel.transform.Rotate(Vector3.forward * 3600 * Time.deltaTime);
        }

        if (cameratarget)
        {
            cameratarget.position = new Vector3(4.7f, cameratarget.position.y, transform.position.z + 7);
        }

        if (aimweapon)
        {
            // Uses the same offset as InitInGame so the tool stays locked ahead of the car.
            aimweapon.transform.position = new Vector3(transform.position.x, 1, transform.position.z + mc.gridHeight * mapY - 10);
        }
        if (nitrofx)
        {
            nitrofx.position = transform.position;
        }

        if (pointLight)
        {
            // The light follows the car only along z and keeps its own x and y.
            pointLight.transform.position = new Vector3(pointLight.transform.position.x, pointLight.transform.position.y, transform.position.z);
        }
    }

    private void ChangeLane(int direction)
    {
        // For example, with mapX at 0 a left request is ignored. With mapX at 3 a right request
        // sets targetX to 4 and yaws the car 10 degrees.
        if (playerstate == 0)
        {
            if (mapX > 0 && direction == 1)
            {
                transform.Rotate(Vector3.up * -10);
                playerstate = direction;
                targetX = mapX - 1;
            }
            else if (mapX < 5 && direction == 2)
            {
                transform.Rotate(Vector3.up * 10);
                playerstate = direction;
                targetX = mapX + 1;
            }
        }
    }

    private void DoChangeLane()
    {
        switch (playerstate)
        {
            case 1:
                switchLaneSpeed = 10;
                // Moving left lowers x, so this branch only finishes if LANEXPOS grows with lane
                // index. mapX flips to the target once less than half the lane gap is left. The
                // overshooting frame snaps x to the lane center and undoes the yaw.
                if (transform.position.x > GameDatas.LANEXPOS[targetX])
                {
                    transform.position = new Vector3(transform.position.x - switchLaneSpeed * Time.deltaTime, transform.position.y, transform.position.z);
                    if (mapX != targetX && transform.position.x - GameDatas.LANEXPOS[targetX] < ((GameDatas.LANEXPOS[mapX] - GameDatas.LANEXPOS[targetX]) / 2f))
                    {
                        mapX = targetX;
                    }
                }
                else
                {
                    transform.position = new Vector3(GameDatas.LANEXPOS[targetX], transform.position.y, transform.position.z);
                    playerstate = 0;
                    transform.Rotate(Vector3.up * 10);
                }
                break;
            case 2:
                switchLaneSpeed = 10;
                // Mirror of case 1: x rises toward the target lane, and the same half-gap rule
                // updates mapX.
                if (transform.position.x < GameDatas.LANEXPOS[targetX])
                {
                    transform.position = new Vector3(transform.position.x + switchLaneSpeed * Time.deltaTime, transform.position.y, transform.position.z);
                    if (mapX != targetX && GameDatas.LANEXPOS[targetX] - transform.position.x < ((GameDatas.LANEXPOS[targetX] - GameDatas.LANEXPOS[mapX]) / 2f))
                    {
                        mapX = targetX;
                    }

                }
                else
                {
                    transform.position = new Vector3(GameDatas.LANEXPOS[targetX], transform.position.y, transform.position.z);
                    playerstate = 0;
                    transform.Rotate(Vector3.up * -10);
                }
                break;
        }
    }

    private void GetInput()
    {
        // Gameplay Controls
        // Keyboard
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            // Keyboard input is skipped on iPhone. If a left key and a right key go down in the
            // same frame, left wins.
            if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                ChangeLane(1);
            }
            else if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                ChangeLane(2);
            }
        }
        // Touchscreen control using mouse
        if (Input.GetMouseButtonDown(0))
        {
            // A tap in the bottom-left quarter of the screen moves left, and one in the
            // bottom-right quarter moves right. Taps in the top half, or exactly on the vertical
            // midline, do nothing.
            if (Input.mousePosition.x < Screen.width / 2f)
            {
                if (Input.mousePosition.y < Screen.height / 2f)
                {
                    ChangeLane(1);
                    return;
                }
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (Input.mousePosition.x > Screen.width / 2f)
            {
                if (Input.mousePosition.y < Screen.height / 2f)
                {
                    ChangeLane(2);
                }
            }
        }
    }

    public void ResetLinkCars()
    {
        // Clears every slot, not just the used ones, so the next SetLinkCars starts at slot 0.
        linkCarsIndex = 0;
        for (int i = 0; i < linkCars.Length; i++)
        {
            linkCars[i] = null;
        }
    }

    public void SetLinkCars(Transform lc)
    {
        linkCars[linkCarsIndex] = lc;
        linkCarsIndex++;
    }

    public void CleanLinkCars(bool showfx)
    {
        Vector3 vec = Vector3.zero;
        for (int i = 0; i < linkCars.Length; i++)
        {
            if (linkCars[i])
            {
                // Clears the grid cell named by each car's own mapX and mapY, not by its slot.
                sc = linkCars[i].GetComponent<sptCar>();

                if (i == 1)
                {
                    vec = linkCars[i].position;
                }

                mc.MAPDATA[sc.mapX, sc.mapY] = 0;
                mc.CARSDATA[sc.mapX, sc.mapY] = null;
                if (showfx)
                {
                    Instantiate(car_weapon_fx, linkCars[i].position, Quaternion.Euler(new Vector3(0, 90, 0)));
                }
                // Staggers cleanup by 0.01 seconds per slot, so slot 5 starts 0.05 seconds after
                // slot 0.
                sc.PrepareToCleanCar(i * 0.01f);
                
            }
        }
        ResetLinkCars();
    }

    public void CleanLinkCarsWithThunder(bool showfx)
    {
        Vector3 vec = Vector3.zero;
        for (int i = 0; i < linkCars.Length; i++)
        {
            if (linkCars[i])
            {
                sc = linkCars[i].GetComponent<sptCar>();

                if (i == 1)
                {
                    vec = linkCars[i].position;
                }

                // linkCarsIndex is read before ResetLinkCars, so it still counts the cars added.
                // With 6 cars, only slots 0, 2 and 4 get an effect.
                mc.MAPDATA[sc.mapX, sc.mapY] = 0;
                mc.CARSDATA[sc.mapX, sc.mapY] = null;
                // More than four linked cars: only even slots get an effect.
                if (linkCarsIndex <= 4)
                {
                    Instantiate(car_weapon_fx, linkCars[i].position, Quaternion.Euler(new Vector3(0, 90, 0)));
                }
                else
                {
                    if (i % 2 == 0) //Even number
                    {
                        Instantiate(car_weapon_fx, linkCars[i].position, Quaternion.Euler(new Vector3(0, 90, 0)));
                    }

                }

                // Every car in this variant is cleaned with no delay.
                sc.PrepareToCleanCarNoCoin(0);
            }
        }
        ResetLinkCars();
    }

    public void PlayChangeColorFX()
    {
        foreach (GameObject fx in colorfx)
        {
            // Plays the animation on every object in colorfx.
            fx.animation.Play();
        }
    }

    public void Invicible()
    {
        // The nitro effect is parented to the car, and Move also pins its position to the car each
        // frame.
        nitrofx = ((GameObject)Instantiate(pre_nitrofx, transform.position, Quaternion.identity)).transform;
        nitrofx.parent = transform;
        speed_real = speed_invincible;
        // UpdateTimers counts this down and, at zero, restores speed_basic.
        timer_invincible = invicible_duration;
        m_camera.SetCamera(1);
        isinvicible = true;
    }

    public void ActiveCarWeapon()
    {
        switch (car_index)
        {
            case 0:
                mc.DestroyCars();
                break;
            case 1:
                ((GameObject)Instantiate(car_weapon_fx, transform.position, Quaternion.identity)).transform.parent = transform;
                car_weapon_fx_durative.SetActiveRecursively(true);
                // Sets the 10-second window that UpdateTimers counts down before hiding the effect
                // again.
                car_weapon_fx_durative_time = 10;

                ThunderSound();
                break;
            case 2:

                break;
            case 3:

                break;
            case 4:

                break;
        }
    }
    public void ThunderSound()
    {
        if (ds_carskill)
        {
            // Plays only when a clip is assigned.
            mc.PlaySoundOneShot(ds_carskill, 1f);
        }
    }

    public void SetAA()
    {
        m_camera.ShakeCamera();
        // For 1.5 seconds the invincibility countdown pauses. If no Invicible timer is running,
        // invincibility ends on the first frame after that.
        atime = 1.5f;
        isinvicible = true;
    }
}
