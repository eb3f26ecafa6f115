using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using Facebook.Unity;

public class Ball_Manager : MonoBehaviour
{
	public static Ball_Manager Instance; 
	public float DeploySpikesDelay;
	public float ActivateContactDelay;
	
	
	GameObject BallShadowA_Obj;
	GameObject BallShadowB_Obj;
	GameObject ArrowIndicatorA_Obj;
	public GameObject ImpactA_Obj;
	public GameObject ImpactB_Obj;
	public GameObject ImpactC_Obj;
	public GameObject BloodSpashA_Obj;
	public GameObject BloodSpashB_Obj;
	public GameObject BloodSpashC_Obj;
	public GameObject GoalA_Obj;
	public GameObject OutA_Obj;
	public GameObject HeadshotA_Obj;
	
	public GameObject UIFBAvatar;
	public GameObject UIFBUserName;    
	public GameObject ShareFBBtn;
	public GameObject UIFBUserHello;
	public GameObject UIFBBackgroundAvatar;
    private Dictionary<string,string> profile;

	Quaternion ArrowIndicatorA_Rot;
	public PhysicsMaterial2D BallA_PhyMat;
	public PhysicsMaterial2D BallB_PhyMat;
	public PhysicsMaterial2D BallC_PhyMat;

	[HideInInspector]
	public bool DisableCollisionEndOfGame;
	[HideInInspector]
	public string LastBallKicker = string.Empty;
	[HideInInspector]
	public bool SpikesDeployed;

	[HideInInspector]
	public float GlobalVeriticalForceVal = 250f;
	[HideInInspector]
	public float GlobalForceHorizontalForceVal = 400f;
	[HideInInspector]
	public float FootVerticalForceVal = 125f;
	[HideInInspector]
	public float FootHorizontalForceVal = 200f;
	[HideInInspector]
	public float HeadVerticalForceVal = 120f;
	[HideInInspector]
	public float HeadHorizontalForceVal = 200f;

	public Sprite WalkForwardBtnSprite;
	public Sprite WalkBackwardBtnSprite;
	public Sprite CrouchBtnSprite;
	public Sprite ShootBtnSprite;
    
	public AudioClip BallBounceA_Sd;
	public AudioClip PropsImpactA_Sd;
	public AudioClip PropsImpactB_Sd;
	public AudioClip PropsImpactC_Sd;
	public AudioClip ArmorMaterialA_Sd;
	public AudioClip ArmorMaterialB_Sd;
	public AudioClip ArmorMaterialC_Sd;
	public AudioClip PlayerZombiePainA_Sd;
	public AudioClip[] BallSpikesImpactSd;
	public AudioClip GoalA_Sd;
	public AudioClip PlayBallA_Sd;
	public  AudioClip OutA_Sd;
	public AudioClip HeadshotA_Sd;

	[HideInInspector]
	public int totalCoins;
	
	GameObject HingeHeadObj;
	
	//--------------------------------------------------------------------------------- Start Section
	void Awake()
	{
		
		Instance = this;  
		
		BallShadowA_Obj = GameObject.Find(gameObject.name + "/Shadow_A");
		BallShadowB_Obj = GameObject.Find(gameObject.name + "/Shadow_B");
		
		ArrowIndicatorA_Obj = GameObject.Find(gameObject.name + "/Arrow_Indicator_A");
		ArrowIndicatorA_Obj.SetActive(false);
		ArrowIndicatorA_Rot = ArrowIndicatorA_Obj.transform.rotation;  
	}
	private InterstitialAd interstitial;
	 
	private void RequestInterstitial()
	{
	#if UNITY_ANDROID
		string adUnitId = "YOUR_AD_UNIT_ID";
	#elif UNITY_IPHONE
		string adUnitId = "YOUR_AD_UNIT_ID";
	#else
		string adUnitId = "unexpected_platform";
	#endif

		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		this.interstitial.LoadAd(request);
	}
	
	void Start()
	{
		RequestInterstitial();
		if(FB.IsLoggedIn)
		{
			Debug.Log("FB Logged In Script Ball Manager");
			FB.API("/me/picture?type=square&height=128&width=128", HttpMethod.GET, DisplayProfilePic);
			FB.API("/me?fields=id,first_name", HttpMethod.GET, DisplayUsername);
		}else
		{
			Debug.Log("FB Logged In");
			UIFBAvatar.SetActive(!UIFBAvatar.active);
			UIFBBackgroundAvatar.SetActive(!UIFBBackgroundAvatar.active);
			UIFBUserName.SetActive(false);
			UIFBUserHello.SetActive(false);
			ShareFBBtn.SetActive(false);
			
		}
	}
	
	void DisplayUsername(IResult result)
	{
		if(result.Error == null){
			Text UIFBUserName_Txt = UIFBUserName.GetComponent<Text>();
			Text UIFBUserHello_Txt = UIFBUserHello.GetComponent<Text>();
			UIFBUserName_Txt.text = "" + result.ResultDictionary["first_name"];
			UIFBUserHello_Txt.text ="Hello";
		}
		else
		{
			Debug.Log(result.Error);
		}
	}
	
	void DisplayProfilePic(IGraphResult result)
	{
		if(result.Texture !=null){
			Image UiFbAvatar_Img = UIFBAvatar.GetComponent<Image>();
			UiFbAvatar_Img.sprite = Sprite.Create(result.Texture, new Rect(0,0,128,128), new Vector2(0,0));
		}
	}
	
	//--------------------------------------------------------------------------------- Update Section
	// Update is called once per frame
	void Update () 
	{     
		// Hack for iphone force
		if(gameObject.GetComponent<Rigidbody2D>().gravityScale == 1){
			if((Input.acceleration.x) > 0)
			{
				gameObject.GetComponent<ConstantForce2D>().force = new Vector3(0.5f,1.5f);   
			}else
			{
				gameObject.GetComponent<ConstantForce2D>().force = new Vector3(-0.5f,1.5f);   
			}
		} 
		
		
		// Force Ball Spikes Deploy
		DeploySpikesDelay += Time.deltaTime;  
		ActivateContactDelay += Time.deltaTime;
		if(DeploySpikesDelay > 5){
			DeploySpikesDelay = 0;
			gameObject.GetComponent<Animator>().SetTrigger("Deploy_Spikes");  
		}
	}
	
	
	//--------------------------------------------------------------------------------- Late Update Section
	
