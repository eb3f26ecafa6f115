/*
 * Exercises Ball_Manager's contact handling through the Game helpers. Each test loads or starts a
 * fresh level, places the ball, and sends it a collision or animation-event message. It then reads
 * the ball's velocity, the animator triggers and sounds the stubs record, and which parts stay
 * shown. Game.Start has already played five seconds, so the ball is in play. Tests that must
 * change a setting first call Game.Load, set PlayerPrefs, and only then play. Here the spikes are
 * turned on by sending the SpikesDeployState message.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Ball_Manager's contacts: props, spikes, brains, armor and body parts
public class Ball_Contact_Tests
{
	/// <summary>
	/// Full path from the player zombie's root down to its left arm, so GameObject.Find reaches
	/// this one arm and not another object of that name.
	/// </summary>
	const string PlayerArm = "Player_Zombie/Pivot_Chest/Hinge_L_Arm/Pivot_L_Arm/L_Arm";

	/// <summary>
	/// Sends the animation event name straight to the ball, since the stub animator only records
	/// triggers and never fires events. The test at 597 shows that each call flips SpikesDeployed,
	/// so one call leaves the spikes out.
	/// </summary>
	static void DeploySpikes()
	{
		Game.Ball.gameObject.SendMessage("SpikesDeployState");
	}

	/// <summary>
	/// Each row gives the mode, the two prop objects whose animators should get the trigger, the
	/// trigger and the sound. In the volleyball row both columns name the net's one object, so both
	/// Contains checks read the same animator.
	/// </summary>
	[Theory]
	[InlineData("Football_Deathmatch", "Player_Football_Cage_Forground", "Player_Football_Cage_Background", "Impact", "Props_Impact_A_Sd")]
	[InlineData("Basketball_Deathmatch", "Player_Basketball_Panel_Forground", "Player_Basketball_Panel_Background", "Bounce", "Props_Impact_B_Sd")]
	[InlineData("Volleyball_Deathmatch", "Volleyball_Net_Forground", "Volleyball_Net_Forground", "Stretch_Right", "Props_Impact_C_Sd")]
	public void The_ball_on_props_plays_the_mode_s_props_animation_and_sound(string mode, string forground, string background, string trigger, string sound)
	{
		Game.Start(mode);
		Game.Put(5, 8);
		Game.Hit("Player_Props");
		Assert.Contains(trigger, Game.Triggers(forground));
		Assert.Contains(trigger, Game.Triggers(background));
		// Equal, not Contains: the props contact must be the only sound the ball has played since
		// the level loaded.
		Assert.Equal(new[] { sound }, Game.Sounds("Ball"));
	}

	[Fact]
	public void The_nightmare_cages_push_the_ball_away()
	{
		Game.Start("Football_Deathmatch", "Easy", "Nightmare");
		// Push zeroes the velocity before the contact, so each result is only the cage's push:
		// (-5, 5) on the enemy cage gives 8 5, and the mirrored (5, 5) on the player cage gives -8
		// 5.
		Assert.Equal("8 5", Game.Push(-5, 5, "Football_Cage_Nightmare_A_Enemy"));
		Assert.Equal("-8 5", Game.Push(5, 5, "Football_Cage_Nightmare_A_Player"));
		// Each cage contact plays two sounds in this order, the props impact and then the bounce.
		Assert.Equal(new[] { "Props_Impact_A_Sd", "Ball_Bounce_A_Sd", "Props_Impact_A_Sd", "Ball_Bounce_A_Sd" }, Game.Sounds("Ball"));
	}

	[Fact]
	public void Spikes_are_asked_for_every_five_seconds_and_the_animation_event_toggles_them()
	{
		// Load rather than Start, so the time counts from the level's first frame. Game.Play runs
		// 60 frames per second played.
		Game.Load();
		Game.Play(4.9f);
		Assert.DoesNotContain("Deploy_Spikes", Game.Triggers("Ball"));
		// 4.9 s then 5.2 s more gives 10.1 s in all. That is past two five-second marks, hence two
		// Deploy_Spikes triggers.
		Game.Play(5.2f);
		Assert.Equal(2, Game.Triggers("Ball").Count(trigger => trigger == "Deploy_Spikes"));
		DeploySpikes();
		Assert.True(Game.Ball.SpikesDeployed);
		DeploySpikes();
		Assert.False(Game.Ball.SpikesDeployed);
	}

	[Fact]
	public void Without_spikes_a_brain_bounces_the_ball_by_the_slider_or_weakened_by_rage()
	{
		Game.Start();
		// With spikes off, the brain at (4, 6) bounces the ball to 8 7.4 and makes the player the
		// last kicker.
		Assert.Equal("8 7.4", Game.Push(4, 6, "Brain_Player_Zombie"));
		Assert.Equal("Player_Zombie", Game.Ball.LastBallKicker);
		Game.Get<Scrollbar>("Crouch_Btn").value = 1;
		// The crouch slider at 1 raises only x, from 8 to 12; y stays 7.4.
		Assert.Equal("12 7.4", Game.Push(4, 6, "Brain_Player_Zombie"));
		Player_Manager.Instance.PlayerZombieBonus("Rage");
		// With the player's Rage bonus on, the enemy brain sends the ball at x -12 with y 3.4, 4
		// less than the 7.4 above. None of these bounces scores.
		Assert.Equal("-12 3.4", Game.Push(-4.5f, 6, "Brain_Enemy_Zombie"));
		Assert.Equal("Enemy_Zombie", Game.Ball.LastBallKicker);
		Assert.Equal("0-0", Game.Points());
	}

	[Fact]
	public void With_spikes_a_brain_hit_sends_the_head_off_scores_for_the_other_side_and_both_come_back()
	{
		Game.Start();
		DeploySpikes();
		Game.Put(4, 6);
		Game.Hit("Brain_Player_Zombie");
		// A spiked hit on the player's own brain gives the enemy one point, counted in
		// EnemyZombiePoints_1.
		Assert.Equal("0-1", Game.Points());
		Assert.Equal(1, Game_Manager.EnemyZombiePoints_1);
		// The head leaves the player's hierarchy and flies as a clone, its hinge off. After 1.1 s
		// it has risen above y 10 and stays left of x 3.
		Assert.Null(Game.Find("Player_Zombie/Pivot_Chest/Hinge_Head"));
		GameObject head = Game.Find("Hinge_Head_Clone");
		Assert.False(head.GetComponent<HingeJoint2D>().enabled);
		Game.Play(1.1f);
		Assert.True(head.transform.position.y > 10 && head.transform.position.x < 3);
		Assert.NotNull(Game.Find("Headshot_A(Clone)"));
		Assert.Contains("Headshot_A_Sd", Game.Sounds("Ball"));
		// While the head is off, the ball ignores contacts; Program.Score also checks this flag.
		// At 4.4 s in all the clone is gone, the brain shows again and the ball waits at (-3.6,
		// 10).
		Assert.True(Game.Ball.DisableCollisionEndOfGame);
		Game.Play(3.3f);
		Assert.Null(Game.Find("Hinge_Head_Clone"));
		Assert.True(Game.Get<SpriteRenderer>("Player_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head/Brain_Player_Zombie").enabled);
		Assert.Equal(new Vector3(-3.6f, 10, 0), Game.Ball.transform.position);
		Assert.False(Game.Ball.DisableCollisionEndOfGame);
	}

	[Fact]
	public void Armor_rings_by_its_material_and_pushes_the_ball_at_most_once_a_quarter_second()
	{
		Game.Start();
		string enemyHead = "Enemy_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head/";
		// The second push comes before a quarter second has passed, so it gives 0 0 and plays no
		// sound. The 0.3 s waits let the next pieces push.
		Assert.Equal("12 7.4", Game.Push(-3, 6, enemyHead + "Brain_Protection_A"));
		Assert.Equal("0 0", Game.Push(-3, 6, enemyHead + "Brain_Protection_A"));
		Game.Play(0.3f);
		Assert.Equal("12 7.5", Game.Push(-3, 1, "Enemy_Zombie/L_R_Foot_Protection_B"));
		Game.Play(0.3f);
		// Three pieces, three materials: the brain protection rings C, the foot protection A and
		// the chest B. The chest at (-4, 4) sends the ball back at -8 5.
		Assert.Equal("-8 5", Game.Push(-4, 4, "Enemy_Zombie/Pivot_Chest/Chest_Protection_A"));
		Assert.Equal(new[] { "Armor_Material_C_Sd", "Armor_Material_A_Sd", "Armor_Material_B_Sd" }, Game.Sounds("Ball"));
		Assert.NotNull(Game.Find("Impact_A(Clone)"));
		Assert.NotNull(Game.Find("Impact_B(Clone)"));
		Assert.NotNull(Game.Find("Impact_C(Clone)"));
		Assert.Equal("Enemy_Zombie", Game.Ball.LastBallKicker);
	}

	[Fact]
	public void Armor_breaks_once_the_spiked_hits_reach_its_durability()
	{
		Game.Load();
		// Set after Load and before any frame plays, so the level puts this armor on the player's
		// head as it starts.
		PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Brain", "Brain_Protection_A");
		Game.Play(5);
		string piece = "Player_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head/Brain_Protection_A";
		Game.Put(4, 6);
		Game.Hit(piece);
		// Invincible is given before the spiked hits, and each hit is at least 0.3 s after the
		// last so it counts.
		DeploySpikes();
		Player_Manager.Instance.PlayerZombieBonus("Invincible");
		Game.Play(0.3f);
		Game.Hit(piece);
		Game.Play(10);
		for (int hit = 1; hit <= 2; hit++)
		{
			Game.Hit(piece);
			Game.Play(0.3f);
		}
		// Game.Shown still lists the piece after these hits.
		Assert.Equal("Brain_Protection_A", Game.Shown("Armor_Player"));
		Game.Hit(piece);
		// One frame runs Armor_Manager.Update. Once ImpactCounter reaches the Brain_Protection_A
		// durability, it turns off the renderer and collider, so Shown then gives an empty string.
		Engine.Play();
		Assert.Equal("", Game.Shown("Armor_Player"));
		Assert.False(Game.Get<SpriteRenderer>(piece).enabled);
	}

	[Fact]
	public void A_spiked_hit_takes_the_part_off_and_drops_it_in_the_current_skin_for_two_seconds()
	{
		Game.Load();
		// The skin is chosen before play, so the fallen arm must take its sprite from sheet C and
		// not from the default Player_Zombie_A.
		PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Skin", "Player_Zombie_C");
		Game.Play(5);
		DeploySpikes();
		Game.Put(4, 3);
		Game.Hit(PlayerArm);
		Assert.False(Game.Get<SpriteRenderer>(PlayerArm).enabled);
		Assert.False(Game.Get<Collider2D>(PlayerArm).enabled);
		// The loose copy keeps the name L_Arm and is untagged, which tells it apart from the arm
		// still on the body, now hidden and without its collider.
		GameObject fallen = GameObject.FindGameObjectsWithTag("Untagged").Single(gameObject => gameObject.name == "L_Arm");
		Assert.Equal(Resources.LoadAll<Sprite>("__Sprites/Zombies_Body/Player_Zombie_C").Single(sprite => sprite.name == "L_Arm"), fallen.GetComponent<SpriteRenderer>().sprite);
		Assert.NotNull(fallen.GetComponent<Rigidbody2D>());
		Assert.NotNull(Game.Find("Blood_Spash_A(Clone)"));
		Assert.NotNull(Game.Find("Impact_A(Clone)"));
		Assert.Contains("Player_Zombie_Pain_A_Sd", Game.Sounds("Player_Zombie"));
		// Single: the ball plays exactly one spike sound, one of B, C or D, picked at random.
		Assert.Matches("Ball_Spikes_Impact_[BCD]_Sd", Game.Sounds("Ball").Single());
		// The copy is still there at 1.9 s and gone by 2.1 s, so it lasts about two seconds.
		Game.Play(1.9f);
		Assert.Contains(fallen, GameObject.FindGameObjectsWithTag("Untagged"));
		Game.Play(0.2f);
		Assert.DoesNotContain(fallen, GameObject.FindGameObjectsWithTag("Untagged"));
	}

	[Fact]
	public void A_spiked_hit_on_the_eye_or_the_head_uncovers_the_jaw_and_the_brain()
	{
		Game.Start();
		DeploySpikes();
		Game.Put(4, 5);
		// An eye hit hides the eyeball and turns on the upper jaw's collider.
		Game.Hit("L_Eye");
		Assert.False(Game.Get<SpriteRenderer>("Eyeball_Player_Zombie").enabled);
		Assert.True(Game.Get<Collider2D>("Upper_Jaw_Player_Zombie").enabled);
		Game.Play(0.3f);
		// The brain's collider is off while Front_Head covers it. A hit on Front_Head hides that
		// sprite and turns the brain's collider on.
		Assert.False(Game.Get<Collider2D>("Brain_Player_Zombie").enabled);
		Game.Hit("Brain_Player_Zombie/Front_Head");
		Assert.True(Game.Get<Collider2D>("Brain_Player_Zombie").enabled);
		Assert.False(Game.Get<SpriteRenderer>("Brain_Player_Zombie/Front_Head").enabled);
	}

	[Fact]
	public void Without_spikes_or_on_the_invincible_player_a_part_only_bounces_the_ball()
	{
		Game.Start();
		// Without spikes the arm only bounces the ball, from (4, 3) to 4 5, and vibrates once. The
		// count must start at zero for this check.
		Assert.Equal("4 5", Game.Push(4, 3, PlayerArm));
		Assert.True(Game.Get<SpriteRenderer>(PlayerArm).enabled);
		Assert.Equal(1, Handheld.Vibrations);
		Game.Play(0.3f);
		DeploySpikes();
		Player_Manager.Instance.PlayerZombieBonus("Invincible");
		// Spiked but invincible: no push, the arm stays, and this second contact adds no sound to
		// the one from the first.
		Assert.Equal("0 0", Game.Push(4, 3, PlayerArm));
		Assert.True(Game.Get<SpriteRenderer>(PlayerArm).enabled);
		Assert.Single(Game.Sounds("Ball"));
	}
}
