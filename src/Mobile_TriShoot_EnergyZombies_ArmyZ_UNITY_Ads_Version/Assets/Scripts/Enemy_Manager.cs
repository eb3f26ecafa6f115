/*
 * Moves an enemy zombie along a fixed horizontal band each frame, walking it toward the ball's x
 * position and otherwise holding it idle at height 2. Awake stores the component in the static
 * Instance so other scripts can reach the last copy to wake. Update reads shared state from the
 * UI_InGame_Manager popups and Ball_Manager's end-of-game flag. It then picks a CurrentState
 * string, sets the Rigidbody2D velocity and fires Animator triggers to match. Movement happens
 * through velocity, so the physics step moves the body after Update returns.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy_Manager : MonoBehaviour {

    // Instance
    public static Enemy_Manager Instance;

    // Use this for initialization
    private void Awake()
    {
        // Instance
        Instance = this;
       
    }






    // Use this for initialization
    void Start () {
		
	}
    /// <summary>
    /// Kept between frames. When no branch below assigns it, the zombie keeps its previous state
    /// and the velocity set earlier is not cleared, so a walk already under way goes on.
    /// </summary>
    public string CurrentState = "Idle";

    private Quaternion ChestInitialRot;
    // Update is called once per frame
    void Update () {

        // UI PopUp_Instances
        if (UI_InGame_Manager.Instance.WinPopUpObj.activeSelf == true)
        {
            // While either result popup is open, all enemy logic stops for the frame, and velocity
            // and animation stay as they were.
            return;
        }
        if (UI_InGame_Manager.Instance.LoosePopUpObj.activeSelf == true)
        {
            return;
        }

        // At game end, an enemy with a Rigidbody2D is reset every frame: the Crouch_Btn scrollbar
        // is set back to its middle value 0.5, the body is stopped and its y is snapped to 2.
        if (Ball_Manager.Instance.DisableCollisionEndOfGame == true && GetComponent<Rigidbody2D>())
        {

                var scrollbarCrouch = GameObject.Find("Crouch_Btn");
                scrollbarCrouch.GetComponent<Scrollbar>().value = 0.5f;

                CurrentState = "Idle";

                GetComponent<Animator>().SetTrigger("Idle");

                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                 gameObject.transform.position = new Vector3(gameObject.transform.position.x, 2.0f, 0.0f);
        }
        else
        { 


        // Only an object named exactly Enemy_Zombie runs the chase logic; other objects do nothing
        // in this branch.
        if (gameObject.name == "Enemy_Zombie")
        {
            if (Ball_Manager.Instance.DisableCollisionEndOfGame == true)
            {
                CurrentState = "Idle";
                GetComponent<Animator>().SetTrigger("Idle");
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, 2.0f, 0.0f);
            }
            else
            {

                // Found by name every frame; only its x coordinate is used below.
                var Ball = GameObject.Find("Ball");


                // Horizontal_Character_Limit
                float DistanceToLimitMin = Vector3.Distance(new Vector3(gameObject.transform.position.x, 0.0f, 0.0f), new Vector3(HorizontalCharacterLimitMin, 0.0f, 0.0f));
                // Both points have y and z set to zero, so each distance is just the gap along x.
                // With limits -6 and -1.5, a zombie at x -3.5 is 2.5 from the minimum and 2.0 from
                // the maximum.
                float DistanceToLimitMax = Vector3.Distance(new Vector3(gameObject.transform.position.x, 0.0f, 0.0f), new Vector3(HorizontalCharacterLimitMax, 0.0f, 0.0f));


                // Within 1 unit of either edge the zombie is forced idle, which stops a walk
                // already under way near an edge; a new walk below needs more than 2 units of
                // room.
                if (DistanceToLimitMin < 1.0f || DistanceToLimitMax < 1.0f)
                {
                    CurrentState = "Idle";
                }

                // The zombie reacts only when the ball lies strictly between the two limits.
                if (Ball.transform.position.x > HorizontalCharacterLimitMin)
                {
                    if (Ball.transform.position.x < HorizontalCharacterLimitMax)
                    {

                        if (Ball.transform.position.x < gameObject.transform.position.x)
                        {
                            if (DistanceToLimitMin > 2.0f)
                            {
                                float Distance = Vector3.Distance(new Vector3(gameObject.transform.position.x, 0.0f, 0.0f), new Vector3(Ball.transform.position.x, 0.0f, 0.0f));

                                // Example: a zombie at -3.5 and the ball at -5 are 1.5 apart,
                                // above the 0.4 dead zone, so the zombie walks left at
                                // MoveSpeedVal 4. When they are 0.4 or closer, it goes idle.
                                if (Distance > 0.4f)
                                {
                                    CurrentState = "Walk_Backward";
                                    GetComponent<Rigidbody2D>().velocity = -Vector2.right * MoveSpeedVal;

                                    // The trigger fires only while the clip is not already
                                    // playing, so it is not set again every frame.
                                    if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Enemy_Zombie_Walk_Backward_Clip") == false)
                                    {
                                        GetComponent<Animator>().SetTrigger("Walk_Backward");
                                    }

                                }
                                else
                                {

                                    CurrentState = "Idle";

                                }


                            }
                        }

                    }
                }


                // Horizontal_Character_Limit
                DistanceToLimitMin = Vector3.Distance(new Vector3(gameObject.transform.position.x, 0.0f, 0.0f), new Vector3(HorizontalCharacterLimitMin, 0.0f, 0.0f));
                // Recomputed from the same transform, which has not moved during this Update, so
                // the values equal the first pair.
                DistanceToLimitMax = Vector3.Distance(new Vector3(gameObject.transform.position.x, 0.0f, 0.0f), new Vector3(HorizontalCharacterLimitMax, 0.0f, 0.0f));


                if (Ball.transform.position.x > HorizontalCharacterLimitMin)
                {
                    if (Ball.transform.position.x < HorizontalCharacterLimitMax)
                    {

                        // Mirrors the left-walk case: the ball is to the right, the zombie is more
                        // than 2 units from the maximum limit, and the ball is more than 0.4 away.
                        if (Ball.transform.position.x > gameObject.transform.position.x)
                        {
                            if (DistanceToLimitMax > 2.0f)
                            {
                                float Distance = Vector3.Distance(new Vector3(gameObject.transform.position.x, 0.0f, 0.0f), new Vector3(Ball.transform.position.x, 0.0f, 0.0f));

                                if (Distance > 0.4f)
                                {
                                    CurrentState = "Walk_Forward";
                                    GetComponent<Rigidbody2D>().velocity = Vector2.right * MoveSpeedVal;

                                    if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Enemy_Zombie_Walk_Forward_Clip") == false)
                                    {
                                        GetComponent<Animator>().SetTrigger("Walk_Forward");
                                    }
                                }
                                else
                                {

                                    CurrentState = "Idle";

                                }


                            }
                        }

                    }
                }

                // Idle zeroes the velocity and pins y to 2 on every frame it holds, which undoes
                // any vertical drift from physics.
                if (CurrentState == "Idle")
                {


                    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, 2.0f, 0.0f);


                    if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Enemy_Zombie_Idle_Clip") == false)
                    {
                        GetComponent<Animator>().SetTrigger("Idle");
                    }

                }
            }
        }

        }
    }
	

	/// <summary>
	/// The band the zombie may move along in x, from -6 to -1.5, a 4.5-unit span; both the ball
	/// checks and the edge checks read these.
	/// </summary>
	private float HorizontalCharacterLimitMax = -1.5f;
	private float HorizontalCharacterLimitMin = -6.0f;

    public float StandSpeedVal = 150.0f; 

    /// <summary>
    /// Horizontal speed in units per second, written directly into the Rigidbody2D velocity for
    /// both walk directions.
    /// </summary>
    public float MoveSpeedVal = 4.0f;


    void LateUpdate()
    {


	}
}
