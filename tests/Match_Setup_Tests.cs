/*
 * Checks the match setup that UI_InGame_Manager performs on start from the stored mode,
 * difficulty, rule and player settings. Each test calls Game.Load with the settings it needs. Some
 * tests then write PlayerPrefs before Engine.Play runs the start, and they expect those values to
 * be picked up. Assertions inspect scene objects by name or hierarchy path, the ball and enemy
 * managers, and PlayerPrefs. The last two tests advance time with Game.Play to follow the tutorial
 * screens and the countdown up to the release of the ball.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// UI_InGame_Manager.Start: the match set up from the saved settings, the tutorial and the countdown
public class Match_Setup_Tests
{
	/// <summary>
	/// Each row pairs a mode with the letter of its ball sprite and physics material, its
	/// background group and the ball's vertical force. Only the volleyball row expects 550 instead
	/// of 250.
	/// </summary>
	[Theory]
	[InlineData("Football_Deathmatch", "A", "Football", 250f)]
	[InlineData("Basketball_Deathmatch", "B", "Basketball", 250f)]
	[InlineData("Volleyball_Deathmatch", "C", "Volleyball", 550f)]
	public void The_mode_sets_the_ball_its_material_and_the_background(string mode, string ball, string background, float verticalForce)
	{
		Game.Load(mode);
		Engine.Play();
		// Both names are built from the row's letter, so B gives Ball_B and Ball_B_PhyMat.
		Assert.Equal("Ball_" + ball, Game.Get<SpriteRenderer>("Ball/Ball_Bkg").sprite.name);
		Assert.Equal("Ball_" + ball + "_PhyMat", Game.Get<Collider2D>("Ball").sharedMaterial.name);
		Assert.NotNull(Game.Find("Background_" + background + "_Grp"));
		// Outside training, the training background must be absent as well as the mode's own
		// background being present.
		Assert.Null(Game.Find("Background_Training_Grp"));
		Assert.Equal(verticalForce, Game.Ball.GlobalVeriticalForceVal);
	}

	/// <summary>
	/// Each difficulty step raises the enemy speed by one, from 2 up to 4, and adds armor pieces.
	/// The armor string lists the shown pieces separated by spaces.
	/// </summary>
	[Theory]
	[InlineData("Easy", 2f, "Brain_Protection_A Chest_Protection_A L_R_Foot_Protection_B")]
	[InlineData("Medium", 3f, "Brain_Protection_B Chest_Protection_B L_R_Arm_Protection_A L_R_Foot_Protection_A")]
	[InlineData("Hard", 4f, "Brain_Protection_E Chest_Protection_D L_R_Arm_Protection_C L_R_Foot_Protection_C L_R_Hand_Protection_A")]
	public void The_difficulty_sets_the_enemy_speed_and_armor(string difficulty, float speed, string armor)
	{
		Game.Load("Football_Deathmatch", difficulty);
		Engine.Play();
		Assert.Equal(speed, Enemy_Manager.Instance.MoveSpeedVal);
		Assert.Equal(armor, Game.Shown("Armor_Enemy"));
		// An enemy arm or hand collider is expected off exactly when the armor string names an
		// Arm_ or Hand_ piece. So only Easy keeps the left arm collider on, and only Hard turns
		// the right hand collider off.
		Assert.Equal(!armor.Contains("Arm_"), Game.Get<Collider2D>("Enemy_Zombie/Pivot_Chest/Hinge_L_Arm/Pivot_L_Arm/L_Arm").enabled);
		Assert.Equal(!armor.Contains("Hand_"), Game.Get<Collider2D>("Enemy_Zombie/Pivot_Chest/Hinge_R_Arm/Pivot_R_Arm/R_Hand").enabled);
	}

	[Fact]
	public void Training_shows_its_backgrounds_and_hides_the_enemy_and_the_rule()
	{
		// Training passed in the difficulty slot gives both training background groups. The mode's
		// normal background and the enemy are absent, and the rule text stays empty.
		Game.Load("Basketball_Deathmatch", "Training");
		Engine.Play();
		Assert.NotNull(Game.Find("Background_Training_Grp"));
		Assert.NotNull(Game.Find("Background_Basketball_Training_Grp"));
		Assert.Null(Game.Find("Background_Basketball_Grp"));
		Assert.Null(Game.Find("Enemy_Zombie"));
		Assert.Equal("", Game.Get<Text>("Game_Param_Txt").text);
	}

	/// <summary>
	/// Nightmare reuses the timer icon but shows the score text 0/3. Only that rule enables the
	/// enemy-side nightmare cage collider.
	/// </summary>
	[Theory]
	[InlineData("Timer", "Game_Param_Timer_Bkg", "00:00")]
	[InlineData("Score", "Game_Param_Score_Bkg", "0/3")]
	[InlineData("Nightmare", "Game_Param_Timer_Bkg", "0/3")]
	public void The_rule_shows_its_icon_and_text(string rules, string icon, string text)
	{
		Game.Load("Football_Deathmatch", "Easy", rules);
		Engine.Play();
		Assert.True(Game.Get<Image>(icon).enabled);
		Assert.Equal(text, Game.Get<Text>("Game_Param_Txt").text);
		Assert.Equal(rules == "Nightmare", Game.Get<Collider2D>("Football_Cage_Nightmare_A_Enemy").enabled);
	}

	[Theory]
	[InlineData("Football_Deathmatch", "Football_Cage_Nightmare_A_Player")]
	[InlineData("Basketball_Deathmatch", "Basketball_Panel_Nightmare")]
	[InlineData("Volleyball_Deathmatch", "Volleyball_Net_Nightmare_A")]
	public void Nightmare_turns_on_the_mode_s_nightmare_props(string mode, string prop)
	{
		Game.Load(mode, "Easy", "Nightmare");
		Engine.Play();
		Assert.True(Game.Get<Animator>(prop).enabled);
		// A prop may lack a sprite renderer or collider, so a missing component passes through the
		// null-conditional and the true default, while the animator must exist.
		Assert.True(Game.Get<SpriteRenderer>(prop)?.enabled ?? true);
		Assert.True(Game.Get<Collider2D>(prop)?.enabled ?? true);
	}

	[Fact]
	public void Sound_setting_2_turns_the_listener_off()
	{
		Game.Load();
		// The setting is written between Game.Load and Engine.Play so the start reads it. The
		// value 2 must leave the camera's AudioListener disabled.
		PlayerPrefs.SetInt("PlayerSettings_SoundVibration", 2);
		Engine.Play();
		Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
	}

	[Fact]
	public void The_chosen_armor_and_skin_are_worn()
	{
		Game.Load();
		PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Brain", "Brain_Protection_C");
		PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Arm", "L_R_Arm_Protection_B");
		PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Skin", "Player_Zombie_B");
		Engine.Play();
		// Only the brain and arm pieces chosen here are shown. The arm piece turns the right arm
		// collider off while the hand and foot colliders stay on. Skin B shows on the chest, and
		// the eyeball keeps its plain sprite.
		Assert.Equal("Brain_Protection_C L_R_Arm_Protection_B", Game.Shown("Armor_Player"));
		Assert.False(Game.Get<Collider2D>("Player_Zombie/Pivot_Chest/Hinge_R_Arm/Pivot_R_Arm/R_Arm").enabled);
		Assert.True(Game.Get<Collider2D>("Player_Zombie/Pivot_Chest/Hinge_R_Arm/Pivot_R_Arm/R_Hand").enabled);
		Assert.True(Game.Get<Collider2D>("Player_Zombie/Pivot_L_Foot/L_Foot").enabled);
		Assert.Equal("B", Game.Skin("Player_Zombie/Pivot_Chest/Chest"));
		Assert.Equal("Eyeball", Game.Get<SpriteRenderer>("Eyeball_Player_Zombie").sprite.name);
	}

	[Fact]
	public void The_first_game_walks_the_tutorial_then_counts_down()
	{
		// A first-game flag of 0 makes the start show the tutorial.
		Game.Load(firstGame: 0);
		Engine.Play();
		// Five screens named 1 to 5 appear in turn, and each SkipBtn call hides the current one.
		for (int screen = 1; screen <= 5; screen++)
		{
			Assert.True(Game.Get<Image>("Trainning_Tutorial_Grp/" + screen).enabled);
			UI_InGame_Manager.Instance.SkipBtn();
			Assert.False(Game.Get<Image>("Trainning_Tutorial_Grp/" + screen).enabled);
		}
		// The flag is still 0 after the fifth skip. The sixth call writes 1, removes the tutorial
		// group and leaves ball collisions disabled until the countdown ends.
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerSettings_FirstGame"));
		UI_InGame_Manager.Instance.SkipBtn();
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerSettings_FirstGame"));
		Assert.Null(Game.Find("Trainning_Tutorial_Grp"));
		Assert.True(Game.Ball.DisableCollisionEndOfGame);
		// 4.6 seconds matches the next test, where the ball is still kinematic at 1.1 + 3.3 = 4.4
		// seconds and released after 0.2 more.
		Game.Play(4.6f);
		Assert.False(Game.Get<Rigidbody2D>("Ball").isKinematic);
	}

	[Fact]
	public void The_countdown_resets_the_points_ignores_the_buttons_then_releases_the_ball()
	{
		Game.Load();
		// Nonzero points from an earlier match must be cleared by the start, shown as 0-0.
		Game_Manager.PlayerZombiePoints = Game_Manager.EnemyZombiePoints_2 = 4;
		Engine.Play();
		Assert.Equal("0-0", Game.Points());
		Assert.Equal(0, Game_Manager.EnemyZombiePoints_2);
		// A walk button pressed during the countdown must leave the player idle.
		UI_InGame_Manager.Instance.WalkForwardBtnFCT();
		Assert.Equal("Idle", Player_Manager.Instance.CurrentState);
		// The Counter_Start object appears only after about a second, together with its start
		// sound on the main camera.
		Assert.Null(Game.Find("Counter_Start"));
		Game.Play(1.1f);
		Assert.NotNull(Game.Find("Counter_Start"));
		Assert.Contains("Counter_Start_A_Sd", Game.Sounds("Main Camera"));
		Game.Play(3.3f);
		Assert.True(Game.Get<Rigidbody2D>("Ball").isKinematic);
		Game.Play(0.2f);
		Assert.False(Game.Get<Rigidbody2D>("Ball").isKinematic);
		Assert.False(Game.Ball.DisableCollisionEndOfGame);
	}
}
