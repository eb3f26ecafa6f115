using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using UnityEngine;

// The game level loaded as the main menu leaves it, played and touched as Unity does
static class Game
{
	// Settings saved and the scene loaded; nothing played yet, so more settings may follow
	public static void Load(string mode = "Football_Deathmatch", string difficulty = "Easy", string rules = "Score", int param = 3, int firstGame = 1)
	{
		Engine.Reset();
		// Each load starts signed out; a test that wants a profile sets one after Load, before the
		// first frame.
		FB.Profile = null;
		PlayerPrefs.SetString("PlayerSettings_GameMode", mode);
		PlayerPrefs.SetString("PlayerSettings_GameDifficulty", difficulty);
		PlayerPrefs.SetString("PlayerSettings_GameRules", rules);
		PlayerPrefs.SetInt("PlayerSettings_GameParam", param);
		// Skin A is the baseline that Skin() and the bonus probe read; tests that want another
		// skin set it after Load.
		PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Skin", "Player_Zombie_A");
		PlayerPrefs.SetInt("PlayerSettings_FirstGame", firstGame);
		Game_Scene.Load();
	}

	// Loaded and played past the countdown: the ball is in play
	public static void Start(string mode = "Football_Deathmatch", string difficulty = "Easy", string rules = "Score", int param = 3)
	{
		Load(mode, difficulty, rules, param);
		Play(5);
	}

	public static void Play(float seconds)
	{
		// 60 frames a second: Play(5) runs 300 frames, Play(0.25f) runs 15, and Play(0) runs none.
		for (int frame = 0; frame < seconds * 60; frame++)
		{
			Engine.Play();
		}
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static Ball_Manager Ball
	{
		get { return Ball_Manager.Instance; }
	}

	public static void Put(float x, float y)
	{
		Ball.transform.position = new Vector3(x, y, 0);
	}

	// The ball meets a collider, or enters a trigger
	public static void Hit(string name)
	{
		Ball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Get<Collider2D>(name)));
	}

	// The push that one contact gives the ball at (x, y)
	public static string Push(float x, float y, string name)
	{
		Put(x, y);
		Rigidbody2D body = Get<Rigidbody2D>("Ball");
		// Zeroing first makes the result the push of this one contact; "0 0" means the contact
		// gave none.
		body.velocity = Vector2.zero;
		Hit(name);
		// "0.##" drops trailing zeros: 8 reads "8" and 7.40 reads "7.4".
		return body.velocity.x.ToString("0.##") + " " + body.velocity.y.ToString("0.##");
	}

	public static void Enter(string name)
	{
		Ball.gameObject.SendMessage("OnTriggerEnter2D", Get<Collider2D>(name));
	}

	public static List<string> Triggers(string name)
	{
		return Get<Animator>(name).Triggers;
	}

	public static List<string> Sounds(string name)
	{
		return Get<AudioSource>(name).Played.ConvertAll(clip => clip.name);
	}

	public static string Points()
	{
		return Game_Manager.PlayerZombiePoints + "-" + Game_Manager.EnemyZombiePoints;
	}

	// Names of the visible pieces among those with that tag
	public static string Shown(string tag)
	{
		// A piece counts only when both its sprite and its collider are on, so every tagged piece
		// needs both components.
		return string.Join(" ", GameObject.FindGameObjectsWithTag(tag).Where(piece => piece.GetComponent<SpriteRenderer>().enabled && piece.GetComponent<Collider2D>().enabled).Select(piece => piece.name));
	}

	// The skin sheet that a body part's sprite comes from
	public static string Skin(string part)
	{
		Sprite sprite = Get<SpriteRenderer>(part).sprite;
		// First throws when none of the four sheets holds the sprite.
		return "ABCD".First(letter => Resources.LoadAll<Sprite>("__Sprites/Zombies_Body/Player_Zombie_" + letter).Contains(sprite)).ToString();
	}
}
