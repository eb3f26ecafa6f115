// Stand-in for Unity's UnityEngine services: time, input, saved settings, Resources, scenes and the device.
// Settings are kept in memory; the device's vibration and quitting are only recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		internal static float time;
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		Space,
		W,
		Escape
	}

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	// The game's assets under their Resources paths, in the order they were added
	public static class Resources
	{
		internal static List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

		public static void Add(string path, Object asset)
		{
			assets.Add(new KeyValuePair<string, Object>(path, asset));
		}

		public static Object Load(string path)
		{
			return Load<Object>(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			foreach (KeyValuePair<string, Object> asset in assets)
			{
				if (asset.Key == path && asset.Value is T found)
				{
					return found;
				}
			}
			return null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			return assets.FindAll(asset => (asset.Key == path || asset.Key.StartsWith(path + "/")) && systemTypeInstance.IsInstanceOfType(asset.Value)).ConvertAll(asset => asset.Value).ToArray();
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Array.ConvertAll(LoadAll(path, typeof(T)), asset => (T)asset);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static bool QuitAsked;

		public static void LoadLevel(int index)
		{
			SceneManagement.SceneManager.LoadScene(index);
		}

		public static void Quit()
		{
			QuitAsked = true;
		}
	}

	public static class Handheld
	{
		public static int Vibrations;

		public static void Vibrate()
		{
			Vibrations++;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// max excluded
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		static Scene activeScene;

		// The current scene's objects go, and the scene of that build index becomes the active one
		public static void LoadScene(int sceneBuildIndex)
		{
			// Here the root objects go at once and no objects of the new scene are made. Unity
			// instead finishes a non-async LoadScene in the next frame and fills the scene with
			// that scene's objects.
			foreach (GameObject gameObject in Engine.scene.FindAll(gameObject => gameObject.transform.parent == null))
			{
				gameObject.Remove();
			}
			activeScene.buildIndex = sceneBuildIndex;
		}

		public static Scene GetActiveScene()
		{
			return activeScene;
		}
	}
}
