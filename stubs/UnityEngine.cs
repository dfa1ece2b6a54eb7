// Stand-in for the Unity engine (UnityEngine), which can't run here: just the members that the
// player and its host use. It also stands in for the screen: it prints a line whenever a sprite,
// a texture or a text is set, or an object is put under a parent or destroyed.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of the objects and assets the engine holds.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// Takes a GameObject off its parent.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Transform transform = ((GameObject)obj).transform;
			transform.parentTransform?.children.Remove(transform);
			transform.parentTransform = null;
			Console.WriteLine(obj.name + " destroyed");
		}

		/// <summary>
		/// Clones a GameObject with its components; a renderer's clone shares the sharedMaterial.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			foreach(Component component in ((GameObject)original).components.Where(c => !(c is Transform)))
			{
				Component copy = component.copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string in_name)
		{
			name = in_name;
			transform = AddComponent<Transform>();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Adds a component; a MonoBehaviour is started by the next MonoBehaviour.run().
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour behaviour)
			{
				MonoBehaviour.toStart.Add(behaviour);
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal Component copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value.children.Add(this);
				Console.WriteLine(gameObject.name + " placed under " + value.gameObject.name);
			}
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer
	{
		Sprite shownSprite;

		public Sprite sprite
		{
			get { return shownSprite; }
			set
			{
				shownSprite = value;
				Console.WriteLine(gameObject.name + " sprite = " + (value?.name ?? "none"));
			}
		}
	}

	public class TextMesh : Component
	{
		string shownText;

		public string text
		{
			get { return shownText; }
			set
			{
				shownText = value;
				Console.WriteLine(gameObject.name + " text = \"" + value + "\"");
			}
		}
	}

	public class Material : Object
	{
		Texture shownTexture;

		public Texture mainTexture
		{
			get { return shownTexture; }
			set
			{
				shownTexture = value;
				Console.WriteLine(name + " texture = " + (value?.name ?? "none"));
			}
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public struct Vector3
	{
		public static Vector3 zero { get { return new Vector3(); } }
	}

	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// Loads the files under the Assets/Resources folder by their path without extension.
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// Where the Assets/Resources folder lies; the host sets it.
		/// </summary>
		public static string folder = "Assets/Resources";

		public static Object Load(string path)
		{
			return filesNamed(path).Select(file => load(file, typeof(Texture2D))).FirstOrDefault(asset => asset != null);
		}

		/// <summary>
		/// Each file in a folder, or the file itself.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folderPath = Path.Combine(folder, path);
			string[] files = Directory.Exists(folderPath) ? Directory.GetFiles(folderPath) : filesNamed(path);
			Array.Sort(files);
			return files.Select(file => load(file, typeof(T))).OfType<T>().ToArray();
		}

		static string[] filesNamed(string path)
		{
			string filePath = Path.Combine(folder, path);
			string parent = Path.GetDirectoryName(filePath);
			return Directory.Exists(parent) ? Directory.GetFiles(parent, Path.GetFileName(filePath) + ".*") : new string[0];
		}

		// Images load as the asked Sprite or as a Texture2D, sounds as an AudioClip, named after the file.
		static Object load(string file, Type type)
		{
			string extension = Path.GetExtension(file).ToLowerInvariant();
			Object asset = null;
			if(extension == ".png" || extension == ".jpg")
			{
				asset = type == typeof(Sprite) ? new Sprite() : new Texture2D();
			}
			else if(extension == ".wav" || extension == ".ogg" || extension == ".mp3")
			{
				asset = new AudioClip();
			}
			if(asset != null)
			{
				asset.name = Path.GetFileNameWithoutExtension(file);
			}
			return asset;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float in_seconds)
		{
			seconds = in_seconds;
		}
	}

	/// <summary>
	/// A component with a script: Start once, and coroutines that wait in real time.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal static List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static List<(MonoBehaviour owner, IEnumerator routine, DateTime due)> waiting = new List<(MonoBehaviour, IEnumerator, DateTime)>();

		/// <summary>
		/// Runs the routine to its first yield; a WaitForSeconds resumes it after that many seconds.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				float seconds = (routine.Current as WaitForSeconds)?.seconds ?? 0;
				waiting.Add((this, routine, DateTime.UtcNow.AddSeconds(seconds)));
			}
		}

		public void StopAllCoroutines()
		{
			waiting.RemoveAll(coroutine => coroutine.owner == this);
		}

		/// <summary>
		/// The host's loop: Start for each behaviour not started yet, then the waiting coroutines in
		/// the order they are due, until none is left.
		/// </summary>
		public static void run()
		{
			while(toStart.Count > 0 || waiting.Count > 0)
			{
				if(toStart.Count > 0)
				{
					MonoBehaviour behaviour = toStart[0];
					toStart.RemoveAt(0);
					MethodInfo start = behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					start?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
					continue;
				}
				var next = waiting.MinBy(coroutine => coroutine.due);
				waiting.Remove(next);
				while(DateTime.UtcNow < next.due)
				{
					Thread.Sleep((int)Math.Ceiling((next.due - DateTime.UtcNow).TotalMilliseconds));
				}
				next.owner.StartCoroutine(next.routine);
			}
		}
	}
}
