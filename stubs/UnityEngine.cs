// Stand-in for the Unity engine API (UnityEngine) that src/ calls: only those members, doing what the
// scripts rely on. Nothing is drawn, heard or simulated; the frame loop and scene loading are in Player.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null counts as false here; Unity also makes a destroyed object false.
		/// </summary>
		public static implicit operator bool (Object exists) => exists != null;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();	// the loaded scene's objects and the kept ones
		internal bool keep;	// kept across scene loads
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		internal GameObject (string name, GameObject parent)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			if (parent)
			{
				transform.parent = parent.transform;
				parent.transform.children.Add(transform);
			}
			all.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();

		/// <summary>
		/// Only the flag changes; unlike Unity, no OnEnable or OnDisable is called on the
		/// components.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public Component AddComponent (Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent (Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent (string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T> () where T : Component => (T)GetComponent(typeof(T));

		public void SendMessage (string methodName) { Send(methodName); }
		public void SendMessage (string methodName, object value) { Send(methodName, value); }

		void Send (string methodName, params object[] args)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var component in components.ToArray())
					received |= MonoBehaviour.Call(component, methodName, args);
			// A missing receiver only prints a line, where Unity's default SendMessage logs an
			// error.
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find (string name) => all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag (string tag) => all.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal static List<(double time, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();

		public void Invoke (string methodName, float time) { invokes.Add((Time.time + time, this, methodName)); }

		// Calls the named method of the component, if it has one taking these arguments, as the engine's messages do.
		internal static bool Call (Component target, string methodName, params object[] args)
		{
			var method = target.GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null)
				return false;
			var parameters = method.GetParameters();
			for (int i = 0; i < args.Length; i++)
				if (!parameters[i].ParameterType.IsInstanceOfType(args[i]))
					args[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
			method.Invoke(target, args);
			return true;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public override string ToString () => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Degrees about z, then x, then y, as the engine orders them.
		public static Quaternion Euler (float x, float y, float z)
		{
			double half = Math.PI / 360;
			double cx = Math.Cos(x * half), sx = Math.Sin(x * half), cy = Math.Cos(y * half), sy = Math.Sin(y * half), cz = Math.Cos(z * half), sz = Math.Sin(z * half);
			return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz), (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		public Vector3 eulerAngles => new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		static float Degrees (double radians) => (float)((radians * 180 / Math.PI + 360) % 360);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field that moving the parent doesn't change, whereas Unity's position is in
		/// world space through the parent chain.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform>();

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => rotation * Vector3.forward;

		public Transform GetChild (int index) => children[index];

		public void LookAt (Transform target)
		{
			Vector3 to = target.position - position;
			eulerAngles = new Vector3((float)(-Math.Atan2(to.y, Math.Sqrt(to.x * to.x + to.z * to.z)) * 180 / Math.PI), (float)(Math.Atan2(to.x, to.z) * 180 / Math.PI), 0);
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing here moves the object by its velocity, as Unity's physics would.
		/// </summary>
		public Vector3 velocity;
		public bool freezeRotation;
	}

	public class Collider : Component {}

	public class Camera : Behaviour {}

	public class Animation : Behaviour
	{
		string played;

		/// <summary>
		/// IsPlaying stays true for the last name played, while in Unity it turns false once a clip
		/// that doesn't loop ends.
		/// </summary>
		public void Play (string animation) { played = animation; }
		public bool IsPlaying (string animation) => played == animation;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool (string name) => bools.TryGetValue(name, out bool value) && value;
		public void SetBool (string name, bool value) { bools[name] = value; }
	}

	public class AudioClip : Object {}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// playOnAwake is never acted on: isPlaying starts false, where Unity starts an assigned
		/// clip when the object awakes.
		/// </summary>
		public bool playOnAwake = true, loop;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, while Unity clears it when a clip that doesn't loop
		/// ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class Time
	{
		internal static double time;	// game time, for Invoke
		internal const float frame = 0.1f;
		public static float timeScale = 1;
		public static float deltaTime => frame * timeScale;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static void LoadLevel (string name) { levelToLoad = name; }
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public class HideInInspector : Attribute {}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}
