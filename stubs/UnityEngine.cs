// Stand-in for the Unity engine, which no registry serves: only the members that the game scripts
// and the host's part call, doing plainly what Unity does with them. Host plays Unity's player loop
// (frames in real time, Start, Update, coroutines, OnGUI) and the player's input; nothing is drawn,
// and sound is a line printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Copies a game object and its components; references inside it point at the copies.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			// Only this object and its own components are copied, not its children, unlike Unity,
			// which copies the whole hierarchy; a component passed in throws on this cast, where
			// Unity copies its game object.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.activeSelf = source.activeSelf;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			Dictionary<object, object> copies = new Dictionary<object, object> { { source, copy }, { source.transform, copy.transform } };
			foreach (Component component in source.components.Skip(1))
				copies[component] = copy.Attach((Component)component.MemberwiseClone());
			foreach (Component component in copy.components.Skip(1))
			{
				for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(component);
						if (value != null && copies.ContainsKey(value))
							field.SetValue(component, copies[value]);
					}
				}
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Removal is immediate, where Unity waits for the end of the frame; a destroyed object
			// here does not compare equal to null as it does in Unity, and behaviours on child
			// objects keep running.
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				gameObject.transform.parent = null;
				Host.Behaviours.RemoveAll(b => b.gameObject == gameObject);
				return;
			}
			((Component)obj).gameObject.components.Remove((Component)obj);
			Host.Behaviours.Remove(obj as MonoBehaviour);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake runs even on an inactive object, unlike Unity, which waits until the object is
			// active.
			T component = (T)Attach(new T());
			Host.Send(component, "Awake");
			return component;
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Host.Behaviours.Add((MonoBehaviour)component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public int childCount { get { return children.Count; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)GetType().GetMethod(methodName).Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Host.Coroutines.RemoveAll(c => c.Owner == this && c.Name == methodName);
		}

		private Coroutine StartCoroutine(IEnumerator routine, string name)
		{
			Coroutine coroutine = new Coroutine { Owner = this, Name = name, Routine = routine };
			Host.Coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour Owner;
		internal string Name;
		internal IEnumerator Routine;
		internal float WakeAt;

		/// <summary>
		/// Runs the routine to its next yield: a WaitForSeconds wakes it that much later, anything else next frame.
		/// </summary>
		internal void Step()
		{
			if (!Routine.MoveNext())
			{
				Host.Coroutines.Remove(this);
				return;
			}
			// Only WaitForSeconds delays; a nested coroutine or any other yield instruction
			// resumes next frame, unlike Unity, which waits until it is done.
			WaitForSeconds wait = Routine.Current as WaitForSeconds;
			WakeAt = Time.time + (wait != null ? wait.seconds : 0f);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The host's part: runs the scene frame by frame in real time, about 60 a second, and presses the player's buttons.
	/// </summary>
	public static class Host
	{
		internal static List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> Coroutines = new List<Coroutine>();
		internal static Stopwatch Clock = Stopwatch.StartNew();
		internal static string Pressed;
		private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/// <summary>
		/// Makes the next GUILayout.Button with this label return true.
		/// </summary>
		public static void Press(string label)
		{
			Pressed = label;
		}

		/// <summary>
		/// Each frame: Start once on each new behaviour of an active object, then Update, the coroutines whose wait is over, then OnGUI.
		/// </summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end)
			{
				List<MonoBehaviour> active = Behaviours.FindAll(b => b.gameObject.activeInHierarchy);
				foreach (MonoBehaviour behaviour in active)
				{
					if (started.Add(behaviour))
						Send(behaviour, "Start");
				}
				foreach (MonoBehaviour behaviour in active)
					Send(behaviour, "Update");
				foreach (Coroutine coroutine in Coroutines.ToArray())
				{
					// A coroutine of an inactive object only pauses and resumes once the object is
					// active again, unlike Unity, where deactivating the object stops its
					// coroutines.
					if (active.Contains(coroutine.Owner) && Coroutines.Contains(coroutine) && Time.time >= coroutine.WakeAt)
						coroutine.Step();
				}
				foreach (MonoBehaviour behaviour in active)
					Send(behaviour, "OnGUI");
				Thread.Sleep(16);
			}
		}

		internal static void Send(object target, string method)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(target, null);
		}
	}

	public static class Time
	{
		/// <summary>
		/// The clock is read on each call, so the value moves within a frame, unlike Unity's
		/// Time.time, which holds the time at the frame's start.
		/// </summary>
		public static float time { get { return (float)Host.Clock.Elapsed.TotalSeconds; } }
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
	}

	public class Material
	{
		public Texture2D mainTexture { get; set; }

		/// <summary>
		/// Shader values only change what is drawn, and nothing is drawn here.
		/// </summary>
		public void SetFloat(string name, float value)
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public class Mesh
	{
		public Vector2[] uv { get; set; }
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; }
		public int priority { get; set; }
		public bool loop { get; set; }

		public void Play()
		{
			Console.WriteLine("Audio: " + clip.name + (loop ? " looping" : " playing"));
		}

		public void Stop()
		{
			Console.WriteLine("Audio: " + clip.name + " stopped");
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Loads Resources/path.wav beside the program as an AudioClip; null where there is none.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			if (!File.Exists(file))
				return null;
			byte[] bytes = File.ReadAllBytes(file);
			return new AudioClip { name = Path.GetFileName(path), length = (bytes.Length - 44) / (float)BitConverter.ToInt32(bytes, 28) };
		}
	}

	/// <summary>
	/// Reads a file: or http: URL at once; where it can't be read, error says why and texture is a "?" placeholder.
	/// </summary>
	public class WWW : IDisposable
	{
		public Texture2D texture { get; private set; }
		public string error { get; private set; }

		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("file:"))
					File.ReadAllBytes(new Uri(url).LocalPath);
				else
					new HttpClient().GetByteArrayAsync(url).Wait();
				texture = new Texture2D { name = url };
			}
			catch (Exception e)
			{
				error = e.Message;
				texture = new Texture2D { name = "?" };
			}
		}

		public void Dispose()
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			if (Host.Pressed != text)
				return false;
			Host.Pressed = null;
			return true;
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed height, unlike Unity, which gives the height of the actual screen.
		/// </summary>
		public static int height { get { return 1080; } }
	}
}
