// The game level (build index 2) as Unity's scene file holds it and the scripts find it: every object named, tagged,
// nested and given its components, the scripts attached after the hierarchy, and the Resources assets.
// The art is missing: sprites, clips and materials are blank placeholders.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game_Scene
{
	public static void Load()
	{
		// Runs first: loading removes every root object of the current scene, so anything made
		// before this call would be lost, and everything that follows builds the level into the
		// emptied scene.
		SceneManager.LoadScene(2);

		// Tagged MainCamera so that Camera.main finds it through the tag lookup.
		GameObject camera = Make("Main Camera", null, 0, 5, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		camera.AddComponent<AudioSource>();

		GameObject ball = Make("Ball", null, 3.6f, 10);
		ball.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// Kinematic: Engine.Play moves only non-kinematic bodies, so the ball stays at (3.6, 10)
		// whatever its velocity.
		ball.AddComponent<Rigidbody2D>().isKinematic = true;
		ball.AddComponent<ConstantForce2D>();
		ball.AddComponent<Animator>();
		ball.AddComponent<AudioSource>();
		ball.AddComponent<Collider2D>();
		Make("Ball_Bkg", ball, 0, 0).AddComponent<SpriteRenderer>();
		Make("Shadow_A", ball, 0, 0);
		// Offsets are from the parent's position: with the ball at (3.6, 10), this shadow lands at
		// (3.6, 2), the zombies' height.
		Make("Shadow_B", ball, 0, -8);
		Make("Arrow_Indicator_A", ball, 0, 0);

		// Only the player zombie gets an AudioSource here; Zombie puts the player at x 3.75 and
		// the enemy at x -3.75, both at y 2.
		GameObject player = Zombie("Player", 3.75f);
		player.AddComponent<AudioSource>();
		GameObject enemy = Zombie("Enemy", -3.75f);
		// These three effect objects stay active with renderer and animator off, at the player's
		// x; they are scene objects, separate from the bonus effect prefabs made further down.
		foreach (string bonus in new[] { "Rage", "Speed", "Invincible" })
		{
			GameObject effect = Make("Player_Zombie_" + bonus + "_Effect", null, 3.75f, 3);
			effect.AddComponent<SpriteRenderer>().enabled = false;
			effect.AddComponent<Animator>().enabled = false;
		}

		foreach (string side in new[] { "Player", "Enemy" })
		{
			// The player's props sit at x 8 and the enemy's at x -8; the nightmare cage uses three
			// quarters of that, so x 6 or x -6.
			float x = side == "Player" ? 8 : -8;
			foreach (string prop in new[] { "_Football_Cage_Background", "_Football_Cage_Forground", "_Basketball_Panel_Background", "_Basketball_Panel_Forground" })
			{
				Make(side + prop, null, x, 3).AddComponent<Animator>();
			}
			Make(side + "_Zombie_Points_Trigger", null, x, 5).AddComponent<Collider2D>();
			Make(side + "_Props", null, x, 8).AddComponent<Collider2D>();
			GameObject cage = Make("Football_Cage_Nightmare_A_" + side, null, x * 0.75f, 3);
			Nightmare(cage);
		}
		Make("Volleyball_Net_Forground", null, 0, 3).AddComponent<Animator>();
		Nightmare(Make("Volleyball_Net_Nightmare_A", null, 0, 5));
		Make("Basketball_Panel_Nightmare", null, 0, 8).AddComponent<Animator>().enabled = false;
		Make("Right_Limit_Basketball", null, 10, 5).AddComponent<Collider2D>();
		Make("Left_Limit_Basketball", null, -10, 5).AddComponent<Collider2D>();
		// The only object tagged Ground.
		Make("Ground", null, 0, 0, "Ground").AddComponent<Collider2D>();
		GameObject training = Make("Training_Enemy", null, -3.75f, 2);
		training.AddComponent<Animator>();
		training.AddComponent<Collider2D>();

		GameObject canvas = Make("Canvas", null, 0, 0);
		// Eight sprites: indexes 0 to 3 are the plain buttons in buttonNames order, and 4 to 7 are
		// their _Hold versions in the same order, so buttons[6] is Crouch_Btn_Hold; the managers
		// below read them by these indexes.
		Sprite[] buttons = new Sprite[8];
		string[] buttonNames = { "Walk_Forward_Btn", "Walk_Backward_Btn", "Crouch_Btn", "Shoot_Btn" };
		for (int i = 0; i < 4; i++)
		{
			buttons[i] = Art(buttonNames[i]);
			buttons[i + 4] = Art(buttonNames[i] + "_Hold");
		}
		Make("Walk_Forward_Btn", canvas, 0, 0).AddComponent<Image>().sprite = buttons[0];
		Make("Walk_Backward_Btn", canvas, 0, 0).AddComponent<Image>().sprite = buttons[1];
		Make("Shoot_Btn", canvas, 0, 0).AddComponent<Image>().sprite = buttons[3];
		GameObject crouch = Make("Crouch_Btn", canvas, 0, 0);
		// The crouch control is a scrollbar starting half way, at 0.5, with the crouch sprite on
		// its handle child.
		crouch.AddComponent<Scrollbar>().value = 0.5f;
		Make("Crouch_Btn_Handle", crouch, 0, 0).AddComponent<Image>().sprite = buttons[2];
		Make("Pause_Btn", canvas, 0, 0).AddComponent<Image>();
		Make("Black_Bkg", canvas, 0, 0).AddComponent<Image>().enabled = false;
		Make("Game_Param_Txt", canvas, 0, 0).AddComponent<Text>();
		Make("Game_Param_Timer_Bkg", canvas, 0, 0).AddComponent<Image>().enabled = false;
		Make("Game_Param_Score_Bkg", canvas, 0, 0).AddComponent<Image>().enabled = false;
		// The two points texts are world objects, not under the canvas, and their text starts
		// unset.
		Make("Player_Zombie_Points_Txt", null, 3, 12).AddComponent<TextMesh>();
		Make("Enemy_Zombie_Points_Txt", null, -3, 12).AddComponent<TextMesh>();
		GameObject avatar = Make("FB_Avatar", canvas, 0, 0);
		avatar.AddComponent<Image>();
		GameObject userName = Make("FB_User_Name", canvas, 0, 0);
		userName.AddComponent<Text>();
		GameObject hello = Make("FB_User_Hello", canvas, 0, 0);
		hello.AddComponent<Text>();
		GameObject share = Make("FB_Share_Btn", canvas, 0, 0);
		share.AddComponent<Image>();
		GameObject avatarBackground = Make("FB_Avatar_Bkg", canvas, 0, 0);
		avatarBackground.AddComponent<Image>();

		GameObject tutorial = Make("Trainning_Tutorial_Grp", canvas, 0, 0);
		// The children are named "1" to "6", and only "1" starts with its image shown.
		for (int i = 1; i <= 6; i++)
		{
			Make(i.ToString(), tutorial, 0, 0).AddComponent<Image>().enabled = i == 1;
		}
		GameObject[] backgrounds = new GameObject[7];
		string[] backgroundNames = { "Training", "Football_Training", "Basketball_Training", "Volleyball_Training", "Football", "Basketball", "Volleyball" };
		// backgrounds keeps backgroundNames' order, and the UI manager fields below rely on it:
		// index 0 is Training and index 4 is Football.
		for (int i = 0; i < 7; i++)
		{
			backgrounds[i] = Make("Background_" + backgroundNames[i] + "_Grp", null, 0, 5);
		}
		GameObject counter = Make("Counter_Start", canvas, 0, 0);
		GameObject pause = Make("Pause_Grp", canvas, 0, 0);
		GameObject win = Make("Win_PopUp", canvas, 0, 0);
		Make("Player_Coins_Txt", win, 0, 0).AddComponent<Text>();
		GameObject lose = Make("Loose_PopUp", canvas, 0, 0);
		// These are made inactive before any script is attached. Find and FindGameObjectsWithTag
		// skip objects that are not active in the hierarchy, and that includes their children,
		// such as Player_Coins_Txt under Win_PopUp. So the scripts reach these objects through the
		// fields set below.
		foreach (GameObject hidden in new[] { tutorial, counter, pause, win, lose })
		{
			hidden.SetActive(false);
		}
		foreach (GameObject hidden in backgrounds)
		{
			hidden.SetActive(false);
		}

		string[] bonusNames = { "Rage", "Speed", "Mega_Ball", "Slow_Motion", "Invincible" };
		GameObject[] bonuses = new GameObject[5];
		GameObject[] effects = new GameObject[5];
		AudioClip[] bonusSounds = new AudioClip[5];
		// Three parallel arrays share index i: i = 2 gives the Mega_Ball prefab, the
		// Mega_Ball_Effect prefab and the Mega_Ball_Sd clip. The prefabs are outside the scene, so
		// Find misses them, and their scripts get no Awake until a copy is instantiated.
		for (int i = 0; i < 5; i++)
		{
			bonuses[i] = Engine.Prefab(bonusNames[i]);
			bonuses[i].AddComponent<SpriteRenderer>();
			bonuses[i].AddComponent<Collider2D>();
			effects[i] = Engine.Prefab(bonusNames[i] + "_Effect");
			effects[i].AddComponent<SpriteRenderer>();
			bonusSounds[i] = Clip(bonusNames[i] + "_Sd");
		}

		// Resources
		foreach (string letter in new[] { "A", "B", "C" })
		{
			Resources.Add("__Sprites/Ball/Ball_" + letter, Art("Ball_" + letter));
		}
		// All thirteen part sprites of a skin go under one path, the skin's name, giving 4 × 13 =
		// 52 entries that are told apart only by sprite name. Resources.Load of such a path
		// returns the first one added, the Chest sprite, while LoadAll returns all thirteen.
		foreach (string skin in new[] { "Player_Zombie_A", "Player_Zombie_B", "Player_Zombie_C", "Player_Zombie_D" })
		{
			foreach (string part in Parts(""))
			{
				Resources.Add("__Sprites/Zombies_Body/" + skin, Art(part));
			}
		}
		Resources.Add("__Sounds/Player_Zombie_Shoot_A_Sd", Clip("Player_Zombie_Shoot_A_Sd"));
		foreach (string side in new[] { "Player", "Enemy" })
		{
			// Parts with the side suffix gives names such as Eyeball_Player_Zombie and
			// Upper_Jaw_Player_Zombie, which match the names Zombie gives those scene parts.
			foreach (string part in Parts("_" + side + "_Zombie"))
			{
				GameObject prefab = Engine.Prefab(part);
				prefab.AddComponent<SpriteRenderer>();
				// Only the player's part prefabs carry PZ_Skin_Changer, and the frame loop does
				// not start or update it while the prefab stays outside the scene.
				if (side == "Player")
				{
					prefab.AddComponent<PZ_Skin_Changer>();
				}
				Resources.Add("__Prefabs/" + side + "_Zombie_Parts/" + part, prefab);
			}
		}

		// The scripts, once every object exists
		Ball_Manager ballManager = ball.AddComponent<Ball_Manager>();
		// The ball is active in the scene, so AddComponent has already run Ball_Manager's Awake;
		// these fields are set after Awake but before the first frame's Start.
		ballManager.ImpactA_Obj = Engine.Prefab("Impact_A");
		ballManager.ImpactB_Obj = Engine.Prefab("Impact_B");
		ballManager.ImpactC_Obj = Engine.Prefab("Impact_C");
		ballManager.BloodSpashA_Obj = Engine.Prefab("Blood_Spash_A");
		ballManager.BloodSpashB_Obj = Engine.Prefab("Blood_Spash_B");
		ballManager.BloodSpashC_Obj = Engine.Prefab("Blood_Spash_C");
		ballManager.GoalA_Obj = Engine.Prefab("Goal_A");
		ballManager.OutA_Obj = Engine.Prefab("Out_A");
		ballManager.HeadshotA_Obj = Engine.Prefab("Headshot_A");
		ballManager.UIFBAvatar = avatar;
		ballManager.UIFBUserName = userName;
		ballManager.ShareFBBtn = share;
		ballManager.UIFBUserHello = hello;
		ballManager.UIFBBackgroundAvatar = avatarBackground;
		// Each material is new and empty except for its name.
		ballManager.BallA_PhyMat = new PhysicsMaterial2D { name = "Ball_A_PhyMat" };
		ballManager.BallB_PhyMat = new PhysicsMaterial2D { name = "Ball_B_PhyMat" };
		ballManager.BallC_PhyMat = new PhysicsMaterial2D { name = "Ball_C_PhyMat" };
		ballManager.WalkForwardBtnSprite = buttons[0];
		ballManager.WalkBackwardBtnSprite = buttons[1];
		ballManager.CrouchBtnSprite = buttons[2];
		ballManager.ShootBtnSprite = buttons[3];
		ballManager.BallBounceA_Sd = Clip("Ball_Bounce_A_Sd");
		ballManager.PropsImpactA_Sd = Clip("Props_Impact_A_Sd");
		ballManager.PropsImpactB_Sd = Clip("Props_Impact_B_Sd");
		ballManager.PropsImpactC_Sd = Clip("Props_Impact_C_Sd");
		ballManager.ArmorMaterialA_Sd = Clip("Armor_Material_A_Sd");
		ballManager.ArmorMaterialB_Sd = Clip("Armor_Material_B_Sd");
		ballManager.ArmorMaterialC_Sd = Clip("Armor_Material_C_Sd");
		ballManager.PlayerZombiePainA_Sd = Clip("Player_Zombie_Pain_A_Sd");
		// The spike impact clips go in order A to D, at indexes 0 to 3.
		ballManager.BallSpikesImpactSd = new[] { Clip("Ball_Spikes_Impact_A_Sd"), Clip("Ball_Spikes_Impact_B_Sd"), Clip("Ball_Spikes_Impact_C_Sd"), Clip("Ball_Spikes_Impact_D_Sd") };
		ballManager.GoalA_Sd = Clip("Goal_A_Sd");
		ballManager.PlayBallA_Sd = Clip("Play_Ball_A_Sd");
		ballManager.OutA_Sd = Clip("Out_A_Sd");
		ballManager.HeadshotA_Sd = Clip("Headshot_A_Sd");

		// No fields are set on these two managers.
		player.AddComponent<Player_Manager>();
		enemy.AddComponent<Enemy_Manager>();
		// Must follow the Zombie calls: it finds the armor pieces tagged Armor_Player or
		// Armor_Enemy, one per ArmorDurability key on each zombie. Armor_Manager.Update then looks
		// up each piece's durability by its object name, which is a key of that same dictionary.
		foreach (string tag in new[] { "Armor_Player", "Armor_Enemy" })
		{
			foreach (GameObject piece in GameObject.FindGameObjectsWithTag(tag))
			{
				piece.AddComponent<Armor_Manager>();
			}
		}

		// The canvas is active, so Awake runs here, before the fields below are filled.
		UI_InGame_Manager ui = canvas.AddComponent<UI_InGame_Manager>();
		ui.TrainningTutorialGrpObj = tutorial;
		ui.BackgroundTrainingGrpObj = backgrounds[0];
		ui.BackgroundFootballTrainingGrpObj = backgrounds[1];
		ui.BackgroundBasketballTrainingGrpObj = backgrounds[2];
		ui.BackgroundVolleyballTrainingGrpObj = backgrounds[3];
		ui.BackgroundFootballGrpObj = backgrounds[4];
		ui.BackgroundBasketballGrpObj = backgrounds[5];
		ui.BackgroundVolleyballGrpObj = backgrounds[6];
		ui.BonusObj = bonuses;
		ui.EffectsObj = effects;
		ui.BonusSd = bonusSounds;
		ui.CounterStartObj = counter;
		ui.PauseGrpObj = pause;
		ui.WinPopUpObj = win;
		ui.LoosePopUpObj = lose;
		ui.ButtonClickA_Sd = Clip("Button_Click_A_Sd");
		ui.ButtonClickB_Sd = Clip("Button_Click_B_Sd");
		ui.ButtonClickC_Sd = Clip("Button_Click_C_Sd");
		ui.WinA_Sd = Clip("Win_A_Sd");
		ui.WinB_Sd = Clip("Win_B_Sd");
		ui.LooseA_Sd = Clip("Loose_A_Sd");
		ui.LooseB_Sd = Clip("Loose_B_Sd");
		ui.CounterStartA_Sd = Clip("Counter_Start_A_Sd");
		// These are the same Sprite instances the button images were given above; indexes 4 to 7
		// are the _Hold versions.
		ui.WalkForwardBtnSprite = buttons[0];
		ui.WalkBackwardBtnSprite = buttons[1];
		ui.CrouchBtnSprite = buttons[2];
		ui.ShootBtnSprite = buttons[3];
		ui.WalkForwardBtnHoldSprite = buttons[4];
		ui.WalkBackwardBtnHoldSprite = buttons[5];
		ui.CrouchBtnHoldSprite = buttons[6];
		ui.ShootBtnHoldSprite = buttons[7];
	}

	// A zombie at y 2 with its body parts (head parts on layer 8) and one piece of each armor
	static GameObject Zombie(string side, float x)
	{
		// Body parts are tagged Player_Zombie_Parts or Enemy_Zombie_Parts, except the brain, which
		// is tagged Brain, and the armor, which is tagged Armor_ plus the side.
		string parts = side + "_Zombie_Parts";
		// Only the player zombie's root is tagged Player; the enemy's stays Untagged.
		GameObject zombie = Make(side + "_Zombie", null, x, 2, side == "Player" ? "Player" : "Untagged");
		zombie.AddComponent<Animator>();
		zombie.AddComponent<Rigidbody2D>().gravityScale = 0;
		// For the player, whose root is at (3.75, 2): the chest pivot is at (3.75, 3), the head
		// hinge at (3.75, 4) and the head pivot at (3.75, 4.5).
		GameObject chest = Make("Pivot_Chest", zombie, 0, 1);
		Part("Chest", chest, parts, 0, true);
		GameObject hinge = Make("Hinge_Head", chest, 0, 1);
		hinge.AddComponent<HingeJoint2D>();
		hinge.AddComponent<Rigidbody2D>();
		GameObject head = Make("Pivot_Head", hinge, 0, 0.5f);
		Part("Hair", head, parts, 8, true);
		Part("L_Eye", head, parts, 8, true);
		Part("Eyeball_" + side + "_Zombie", head, parts, 8, true);
		// The upper jaw and the brain start with their collider off, while the other head parts
		// keep theirs on.
		Part("Upper_Jaw_" + side + "_Zombie", head, parts, 8, false);
		// Front_Head and Back_Head hang under the brain, so they follow its position and its
		// active state.
		GameObject brain = Part("Brain_" + side + "_Zombie", head, "Brain", 8, false);
		Part("Front_Head", brain, parts, 8, true);
		Part("Back_Head", brain, parts, 8, true);
		foreach (string limb in new[] { "L", "R" })
		{
			// Each arm hinge sits at the chest pivot, with the arm pivot half a unit below it, at
			// y 2.5 for a root at y 2. The feet pivots hang from the root at y 1. Arm, hand and
			// foot colliders start off.
			GameObject arm = Make("Pivot_" + limb + "_Arm", Make("Hinge_" + limb + "_Arm", chest, 0, 0), 0, -0.5f);
			Part(limb + "_Arm", arm, parts, 0, false);
			Part(limb + "_Hand", arm, parts, 0, false);
			Part(limb + "_Foot", Make("Pivot_" + limb + "_Foot", zombie, 0, -1), parts, 0, false);
		}
		foreach (string armor in Game_Manager.ArmorDurability.Keys)
		{
			// The parent is chosen by name prefix: names starting with Brain go on the head pivot,
			// on layer 8; names starting with L_R_Foot go on the zombie root; all others go on the
			// chest. Every armor piece keeps its collider on.
			Part(armor, armor.StartsWith("Brain") ? head : armor.StartsWith("L_R_Foot") ? zombie : chest, "Armor_" + side, armor.StartsWith("Brain") ? 8 : 0, true);
		}
		return zombie;
	}

	/// <summary>
	/// Thirteen part names, with the suffix added only to Eyeball and Upper_Jaw: Parts("") gives
	/// plain Eyeball and Upper_Jaw, and Parts("_Enemy_Zombie") gives Eyeball_Enemy_Zombie.
	/// </summary>
	static string[] Parts(string suffix)
	{
		return new[] { "Chest", "Hair", "L_Eye", "Eyeball" + suffix, "Upper_Jaw" + suffix, "Front_Head", "Back_Head", "L_Arm", "L_Hand", "R_Arm", "R_Hand", "L_Foot", "R_Foot" };
	}

	static GameObject Part(string name, GameObject parent, string tag, int layer, bool collider)
	{
		// The part is placed at its parent's position, with a sprite renderer and a collider that
		// is enabled only when collider is true.
		GameObject part = Make(name, parent, 0, 0, tag);
		part.layer = layer;
		part.AddComponent<SpriteRenderer>();
		part.AddComponent<Collider2D>().enabled = collider;
		return part;
	}

	static void Nightmare(GameObject prop)
	{
		// Hidden but active: all three components are off, yet the object still counts for Find.
		prop.AddComponent<SpriteRenderer>().enabled = false;
		prop.AddComponent<Collider2D>().enabled = false;
		prop.AddComponent<Animator>().enabled = false;
	}

	// An object at an offset from its parent
	static GameObject Make(string name, GameObject parent, float x, float y, string tag = "Untagged")
	{
		GameObject gameObject = new GameObject(name);
		gameObject.tag = tag;
		if (parent != null)
		{
			// The parent is set before the position, which is then computed as the parent's world
			// position plus (x, y) with z at 0; a null parent makes (x, y) an offset from the
			// origin.
			gameObject.transform.parent = parent.transform;
		}
		gameObject.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(x, y, 0);
		return gameObject;
	}

	static Sprite Art(string name)
	{
		// A blank 1×1 texture with the pivot in the middle; the name is the only thing that tells
		// one sprite from another.
		Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	static AudioClip Clip(string name)
	{
		// A clip with a name and no sound data.
		return new AudioClip { name = name };
	}
}
