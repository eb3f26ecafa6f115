/*
 * Plays whole stretches of a match through the Game helpers and Program.Main. It scores through
 * trigger and ground messages, presses the in-game buttons, and waits out the resets with
 * Game.Play. It then reads points, popups, saved coins and UI objects. Ad shows and Facebook
 * shares are counted in static stub fields that are never reset. So tests compare them with a
 * value read first, or read the last entry.
 */
using Facebook.Unity;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Points, the end of the match, the in-game buttons, Facebook, and what the ball shows each frame
public class Match_Flow_Tests
{
	[Fact]
	public void The_example_plays_a_match_to_its_end()
	{
		// With Score 3, the ground contact that Main fakes every five seconds gives the player two
		// points each time. The match ends with the win popup, and both the coins text and the
		// saved coins read 180.
		Program.Main(new[] { "Volleyball_Deathmatch", "Medium", "Score", "3" });
		Assert.True(UI_InGame_Manager.Instance.WinPopUpObj.activeSelf);
		Assert.Equal("180", Game.Get<Text>("Player_Coins_Txt").text);
		Assert.Equal(180, PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
	}

	[Fact]
	public void A_football_goal_scores_two_then_the_ball_and_buttons_are_reset()
	{
		Game.Start();
		UI_InGame_Manager.Instance.WalkForwardBtnFCT();
		Game.Put(-5, 5);
		Game.Enter("Enemy_Zombie_Points_Trigger");
		// The second entry adds nothing: one goal is worth two and the trigger counts it once.
		Game.Enter("Enemy_Zombie_Points_Trigger");
		Assert.Equal("2-0", Game.Points());
		Assert.Equal(2, Game_Manager.PlayerZombiePoints_2);
		Assert.Contains("Goal", Game.Triggers("Enemy_Football_Cage_Forground"));
		Assert.NotNull(Game.Find("Goal_A(Clone)"));
		// Scoring puts the walk-forward button back to its normal sprite after the press at 918.
		Assert.Equal(UI_InGame_Manager.Instance.WalkForwardBtnSprite, Game.Get<Image>("Walk_Forward_Btn").sprite);
		Game.Play(2.1f);
		// After 2.1 s the ball is back at (-3.6, 10) with physics on, and the play sound has
		// played.
		Assert.Equal(new Vector3(-3.6f, 10, 0), Game.Ball.transform.position);
		Assert.False(Game.Get<Rigidbody2D>("Ball").isKinematic);
		Assert.Contains("Play_Ball_A_Sd", Game.Sounds("Ball"));
		Game.Enter("Player_Zombie_Points_Trigger");
		Assert.Equal("2-2", Game.Points());
	}

	[Fact]
	public void A_basket_counts_only_from_above_and_the_side_limits_give_one_to_the_other_side()
	{
		Game.Start("Basketball_Deathmatch");
		Game.Put(-8, 4);
		// From below, at y 4, the basket does not count. From y 6 it gives two, and the trigger
		// turns off until the reset.
		Game.Enter("Enemy_Zombie_Points_Trigger");
		Assert.Equal("0-0", Game.Points());
		Game.Put(-8, 6);
		Game.Enter("Enemy_Zombie_Points_Trigger");
		Assert.Equal("2-0", Game.Points());
		Assert.False(Game.Get<Collider2D>("Enemy_Zombie_Points_Trigger").enabled);
		// After the 3.1 s reset the limits work again. Crossing the right limit gives the enemy
		// one point and an Out effect; the left limit gives the player one.
		Game.Play(3.1f);
		Assert.True(Game.Get<Collider2D>("Left_Limit_Basketball").enabled);
		Game.Enter("Right_Limit_Basketball");
		Assert.Equal("2-1", Game.Points());
		Assert.NotNull(Game.Find("Out_A(Clone)"));
		Game.Play(2.1f);
		Game.Enter("Left_Limit_Basketball");
		Assert.Equal("3-1", Game.Points());
		Assert.Equal(1, Game_Manager.PlayerZombiePoints_1);
	}

	[Fact]
	public void In_volleyball_the_ball_on_the_ground_scores_for_the_other_side()
	{
		Game.Start("Volleyball_Deathmatch");
		Game.Put(3, 1);
		Game.Hit("Ground");
		// The ground at x 3 gives the enemy two. After 3.1 s the ball restarts at (-5, 10), not
		// football's (-3.6, 10). The ground at x -3 gives the player two.
		Assert.Equal("0-2", Game.Points());
		Game.Play(3.1f);
		Assert.Equal(new Vector3(-5, 10, 0), Game.Ball.transform.position);
		Game.Put(-3, 1);
		Game.Hit("Ground");
		Assert.Equal("2-2", Game.Points());
	}

	[Theory]
	[InlineData("Easy", "Score", 3, 100)]
	[InlineData("Medium", "Score", 3, 150)]
	[InlineData("Hard", "Timer", 1, 200)]
	[InlineData("Easy", "Nightmare", 3, 250)]
	public void A_won_match_ends_with_the_win_popup_and_its_coins(string difficulty, string rules, int param, int coins)
	{
		Game.Start("Basketball_Deathmatch", difficulty, rules, param);
		// Coins start at 1000, so the later sum shows the reward is added.
		PlayerPrefs.SetInt("PlayerSettings_PlayerCoins", 1000);
		int shown = InterstitialAd.Shown;
		// One point from the left limit, a 2.1 s reset, then a basket from above makes three for
		// the player.
		Game.Enter("Left_Limit_Basketball");
		Game.Play(2.1f);
		Game.Put(-8, 6);
		Game.Enter("Enemy_Zombie_Points_Trigger");
		Game.Play(3);
		// Three seconds after the last point there is no coins text yet. The Timer row then waits
		// 60 s more, the others 0.2 s.
		Assert.Null(Game.Find("Player_Coins_Txt"));
		Game.Play(rules == "Timer" ? 60 : 0.2f);
		// Rewards by row: Easy 100, Medium 150, Hard on Timer 200, and Nightmare 250.
		Assert.Equal(coins.ToString(), Game.Get<Text>("Player_Coins_Txt").text);
		Assert.Equal(1000 + coins, PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
		Assert.Equal(shown + 1, InterstitialAd.Shown);
		// Ending the match resets the points to 0-0 and removes the controls.
		Assert.Equal("0-0", Game.Points());
		foreach (string control in new[] { "Walk_Forward_Btn", "Walk_Backward_Btn", "Crouch_Btn", "Shoot_Btn", "Pause_Btn", "Game_Param_Txt" })
		{
			Assert.Null(Game.Find(control));
		}
		Assert.True(Game.Get<Image>("Black_Bkg").enabled);
		Assert.Contains("Win_B_Sd", Game.Sounds("Player_Zombie"));
	}

	[Fact]
	public void A_lost_match_ends_with_the_lose_popup_and_no_coins()
	{
		Game.Start("Football_Deathmatch", "Easy", "Nightmare", 3);
		// Each enemy goal is worth two, so two goals, each followed by a 2.1 s reset, take the
		// enemy past three. That ends in the lose popup with no coins and the player's controller
		// off.
		for (int goal = 0; goal < 2; goal++)
		{
			Game.Enter("Player_Zombie_Points_Trigger");
			Game.Play(2.1f);
		}
		Assert.True(UI_InGame_Manager.Instance.LoosePopUpObj.activeSelf);
		Assert.False(UI_InGame_Manager.Instance.WinPopUpObj.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
		Assert.Contains("Loose_A_Sd", Game.Sounds("Main Camera"));
		Assert.False(Player_Manager.Instance.enabled);
	}

	[Fact]
	public void Pause_stops_time_and_every_fifth_pause_shows_an_ad_until_resume()
	{
		Game.Start();
		UI_InGame_Manager ui = UI_InGame_Manager.Instance;
		int shown = InterstitialAd.Shown;
		for (int pause = 1; pause <= 5; pause++)
		{
			// Checked before each pause, so the first four pauses show no ad. After the fifth, one
			// is shown and the PlayerSettings_AdsPause count is back at 0.
			Assert.Equal(shown, InterstitialAd.Shown);
			ui.PauseBtnFCT();
			Assert.Equal(0f, Time.timeScale);
			Assert.NotNull(Game.Find("Pause_Grp"));
			ui.ResumeBtnFct();
		}
		Assert.Equal(shown + 1, InterstitialAd.Shown);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerSettings_AdsPause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Game.Find("Pause_Grp"));
	}

	[Fact]
	public void Exit_and_replay_reset_the_points_and_load_their_level()
	{
		Game.Start();
		// Pausing first sets the time scale to 0, so Exit must bring it back to 1.
		UI_InGame_Manager.Instance.PauseBtnFCT();
		Game_Manager.PlayerZombiePoints = Game_Manager.EnemyZombiePoints_1 = 3;
		UI_InGame_Manager.Instance.ExitBtnFct();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Null(GameObject.Find("Ball"));
		Assert.Equal("0-0", Game.Points());
		Assert.Equal(0, Game_Manager.EnemyZombiePoints_1);
		Assert.Equal(1f, Time.timeScale);
		Game.Start();
		Game_Manager.EnemyZombiePoints = 3;
		// Replay loads build index 2, the level, and Exit loads index 1. In both cases the stub
		// scene keeps no objects, so Ball is no longer found.
		UI_InGame_Manager.Instance.ReplayBtnFct();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.Null(GameObject.Find("Ball"));
		Assert.Equal("0-0", Game.Points());
	}

	[Fact]
	public void The_points_texts_follow_the_points_and_escape_quits()
	{
		Game.Start("Football_Deathmatch", "Easy", "Timer", 5);
		Game_Manager.PlayerZombiePoints = 7;
		Game_Manager.EnemyZombiePoints = 3;
		// One frame copies the points into both texts.
		Engine.Play();
		Assert.Equal("7", Game.Get<TextMesh>("Player_Zombie_Points_Txt").text);
		Assert.Equal("3", Game.Get<TextMesh>("Enemy_Zombie_Points_Txt").text);
		Assert.False(Application.QuitAsked);
		// The key is pressed before the frame that reads it. That frame asks the application to
		// quit.
		Engine.Press(KeyCode.Escape);
		Engine.Play();
		Assert.True(Application.QuitAsked);
	}

	[Fact]
	public void Signed_in_to_facebook_the_picture_and_first_name_show()
	{
		Game.Load();
		// Set after Load, which clears the profile, and before the first frame, so the level's
		// start sees a signed-in user.
		FB.Profile = new System.Collections.Generic.Dictionary<string, object> { { "id", "42" }, { "first_name", "Mira" } };
		FB.Picture = new Texture2D(128, 128);
		Engine.Play();
		Assert.Equal(FB.Picture, Game.Get<Image>("FB_Avatar").sprite.texture);
		Assert.Equal("Hello", Game.Get<Text>("FB_User_Hello").text);
		Assert.Equal("Mira", Game.Get<Text>("FB_User_Name").text);
	}

	[Fact]
	public void Not_signed_in_the_facebook_ui_hides_and_share_still_sends_the_coins()
	{
		Game.Start();
		// Not signed in, the five Facebook parts are no longer found once play starts.
		foreach (string part in new[] { "FB_Avatar", "FB_Avatar_Bkg", "FB_User_Name", "FB_User_Hello", "FB_Share_Btn" })
		{
			Assert.Null(Game.Find(part));
		}
		Game.Ball.EndOfGame("EndOfGame");
		UI_InGame_Manager.Instance.SocialFacebookShareBtnFCT();
		// FB.Shared grows across tests, so only its last entry is read. After EndOfGame the share
		// text carries 50 coins.
		Assert.EndsWith("Zombie Smashball Game 50 Coins !!Can you Beat it ,Friends !!", FB.Shared[FB.Shared.Count - 1]);
	}

	[Fact]
	public void The_shadow_and_arrow_follow_the_ball_and_the_tilt_force_follows_the_accelerometer()
	{
		Game.Start();
		Game.Find("Ball/Shadow_A").transform.rotation = Quaternion.Euler(0, 0, 30);
		Game.Put(2, 12);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Play();
		// Each frame sets Shadow_A's rotation back to none.
		Assert.True(Game.Find("Ball/Shadow_A").transform.rotation == Quaternion.identity);
		// With the ball at (2, 12), Shadow_B stays at y 2 under it, at scale 0.4, and the arrow
		// sits at (2, 10).
		Assert.Equal(new Vector3(2, 2, 0), Game.Find("Ball/Shadow_B").transform.position);
		Assert.Equal(0.4f, Game.Find("Ball/Shadow_B").transform.localScale.x, 4);
		Assert.Equal(new Vector3(2, 10, 0), Game.Find("Ball/Arrow_Indicator_A").transform.position);
		// The tilt force's x follows the accelerometer's x.
		Assert.Equal(0.5f, Game.Get<ConstantForce2D>("Ball").force.x);
		Game.Put(2, 5);
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Engine.Play();
		// At y 5 the arrow is no longer found. The force follows the tilt to -0.5, with y 1.5.
		Assert.Null(Game.Find("Ball/Arrow_Indicator_A"));
		Assert.Equal(-0.5f, Game.Get<ConstantForce2D>("Ball").force.x);
		Assert.Equal(1.5f, Game.Get<ConstantForce2D>("Ball").force.y);
		Game.Get<Rigidbody2D>("Ball").gravityScale = 0;
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Play();
		// With gravity at 0 the force keeps -0.5 although the tilt is back at 0.5.
		Assert.Equal(-0.5f, Game.Get<ConstantForce2D>("Ball").force.x);
	}
}
