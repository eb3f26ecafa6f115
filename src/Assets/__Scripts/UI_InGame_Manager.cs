/*
 * Runs the in-game scene. On start it reads the player's saved settings from PlayerPrefs to pick
 * the ball, the background, the enemy difficulty, the rule display, the sound and both zombies'
 * armor, plus the player's skin, then either shows the first-run tutorial or runs a countdown
 * before releasing the ball. Update advances the chosen rule (elapsed time, leading score or score
 * gap) and calls Ball_Manager.EndOfGame once the target in PlayerSettings_GameParam is reached; it
 * also drops a random bonus every 20 seconds of active play and refreshes both point labels. Play
 * counts as active only while Ball_Manager.Instance.DisableCollisionEndOfGame is false and the
 * ball's Rigidbody2D is not kinematic, a state this class itself sets at the end of the countdown.
 * The public Btn methods write Player_Manager state and swap button sprites, or manage
 * Time.timeScale, the static Game_Manager point counters and an interstitial ad shown on every
 * fifth pause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_InGame_Manager : MonoBehaviour
{
	/// <summary>
	/// Static reference set in Awake, so other scripts can reach this manager; it holds whichever
	/// instance woke last.
	/// </summary>
	public static UI_InGame_Manager Instance;
	
	public GameObject TrainningTutorialGrpObj;

	public GameObject BackgroundTrainingGrpObj;
	public GameObject BackgroundFootballTrainingGrpObj;
	public GameObject BackgroundBasketballTrainingGrpObj;
	public GameObject BackgroundVolleyballTrainingGrpObj;
	public GameObject BackgroundFootballGrpObj;
	public GameObject BackgroundBasketballGrpObj;
	public GameObject BackgroundVolleyballGrpObj;

	public GameObject[] BonusObj;
	public GameObject[] EffectsObj;

	public GameObject CounterStartObj;
	public GameObject PauseGrpObj;
	public GameObject WinPopUpObj;
	public GameObject LoosePopUpObj;

	public AudioClip ButtonClickA_Sd;
	public AudioClip ButtonClickB_Sd;
	public AudioClip ButtonClickC_Sd;

	public AudioClip[] BonusSd;

	public AudioClip WinA_Sd;
	public AudioClip WinB_Sd;

	public AudioClip LooseA_Sd;
	public AudioClip LooseB_Sd;

	public AudioClip CounterStartA_Sd;

	/// <summary>
	/// The value the current rule is measured by: seconds elapsed under Timer, the higher of the
	/// two scores under Score, and the gap between the scores under Nightmare. Update compares it
	/// with PlayerSettings_GameParam to end the game.
	/// </summary>
	public float GameParamVal = 0f;
	/// <summary>
	/// Seconds of active play since the last bonus spawn; it stops growing while paused because
	/// Time.deltaTime is 0 at timeScale 0.
	/// </summary>
	private float BonusTimer = 0f;
	/// <summary>
	/// Index into BonusObj of the most recently spawned bonus, set each time Update instantiates
	/// one.
	/// </summary>
	public int LastBonusIdx;

	/// <summary>
	/// Normal and pressed ("Hold") sprites for the on-screen control buttons; the button methods
	/// below swap between each pair.
	/// </summary>
	public Sprite WalkForwardBtnSprite;
	public Sprite WalkBackwardBtnSprite,
					CrouchBtnSprite,
					ShootBtnSprite,
					WalkForwardBtnHoldSprite,
					WalkBackwardBtnHoldSprite,
					CrouchBtnHoldSprite,
					ShootBtnHoldSprite;

	/// <summary>
	/// Number of the tutorial screen now shown; the screens are children of Trainning_Tutorial_Grp
	/// named 1 through 6, and SkipBtn walks through them.
	/// </summary>
	private int TutorialScreenIdx = 1;
	/// <summary>
	/// Interstitial ad created by RequestInterstitial; PauseBtnFCT shows it and ExitBtnFct destroys
	/// it.
	/// </summary>
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	
	/// <summary>
	/// Instance is set in Awake so that Start methods, which Unity runs after the Awake calls of
	/// scene objects, can already use it.
	/// </summary>
	void Awake()
	{
		//Enable Instance
		Instance = this;
	}

	/// <summary>
	/// Start is a coroutine so the pre-game countdown can wait with WaitForSeconds; everything
	/// above the countdown runs in the first frame. The order of the steps matters: the difficulty
	/// block writes the enemy armor keys that the enemy block reads later.
	/// </summary>
	IEnumerator	Start()
	{
		//Prevent the Screen from Falling Asleep
		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		//Create and load the interstitial.
		this.RequestInterstitial();


		// PlayerPrefs returns an empty string when the key is missing; then none of the three mode
		// branches match, and no ball sprite or background is set.
		Game_Manager.CurrentGameMode = PlayerPrefs.GetString("PlayerSettings_GameMode");	//Retrieve Current Game Mode
		
		//Instantiate and Setup the Correct Game Ball and Background
		if (Game_Manager.CurrentGameMode == "Football_Deathmatch"){
			//Set Background
			if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") != "Training"){
				// Outside Training the full sport background is shown; in Training the shared
				// training background is combined with that sport's own training overlay.
				BackgroundFootballGrpObj.SetActive(true);	
			}
			else{
				BackgroundTrainingGrpObj.SetActive(true);
				BackgroundFootballTrainingGrpObj.SetActive(true);
			}
			
			//Set Ball
			GameObject holderObj = GameObject.Find("Ball/Ball_Bkg");
			// The ball's look is the sprite of its Ball_Bkg child, loaded from Resources, and its
			// collider takes a physics material held on Ball_Manager. Each mode uses its own pair:
			// A for football, B for basketball, C for volleyball.
			holderObj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("__Sprites/Ball/Ball_A");
			
			holderObj = GameObject.Find("Ball");
			holderObj.GetComponent<Collider2D>().sharedMaterial = holderObj.GetComponent<Ball_Manager>().BallA_PhyMat;
		}
		if (Game_Manager.CurrentGameMode == "Basketball_Deathmatch"){
			//Set Background
			if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") != "Training"){
				BackgroundBasketballGrpObj.SetActive(true);	
			}
			else{
				BackgroundTrainingGrpObj.SetActive(true);
				BackgroundBasketballTrainingGrpObj.SetActive(true);
			}
			
			//Set Ball
			GameObject holderObj = GameObject.Find("Ball/Ball_Bkg");
			holderObj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("__Sprites/Ball/Ball_B");
			
			holderObj = GameObject.Find("Ball");
			holderObj.GetComponent<Collider2D>().sharedMaterial = holderObj.GetComponent<Ball_Manager>().BallB_PhyMat;
			
		}
		if (Game_Manager.CurrentGameMode == "Volleyball_Deathmatch"){
			//Set Background
			if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") != "Training"){
				BackgroundVolleyballGrpObj.SetActive(true);
			}
			else{
				BackgroundTrainingGrpObj.SetActive(true);
				BackgroundVolleyballTrainingGrpObj.SetActive(true);
			}
			
			//Set Ball
			GameObject holderObj = GameObject.Find("Ball/Ball_Bkg");
			holderObj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("__Sprites/Ball/Ball_C");
						
			holderObj = GameObject.Find("Ball");
			holderObj.GetComponent<Collider2D>().sharedMaterial = holderObj.GetComponent<Ball_Manager>().BallC_PhyMat;
			
			// Volleyball also adds 300 to the ball's GlobalVeriticalForceVal, on top of whatever
			// value it already holds.
			holderObj.GetComponent<Ball_Manager>().GlobalVeriticalForceVal += 300;
		}
		
		//Set Background for Training Mode
		if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Training"){
			// In Training there is no score or timer text and no opponent, so the label is cleared
			// and Enemy_Zombie is deactivated. The enemy setup further down is guarded by the same
			// Training check, since GameObject.Find cannot reach an inactive object.
			BackgroundTrainingGrpObj.SetActive(true);	
			GameObject holderObj = GameObject.Find("Game_Param_Txt");
			holderObj.GetComponent<Text>().text = string.Empty;
			
			holderObj = GameObject.Find("Enemy_Zombie");
			holderObj.SetActive(false);
		}		

		//Setup the Difficulty Level
		if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Easy"){
			// Each difficulty sets the enemy's move speed (2, 3 or 4) and writes the enemy's armor
			// into PlayerPrefs for the enemy block below. An empty string means no armor in that
			// slot, so Easy, for example, leaves the enemy's arms and hands bare.
			Enemy_Manager.Instance.MoveSpeedVal = 2f;
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Brain",	"Brain_Protection_A");
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Chest",	"Chest_Protection_A");
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Arm",		string.Empty);
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Hand",		string.Empty);
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Foot",		"L_R_Foot_Protection_B");
		}
		if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Medium"){
			Enemy_Manager.Instance.MoveSpeedVal = 3f;
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Brain",	"Brain_Protection_B");
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Chest",	"Chest_Protection_B");
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Arm",		"L_R_Arm_Protection_A");
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Hand",		string.Empty);
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Foot",		"L_R_Foot_Protection_A");
		}				
		if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Hard"){
			Enemy_Manager.Instance.MoveSpeedVal = 4f;
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Brain",	"Brain_Protection_E");
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Chest",	"Chest_Protection_D");
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Arm",		"L_R_Arm_Protection_C");
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Hand",		"L_R_Hand_Protection_A");
			PlayerPrefs.SetString("EnemySettings_ChosenArmor_Foot",		"L_R_Foot_Protection_C");
		}
		
		//Set Default Game Param Text
		if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") != "Training"){
			// Each rule enables its own background image behind Game_Param_Txt and writes the
			// starting text; Update rewrites the text every frame once play is active.
			GameObject holderObj  = GameObject.Find("Game_Param_Txt");
			holderObj.GetComponent<Text>().text = string.Empty;
			
			if(PlayerPrefs.GetString("PlayerSettings_GameRules")== "Timer"){
				holderObj  = GameObject.Find("Game_Param_Timer_Bkg");
				holderObj.GetComponent<Image>().enabled = true;
				holderObj  = GameObject.Find("Game_Param_Txt");
				holderObj.GetComponent<Text>().text = (GameParamVal/60).ToString("00.00").Replace(".",":");
			}
			if(PlayerPrefs.GetString("PlayerSettings_GameRules")== "Score"){
				holderObj  = GameObject.Find("Game_Param_Score_Bkg");
				holderObj.GetComponent<Image>().enabled = true;
				holderObj  = GameObject.Find("Game_Param_Txt");
				// Score shows "current/target", e.g. "0/5" when PlayerSettings_GameParam is 5.
				holderObj.GetComponent<Text>().text = GameParamVal+"/"+PlayerPrefs.GetInt("PlayerSettings_GameParam").ToString();
			}
			// Nightmare shows the same "current/target" text as Score and, for each mode, switches
			// on extra obstacles by enabling their renderer, collider and animator.
			if(PlayerPrefs.GetString("PlayerSettings_GameRules")== "Nightmare"){
				holderObj  = GameObject.Find("Game_Param_Timer_Bkg");
				holderObj.GetComponent<Image>().enabled = true;
				holderObj  = GameObject.Find("Game_Param_Txt");
				holderObj.GetComponent<Text>().text =  GameParamVal+"/"+PlayerPrefs.GetInt("PlayerSettings_GameParam").ToString();
				
				if (Game_Manager.CurrentGameMode == "Football_Deathmatch"){
					holderObj = GameObject.Find("Football_Cage_Nightmare_A_Player");
					holderObj.GetComponent<SpriteRenderer>().enabled = true;
					holderObj.GetComponent<Collider2D>().enabled = true;
					holderObj.GetComponent<Animator>().enabled = true;
				
					holderObj = GameObject.Find("Football_Cage_Nightmare_A_Enemy");
					holderObj.GetComponent<SpriteRenderer>().enabled = true;
					holderObj.GetComponent<Collider2D>().enabled = true;
					holderObj.GetComponent<Animator>().enabled = true;
				}
				if (Game_Manager.CurrentGameMode == "Basketball_Deathmatch"){
					holderObj = GameObject.Find("Basketball_Panel_Nightmare");
					holderObj.GetComponent<Animator>().enabled = true;
				}
				if (Game_Manager.CurrentGameMode == "Volleyball_Deathmatch"){
					holderObj = GameObject.Find("Volleyball_Net_Nightmare_A");
					holderObj.GetComponent<SpriteRenderer>().enabled = true;
					holderObj.GetComponent<Collider2D>().enabled = true;
					holderObj.GetComponent<Animator>().enabled = true;
				}
			}
		}
		
		//Control Sound
		if(PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 0){			
			// Values 0 and 1 keep the camera's AudioListener on and 2 turns it off, muting all
			// game sound; any other value leaves the listener as the scene set it.
			Camera.main.GetComponent<AudioListener>().enabled = true;
		}
		if(PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 1){
			Camera.main.GetComponent<AudioListener>().enabled = true;
		}
		if(PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 2){
			Camera.main.GetComponent<AudioListener>().enabled = false;
		}
		
		//Control Player Zombie Skin
		string ArmorItemName = PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Brain") + 
								PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Chest") + 
								PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Arm") + 
								PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Hand") + 
								PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Foot");
		
		// Armor is matched by substring. The five chosen names are joined into one string, and
		// each object tagged Armor_Player is shown, with its collider, only if its name occurs
		// somewhere in that string; every other piece is hidden and loses its collider.
		GameObject[] allArmorItemsObj = GameObject.FindGameObjectsWithTag("Armor_Player");
		for(int i = 0; i < allArmorItemsObj.Length; i++){
			if (ArmorItemName.Contains(allArmorItemsObj[i].name)){
				allArmorItemsObj[i].GetComponent<SpriteRenderer>().enabled = true;
				allArmorItemsObj[i].GetComponent<Collider2D>().enabled = true;
			}
			else{
				allArmorItemsObj[i].GetComponent<SpriteRenderer>().enabled = false;
				allArmorItemsObj[i].GetComponent<Collider2D>().enabled = false;
			}
		}
		// Without arm armor the bare arm colliders are enabled, so the arms still collide; the
		// hand and foot checks below do the same for their slots.
		if(!PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Arm").Contains("L_R_Arm_Protection")){	//Enable standard body parts
			GameObject holderObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_L_Arm/Pivot_L_Arm/L_Arm");
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_R_Arm/Pivot_R_Arm/R_Arm");
			holderObj.GetComponent<Collider2D>().enabled = true;
		}
		if(!PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Hand").Contains("L_R_Hand_Protection")){	//Enable standard body parts
			GameObject holderObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_L_Arm/Pivot_L_Arm/L_Hand");
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_R_Arm/Pivot_R_Arm/R_Hand");
			holderObj.GetComponent<Collider2D>().enabled = true;
		}
		if(!PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Foot").Contains("L_R_Foot_Protection")){	//Enable standard body parts
			GameObject holderObj = GameObject.Find("Player_Zombie/Pivot_L_Foot/L_Foot");
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Player_Zombie/Pivot_R_Foot/R_Foot");
			holderObj.GetComponent<Collider2D>().enabled = true;
		}
		
		// Skin sprites load from a folder named by PlayerSettings_ChosenArmor_Skin, and their
		// names are copied into an array so each body part can look up its sprite by name.
		Sprite[] allSprites = Resources.LoadAll<Sprite>("__Sprites/Zombies_Body/" + PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Skin"));
		string[] names = new string[allSprites.Length];
		for (int i = 0; i < allSprites.Length; i++){
			names[i] = allSprites[i].name;
		}
		GameObject[] allbodyParts = GameObject.FindGameObjectsWithTag("Player_Zombie_Parts");
		for(int i = 0; i < allbodyParts.Length; i++){
			// A "_Player_Zombie" part of the object name is removed first, so a part named
			// X_Player_Zombie takes the sprite named X.
			string itemName = allbodyParts[i].name;
			if(allbodyParts[i].name.Contains("_Player_Zombie")){
				itemName = itemName.Replace("_Player_Zombie",string.Empty);
			}
			// If no sprite has the part's name, IndexOf returns -1 and indexing allSprites throws
			// IndexOutOfRangeException, which stops the rest of Start.
			allbodyParts[i].GetComponent<SpriteRenderer>().sprite = allSprites[System.Array.IndexOf (names, itemName)];
		}
		
		//Control Enemy Zombie Skin
		if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") != "Training"){
			// The enemy's armor and bare-part colliders follow the same rules as the player's,
			// using the EnemySettings keys written by the difficulty block and objects tagged
			// Armor_Enemy; no skin sprites are applied to the enemy here.
			ArmorItemName = PlayerPrefs.GetString("EnemySettings_ChosenArmor_Brain") + 
							PlayerPrefs.GetString("EnemySettings_ChosenArmor_Chest") + 
							PlayerPrefs.GetString("EnemySettings_ChosenArmor_Arm") + 
							PlayerPrefs.GetString("EnemySettings_ChosenArmor_Hand") + 
							PlayerPrefs.GetString("EnemySettings_ChosenArmor_Foot");
			
			allArmorItemsObj = GameObject.FindGameObjectsWithTag("Armor_Enemy");
			for(int i = 0; i < allArmorItemsObj.Length; i++){
				if (ArmorItemName.Contains(allArmorItemsObj[i].name)){
					allArmorItemsObj[i].GetComponent<SpriteRenderer>().enabled = true;
					allArmorItemsObj[i].GetComponent<Collider2D>().enabled = true;
				}
				else{
					allArmorItemsObj[i].GetComponent<SpriteRenderer>().enabled = false;
					allArmorItemsObj[i].GetComponent<Collider2D>().enabled = false;
				}
			}
			if(!PlayerPrefs.GetString("EnemySettings_ChosenArmor_Arm").Contains("L_R_Arm_Protection")){	//Enable standard body parts
				GameObject holderObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_L_Arm/Pivot_L_Arm/L_Arm");
				holderObj.GetComponent<Collider2D>().enabled = true;
				holderObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_R_Arm/Pivot_R_Arm/R_Arm");
				holderObj.GetComponent<Collider2D>().enabled = true;
			}
			if(!PlayerPrefs.GetString("EnemySettings_ChosenArmor_Hand").Contains("L_R_Hand_Protection")){	//Enable standard body parts
				GameObject holderObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_L_Arm/Pivot_L_Arm/L_Hand");
				holderObj.GetComponent<Collider2D>().enabled = true;
				holderObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_R_Arm/Pivot_R_Arm/R_Hand");
				holderObj.GetComponent<Collider2D>().enabled = true;
			}
			if(!PlayerPrefs.GetString("EnemySettings_ChosenArmor_Foot").Contains("L_R_Foot_Protection")){	//Enable standard body parts
				GameObject holderObj = GameObject.Find("Enemy_Zombie/Pivot_L_Foot/L_Foot");
				holderObj.GetComponent<Collider2D>().enabled = true;
				holderObj = GameObject.Find("Enemy_Zombie/Pivot_R_Foot/R_Foot");
				holderObj.GetComponent<Collider2D>().enabled = true;
			}
		}

		//Set Trainning Tutorial for First Time
		if(PlayerPrefs.GetInt("PlayerSettings_FirstGame") == 0){
		    // GetInt returns 0 when the key was never written, so the tutorial appears in the
		    // first game, and SkipBtn writes 1 when it finishes. Later games go straight to the
		    // countdown.
		    TrainningTutorialGrpObj.SetActive(true);
		}		
		//Set Lunch Delayed
		else{
			// The countdown resets the shared scores and holds off input and collisions through
			// DisableCollisionEndOfGame. The counter appears after 1 second, and 3.5 seconds later
			// play is enabled and the ball is made non-kinematic so physics moves it.
			// WaitForSeconds uses scaled time, so pausing also pauses the countdown.
			Game_Manager.PlayerZombiePoints = 0;
			Game_Manager.PlayerZombiePoints_1 = 0;
			Game_Manager.PlayerZombiePoints_2 = 0;
			
			Game_Manager.EnemyZombiePoints = 0;
			Game_Manager.EnemyZombiePoints_1 = 0;
			Game_Manager.EnemyZombiePoints_2 = 0;
			
			Ball_Manager.Instance.DisableCollisionEndOfGame = true;
			yield return new WaitForSeconds(1);
			CounterStartObj.SetActive(true);
			Camera.main.GetComponent<AudioSource>().PlayOneShot(CounterStartA_Sd);
			yield return new WaitForSeconds(3.5f);
			Ball_Manager.Instance.DisableCollisionEndOfGame = false;
			
			GameObject holderObj = GameObject.Find("Ball");
			holderObj.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}
	
	/// <summary>
	/// Builds a new interstitial with a default request and starts loading it; loading is
	/// asynchronous, so the ad may not be ready when PauseBtnFCT checks IsLoaded.
	/// </summary>
	private void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

		// Create an interstitial.
		this.interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

		// Create an empty ad request.
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		this.interstitial.LoadAd(request);
	}

	/// <summary>
	/// Runs the same countdown as the non-tutorial branch of Start; SkipBtn starts it by name after
	/// the last tutorial screen.
	/// </summary>
	IEnumerator DelayedStartAfterTutorial(){
		Game_Manager.PlayerZombiePoints = 0;
		Game_Manager.PlayerZombiePoints_1 = 0;
		Game_Manager.PlayerZombiePoints_2 = 0;
		
		Game_Manager.EnemyZombiePoints = 0;
		Game_Manager.EnemyZombiePoints_1 = 0;
		Game_Manager.EnemyZombiePoints_2 = 0;
		
		Ball_Manager.Instance.DisableCollisionEndOfGame = true;
		yield return new WaitForSeconds(1);
		CounterStartObj.SetActive(true);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(CounterStartA_Sd);
		yield return new WaitForSeconds(3.5f);
		Ball_Manager.Instance.DisableCollisionEndOfGame = false;
		
		GameObject holderObj = GameObject.Find("Ball");
		holderObj.GetComponent<Rigidbody2D>().isKinematic = false;
	}

	/// <summary>
	/// Only rule tracking and bonus spawning wait for active play; the point labels and the Escape
	/// check run every frame.
	/// </summary>
	void Update(){
		//Check Game Param Text
		GameObject holderObj = GameObject.Find("Ball");
		// Rule tracking runs only outside Training and only while play is active, that is, after
		// the countdown has ended and before the game is ended.
		if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") != "Training" && !Ball_Manager.Instance.DisableCollisionEndOfGame && !holderObj.GetComponent<Rigidbody2D>().isKinematic){
			if(PlayerPrefs.GetString("PlayerSettings_GameRules") == "Timer"){
				holderObj  = GameObject.Find("Game_Param_Txt");
				// The text shows whole minutes and seconds, so 125.3 seconds shows "02:05". The
				// game ends when elapsed seconds reach PlayerSettings_GameParam minutes, e.g. a
				// setting of 3 ends it at 180 seconds.
				holderObj.GetComponent<Text>().text = ((int)GameParamVal/60).ToString("00")+":"+((int)GameParamVal%60).ToString("00");
				GameParamVal += Time.deltaTime;
				if(GameParamVal >= (PlayerPrefs.GetInt("PlayerSettings_GameParam")*60)){
					Ball_Manager.Instance.EndOfGame("EndOfGame");
				}
			}
			if(PlayerPrefs.GetString("PlayerSettings_GameRules") == "Score"){
				holderObj  = GameObject.Find("Game_Param_Txt");
				// GameParamVal takes the higher of the two scores, so the game ends as soon as
				// either side reaches the target; with a target of 5, scores of 5 and 2 end it.
				holderObj.GetComponent<Text>().text = GameParamVal+"/"+PlayerPrefs.GetInt("PlayerSettings_GameParam").ToString();
				
				if(Game_Manager.PlayerZombiePoints > Game_Manager.EnemyZombiePoints){ GameParamVal = Game_Manager.PlayerZombiePoints; }
				else{ GameParamVal = Game_Manager.EnemyZombiePoints; }
				
				if(GameParamVal >= PlayerPrefs.GetInt("PlayerSettings_GameParam")){
					Ball_Manager.Instance.EndOfGame("EndOfGame");
				}
			}
			if(PlayerPrefs.GetString("PlayerSettings_GameRules") == "Nightmare"){
				holderObj  = GameObject.Find("Game_Param_Txt");
				holderObj.GetComponent<Text>().text =  GameParamVal+"/"+PlayerPrefs.GetInt("PlayerSettings_GameParam").ToString();
				
				// Nightmare measures the gap between the scores rather than the top score: at 7 to
				// 4 with a target of 3, GameParamVal becomes 3 and the game ends.
				if(Game_Manager.PlayerZombiePoints > Game_Manager.EnemyZombiePoints){ GameParamVal = Game_Manager.PlayerZombiePoints - Game_Manager.EnemyZombiePoints; }
				else{ GameParamVal = Game_Manager.EnemyZombiePoints - Game_Manager.PlayerZombiePoints; }
				
				if(GameParamVal >= PlayerPrefs.GetInt("PlayerSettings_GameParam")){
					Ball_Manager.Instance.EndOfGame("EndOfGame");
				}
			}
		}		
		
		//Control Bonus Calling 
		holderObj = GameObject.Find("Ball");
		// A bonus drops after each 20 seconds of active play, and the timer restarts from 0, so
		// any time past 20 is discarded. The int overloads of Random.Range exclude the upper
		// bound, so i is a valid BonusObj index and x is a whole number from -6 to 5.
		if(!Ball_Manager.Instance.DisableCollisionEndOfGame && !holderObj.GetComponent<Rigidbody2D>().isKinematic){
			BonusTimer += Time.deltaTime;
			if(BonusTimer > 20){
				BonusTimer = 0;
				int i = Random.Range(0,BonusObj.Length);
				float yCoord = 7;
				// Harder difficulties spawn bonuses higher: y is 7 by default, 8 on Medium and 9
				// on Hard.
				if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Medium"){ yCoord = 8; }
				if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Hard"){ yCoord = 9; }
				
				holderObj = Instantiate(BonusObj[i], new Vector3(Random.Range(-6,6),yCoord,0), Quaternion.identity)as GameObject;
				// Renaming the copy to the prefab's name drops the "(Clone)" suffix Unity adds, so
				// the spawned object carries the same name as its prefab.
				holderObj.name = BonusObj[i].name;
				LastBonusIdx = i;
			}
		}

		//Update User Points
		GameObject pointsTxtObj = GameObject.Find("Player_Zombie_Points_Txt");
		// The point labels are refreshed every frame from Game_Manager, including during the
		// countdown and after the game ends.
		pointsTxtObj.GetComponent<TextMesh>().text = Game_Manager.PlayerZombiePoints.ToString();
		pointsTxtObj = GameObject.Find("Enemy_Zombie_Points_Txt");
		pointsTxtObj.GetComponent<TextMesh>().text = Game_Manager.EnemyZombiePoints.ToString();		
		
		// Escape, which Unity also reports for the Android back button, quits the application.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Plays a click and shares a store link through the Facebook SDK, with a message that includes
	/// Ball_Manager.Instance.totalCoins; ShareCallback ignores the result.
	/// </summary>
	public void SocialFacebookShareBtnFCT(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickC_Sd);
		Facebook.Unity.FB.ShareLink(new System.Uri("https://play.google.com/store/apps/details?id=com.CyvaLia.ZombieSmashball"),"Zombie Smashball Game", "" + Ball_Manager.Instance.totalCoins + " Coins !!Can you Beat it ,Friends !!", null, ShareCallback);
	}
	private void ShareCallback (Facebook.Unity.IResult response)
	{
	}

	/// <summary>
	/// Hides the current tutorial screen and advances the index. After screen 6 it records the
	/// tutorial as seen, hides the whole group and starts the countdown; otherwise it shows the
	/// next numbered screen.
	/// </summary>
	public void SkipBtn(){
		GameObject holderObj = GameObject.Find("Trainning_Tutorial_Grp/" + TutorialScreenIdx);
		holderObj.GetComponent<Image>().enabled = false;
		TutorialScreenIdx++;

		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickB_Sd);

		//If Tutorial is Completed
		if(TutorialScreenIdx > 6){
			//Set the Trainning Tutorial for Next Time
			PlayerPrefs.SetInt("PlayerSettings_FirstGame",1);
			TutorialScreenIdx = 0;
			TrainningTutorialGrpObj.SetActive(false);
			StartCoroutine("DelayedStartAfterTutorial");
		}
		//Proccess Next Tutorial Screen
		else{
			holderObj = GameObject.Find("Trainning_Tutorial_Grp/" + TutorialScreenIdx);
			holderObj.GetComponent<Image>().enabled = true;
		}
	}	
	
	/// <summary>
	/// The movement, shoot and crouch handlers return early while DisableCollisionEndOfGame is set,
	/// so the player cannot act during the countdown or after the game ends. Otherwise they set
	/// Player_Manager's state and show the pressed sprite.
	/// </summary>
	public void WalkForwardBtnFCT(){		
		if(Ball_Manager.Instance.DisableCollisionEndOfGame){ return; }
		
		Player_Manager.Instance.CurrentState = "Walk_Forward";
		GameObject btnObj = GameObject.Find("Walk_Forward_Btn");
		btnObj.GetComponent<Image>().sprite = WalkForwardBtnHoldSprite;
	}	
	public void WalkBackwardBtnFCT(){
		if(Ball_Manager.Instance.DisableCollisionEndOfGame){ return; }
		
		Player_Manager.Instance.CurrentState = "Walk_Backward";
		GameObject btnObj = GameObject.Find("Walk_Backward_Btn");
		btnObj.GetComponent<Image>().sprite = WalkBackwardBtnHoldSprite;
	}
	/// <summary>
	/// Sets the state back to "Idle" and both walk buttons to their normal sprites, so it serves as
	/// the release for either walk button.
	/// </summary>
	public void DefaultCurrentStateBtnFCT(){
		if(Ball_Manager.Instance.DisableCollisionEndOfGame){ return; }
		
		Player_Manager.Instance.CurrentState = "Idle";
		GameObject btnObj = GameObject.Find("Walk_Forward_Btn");
		btnObj.GetComponent<Image>().sprite = WalkForwardBtnSprite;
		btnObj = GameObject.Find("Walk_Backward_Btn");
		btnObj.GetComponent<Image>().sprite = WalkBackwardBtnSprite;
	}
	
	public void ShootBtnFCT(){
		if(Ball_Manager.Instance.DisableCollisionEndOfGame){ return; }

		Player_Manager.Instance.ZombieAnimationLuncher("Shoot");	
		GameObject btnObj = GameObject.Find("Shoot_Btn");
		btnObj.GetComponent<Image>().sprite = ShootBtnHoldSprite;
	}	
	/// <summary>
	/// No DisableCollisionEndOfGame check here, so the shoot button returns to its normal sprite on
	/// release even after the game ends.
	/// </summary>
	public void ShootReleaseBtnFct(){
		GameObject btnObj = GameObject.Find("Shoot_Btn");
		btnObj.GetComponent<Image>().sprite = ShootBtnSprite;
	}
	
	/// <summary>
	/// The crouch control is a Scrollbar whose value tilts the chest. Both branches compute (0.5 −
	/// value) × 120 degrees, so 0 gives 60, 0.5 gives 0, 0.75 gives −30 and 1 gives −60. While the
	/// state is "Stand" the chest is not tilted, but the handle still shows its pressed sprite.
	/// </summary>
	public void CrouchBtnFCT(){
		if(Ball_Manager.Instance.DisableCollisionEndOfGame){ return; }

		if(Player_Manager.Instance.CurrentState != "Stand"){
			Player_Manager.Instance.CurrentState = "Crouch";
		
			GameObject btnObj = GameObject.Find("Crouch_Btn");
			if(btnObj.GetComponent<Scrollbar>().value > 0.5f){
				float correctAngle = 0.5f - (1.0f - btnObj.GetComponent<Scrollbar>().value);
				float handleTo = correctAngle*-60 / 0.5f;
				GameObject holderObj = GameObject.Find("Player_Zombie/Pivot_Chest");
				holderObj.transform.rotation = Quaternion.Euler(0, 0, handleTo);
			}
			else{
				float correctAngle = 0.5f - btnObj.GetComponent<Scrollbar>().value;
				float handleTo = correctAngle*60 / 0.5f;
				GameObject holderObj = GameObject.Find("Player_Zombie/Pivot_Chest");
				holderObj.transform.rotation = Quaternion.Euler(0, 0, handleTo);
			}
		}
		
		GameObject handleObj = GameObject.Find("Crouch_Btn_Handle");
		handleObj.GetComponent<Image>().sprite = CrouchBtnHoldSprite;
	}
	
	/// <summary>
	/// Sets the state to "Stand", centres the Scrollbar at 0.5 (the untilted position) and restores
	/// the handle's normal sprite.
	/// </summary>
	public void StandBtnFCT(){
		if(Ball_Manager.Instance.DisableCollisionEndOfGame){ return; }

		Player_Manager.Instance.CurrentState = "Stand";
		GameObject btnObj = GameObject.Find("Crouch_Btn");
		btnObj.GetComponent<Scrollbar>().value = 0.5f;		
		GameObject handleObj = GameObject.Find("Crouch_Btn_Handle");
		handleObj.GetComponent<Image>().sprite = CrouchBtnSprite;		
	}
		
	/// <summary>
	/// Setting timeScale to 0 stops Update's deltaTime-based timers and the physics. Each pause
	/// increments a counter stored in PlayerPrefs; on the fifth it resets to 0 and, if an
	/// interstitial has loaded, shows it and requests a new one. If none has loaded the counter
	/// still resets, so the next try comes five pauses later.
	/// </summary>
	public void PauseBtnFCT(){
		Time.timeScale = 0;
		PauseGrpObj.SetActive(true);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
		int adsVal = PlayerPrefs.GetInt("PlayerSettings_AdsPause");
		adsVal++;
		PlayerPrefs.SetInt("PlayerSettings_AdsPause",adsVal);
		if(adsVal>=5){
			adsVal = 0;
			PlayerPrefs.SetInt("PlayerSettings_AdsPause",adsVal);
			if(interstitial.IsLoaded()){
				interstitial.Show();
				this.RequestInterstitial();
			}
		}
	}

	/// <summary>
	/// Restores normal time and hides the pause panel.
	/// </summary>
	public void ResumeBtnFct(){
		Time.timeScale = 1;
		PauseGrpObj.SetActive(false);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickB_Sd);
	}
	
	/// <summary>
	/// Resets the static scores and timeScale before leaving, since both outlive the scene, then
	/// destroys the interstitial and loads scene index 1.
	/// </summary>
	public void ExitBtnFct(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickC_Sd);
		Game_Manager.PlayerZombiePoints = 0;
		Game_Manager.PlayerZombiePoints_1 = 0;
		Game_Manager.PlayerZombiePoints_2 = 0;
		
		Game_Manager.EnemyZombiePoints = 0;
		Game_Manager.EnemyZombiePoints_1 = 0;
		Game_Manager.EnemyZombiePoints_2 = 0;
		Time.timeScale = 1;
		this.interstitial.Destroy();
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Applies the same score and timeScale reset as exit, then loads scene index 2.
	/// </summary>
	public void ReplayBtnFct(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickC_Sd);
		Game_Manager.PlayerZombiePoints = 0;
		Game_Manager.PlayerZombiePoints_1 = 0;
		Game_Manager.PlayerZombiePoints_2 = 0;
		
		Game_Manager.EnemyZombiePoints = 0;
		Game_Manager.EnemyZombiePoints_1 = 0;
		Game_Manager.EnemyZombiePoints_2 = 0;
		Time.timeScale = 1;
		Application.LoadLevel(2);
	}
}
