// Plain stand-in for the Unity engine (not Unity's code): only the members the game's scripts
// call, so that they build and run under the host (Host.cs). With no scene, it supplies what a
// scene would: AddComponent fills a MonoBehaviour's null public object fields and calls Awake, and
// FindChild / GameObject.Find make a missing object on first look-up.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored, the clone keeps the original's name and no Awake runs on
			// its scripts; Unity appends "(Clone)" to the name and wakes the clone.
			GameObject clone = ((GameObject)original).Clone();
			clone.transform.position = position;
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> Roots = new List<GameObject>();
		private readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject() : this("New Game Object") {}

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Roots.Add(this);
		}

		public bool activeSelf { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
			// scripts.
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
					return (T)component;
			}
			// A missing component is added and returned here, whereas Unity's GetComponent returns
			// null.
			return AddComponent<T>();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				((MonoBehaviour)component).SetUpAsInScene();
			return component;
		}

		internal IEnumerable<Component> Components { get { return components; } }

		/// <summary>The active object of that name; a missing one is made at the root.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject root in Roots.ToList())
			{
				Transform found = root.activeSelf ? root.transform.FindActive(name) : null;
				if (found != null)
					return found.gameObject;
			}
			// An object that is not found is made at the root here, whereas Unity's
			// GameObject.Find returns null.
			return new GameObject(name);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				// A component with no such method is skipped silently; Unity by default logs an
				// error when no component receives the message.
				if (method == null)
					continue;
				ParameterInfo[] parameters = method.GetParameters();
				object[] arguments = null;
				if (parameters.Length == 1)
				{
					Type type = parameters[0].ParameterType;
					arguments = new object[] { value is IConvertible && !type.IsInstanceOfType(value) ? Convert.ChangeType(value, type, CultureInfo.InvariantCulture) : value };
				}
				try
				{
					method.Invoke(behaviour, arguments);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}

		internal GameObject Clone()
		{
			GameObject clone = new GameObject(name);
			clone.activeSelf = activeSelf;
			foreach (Component component in components.Where(c => !(c is Transform)))
				clone.components.Add(component.CloneTo(clone));
			foreach (Transform child in transform.Children.ToList())
				child.gameObject.Clone().transform.parent = clone.transform;
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CloneTo(GameObject owner)
		{
			Component clone = (Component)MemberwiseClone();
			clone.gameObject = owner;
			return clone;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// What the scene would have done: each null public GameObject or component field gets an
		/// inactive object named after the field, AudioClip arrays get blank clips, then Awake.
		/// </summary>
		internal void SetUpAsInScene()
		{
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(this) != null)
					continue;
				if (field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType))
				{
					GameObject made = new GameObject(field.Name);
					made.SetActive(false);
					field.SetValue(this, field.FieldType == typeof(GameObject) ? (object)made : made.AddComponent(field.FieldType));
				}
				else if (field.FieldType == typeof(AudioClip[]))
				{
					AudioClip[] clips = new AudioClip[32];
					for (int i = 0; i < clips.Length; i++)
						clips[i] = new AudioClip { name = field.Name + "_" + i };
					field.SetValue(this, clips);
				}
			}
			MethodInfo awake = GetType().GetMethod("Awake", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (awake != null)
				awake.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();
		private Transform parent_;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// localPosition and position are stored apart and neither follows from the other or from
		/// the parent, so reparenting moves nothing; in Unity one is derived from the other.
		/// </summary>
		public Vector3 localPosition;
		public Vector3 position;

		internal IEnumerable<Transform> Children { get { return children; } }

		public Transform parent
		{
			get { return parent_; }
			set
			{
				if (parent_ != null)
					parent_.children.Remove(this);
				else
					GameObject.Roots.Remove(gameObject);
				parent_ = value;
				if (value != null)
					value.children.Add(this);
				else
					GameObject.Roots.Add(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>The child of that name ("" is this transform); a missing one is made inactive.</summary>
		public Transform FindChild(string name)
		{
			if (name == string.Empty)
				return this;
			// A missing child is made here, inactive, whereas Unity's FindChild returns null.
			Transform found = children.FirstOrDefault(c => c.gameObject.name == name);
			if (found == null)
			{
				GameObject made = new GameObject(name);
				made.SetActive(false);
				made.transform.parent = this;
				found = made.transform;
			}
			return found;
		}

		internal Transform FindActive(string name)
		{
			if (gameObject.name == name)
				return this;
			foreach (Transform child in children.Where(c => c.gameObject.activeSelf))
			{
				Transform found = child.FindActive(name);
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f) {}

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		/// <summary>min inclusive, max exclusive, as Unity's integer Range.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	/// <summary>Kept in PlayerPrefs.json in the working directory; written by Save.</summary>
	public static class PlayerPrefs
	{
		public const string FilePath = "PlayerPrefs.json";
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0f) { return HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? Values[key] : defaultValue; }
		public static void DeleteAll() { Values.Clear(); }

		/// <summary>Forgets what is in memory, so the next read comes from the file.</summary>
		public static void Reload() { values = null; }

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
		}
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum SystemLanguage { English, Japanese, Korean, Chinese, Unknown }

	public static class Application
	{
		public static bool isQuitting { get; internal set; }

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "ko": return SystemLanguage.Korean;
					case "ja": return SystemLanguage.Japanese;
					case "zh": return SystemLanguage.Chinese;
					case "en": return SystemLanguage.English;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>Ends the player: PlayerPrefs are written and the host stops reading input.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			isQuitting = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		/// <summary>The keys pressed in this frame; the host sets and clears them.</summary>
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return KeysDown.Contains(key); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Reads Resources/&lt;path&gt;.json beside the program as a TextAsset.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			// Only TextAsset loads, and only from a .json file; Unity also loads other asset types
			// and other text extensions.
			if (typeof(T) != typeof(TextAsset) || !File.Exists(file))
				return null;
			return (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}

	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>Sign-in stand-in: there is no sign-in service here, so it always refuses.</summary>
	public static class Social
	{
		private class LocalUser : ILocalUser
		{
			public string id { get { return string.Empty; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
		}

		public static readonly ILocalUser localUser = new LocalUser();
	}
}

namespace UnityEngine.UI {}
