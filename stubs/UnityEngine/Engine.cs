// Stand-in for the Unity engine (not Unity's code): physics queries, camera, input, time,
// PlayerPrefs, audio, animator, logging, level loading and Resources, with only the members the
// game's scripts call. Colliders are boxes along the world axes: the only geometry known here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}

	public static class Physics
	{
		/// <summary>The nearest hit on the boxes of active colliders; a ray that starts inside a box does not hit it.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.PositiveInfinity;
			foreach (Collider c in Host.Active<Collider>())
			{
				Num.Vector3 min = c.transform.position + c.center - c.size * 0.5f, max = min + (Num.Vector3)c.size;
				Num.Vector3 o = ray.origin, d = ray.direction;
				float near = 0, far = float.PositiveInfinity;
				int axis = -1;
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0)
					{
						if (o[i] < min[i] || o[i] > max[i])
							far = -1;
						continue;
					}
					float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
					if (t1 > t2)
						(t1, t2) = (t2, t1);
					if (t1 > near)
					{
						near = t1;
						axis = i;
					}
					far = Math.Min(far, t2);
				}
				if (axis < 0 || near > far || near >= best)
					continue;
				best = near;
				Num.Vector3 normal = Num.Vector3.Zero;
				normal[axis] = -Math.Sign(d[axis]);
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, normal = normal };
			}
			return best < float.PositiveInfinity;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int pixelWidth = 1920, pixelHeight = 1080;

		/// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main => Host.Active<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		/// <summary>A perspective ray from the camera through a pixel, (0, 0) at the bottom left.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float t = MathF.Tan(fieldOfView * MathF.PI / 360f);
			Vector3 local = new Vector3((2 * position.x / pixelWidth - 1) * t * pixelWidth / pixelHeight, (2 * position.y / pixelHeight - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public enum KeyCode { Escape }

	/// <summary>Set by the host for one frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<int> buttonsDown = new HashSet<int>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
	}

	public static class Time
	{
		/// <summary>Scaled seconds since the start, the clock of Invoke.</summary>
		internal static float time;
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>No sound device here: playing does nothing.</summary>
		public void Play() { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Loading a level ends the current scene: its objects are destroyed and Host.SceneBuilder
	/// builds the named one. A level's index is its place in the order its name was first loaded.
	/// </summary>
	public static class Application
	{
		internal static readonly List<string> levels = new List<string>();
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel => levels.IndexOf(loadedLevelName);

		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
				levels.Add(name);
			Host.Clear();
			loadedLevelName = name;
			Host.SceneBuilder?.Invoke(name);
		}

		public static void OpenURL(string url)
		{
			Host.OpenedUrl = url;
			Debug.Log("Open URL: " + url);
		}

		public static void Quit()
		{
			Host.QuitRequested = true;
			Debug.Log("Quit");
		}
	}

	/// <summary>A prefab is a blank placeholder file, Resources/&lt;path&gt;.prefab, beside the build.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")) ? new GameObject(path, false) : null;
		}
	}
}