	void LateUpdate()
	{
		// Shadow rotation 
		BallShadowA_Obj.transform.rotation = Quaternion.identity;
		BallShadowB_Obj.transform.rotation = Quaternion.identity;
		
		// Initial Pos
		BallShadowB_Obj.transform.position = new Vector3(gameObject.transform.position.x,2,0);
		// Camera calculation to represente a correct Fake 3d
		float dist = Vector3.Distance(BallShadowB_Obj.transform.position, this.gameObject.transform.position) / 2f;
		if(dist > 1){
			BallShadowB_Obj.transform.localScale = new Vector3(2 / dist, 2 / dist, 2 / dist);   
		}
		// END of distence
		
		
		//----- ARROW INDICATOR
		if(gameObject.transform.position.y > 11.5){
			ArrowIndicatorA_Obj.SetActive(true);
			ArrowIndicatorA_Obj.transform.position = new Vector3(gameObject.transform.position.x,10,0); 
			ArrowIndicatorA_Obj.transform.rotation = ArrowIndicatorA_Rot; 
		}else
		{
			ArrowIndicatorA_Obj.SetActive(false);            
		}
	}
	
	//--------------------------------------------------------------------------------- Collision Section
	void OnCollisionEnter2D(Collision2D collision) 
	{
		//--------------------------------------------- PROPS ANIMATION SECTION
		// Props impact animation
		if(Game_Manager.CurrentGameMode == "Football_Deathmatch"){   
			if(collision.collider.name.Contains("Props")){
				PropsAnimation();
				gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactA_Sd);
			}
			if(collision.collider.name == "Football_Cage_Nightmare_A_Player"){
				AddForceToBall(Vector3.up, -Vector3.right, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal, 10);
				gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactA_Sd);
			}
			if(collision.collider.name == "Football_Cage_Nightmare_A_Enemy"){
				AddForceToBall(Vector3.up, Vector3.right, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal, 10);
				gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactA_Sd);
			}
		}
		if(Game_Manager.CurrentGameMode == "Basketball_Deathmatch" && collision.collider.name.Contains("Props")){   
			PropsAnimation();
			gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactB_Sd);
		}   
		if(Game_Manager.CurrentGameMode == "Volleyball_Deathmatch" && collision.collider.name.Contains("Props")){   
			PropsAnimation();
			gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactC_Sd);
		}
		//--------------------------------------------- COLLISION SECTION
		if(collision.collider.tag != "Brain" && collision.collider.tag != "Armor_Player" && collision.collider.tag != "Armor_Enemy" && collision.collider.tag != "Player_Zombie_Parts" && collision.collider.tag != "Enemy_Zombie_Parts" && collision.collider.name.Contains("_Props") == false ){
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallBounceA_Sd); 
		}
		
		// If the ball is already colliding while setuping end of game, skip all collision 
		if(DisableCollisionEndOfGame == true){
			return;
		}
		
		//--------------------------------------------- ZOMBIE PARTS SECTION
		GameObject holderObj = null;   
		
		//
		if(Game_Manager.CurrentGameMode == "Volleyball_Deathmatch" && collision.collider.tag == "Ground"){
			if(gameObject.transform.position.x > 0){
				StartCoroutine("RespawnBall", "Enemy_Zombie_Points");
			}else
			{
				StartCoroutine("RespawnBall", "Player_Zombie_Points");
			}
		}
		
		// -------------- TRAINING ENEMY
		if(collision.collider.name == "Training_Enemy"){
			int ExtraForce = 0;        
			if(Player_Manager.Instance.BonusState == "Rage"){
				ExtraForce = 100;
			}
			Vector3 TiltDir = Vector3.right;
			if(collision.collider.transform.position.x < gameObject.transform.position.x){
				TiltDir = new Vector3(1,0,0);
			}else
			{
				TiltDir = new Vector3(-1,0,0);                
			}
			
			LastBallKicker = "Enemy_Zombie";
			if(gameObject.transform.position.x > collision.collider.transform.position.x){
				collision.collider.GetComponent<Animator>().SetTrigger("Wiggle_Left");
			}else
			{
				collision.collider.GetComponent<Animator>().SetTrigger("Wiggle_Right");                
			}
			AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal - ExtraForce, GlobalForceHorizontalForceVal - ExtraForce, 10);
		}
		
		//-------------- ---------------------------  BRAIN
		if(collision.collider.tag == "Brain" && ActivateContactDelay > 0.25f){
			
			if(gameObject.transform.position.x > 0){
				LastBallKicker = "Player_Zombie";    
				holderObj = GameObject.Find("Crouch_Btn");
				if(Player_Manager.Instance.BonusState == "Invincible"){
					Vector3 TiltDir = Vector3.right;
					if(collision.collider.transform.position.x < gameObject.transform.position.x){
						TiltDir = new Vector3(1,0,0);
					}else
					{
						TiltDir = new Vector3(-1,0,0);                
					}
					AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * holderObj.GetComponent<Scrollbar>().value, 10);
					AddForceToBall(Vector3.up, TiltDir, HeadVerticalForceVal, HeadHorizontalForceVal, 0);
				}else if (SpikesDeployed == false){
					Vector3 TiltDir = Vector3.right;
					if(collision.collider.transform.position.x < gameObject.transform.position.x){
						TiltDir = new Vector3(1,0,0);
					}else
					{
						TiltDir = new Vector3(-1,0,0);                
					}
					AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * holderObj.GetComponent<Scrollbar>().value, 10);
					AddForceToBall(Vector3.up, TiltDir, HeadVerticalForceVal, HeadHorizontalForceVal, 0);
				}else
				{
					EndOfGame(collision.collider.name);
				}
			}else
			{
				LastBallKicker = "Enemy_Zombie";   
				
				int ExtraForce = 0;
				if(Player_Manager.Instance.BonusState == "Rage"){
					ExtraForce = 200;
				}
				if(SpikesDeployed == false){
					Vector3 TiltDir = Vector3.right;
					if(collision.collider.transform.position.x < gameObject.transform.position.x){
						TiltDir = new Vector3(1,0,0);
					}else
					{
						TiltDir = new Vector3(-1,0,0);                
					}
					AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal - ExtraForce, GlobalForceHorizontalForceVal - ExtraForce, 10);
					AddForceToBall(Vector3.up, TiltDir, HeadVerticalForceVal, HeadHorizontalForceVal, 0);
				}else
				{
					EndOfGame(collision.collider.name);
				}
			}
		}	
		
		//-------------- ---------------------------  ARMOR
		if(collision.collider.tag == "Armor_Player" || collision.collider.tag == "Armor_Enemy"){ 
			if(ActivateContactDelay > 0.25f){
				ActivateContactDelay = 0;                  
				
				int ExtraForce = 0;
				if(Player_Manager.Instance.BonusState == "Rage"){
					ExtraForce = 100;
				} 
				if(gameObject.transform.position.x > 0 && PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 0){
					Handheld.Vibrate();    
				}     
				if(SpikesDeployed == true){     
					if(gameObject.transform.position.x > 0){              
						if(Player_Manager.Instance.BonusState != "Invincible"){
							collision.collider.GetComponent<Armor_Manager>().ImpactCounter += 1; 
						} 
					}else
					{
						collision.collider.GetComponent<Armor_Manager>().ImpactCounter += 1;                      
					}
				}   
				Vector3 TiltDir = Vector3.right;
				if(collision.collider.transform.position.x < gameObject.transform.position.x){
					TiltDir = new Vector3(1,0,0);
				}else
				{
					TiltDir = new Vector3(-1,0,0);                
				}
				
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_A_Sd") {
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialA_Sd);
				}
				
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_B_Sd") {
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialB_Sd);
				}
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_C_Sd") {
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialC_Sd);
				}
				
				GameObject ImpactObj = ImpactA_Obj;
				
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_B_Sd") {
					ImpactObj = ImpactB_Obj; 
				}
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_C_Sd") {
					ImpactObj = ImpactC_Obj; 
				}
				
				
				ImpactObj = (GameObject)Instantiate(ImpactObj, collision.collider.transform.position, Quaternion.identity);        
				
				if(gameObject.transform.position.x > 0){
					LastBallKicker = "Player_Zombie";  
					Player_Manager.Instance.ZombieAnimationLuncher("Stretch_Head");  
					holderObj = GameObject.Find("Crouch_Btn");
					AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * holderObj.GetComponent<Scrollbar>().value, 10);
				}else
				{
					LastBallKicker = "Enemy_Zombie";
					AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal - ExtraForce, GlobalForceHorizontalForceVal - ExtraForce, 10);
				}                
				
				if(collision.collider.name.Contains("_Foot")){
					AddForceToBall(Vector3.up, TiltDir, FootVerticalForceVal, FootHorizontalForceVal, 0);
				} 
				if(collision.collider.gameObject.layer == 8){
					AddForceToBall(Vector3.up, TiltDir, HeadVerticalForceVal, HeadHorizontalForceVal, 0);   
				}
			}     
		}
		
		if(collision.collider.tag.Contains("Zombie_Parts") && ActivateContactDelay > 0.25f){  
			ActivateContactDelay = 0;                              
			int ExtraForce = 0;
			
			if(Player_Manager.Instance.BonusState == "Rage"){
				ExtraForce = 100;
			}
			if(gameObject.transform.position.x > 0 && PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 0){
				Handheld.Vibrate();     
			}
			Vector3 TiltDir = Vector3.right;
			if(collision.collider.transform.position.x < gameObject.transform.position.x){
				TiltDir = new Vector3(1,0,0);
			}else
			{
				TiltDir = new Vector3(-1,0,0);                
			}
			if(SpikesDeployed == true){ 
				if(gameObject.transform.position.x > 0){ 
					if(Player_Manager.Instance.BonusState == "Invincible"){
						return;    
					}
				}
				if(collision.collider.name == "L_Eye" && collision.collider.tag == "Player_Zombie_Parts"){
					holderObj = GameObject.Find("Eyeball_Player_Zombie");
					if(holderObj != null){
						holderObj.GetComponent<SpriteRenderer>().enabled = false;   
					}
					
					holderObj = GameObject.Find("Upper_Jaw_Player_Zombie");
					if(holderObj != null){
						holderObj.GetComponent<Collider2D>().enabled = true;   
					}
				}
				
				if(collision.collider.name == "L_Eye" && collision.collider.tag == "Enemy_Zombie_Parts"){
					holderObj = GameObject.Find("Eyeball_Enemy_Zombie");
					if(holderObj != null){
						holderObj.GetComponent<SpriteRenderer>().enabled = false;    
					}
					
					holderObj = GameObject.Find("Upper_Jaw_Enemy_Zombie");
					if(holderObj != null){
						holderObj.GetComponent<Collider2D>().enabled = true;    
					}
				}
				
				
				if(collision.collider.GetComponent<SpriteRenderer>().enabled == true && collision.collider.name != "Upper_Jaw" && collision.collider.name != "Chest_Damaged" && collision.collider.name.Contains("_Player_Zombie") == false  && collision.collider.name.Contains("_Enemy_Zombie") == false ){
					if(collision.collider.name.Contains("_Foot") == false){
						collision.collider.GetComponent<Collider2D>().enabled = false;       
					}
					if(collision.collider.name.Contains("Head") == true && collision.collider.tag == "Player_Zombie_Parts"){
						holderObj = GameObject.Find("Brain_Player_Zombie");
						holderObj.GetComponent<Collider2D>().enabled = true;                        
					}
					if(collision.collider.name.Contains("Head") == true && collision.collider.tag == "Enemy_Zombie_Parts"){
						holderObj = GameObject.Find("Brain_Enemy_Zombie");
						holderObj.GetComponent<Collider2D>().enabled = true;                        
					}  
					collision.collider.GetComponent<SpriteRenderer>().enabled = false;   
					
					holderObj = (GameObject)Resources.Load("__Prefabs/" + collision.collider.tag + "/" + collision.collider.name);
					holderObj = (GameObject)Instantiate(holderObj, collision.collider.transform.position, collision.collider.transform.rotation);  
					if(collision.collider.tag == "Player_Zombie_Parts"){
						holderObj.name = collision.collider.name;
						holderObj.GetComponent<PZ_Skin_Changer>().ChangerSpriteToCurrentSkin();
					}
					holderObj.AddComponent<Destroy_Object>();
					holderObj.AddComponent<Rigidbody2D>(); 
					
					holderObj = (GameObject)Instantiate(BloodSpashA_Obj, collision.collider.transform.position, Quaternion.identity);
					holderObj.transform.localScale = new Vector3(TiltDir.x,1,1);
				}
			}
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallSpikesImpactSd[UnityEngine.Random.Range(1,4)]);
			holderObj = GameObject.FindGameObjectWithTag("Player");
			holderObj.GetComponent<AudioSource>().PlayOneShot(PlayerZombiePainA_Sd);
			holderObj = (GameObject)Instantiate(ImpactA_Obj, collision.collider.transform.position, Quaternion.identity);  
			
			if(gameObject.transform.position.x > 0){
				LastBallKicker = "Player_Zombie";  
				Player_Manager.Instance.ZombieAnimationLuncher("Stretch_Head");
				holderObj = GameObject.Find("Crouch_Btn");
				AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * holderObj.GetComponent<Scrollbar>().value, 10);
			}else
			{
				LastBallKicker = "Enemy_Zombie";        
				AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal - ExtraForce, GlobalForceHorizontalForceVal - ExtraForce, 10);
			}
			
			if(collision.collider.name.Contains("_Foot")){
				AddForceToBall(Vector3.up, TiltDir, FootVerticalForceVal, FootHorizontalForceVal, 0);
			} 
			if(collision.collider.gameObject.layer == 8){
				AddForceToBall(Vector3.up, TiltDir, HeadVerticalForceVal, HeadHorizontalForceVal, 0);   
			}
		}
		
	}
	
	// ------------- Trigger Enter Section
	void OnTriggerEnter2D(Collider2D collision) 
	{  
		if(DisableCollisionEndOfGame == true){
			return;
		}   
		if(Game_Manager.CurrentGameMode == "Football_Deathmatch"){
			if(collision.name == "Player_Zombie_Points_Trigger"){
				StartCoroutine("RespawnBall", "Enemy_Zombie_Points");
			}
			if(collision.name == "Enemy_Zombie_Points_Trigger"){
				StartCoroutine("RespawnBall", "Player_Zombie_Points");
			}
		}
		// ------------ BASKET
		if(Game_Manager.CurrentGameMode == "Basketball_Deathmatch"){
			if(collision.name == "Player_Zombie_Points_Trigger"){
				if(gameObject.transform.position.y > collision.gameObject.transform.position.y){   
					StartCoroutine("RespawnBall", "Enemy_Zombie_Points");
				}
			}
			if(collision.name == "Enemy_Zombie_Points_Trigger"){
				if(gameObject.transform.position.y > collision.gameObject.transform.position.y){   
					StartCoroutine("RespawnBall", "Player_Zombie_Points");
				}
			}
			if(collision.name == "Right_Limit_Basketball"){
				StartCoroutine("RespawnBall", "Player_Zombie_Limit");
			} 
			if(collision.name == "Left_Limit_Basketball"){
				StartCoroutine("RespawnBall", "Enemy_Zombie_Limit");
			}
		}
		
		// ------------ BONUS
		GameObject holderObj = null;
		if(collision.name == "Rage")
		{  
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{ 
				Player_Manager.Instance.PlayerZombieBonus("Rage"); 
				holderObj = (GameObject)Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity);   
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		if(collision.name == "Speed")
		{  
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{ 
				Player_Manager.Instance.PlayerZombieBonus("Speed");  
				holderObj = (GameObject)Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity); 
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		
		if(collision.name == "Mega_Ball")
		{  
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{ 
				Player_Manager.Instance.PlayerZombieBonus("Mega_Ball");   
				holderObj = (GameObject)Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity); 
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		
		if(collision.name == "Slow_Motion"){  
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{ 
				Player_Manager.Instance.PlayerZombieBonus("Slow_Motion");  
				holderObj = (GameObject)Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity); 
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		
		if(collision.name == "Invincible"){  
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{ 
				Player_Manager.Instance.PlayerZombieBonus("Invincible");    
				holderObj = (GameObject)Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity);      
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		
		if(collision.tag == "Armor_Player" || collision.tag == "Armor_Enemy"){
			if(ActivateContactDelay > 0.25f){
				ActivateContactDelay = 0;                  
				int ExtraForce = 0;
				if(Player_Manager.Instance.BonusState == "Rage"){
					ExtraForce = 100;
				} 
				if(gameObject.transform.position.x > 0 && PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 0){
					Handheld.Vibrate();    
				}     
				if(SpikesDeployed == true){     
					if(gameObject.transform.position.x > 0){              
						if(Player_Manager.Instance.BonusState != "Invincible"){
							collision.gameObject.GetComponent<Armor_Manager>().ImpactCounter += 1; 
						} 
					}else
					{
						collision.gameObject.GetComponent<Armor_Manager>().ImpactCounter += 1;                      
					}
				}   
				Vector3 TiltDir = Vector3.right;
				if(collision.transform.position.x < gameObject.transform.position.x){
					TiltDir = new Vector3(1,0,0);
				}else
				{
					TiltDir = new Vector3(-1,0,0);                
				}
				
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_A_Sd") {
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialA_Sd);
				}
				
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_B_Sd") {
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialB_Sd);
				}
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_C_Sd") {
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialC_Sd);
				}
				
				holderObj = ImpactA_Obj;
				
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_B_Sd") {
					holderObj = ImpactB_Obj; 
				}
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_C_Sd") {
					holderObj = ImpactC_Obj; 
				}
				
				
				holderObj = (GameObject)Instantiate(holderObj, collision.transform.position, Quaternion.identity);        
				
				if(gameObject.transform.position.x > 0){
					LastBallKicker = "Player_Zombie";  
					Player_Manager.Instance.ZombieAnimationLuncher("Stretch_Head");  
					holderObj = GameObject.Find("Crouch_Btn");
					AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * holderObj.GetComponent<Scrollbar>().value, 10);
				}else
				{
					LastBallKicker = "Enemy_Zombie";
					AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal - ExtraForce, GlobalForceHorizontalForceVal - ExtraForce, 10);
				}
			}     
		}
		
		if(collision.tag.Contains("Zombie_Parts") && ActivateContactDelay > 0.25f){  
			ActivateContactDelay = 0;                              
			int ExtraForce = 0;
			
			if(Player_Manager.Instance.BonusState == "Rage"){
				ExtraForce = 100;
			}
			if(gameObject.transform.position.x > 0 && PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 0){
				Handheld.Vibrate();     
			}
			Vector3 TiltDir = Vector3.right;
			if(collision.transform.position.x < gameObject.transform.position.x){
				TiltDir = new Vector3(1,0,0);
			}else
			{
				TiltDir = new Vector3(-1,0,0);                
			}
			if(SpikesDeployed == true){
				
				if(gameObject.transform.position.x > 0){ 
					if(Player_Manager.Instance.BonusState == "Invincible"){
						return;    
					}
				}
				collision.GetComponent<Collider2D>().enabled = false;       
				collision.GetComponent<SpriteRenderer>().enabled = false;    
				holderObj = (GameObject)Resources.Load("__Prefabs/" + collision.tag + "/" + collision.name);
				holderObj = (GameObject)Instantiate(holderObj, collision.transform.position, collision.transform.rotation);  
				
				if(collision.tag == "Player_Zombie_Parts"){
					holderObj.name = collision.name;
					holderObj.GetComponent<PZ_Skin_Changer>().ChangerSpriteToCurrentSkin();  
				}
				
				holderObj.AddComponent<Destroy_Object>();
				holderObj.AddComponent<Rigidbody2D>(); 
				
				holderObj = (GameObject)Instantiate(BloodSpashA_Obj, collision.transform.position, Quaternion.identity);
				holderObj.transform.localScale = new Vector3(TiltDir.x,1,1);
			}
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallSpikesImpactSd[UnityEngine.Random.Range(1,4)]);
			holderObj = GameObject.FindGameObjectWithTag("Player");
			holderObj.GetComponent<AudioSource>().PlayOneShot(PlayerZombiePainA_Sd);
			holderObj = (GameObject)Instantiate(ImpactA_Obj, collision.transform.position, Quaternion.identity); 
			
			if(gameObject.transform.position.x > 0){
				LastBallKicker = "Player_Zombie";  
				Player_Manager.Instance.ZombieAnimationLuncher("Stretch_Head");
				holderObj = GameObject.Find("Crouch_Btn");
				AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * holderObj.GetComponent<Scrollbar>().value, 10);
			}else
			{
				LastBallKicker = "Enemy_Zombie";        
				AddForceToBall(Vector3.up, TiltDir, GlobalVeriticalForceVal - ExtraForce, GlobalForceHorizontalForceVal - ExtraForce, 10);
			}
		}
	}
	
	
	public void SpikesDeployState(){
		if(SpikesDeployed == true){
			SpikesDeployed = false;
		}else{
			SpikesDeployed = true;
		}	
	}
	
	IEnumerator RespawnBall(string state)
	{		
		Player_Manager.Instance.CurrentState = "Stand";
		Enemy_Manager.Instance.CurrentState = "Stand";

		GameObject crouchBtn = GameObject.Find("Crouch_Btn");
		
		crouchBtn.GetComponent<Scrollbar>().value = 0.5f;
		
		GameObject holderObj = GameObject.Find("Walk_Forward_Btn");
		holderObj.GetComponent<Image>().sprite = WalkForwardBtnSprite;
		
		holderObj = GameObject.Find("Walk_Backward_Btn");
		holderObj.GetComponent<Image>().sprite = WalkBackwardBtnSprite;
		
		holderObj = GameObject.Find("Crouch_Btn_Handle");
		holderObj.GetComponent<Image>().sprite = CrouchBtnSprite;
		
		
		holderObj = GameObject.Find("Crouch_Btn");
		holderObj.GetComponent<Scrollbar>().value = 0.5f;
		
		holderObj = GameObject.Find("Shoot_Btn");
		holderObj.GetComponent<Image>().sprite = ShootBtnSprite;
		
		if(Game_Manager.CurrentGameMode == "Football_Deathmatch"){
			if(state == "Player_Zombie_Points" || state == "Enemy_Zombie_Points"){
				GameObject holderBkg = null;
				GameObject holderFg = null;
				
				if(gameObject.transform.position.x > 0){
					holderBkg=GameObject.Find("Player_Football_Cage_Background");
					holderFg=GameObject.Find("Player_Football_Cage_Forground");
				}else{
					holderBkg=GameObject.Find("Enemy_Football_Cage_Background");
					holderFg=GameObject.Find("Enemy_Football_Cage_Forground");
				}
				holderBkg.GetComponent<Animator>().SetTrigger("Goal"); 
				holderFg.GetComponent<Animator>().SetTrigger("Goal");
				
				gameObject.GetComponent<AudioSource>().PlayOneShot(GoalA_Sd);
				holderObj = (GameObject)Instantiate(GoalA_Obj, new Vector3(0,7,0), Quaternion.identity);
			}

			if(state == "Player_Zombie_Points"){
				DisableCollisionEndOfGame = true;
				Game_Manager.PlayerZombiePoints += 2;
				Game_Manager.PlayerZombiePoints_2 += 2;   
				
				yield return new WaitForSeconds(1.0f);
				
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;   
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(-3.6f,10,0);

				yield return new WaitForSeconds(1.0f);
				
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;  
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd); 
				
			}
			if(state == "Enemy_Zombie_Points"){
				DisableCollisionEndOfGame = true;
				Game_Manager.EnemyZombiePoints += 2;
				Game_Manager.EnemyZombiePoints_2 += 2;              
				
				yield return new WaitForSeconds(1.0f);
				
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;   
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(3.6f,10,0);
				
				yield return new WaitForSeconds(1.0f);
				
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;  
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
		}
		
		
		//------------------------------------------- BASKETBALL SECTION
		if(Game_Manager.CurrentGameMode == "Basketball_Deathmatch"){

			if(state == "Player_Zombie_Points"){
				DisableCollisionEndOfGame = true;
				Game_Manager.PlayerZombiePoints += 2;
				Game_Manager.PlayerZombiePoints_2 += 2;                
				gameObject.GetComponent<AudioSource>().PlayOneShot(GoalA_Sd);
				holderObj = (GameObject)Instantiate(GoalA_Obj, new Vector3(0,7,0), Quaternion.identity);  
				
				holderObj = GameObject.Find("Enemy_Zombie_Points_Trigger");
				holderObj.GetComponent<Collider2D>().enabled = false;
				holderObj = GameObject.Find("Left_Limit_Basketball");
				holderObj.GetComponent<Collider2D>().enabled = false;
				
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				
				yield return new WaitForSeconds(2.0f);
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;   
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				
				gameObject.transform.position = new Vector3(-3.6f,10,0);
				yield return new WaitForSeconds(1.0f);
				DisableCollisionEndOfGame = false;
				
				holderObj = GameObject.Find("Enemy_Zombie_Points_Trigger");
				holderObj.GetComponent<Collider2D>().enabled = true;
				holderObj = GameObject.Find("Left_Limit_Basketball");
				holderObj.GetComponent<Collider2D>().enabled = true;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false; 
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd); 
				
			}
			if(state == "Enemy_Zombie_Points"){
				DisableCollisionEndOfGame = true;
				Game_Manager.EnemyZombiePoints += 2;
				Game_Manager.EnemyZombiePoints_2 += 2;         
				gameObject.GetComponent<AudioSource>().PlayOneShot(GoalA_Sd);
				holderObj = (GameObject)Instantiate(GoalA_Obj, new Vector3(0,7,0), Quaternion.identity);          
				holderObj = GameObject.Find("Player_Zombie_Points_Trigger");
				holderObj.GetComponent<Collider2D>().enabled = false;
				holderObj = GameObject.Find("Right_Limit_Basketball");
				holderObj.GetComponent<Collider2D>().enabled = false;            
				
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				
				yield return new WaitForSeconds(2.0f);
				
				
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;                     
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				
				gameObject.transform.position = new Vector3(3.6f,10,0);
				
				yield return new WaitForSeconds(1.0f);
				
				DisableCollisionEndOfGame = false;
				
				holderObj = GameObject.Find("Player_Zombie_Points_Trigger");
				holderObj.GetComponent<Collider2D>().enabled = true;
				holderObj = GameObject.Find("Right_Limit_Basketball");
				holderObj.GetComponent<Collider2D>().enabled = true;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false; 
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd); 
			}
			
			if(state == "Player_Zombie_Limit"){                
				DisableCollisionEndOfGame = true;
				Game_Manager.EnemyZombiePoints += 1;
				Game_Manager.EnemyZombiePoints_1 += 1;     
				gameObject.GetComponent<AudioSource>().PlayOneShot(OutA_Sd);
				holderObj = (GameObject)Instantiate(OutA_Obj, new Vector3(0,7,0), Quaternion.identity);  
				
				yield return new WaitForSeconds(1.0f);
				
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;   
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(3.6f,10,0);
				
				yield return new WaitForSeconds(1.0f);
				
				DisableCollisionEndOfGame = false;
				
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false; 
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
			
			if(state == "Enemy_Zombie_Limit"){
				DisableCollisionEndOfGame = true;
				Game_Manager.PlayerZombiePoints += 1;
				Game_Manager.PlayerZombiePoints_1 += 1;   
				gameObject.GetComponent<AudioSource>().PlayOneShot(OutA_Sd);
				holderObj = (GameObject)Instantiate(OutA_Obj, new Vector3(0,7,0), Quaternion.identity);  
				
				yield return new WaitForSeconds(1.0f);
				
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;   
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(-3.6f,10,0);
				yield return new WaitForSeconds(1.0f);
				DisableCollisionEndOfGame = false;
				
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false; 
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
		}
		//----------------------------------------------------- VOLLEY BALL SECTION
		if(Game_Manager.CurrentGameMode == "Volleyball_Deathmatch"){
			if(state == "Player_Zombie_Points"){
				DisableCollisionEndOfGame = true;
				Game_Manager.PlayerZombiePoints += 2;
				Game_Manager.PlayerZombiePoints_2 += 2;                                 
				yield return new WaitForSeconds(3.0f);				
				gameObject.transform.position = new Vector3(5,10,0);
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;  
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd); 				
			}
			if(state == "Enemy_Zombie_Points"){
				DisableCollisionEndOfGame = true;
				Game_Manager.EnemyZombiePoints += 2;
				Game_Manager.EnemyZombiePoints_2 += 2;                 				
				yield return new WaitForSeconds(3.0f);				
				gameObject.transform.position = new Vector3(-5,10,0);
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false; 
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
		}
		
		
		holderObj = GameObject.Find("Walk_Forward_Btn");
		holderObj.GetComponent<Image>().sprite = WalkForwardBtnSprite;
		
		holderObj = GameObject.Find("Walk_Backward_Btn");
		holderObj.GetComponent<Image>().sprite = WalkBackwardBtnSprite;
		
		holderObj = GameObject.Find("Crouch_Btn_Handle");
		holderObj.GetComponent<Image>().sprite = CrouchBtnSprite;
		
		holderObj = GameObject.Find("Crouch_Btn");
		holderObj.GetComponent<Scrollbar>().value = 0.5f;
		
		holderObj = GameObject.Find("Shoot_Btn");
		holderObj.GetComponent<Image>().sprite = ShootBtnSprite;               
	}
	
	void AddForceToBall(Vector3 verticalDir, Vector3 horizontalDir, float verticalForce, float horizontalForce, float torqueForce)
	{
		gameObject.GetComponent<Rigidbody2D>().AddForce(verticalDir * verticalForce); 
		gameObject.GetComponent<Rigidbody2D>().AddForce(horizontalDir * horizontalForce); 
		gameObject.GetComponent<Rigidbody2D>().AddTorque(torqueForce);                       
		
	}
	
	void PropsAnimation()
	{
		GameObject cageBkg = null;
		GameObject cageFg = null;
		if(Game_Manager.CurrentGameMode == "Football_Deathmatch"){
			if(gameObject.transform.position.x > 0){
				cageBkg=GameObject.Find("Player_Football_Cage_Background");
				cageFg=GameObject.Find("Player_Football_Cage_Forground");
			}else{
				cageBkg=GameObject.Find("Enemy_Football_Cage_Background");
				cageFg=GameObject.Find("Enemy_Football_Cage_Forground");
			}         
			cageBkg.GetComponent<Animator>().SetTrigger("Impact"); 
			cageFg.GetComponent<Animator>().SetTrigger("Impact");
		} 
		
		if(Game_Manager.CurrentGameMode == "Basketball_Deathmatch"){
			if(gameObject.transform.position.x > 0){
				cageBkg=GameObject.Find("Player_Basketball_Panel_Background");
				cageFg=GameObject.Find("Player_Basketball_Panel_Forground");
			}else{
				cageBkg=GameObject.Find("Enemy_Basketball_Panel_Background");
				cageFg=GameObject.Find("Enemy_Basketball_Panel_Forground");
			}         
			cageBkg.GetComponent<Animator>().SetTrigger("Bounce"); 
			cageFg.GetComponent<Animator>().SetTrigger("Bounce");
		}
		if(Game_Manager.CurrentGameMode == "Volleyball_Deathmatch"){
			cageFg = GameObject.Find("Volleyball_Net_Forground");
			
			if(gameObject.transform.position.x > 0){
				cageFg.GetComponent<Animator>().SetTrigger("Stretch_Right"); 
			}else{
				cageFg.GetComponent<Animator>().SetTrigger("Stretch_Left"); 
			}  
		}
	}
	
	public void EndOfGame(string state){
		if(state == "Brain_Player_Zombie"){
			StartCoroutine("RespawnZombieHead", "Player_Zombie_Head");
		}
		if(state == "Brain_Enemy_Zombie"){
			StartCoroutine("RespawnZombieHead", "Enemy_Zombie_Head");
		}
		
		if(state == "EndOfGame")
		{
			StopAllCoroutines();
			
			Time.timeScale = 1;
			Player_Manager.Instance.CurrentState = "Stand";
			Enemy_Manager.Instance.CurrentState = "Stand";
			DisableCollisionEndOfGame = true;
			
			GameObject holderObj;
			GameObject playerZombieObj = GameObject.Find("Player_Zombie");
			GameObject enemyZombieObj = GameObject.Find("Enemy_Zombie"); 
			holderObj = GameObject.Find("Walk_Forward_Btn"); 
			holderObj.SetActive(false);
			
			holderObj = GameObject.Find("Walk_Backward_Btn"); 
			holderObj.SetActive(false);
			
			holderObj = GameObject.Find("Crouch_Btn"); 
			holderObj.SetActive(false);
			
			holderObj = GameObject.Find("Shoot_Btn"); 
			holderObj.SetActive(false);   
			
			playerZombieObj.GetComponent<Player_Manager>().enabled = false;
			enemyZombieObj.GetComponent<Enemy_Manager>().enabled = false;
			
			holderObj = GameObject.Find("Game_Param_Timer_Bkg"); 
			holderObj.SetActive(false);
			
			holderObj = GameObject.Find("Game_Param_Score_Bkg"); 
			holderObj.SetActive(false);
			
			holderObj = GameObject.Find("Game_Param_Txt"); 
			holderObj.SetActive(false);
			
			holderObj = GameObject.Find("Pause_Btn"); 
			holderObj.SetActive(false);
			
			holderObj = GameObject.Find("Black_Bkg");
			holderObj.GetComponent<Image>().enabled = true;
			
			if(Game_Manager.PlayerZombiePoints >= Game_Manager.EnemyZombiePoints){
				UI_InGame_Manager.Instance.WinPopUpObj.SetActive(true);
				holderObj = GameObject.FindGameObjectWithTag("Player");
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.WinA_Sd);
				
				holderObj.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.WinB_Sd);
				
				holderObj = GameObject.Find("Player_Coins_Txt");
				int difficultyCoins = 0;
				if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Easy"){
					difficultyCoins = 50;   
				}
				
				if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Medium"){
					difficultyCoins = 100;   
				}
				
				if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Hard"){
					difficultyCoins = 150;   
				}
				
				if(PlayerPrefs.GetString("PlayerSettings_GameRules") == "Nightmare"){
					difficultyCoins = 200;   
				}

				
				totalCoins = (Game_Manager.PlayerZombiePoints_1 * 10) + (Game_Manager.PlayerZombiePoints_2 * 20) + difficultyCoins;
				holderObj.GetComponent<Text>().text = totalCoins.ToString();  
				PlayerPrefs.SetInt("PlayerSettings_PlayerCoins", PlayerPrefs.GetInt("PlayerSettings_PlayerCoins") + totalCoins); 
			}else
			{
				UI_InGame_Manager.Instance.LoosePopUpObj.SetActive(true);   
				holderObj = GameObject.FindGameObjectWithTag("Player");
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.LooseA_Sd);
				holderObj.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.LooseB_Sd);
			}     
			Game_Manager.PlayerZombiePoints = 0;
			Game_Manager.PlayerZombiePoints_1 = 0;
			Game_Manager.PlayerZombiePoints_2 = 0;
			Game_Manager.EnemyZombiePoints = 0;
			Game_Manager.EnemyZombiePoints_1 = 0;
			Game_Manager.EnemyZombiePoints_2 = 0;
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
			}
			
			
		}
	}
	
	
	IEnumerator RespawnZombieHead(string state)
	{
		
		Player_Manager.Instance.CurrentState = "Stand";
		Enemy_Manager.Instance.CurrentState = "Stand";

		GameObject crouchBtn = GameObject.Find("Crouch_Btn");
		
		crouchBtn.GetComponent<Scrollbar>().value = 0.5f;
		
		GameObject holderObj = GameObject.Find("Walk_Forward_Btn");
		holderObj.GetComponent<Image>().sprite = WalkForwardBtnSprite;
		
		holderObj = GameObject.Find("Walk_Backward_Btn");
		holderObj.GetComponent<Image>().sprite = WalkBackwardBtnSprite;
		
		holderObj = GameObject.Find("Crouch_Btn_Handle");
		holderObj.GetComponent<Image>().sprite = CrouchBtnSprite;
		
		
		holderObj = GameObject.Find("Crouch_Btn");
		holderObj.GetComponent<Scrollbar>().value = 0.5f;
		
		holderObj = GameObject.Find("Shoot_Btn");
		holderObj.GetComponent<Image>().sprite = ShootBtnSprite;                
		
		if(state == "Player_Zombie_Head"){      
			
			DisableCollisionEndOfGame = true;
			Game_Manager.EnemyZombiePoints += 1;
			Game_Manager.EnemyZombiePoints_1 += 1;   
			
			GameObject brainObj = GameObject.Find("Brain_Player_Zombie");  
			
			holderObj = (GameObject)Instantiate(BloodSpashB_Obj, brainObj.transform.position, Quaternion.identity);
			
			HingeHeadObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_Head"); 
			
			brainObj.GetComponent<SpriteRenderer>().enabled = false;
			holderObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head");
			Vector3 hingeHeadPos = holderObj.transform.position;            
			Quaternion hingeHeadRot = HingeHeadObj.transform.rotation;  
			
			HingeHeadObj.SetActive(false);
			
			holderObj = (GameObject)Instantiate(HingeHeadObj, HingeHeadObj.transform.position, hingeHeadRot);  
			holderObj.SetActive(true);
			holderObj.name = "Hinge_Head_Clone";
			holderObj.GetComponent<HingeJoint2D>().enabled = false;
			holderObj.GetComponent<Rigidbody2D>().mass = 2;
			holderObj.GetComponent<Rigidbody2D>().AddForce(Vector3.up * 800);       
			holderObj.GetComponent<Rigidbody2D>().AddForce(Vector3.left * 250);       
			holderObj.GetComponent<Rigidbody2D>().AddTorque(250);       
			
			
			
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallSpikesImpactSd[0]); 
			holderObj = (GameObject)Instantiate(BloodSpashC_Obj, new Vector3(hingeHeadPos.x,4.2f,hingeHeadPos.z), Quaternion.identity);
			
			yield return new WaitForSeconds(1.0f);
			
			gameObject.GetComponent<AudioSource>().PlayOneShot(HeadshotA_Sd);
			holderObj = (GameObject)Instantiate(HeadshotA_Obj, new Vector3(0,7,0), Quaternion.identity);  
			
			yield return new WaitForSeconds(3.0f);
			
			// Support
			holderObj = GameObject.Find("Hinge_Head_Clone");
			Destroy(holderObj);  
			HingeHeadObj.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			
			holderObj = GameObject.Find("Brain_Player_Zombie");  
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj = GameObject.Find("Brain_Player_Zombie/Front_Head");  
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Brain_Player_Zombie/Back_Head");  
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head/Hair");  
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;            
			
			gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			gameObject.transform.position = new Vector3(-3.6f,10,0);
			gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd); 
		}

		if(state == "Enemy_Zombie_Head"){
			
			DisableCollisionEndOfGame = true;
			Game_Manager.PlayerZombiePoints += 1;
			Game_Manager.PlayerZombiePoints_1 += 1;   
			
			GameObject brainObj = GameObject.Find("Brain_Enemy_Zombie");  
			
			holderObj = (GameObject)Instantiate(BloodSpashB_Obj, brainObj.transform.position, Quaternion.identity);
			holderObj.transform.localScale = new Vector3(-1,1,1);
			
			HingeHeadObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_Head"); 
			
			brainObj.GetComponent<SpriteRenderer>().enabled = false;
			holderObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head");
			Vector3 hingeHeadPos = holderObj.transform.position;            
			Quaternion hingeHeadRot = HingeHeadObj.transform.rotation;  
			
			HingeHeadObj.SetActive(false);
			
			holderObj = (GameObject)Instantiate(HingeHeadObj, HingeHeadObj.transform.position, hingeHeadRot);  
			holderObj.SetActive(true);
			holderObj.name = "Hinge_Head_Clone";
			holderObj.GetComponent<HingeJoint2D>().enabled = false;
			holderObj.GetComponent<Rigidbody2D>().mass = 2;
			holderObj.GetComponent<Rigidbody2D>().AddForce(Vector3.up * 800);       
			holderObj.GetComponent<Rigidbody2D>().AddForce(Vector3.right * 250);       
			holderObj.GetComponent<Rigidbody2D>().AddTorque(250);       
			
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallSpikesImpactSd[0]); 
			holderObj = (GameObject)Instantiate(BloodSpashC_Obj, new Vector3(hingeHeadPos.x,4.2f,hingeHeadPos.z), Quaternion.identity);
			
			holderObj.transform.localScale = new Vector3(-1,1,1);
			
			yield return new WaitForSeconds(1.0f);
			
			gameObject.GetComponent<AudioSource>().PlayOneShot(HeadshotA_Sd);
			holderObj = (GameObject)Instantiate(HeadshotA_Obj, new Vector3(0,7,0), Quaternion.identity);
			
			yield return new WaitForSeconds(3.0f);
			
			// Support
			holderObj = GameObject.Find("Hinge_Head_Clone");
			Destroy(holderObj);  
			HingeHeadObj.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			
			holderObj = GameObject.Find("Brain_Enemy_Zombie");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj = GameObject.Find("Brain_Enemy_Zombie/Front_Head");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Brain_Enemy_Zombie/Back_Head");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head/Hair");  
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			
			gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			gameObject.transform.position = new Vector3(-3.6f,10,0);
			gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd); 
			
		}
		holderObj = GameObject.Find("Walk_Forward_Btn");
		holderObj.GetComponent<Image>().sprite = WalkForwardBtnSprite;
		
		holderObj = GameObject.Find("Walk_Backward_Btn");
		holderObj.GetComponent<Image>().sprite = WalkBackwardBtnSprite;
		
		holderObj = GameObject.Find("Crouch_Btn_Handle");
		holderObj.GetComponent<Image>().sprite = CrouchBtnSprite;
		
		holderObj = GameObject.Find("Crouch_Btn");
		holderObj.GetComponent<Scrollbar>().value = 0.5f;
		
		holderObj = GameObject.Find("Shoot_Btn");
		holderObj.GetComponent<Image>().sprite = ShootBtnSprite;

		DisableCollisionEndOfGame = false;
	}
}
