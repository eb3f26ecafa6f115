/*
 * Moves the player character each frame by a string state in CurrentState. The walk states set
 * Rigidbody2D velocity within a horizontal range, "Stand" turns the chest pivot back to its
 * starting rotation, and "Idle" stops motion. Animator triggers go through ZombieAnimationLuncher
 * only when another movement clip is playing, so shoot and stretch-head clips are not cut off.
 * When Ball_Manager flags the end of the game, the player is held in Idle instead.
 * PlayerZombieBonus starts one timed bonus coroutine at a time, guarded by BonusState; each bonus
 * changes a value, an effect or the body sprites, then after a wait sets them back and resets
 * BonusState to "Null".
 */
using UnityEngine;
using System.Collections;

public class Player_Manager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last instance that ran it; other scripts reach the player through it.
    /// </summary>
    public static Player_Manager Instance;

    /// <summary>
    /// World rotation of the Pivot_Chest child, taken in Awake before Update runs; the "Stand"
    /// state turns the chest back toward it.
    /// </summary>
    Quaternion ChestInitialRot;

    /// <summary>
    /// Update acts on "Walk_Forward", "Walk_Backward", "Stand" and "Idle"; any other value makes no
    /// state branch run. It is public, so it can be set from outside, while Update itself only ever
    /// writes "Idle".
    /// </summary>
    public string CurrentState = "Idle";
    /// <summary>
    /// "Null" means no bonus is running. PlayerZombieBonus starts a bonus only while it holds
    /// "Null", and each bonus coroutine writes its own name here and resets it to "Null" after its
    /// wait.
    /// </summary>
    public string BonusState = "Null";

    /// <summary>
    /// Degrees per second for the chest in the Stand state; at 150 and a 0.02 s frame the chest
    /// turns at most 3 degrees that frame.
    /// </summary>
    public float StandSpeedVal = 150f;
    /// <summary>
    /// Walking speed in units per second. SpeedBonus sets it to 7 for its duration and then writes
    /// 3.5.
    /// </summary>
    public float MoveSpeedVal = 3.5f;

    /// <summary>
    /// The player's x is kept within [1.5, 6]; walking pushes only while inside this range, and the
    /// end of Update clamps any overshoot.
    /// </summary>
    float HorizontalCharacterLimitMax = 6f;
    float HorizontalCharacterLimitMin = 1.5f;

    void Awake()
    {
        Instance = this;
        //Get values
        GameObject pivotChest = GameObject.Find(this.gameObject.name + @"/Pivot_Chest");
        // Found by the hierarchy path "<this object's name>/Pivot_Chest", so that child must exist
        // or this line throws.
        ChestInitialRot = pivotChest.transform.rotation;
    }

    void Start()
    {

    }

    void Update()
    {
        // Space shoots in any state, even during the end-of-game hold.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Instance.ZombieAnimationLuncher("Shoot");
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            // Sets the Crouch_Btn scrollbar to 0.2; returning to Idle sets it back to 0.5. A
            // scrollbar named Crouch_Btn must be in the scene.
            GameObject crouchBtn = GameObject.Find("Crouch_Btn");
            crouchBtn.GetComponent<UnityEngine.UI.Scrollbar>().value = 0.2f;
        }

        // While this flag is set, the player is forced every frame to Idle, zero velocity and y =
        // 2, and none of the state branches below run.
        if (Ball_Manager.Instance.DisableCollisionEndOfGame == true)
        {
            GameObject crouchBtn = GameObject.Find("Crouch_Btn");
            crouchBtn.GetComponent<UnityEngine.UI.Scrollbar>().value = 0.5f;
            CurrentState = "Idle";
            this.gameObject.GetComponent<Animator>().SetTrigger("Idle");
            this.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 2f, 0f);
        }
        else
        {
            // Forward means toward smaller x. The push happens only while x is above the minimum,
            // and the clamp at the end of Update handles any overshoot.
            if (CurrentState == "Walk_Forward")
            {
                if (this.gameObject.transform.position.x > HorizontalCharacterLimitMin)
                {
                    this.gameObject.GetComponent<Rigidbody2D>().velocity = -Vector2.right * MoveSpeedVal;
                    // Sets the trigger only when the walk clip is not already playing, so it is
                    // not set again every frame, and not while the shoot or stretch-head clip is
                    // playing, so those clips finish first.
                    if (!this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player_Zombie_Walk_Forward_Clip"))
                    {
                        if (!this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player_Zombie_Shoot_Clip"))
                        {
                            if (!this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player_Zombie_Stretch_Head_Clip"))
                            {
                                ZombieAnimationLuncher("Walk_Forward");
                            }
                        }
                    }
                }

            }
            // Mirror of the forward case: the push is toward larger x, bounded by the maximum.
            if (CurrentState == "Walk_Backward")
            {
                if (this.gameObject.transform.position.x < HorizontalCharacterLimitMax)
                {
                    this.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.right * MoveSpeedVal;
                    if (!this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player_Zombie_Walk_Backward_Clip"))
                    {
                        if (!this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player_Zombie_Shoot_Clip"))
                        {
                            if (!this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player_Zombie_Stretch_Head_Clip"))
                            {
                                ZombieAnimationLuncher("Walk_Backward");
                            }
                        }
                    }
                }

            }
            if (CurrentState == "Stand")
            {
                // The chest is looked up again every frame by its path instead of being kept from
                // Awake.
                GameObject pivotChest = GameObject.Find(this.gameObject.name + @"/Pivot_Chest");

                if (pivotChest.transform.rotation != ChestInitialRot)
                {
                    // Turns by at most StandSpeedVal × deltaTime degrees each frame. RotateTowards
                    // does not pass the target, so it ends exactly on ChestInitialRot and the else
                    // branch then runs.
                    pivotChest.transform.rotation = Quaternion.RotateTowards(pivotChest.transform.rotation, ChestInitialRot, Time.deltaTime * StandSpeedVal);
                }
                else
                {
                    GameObject crouchBtn = GameObject.Find("Crouch_Btn");
                    crouchBtn.GetComponent<UnityEngine.UI.Scrollbar>().value = 0.5f;
                    // Changing to Idle here also runs the Idle block below in this same frame,
                    // because the state checks are separate ifs, not else-ifs.
                    CurrentState = "Idle";
                    this.gameObject.GetComponent<Animator>().SetTrigger("Idle");
                }
            }
            if (CurrentState == "Idle")
            {
                // Idle zeroes the velocity every frame, so any push left from walking stops at
                // once.
                this.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                if (!this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player_Zombie_Idle_Clip"))
                {
                    if (!this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player_Zombie_Shoot_Clip"))
                    {
                        if (!this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player_Zombie_Stretch_Head_Clip"))
                        {
                            ZombieAnimationLuncher("Idle");
                        }
                    }
                }
            }
        }

        // Runs after all state handling, even during the end-of-game hold. For example, x = 6.1
        // becomes (6, 2, 0) with zero velocity; y and z are also reset.
        if (this.gameObject.transform.position.x < HorizontalCharacterLimitMin)
        {
            this.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            this.gameObject.transform.position = new Vector3(HorizontalCharacterLimitMin, 2f, 0f);
        }
        if (this.gameObject.transform.position.x > HorizontalCharacterLimitMax)
        {
            this.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            this.gameObject.transform.position = new Vector3(HorizontalCharacterLimitMax, 2f, 0f);
        }
    }

    /// <summary>
    /// Sets the Animator trigger of the same name for the five known names; any other string does
    /// nothing.
    /// </summary>
    public void ZombieAnimationLuncher(string trigger)
    {
        if (trigger == "Idle")
        {
            this.gameObject.GetComponent<Animator>().SetTrigger("Idle");
        }
        if (trigger == "Walk_Forward")
        {
            this.gameObject.GetComponent<Animator>().SetTrigger("Walk_Forward");
        }
        if (trigger == "Walk_Backward")
        {
            this.gameObject.GetComponent<Animator>().SetTrigger("Walk_Backward");
        }
        if (trigger == "Shoot")
        {
            AudioClip shootSd;
            // The clip is loaded from Resources on each shot. PlayOneShot lets shots overlap
            // without cutting each other off.
            shootSd = Resources.Load<AudioClip>("__Sounds/Player_Zombie_Shoot_A_Sd");
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(shootSd);
            this.gameObject.GetComponent<Animator>().SetTrigger("Shoot");
        }
        if (trigger == "Stretch_Head")
        {
            this.gameObject.GetComponent<Animator>().SetTrigger("Stretch_Head");
        }
    }

    public void PlayerZombieBonus(string mode)
    {
        // Each mode starts its coroutine by name only while BonusState is "Null", so a second
        // bonus asked for while one is running is ignored, not queued. The coroutine strings must
        // match the method names exactly.
        if (mode == "Rage")
        {
            if (BonusState == "Null")
            {
                StartCoroutine("RageBonus");
            }
        }
        if (mode == "Speed")
        {
            if (BonusState == "Null")
            {
                StartCoroutine("SpeedBonus");
            }
        }
        if (mode == "Mega_Ball")
        {
            if (BonusState == "Null")
            {
                StartCoroutine("MegaBallBonus");
            }
        }
        if (mode == "Slow_Motion")
        {
            if (BonusState == "Null")
            {
                StartCoroutine("SlowMotionBonus");
            }
        }
        if (mode == "Invincible")
        {
            if (BonusState == "Null")
            {
                StartCoroutine("InvincibleBonus");
            }
        }



    }

    /// <summary>
    /// Shows the rage effect, adds 200 to Ball_Manager's horizontal force and puts the
    /// Player_Zombie_B sprites on the body parts. After the wait it subtracts the 200, hides the
    /// effect and puts the chosen skin's sprites back.
    /// </summary>
    IEnumerator RageBonus()
    {
        BonusState = "Rage";

        GameObject holderObj;
        holderObj = GameObject.Find("Player_Zombie_Rage_Effect");
        holderObj.GetComponent<SpriteRenderer>().enabled = true;
        holderObj.GetComponent<Animator>().enabled = true;

        Ball_Manager.Instance.GlobalForceHorizontalForceVal = Ball_Manager.Instance.GlobalForceHorizontalForceVal + 200f;

        //Get Sprite
        Object[] holderSprite;
        Sprite[] allSprites;
        string[] names;
        // Loaded into parallel arrays so that a body part's name can be turned into an index into
        // the sprites.
        holderSprite = Resources.LoadAll("__Sprites/Zombies_Body/Player_Zombie_B", typeof(Sprite));

        allSprites = new Sprite[holderSprite.Length];
        names = new string[holderSprite.Length];


        for (int i = 0; i < holderSprite.Length; i++)
        {

            allSprites[i] = holderSprite[i] as Sprite;
            names[i] = allSprites[i].name;
        }

        GameObject[] allbodyParts;
        string compareholder;
        allbodyParts = GameObject.FindGameObjectsWithTag("Player_Zombie_Parts");
        for (int i = 0; i < allbodyParts.Length; i++)
        {
            // A part named "X_Player_Zombie" or "X" looks up the sprite "X"; unlike
            // PZ_Skin_Changer, the part's own name is left as it is. Each such name must exist in
            // the folder, or IndexOf gives -1 and the lookup throws.
            compareholder = allbodyParts[i].name;
            if (allbodyParts[i].name.Contains("_Player_Zombie"))
            {
                compareholder = compareholder.Replace("_Player_Zombie", string.Empty);
            }
            allbodyParts[i].GetComponent<SpriteRenderer>().sprite = allSprites[System.Array.IndexOf(names, compareholder)];
        }


        // WaitForSeconds counts scaled time, so with Time.timeScale at 0.5 this lasts about 20
        // real seconds.
        yield return new WaitForSeconds(10f);
        Ball_Manager.Instance.GlobalForceHorizontalForceVal = Ball_Manager.Instance.GlobalForceHorizontalForceVal - 200f;
        // Reset before the cleanup below, so a new bonus can be asked for from this frame on.
        BonusState = "Null";

        holderObj = GameObject.Find("Player_Zombie_Rage_Effect");
        holderObj.GetComponent<SpriteRenderer>().enabled = false;
        holderObj.GetComponent<Animator>().enabled = false;


        holderSprite = Resources.LoadAll("__Sprites/Zombies_Body/" + PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Skin"), typeof(Sprite));

        allSprites = new Sprite[holderSprite.Length];
        names = new string[holderSprite.Length];


        for (int i = 0; i < holderSprite.Length; i++)
        {

            allSprites[i] = holderSprite[i] as Sprite;
            names[i] = allSprites[i].name;
        }


        // Reuses the parts found when the bonus began; a tagged part created during the wait keeps
        // the sprite it already had.
        for (int i = 0; i < allbodyParts.Length; i++)
        {
            compareholder = allbodyParts[i].name;
            if (allbodyParts[i].name.Contains("_Player_Zombie"))
            {
                compareholder = compareholder.Replace("_Player_Zombie", string.Empty);
            }
            allbodyParts[i].GetComponent<SpriteRenderer>().sprite = allSprites[System.Array.IndexOf(names, compareholder)];
        }
    }

    /// <summary>
    /// Same pattern as RageBonus, with the speed effect, the Player_Zombie_C sprites and a faster
    /// walk instead of extra ball force.
    /// </summary>
    IEnumerator SpeedBonus()
    {
        BonusState = "Speed";

        GameObject holderObj;

        holderObj = GameObject.Find("Player_Zombie_Speed_Effect");

        holderObj.GetComponent<SpriteRenderer>().enabled = true;
        holderObj.GetComponent<Animator>().enabled = true;


        // Doubles the default walk of 3.5 units per second.
        MoveSpeedVal = 7f;

        //Get Sprite
        Object[] holderSprite;
        Sprite[] allSprites;
        string[] names;

        holderSprite = Resources.LoadAll("__Sprites/Zombies_Body/Player_Zombie_C", typeof(Sprite));

        allSprites = new Sprite[holderSprite.Length];
        names = new string[holderSprite.Length];


        for (int i = 0; i < holderSprite.Length; i++)
        {

            allSprites[i] = holderSprite[i] as Sprite;
            names[i] = allSprites[i].name;
        }

        GameObject[] allbodyParts;
        string compareholder;
        allbodyParts = GameObject.FindGameObjectsWithTag("Player_Zombie_Parts");
        for (int i = 0; i < allbodyParts.Length; i++)
        {
            compareholder = allbodyParts[i].name;
            if (allbodyParts[i].name.Contains("_Player_Zombie"))
            {
                compareholder = compareholder.Replace("_Player_Zombie", string.Empty);
            }
            allbodyParts[i].GetComponent<SpriteRenderer>().sprite = allSprites[System.Array.IndexOf(names, compareholder)];
        }

        yield return new WaitForSeconds(10f);
        BonusState = "Null";

        holderObj = GameObject.Find("Player_Zombie_Speed_Effect");
        holderObj.GetComponent<SpriteRenderer>().enabled = false;
        holderObj.GetComponent<Animator>().enabled = false;

        MoveSpeedVal = 3.5f;

        holderSprite = Resources.LoadAll("__Sprites/Zombies_Body/" + PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Skin"), typeof(Sprite));

        allSprites = new Sprite[holderSprite.Length];
        names = new string[holderSprite.Length];


        for (int i = 0; i < holderSprite.Length; i++)
        {

            allSprites[i] = holderSprite[i] as Sprite;
            names[i] = allSprites[i].name;
        }


        for (int i = 0; i < allbodyParts.Length; i++)
        {
            compareholder = allbodyParts[i].name;
            if (allbodyParts[i].name.Contains("_Player_Zombie"))
            {
                compareholder = compareholder.Replace("_Player_Zombie", string.Empty);
            }
            allbodyParts[i].GetComponent<SpriteRenderer>().sprite = allSprites[System.Array.IndexOf(names, compareholder)];
        }
    }

    /// <summary>
    /// Finds the scene object named "Ball" and sets its scale to 0.7 for ten seconds, then to 0.5.
    /// Both scales are fixed values, not relative to the ball's prior scale.
    /// </summary>
    IEnumerator MegaBallBonus()
    {
        BonusState = "Mega_Ball";

        GameObject holderObj;

        holderObj = GameObject.Find("Ball");

        holderObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(10f);
        BonusState = "Null";
        holderObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
    }

    IEnumerator SlowMotionBonus()
    {
        BonusState = "Slow_Motion";

        // Halves game time. The 2-second wait below is in scaled time, so it lasts about 4 real
        // seconds.
        Time.timeScale = 0.5f;

        yield return new WaitForSeconds(2f);
        BonusState = "Null";
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Same pattern as RageBonus, with the invincible effect and the Player_Zombie_D sprites. Apart
    /// from BonusState it changes only visuals.
    /// </summary>
    IEnumerator InvincibleBonus()
    {
        BonusState = "Invincible";

        GameObject holderObj;

        holderObj = GameObject.Find("Player_Zombie_Invincible_Effect");
        holderObj.GetComponent<SpriteRenderer>().enabled = true;
        holderObj.GetComponent<Animator>().enabled = true;

        //Get Sprite
        Object[] holderSprite;
        Sprite[] allSprites;
        string[] names;
        holderSprite = Resources.LoadAll("__Sprites/Zombies_Body/Player_Zombie_D", typeof(Sprite));

        allSprites = new Sprite[holderSprite.Length];
        names = new string[holderSprite.Length];


        for (int i = 0; i < holderSprite.Length; i++)
        {

            allSprites[i] = holderSprite[i] as Sprite;
            names[i] = allSprites[i].name;
        }

        GameObject[] allbodyParts;
        string compareholder;
        allbodyParts = GameObject.FindGameObjectsWithTag("Player_Zombie_Parts");
        for (int i = 0; i < allbodyParts.Length; i++)
        {
            compareholder = allbodyParts[i].name;
            if (allbodyParts[i].name.Contains("_Player_Zombie"))
            {
                compareholder = compareholder.Replace("_Player_Zombie", string.Empty);
            }
            allbodyParts[i].GetComponent<SpriteRenderer>().sprite = allSprites[System.Array.IndexOf(names, compareholder)];
        }

        yield return new WaitForSeconds(10f);
        BonusState = "Null";

        holderObj = GameObject.Find("Player_Zombie_Invincible_Effect");
        holderObj.GetComponent<SpriteRenderer>().enabled = false;
        holderObj.GetComponent<Animator>().enabled = false;

        holderSprite = Resources.LoadAll("__Sprites/Zombies_Body/" + PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Skin"), typeof(Sprite));

        allSprites = new Sprite[holderSprite.Length];
        names = new string[holderSprite.Length];


        for (int i = 0; i < holderSprite.Length; i++)
        {

            allSprites[i] = holderSprite[i] as Sprite;
            names[i] = allSprites[i].name;
        }


        for (int i = 0; i < allbodyParts.Length; i++)
        {
            compareholder = allbodyParts[i].name;
            if (allbodyParts[i].name.Contains("_Player_Zombie"))
            {
                compareholder = compareholder.Replace("_Player_Zombie", string.Empty);
            }
            allbodyParts[i].GetComponent<SpriteRenderer>().sprite = allSprites[System.Array.IndexOf(names, compareholder)];
        }

    }

    IEnumerator FreezeBonus()
    {
        BonusState = "Freeze";

        // At a timeScale of 0.2, the 2-second scaled wait below takes about 10 real seconds.
        Time.timeScale = 0.2f;

        yield return new WaitForSeconds(2f);
        BonusState = "Null";
        Time.timeScale = 1f;
    }
}
