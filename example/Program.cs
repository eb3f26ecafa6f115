// The example: does Unity's part for one match. It sets what the main menu saves, loads the game level and plays
// its frames; standing in for the physics, every five seconds it hands the ball the contact that scores for the player.
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		string mode = args.Length > 0 ? args[0] : "Football_Deathmatch";
		Engine.Reset();
		PlayerPrefs.SetString("PlayerSettings_GameMode", mode);
		PlayerPrefs.SetString("PlayerSettings_GameDifficulty", args.Length > 1 ? args[1] : "Easy");
		PlayerPrefs.SetString("PlayerSettings_GameRules", args.Length > 2 ? args[2] : "Score");
		PlayerPrefs.SetInt("PlayerSettings_GameParam", args.Length > 3 ? int.Parse(args[3]) : 3);
		PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Skin", "Player_Zombie_A");
		PlayerPrefs.SetInt("PlayerSettings_FirstGame", 1);
		Game_Scene.Load();

		GameObject ball = GameObject.Find("Ball");
		string scoreboard = "0 - 0";
		float time = 0f;
		for (float nextContact = 5f; time < 600f; time += Time.deltaTime)
		{
			Engine.Play();
			if (UI_InGame_Manager.Instance.WinPopUpObj.activeSelf || UI_InGame_Manager.Instance.LoosePopUpObj.activeSelf)
			{
				break;
			}
			if (time >= nextContact)
			{
				nextContact += 5f;
				Score(mode, ball);
			}
			string points = GameObject.Find("Player_Zombie_Points_Txt").GetComponent<TextMesh>().text + " - " + GameObject.Find("Enemy_Zombie_Points_Txt").GetComponent<TextMesh>().text;
			if (points != scoreboard)
			{
				scoreboard = points;
				System.Console.WriteLine("Player " + points + " Enemy    " + GameObject.Find("Game_Param_Txt").GetComponent<Text>().text);
			}
		}

		System.Console.WriteLine("After " + time.ToString("0") + " s of game time:");
		if (UI_InGame_Manager.Instance.WinPopUpObj.activeSelf)
		{
			System.Console.WriteLine("Win popup, coins " + GameObject.Find("Player_Coins_Txt").GetComponent<Text>().text);
		}
		else
		{
			System.Console.WriteLine(UI_InGame_Manager.Instance.LoosePopUpObj.activeSelf ? "Lose popup" : "No popup: the match did not end");
		}
		System.Console.WriteLine("PlayerSettings_PlayerCoins " + PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
	}

	// The contact that scores for the player: the enemy's goal, its basket from above, or the ground on its side
	static void Score(string mode, GameObject ball)
	{
		if (Ball_Manager.Instance.DisableCollisionEndOfGame)
		{
			return;
		}
		if (mode == "Volleyball_Deathmatch")
		{
			ball.transform.position = new Vector3(-3, 1, 0);
			ball.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Ground").GetComponent<Collider2D>()));
			return;
		}
		GameObject trigger = GameObject.Find("Enemy_Zombie_Points_Trigger");
		if (mode == "Basketball_Deathmatch")
		{
			ball.transform.position = trigger.transform.position + Vector3.up;
		}
		ball.SendMessage("OnTriggerEnter2D", trigger.GetComponent<Collider2D>());
	}
}
