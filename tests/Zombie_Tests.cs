/*
 * Drives the player zombie through the UI button handlers and keys, follows the enemy zombie as
 * the ball is moved, and checks the timed bonuses. Each test begins with Game.Start. It then
 * alternates calls on UI_InGame_Manager or Player_Manager with Game.Play to advance time, and
 * reads positions, animator triggers, played sounds and button sprites. Probe folds everything a
 * bonus may change into one string, so a single comparison covers it before, during and after the
 * bonus.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Player_Manager driven by the buttons and keys, Enemy_Manager following the ball, and the bonuses
public class Zombie_Tests
{
	/// <summary>
	/// World x of the player zombie root, used to check the walk limits.
	/// </summary>
	static float PlayerX
	{
		get { return Game.Find("Player_Zombie").transform.position.x; }
	}

	[Fact]
	public void Walking_moves_the_player_up_to_its_limits_and_release_stops_it()
	{
		Game.Start();
		UI_InGame_Manager ui = UI_InGame_Manager.Instance;
		ui.WalkForwardBtnFCT();
		Assert.Equal("Walk_Forward", Player_Manager.Instance.CurrentState);
		Assert.Equal(ui.WalkForwardBtnHoldSprite, Game.Get<Image>("Walk_Forward_Btn").sprite);
		// Half a second forward puts x between 1.6 and 3.5, and one more second pins it at 1.5. So
		// walking forward lowers x and stops at 1.5, while two seconds backward stop at 6.
		Game.Play(0.5f);
		Assert.InRange(PlayerX, 1.6f, 3.5f);
		Assert.Contains("Walk_Forward", Game.Triggers("Player_Zombie"));
		Game.Play(1);
		Assert.Equal(1.5f, PlayerX);
		ui.WalkBackwardBtnFCT();
		Assert.Equal(ui.WalkBackwardBtnHoldSprite, Game.Get<Image>("Walk_Backward_Btn").sprite);
		Game.Play(2);
		Assert.Equal(6f, PlayerX);
		ui.WalkForwardBtnFCT();
		Game.Play(0.2f);
		// Release must stop movement at once. x is sampled after the release and must not change
		// over the next 0.2 seconds, and both buttons get their normal sprites back.
		ui.DefaultCurrentStateBtnFCT();
		Game.Play(0.2f);
		float x = PlayerX;
		Game.Play(0.2f);
		Assert.Equal(x, PlayerX);
		Assert.Equal("Idle", Player_Manager.Instance.CurrentState);
		Assert.Equal(ui.WalkForwardBtnSprite, Game.Get<Image>("Walk_Forward_Btn").sprite);
		Assert.Equal(ui.WalkBackwardBtnSprite, Game.Get<Image>("Walk_Backward_Btn").sprite);
	}

	[Fact]
	public void Shooting_by_button_or_space_plays_the_shot_and_its_sound()
	{
		Game.Start();
		UI_InGame_Manager ui = UI_InGame_Manager.Instance;
		ui.ShootBtnFCT();
		Assert.Equal(ui.ShootBtnHoldSprite, Game.Get<Image>("Shoot_Btn").sprite);
		ui.ShootReleaseBtnFct();
		Assert.Equal(ui.ShootBtnSprite, Game.Get<Image>("Shoot_Btn").sprite);
		// After the button press and the space key over two frames, exactly two Shoot triggers and
		// two shoot sounds are expected.
		Engine.Press(KeyCode.Space);
		Engine.Play();
		Engine.Play();
		Assert.Equal(2, Game.Triggers("Player_Zombie").FindAll(trigger => trigger == "Shoot").Count);
		Assert.Equal(new[] { "Player_Zombie_Shoot_A_Sd", "Player_Zombie_Shoot_A_Sd" }, Game.Sounds("Player_Zombie"));
	}

	[Fact]
	public void Crouching_tilts_the_chest_and_standing_brings_it_back()
	{
		Game.Start();
		UI_InGame_Manager ui = UI_InGame_Manager.Instance;
		Transform chest = Game.Find("Player_Zombie/Pivot_Chest").transform;
		Scrollbar slider = Game.Get<Scrollbar>("Crouch_Btn");
		// A slider value of 0.9 tilts the chest to -48 degrees and 0.2 tilts it to 36, so values
		// on either side of the 0.5 middle bend it opposite ways.
		slider.value = 0.9f;
		ui.CrouchBtnFCT();
		Assert.True(chest.rotation == Quaternion.Euler(0, 0, -48));
		Assert.Equal(ui.CrouchBtnHoldSprite, Game.Get<Image>("Crouch_Btn_Handle").sprite);
		slider.value = 0.2f;
		ui.CrouchBtnFCT();
		Assert.True(chest.rotation == Quaternion.Euler(0, 0, 36));
		// StandBtn recentres the slider at 0.5 and restores the handle sprite. The chest
		// straightens gradually: it is still tilted after 0.1 seconds and upright after 0.3 more.
		ui.StandBtnFCT();
		Assert.Equal(0.5f, slider.value);
		Assert.Equal(ui.CrouchBtnSprite, Game.Get<Image>("Crouch_Btn_Handle").sprite);
		Game.Play(0.1f);
		Assert.False(chest.rotation == Quaternion.identity);
		// A value of 0.3 set without calling CrouchBtnFCT is expected back at 0.5 with the player
		// idle.
		slider.value = 0.3f;
		Game.Play(0.3f);
		Assert.True(chest.rotation == Quaternion.identity);
		Assert.Equal("Idle", Player_Manager.Instance.CurrentState);
		Assert.Equal(0.5f, slider.value);
		// The W key moves the slider to 0.2.
		Engine.Press(KeyCode.W);
		Engine.Play();
		Assert.Equal(0.2f, slider.value);
	}

	[Fact]
	public void The_enemy_walks_toward_the_ball_only_inside_its_limits()
	{
		Game.Start();
		Transform enemy = Game.Find("Enemy_Zombie").transform;
		// Game.Put places the ball at an x and y. The enemy settles about half a unit left of the
		// ball but no lower than about -5, so a ball at -5.5 leaves it at -5. A ball at x 3 leaves
		// it where it was.
		Game.Put(-2, 5);
		Game.Play(1);
		Assert.InRange(enemy.position.x, -2.6f, -2.4f);
		Assert.Contains("Walk_Forward", Game.Triggers("Enemy_Zombie"));
		Game.Put(-5.5f, 5);
		Game.Play(2);
		Assert.InRange(enemy.position.x, -5.1f, -4.9f);
		Game.Put(3, 5);
		Game.Play(0.5f);
		Assert.InRange(enemy.position.x, -5.1f, -4.9f);
	}

	// Force, player speed, ball size, time scale, skin and effects shown
	static string Probe()
	{
		string effects = "";
		foreach (string bonus in new[] { "Rage", "Speed", "Invincible" })
		{
			// An effect counts only when both its sprite renderer and its animator are enabled.
			// Names are joined with no separator.
			effects += Game.Get<SpriteRenderer>("Player_Zombie_" + bonus + "_Effect").enabled && Game.Get<Animator>("Player_Zombie_" + bonus + "_Effect").enabled ? bonus : "";
		}
		// Space-separated fields in this order: force, player speed, ball scale x, time scale,
		// left hand skin letter, effects. With no effect the string ends in a space, as in the
		// Mega_Ball row.
		return Game.Ball.GlobalForceHorizontalForceVal + " " + Player_Manager.Instance.MoveSpeedVal + " " + Game.Ball.transform.localScale.x + " " + Time.timeScale + " " + Game.Skin("Player_Zombie/Pivot_Chest/Hinge_L_Arm/Pivot_L_Arm/L_Hand") + " " + effects;
	}

	/// <summary>
	/// Normal values are force 400, speed 3.5, scale 0.5, time scale 1 and skin A. Each row changes
	/// one of them, and Rage, Speed and Invincible also switch the skin to B, C or D.
	/// </summary>
	[Theory]
	[InlineData("Rage", "600 3.5 0.5 1 B Rage")]
	[InlineData("Speed", "400 7 0.5 1 C Speed")]
	[InlineData("Mega_Ball", "400 3.5 0.7 1 A ")]
	[InlineData("Slow_Motion", "400 3.5 0.5 0.5 A ")]
	[InlineData("Invincible", "400 3.5 0.5 1 D Invincible")]
	public void A_bonus_makes_its_change_for_its_time(string bonus, string during)
	{
		Game.Start();
		string before = Probe();
		Player_Manager.Instance.PlayerZombieBonus(bonus);
		Assert.Equal(bonus, Player_Manager.Instance.BonusState);
		// A second bonus requested while one is active must not take over, since the values after
		// 3 seconds still match the first bonus. After 3 + 7.2 seconds everything is back to the
		// before values and the state reads Null.
		Player_Manager.Instance.PlayerZombieBonus("Rage");
		Game.Play(3);
		Assert.Equal(during, Probe());
		Game.Play(7.2f);
		Assert.Equal(before, Probe());
		Assert.Equal("Null", Player_Manager.Instance.BonusState);
	}

	[Fact]
	public void A_bonus_falls_every_twenty_seconds_and_the_ball_takes_it_once_a_zombie_touched_it()
	{
		Game.Start();
		Game.Play(19);
		// Bonuses are untagged and recognized by name. None exists at 19 seconds and exactly one
		// at 20, spawned at height 7.
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), IsBonus);
		Game.Play(1);
		GameObject bonus = GameObject.FindGameObjectsWithTag("Untagged").Single(IsBonus);
		Assert.Equal(7f, bonus.transform.position.y);
		// Entering the bonus before any zombie has touched the ball removes it without granting
		// it.
		Game.Enter(bonus.name);
		Engine.Play();
		Assert.Null(Game.Find(bonus.name));
		Assert.Equal("Null", Player_Manager.Instance.BonusState);
		Game.Play(20.2f);
		bonus = GameObject.FindGameObjectsWithTag("Untagged").Single(IsBonus);
		// After the next spawn, the ball is put at x -3 and hit by the enemy chest. Entering the
		// bonus then sets it as the state, spawns its effect clone and plays its sound on the main
		// camera.
		Game.Put(-3, 5);
		Game.Hit("Enemy_Zombie/Pivot_Chest/Chest");
		Game.Enter(bonus.name);
		Assert.Equal(bonus.name, Player_Manager.Instance.BonusState);
		Assert.NotNull(Game.Find(bonus.name + "_Effect(Clone)"));
		Assert.Contains(bonus.name + "_Sd", Game.Sounds("Main Camera"));
	}

	static bool IsBonus(GameObject gameObject)
	{
		// Exact name match against the five bonus names.
		return System.Array.IndexOf(new[] { "Rage", "Speed", "Mega_Ball", "Slow_Motion", "Invincible" }, gameObject.name) >= 0;
	}
}
