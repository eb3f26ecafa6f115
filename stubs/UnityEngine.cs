// Stand-in for Unity's UnityEngine: the scene, its objects and components, and the frame loop.
// Unity itself does not run here; Engine is this stand-in's own handle for whoever plays Unity's part
// (plays the frames, presses keys, makes prefab assets). Only what the game's scripts call is kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			// Only a null reference counts as false here; in Unity a destroyed object also tests
			// false, but an object removed here still tests true.
			return (object)obj != null;
		}

		// A deep copy at the root of the scene, named "<name>(Clone)", active or not as the original is
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return copy;
		}

		// The object leaves the scene at the end of the frame once t seconds of game time have passed
		public static void Destroy(Object obj, float t = 0f)
		{
			// Only a GameObject is destroyed here, and any other object passed in is ignored,
			// unlike Unity, which also destroys components and assets.
			if (obj is GameObject gameObject)
			{
				Engine.doomed.Add(new KeyValuePair<GameObject, float>(gameObject, Time.time + t));
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		bool self = true;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			this.inScene = inScene;
			if (inScene)
			{
				Engine.scene.Add(this);
			}
		}

		public bool activeSelf
		{
			get { return self; }
		}

		public bool active
		{
			get { return activeInHierarchy; }
		}

		internal bool activeInHierarchy
		{
			get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			self = value;
			Wake();
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			Wake();
			return component;
		}

		// Calls the method on each of the object's MonoBehaviours, as Unity does for animation events and contacts
		public void SendMessage(string methodName, object value = null)
		{
			// A missing method is skipped silently here, while Unity's SendMessage by default logs
			// an error when no receiver has the method.
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour)
				{
					Engine.Call(behaviour, methodName, value);
				}
			}
		}

		// Only objects active in the scene; a name with '/' matches the end of the hierarchy path
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Engine.scene)
			{
				if ((name.Contains("/") ? ("/" + gameObject.Path()).EndsWith("/" + name) : gameObject.name == name) && gameObject.activeInHierarchy)
				{
					return gameObject;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An unknown tag yields an empty array here, unlike Unity, which throws for a tag that
			// is not defined.
			return Engine.scene.FindAll(gameObject => gameObject.tag == tag && gameObject.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		string Path()
		{
			return transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add(behaviour);
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name, true);
			copy.tag = tag;
			copy.layer = layer;
			copy.self = self;
			copy.transform.Attach(parent);
			copy.transform.local = transform.local;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
			{
				if (component != transform)
				{
					copy.Attach(component.Clone());
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		// Awake for the behaviours that are now active in the scene and haven't had it
		internal void Wake()
		{
			if (!inScene || !activeInHierarchy)
			{
				return;
			}
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour && !behaviour.awoken)
				{
					behaviour.awoken = true;
					Engine.Call(behaviour, "Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Wake();
			}
		}

		internal void Remove()
		{
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Remove();
			}
			// No OnDisable or OnDestroy is called here, unlike Unity when an object is destroyed
			// or its scene is unloaded.
			inScene = false;
			Engine.scene.Remove(this);
			Engine.behaviours.RemoveAll(behaviour => behaviour.gameObject == this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// A child's position follows its parent's; rotation and scale are the object's own
	public class Transform : Component
	{
		internal Vector3 local;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Attach(value);
				position = world;
			}
		}

		internal void Attach(Transform value)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<Routine> routines = new List<Routine>();

		public void StartCoroutine(string methodName, object value = null)
		{
			Run((IEnumerator)Engine.Call(this, methodName, value));
		}

		public void StopAllCoroutines()
		{
			routines.Clear();
		}

		internal void Run(IEnumerator body)
		{
			Routine routine = new Routine { body = body };
			routines.Add(routine);
			Step(routine);
		}

		// Runs the coroutine to its next yield; WaitForSeconds waits that much scaled game time
		internal void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = wait == null ? float.MinValue : Time.time + wait.seconds;
		}

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.awoken = false;
			copy.started = false;
			copy.routines = new List<Routine>();
			return copy;
		}
	}

	internal class Routine
	{
		public IEnumerator body;
		public float resumeAt;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		// Plays one frame: bodies move, then Start, Update, coroutines and LateUpdate, then destroyed objects go
		public static void Play(float seconds = 1f / 60f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down = pressed;
			pressed = new HashSet<KeyCode>();
			foreach (GameObject gameObject in scene.ToArray())
			{
				Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
				if (body != null && !body.isKinematic && gameObject.activeInHierarchy)
				{
					// Only velocity moves a body here, and gravityScale, mass and angularVelocity
					// are ignored, while Unity's physics also applies gravity to dynamic bodies
					// and turns them.
					gameObject.transform.position += (Vector3)body.velocity * Time.deltaTime;
				}
			}
			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour behaviour in all)
			{
				if (Live(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					if (Call(behaviour, "Start") is IEnumerator body)
					{
						behaviour.Run(body);
					}
				}
			}
			foreach (MonoBehaviour behaviour in all)
			{
				if (Live(behaviour))
				{
					Call(behaviour, "Update");
				}
			}
			foreach (MonoBehaviour behaviour in all)
			{
				foreach (Routine routine in behaviour.routines.ToArray())
				{
					if (behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy && behaviour.routines.Contains(routine) && Time.time >= routine.resumeAt)
					{
						behaviour.Step(routine);
					}
				}
			}
			foreach (MonoBehaviour behaviour in all)
			{
				if (Live(behaviour))
				{
					Call(behaviour, "LateUpdate");
				}
			}
			foreach (KeyValuePair<GameObject, float> entry in doomed.ToArray())
			{
				if (Time.time >= entry.Value)
				{
					doomed.Remove(entry);
					entry.Key.transform.Attach(null);
					entry.Key.Remove();
				}
			}
			Input.down.Clear();
		}

		// Presses a key: Input.GetKeyDown answers true during the next frame
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		// A prefab asset: outside the scene, for Instantiate and Resources
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		// Unity started anew: no scene objects, assets or saved settings, time at zero
		public static void Reset()
		{
			SceneManagement.SceneManager.LoadScene(0);
			behaviours.Clear();
			doomed.Clear();
			pressed.Clear();
			PlayerPrefs.values.Clear();
			Resources.assets.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.acceleration = Vector3.zero;
			Application.QuitAsked = false;
			Handheld.Vibrations = 0;
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;
		}

		internal static object Call(MonoBehaviour behaviour, string name, object value = null)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(behaviour.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				methods[key] = method = key.Key.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method == null)
			{
				return null;
			}
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			// An exception from a script method propagates out of Play here, unlike Unity, which
			// logs it and goes on with the other scripts.
			return method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}
