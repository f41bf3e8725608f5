// The host's part (not part of Unity's API): what Unity's player does around the scripts. It
// holds the scene, runs frames (Awake, Start, Update, then the Invokes that fell due), sets input
// for one frame and records what Application would do outside the game. The start and the tests
// share it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Host
	{
		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invocations = new List<Invocation>();

		/// <summary>Builds the objects of the named scene when a level loads.</summary>
		public static Action<string> SceneBuilder;
		public static string OpenedUrl { get; internal set; }
		public static bool QuitRequested { get; internal set; }

		/// <summary>A clean start: no scene, no PlayerPrefs, time scale 1, ads not initialised.</summary>
		public static void Reset()
		{
			Clear();
			PlayerPrefs.ints.Clear();
			Application.levels.Clear();
			Application.loadedLevelName = null;
			Time.time = 0;
			Time.timeScale = 1;
			Advertisement.Reset();
			GoogleMobileAdsDemoScript.interstitialsShown = 0;
			OpenedUrl = null;
			QuitRequested = false;
			SceneBuilder = null;
		}

		internal static void Clear()
		{
			foreach (GameObject o in objects.ToList())
				Object.Destroy(o);
			invocations.Clear();
		}

		/// <summary>The components of type T on objects active in the hierarchy.</summary>
		internal static IEnumerable<T> Active<T>()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
		{
			invocations.Add(new Invocation { target = target, method = method, due = Time.time + delay, repeat = repeat });
		}

		/// <summary>The key is down for the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }

		/// <summary>The left mouse button goes down at this screen point in the next frame.</summary>
		public static void Click(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.buttonsDown.Add(0);
		}

		/// <summary>
		/// One frame of the given seconds. Awake runs in the first frame a component's object is
		/// active (fields are wired after AddComponent, as a scene load does), Start before its first
		/// Update; Invoke delays run on scaled time.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Each(b => !b.awoken, b => { b.awoken = true; b.Call("Awake"); });
			Each(b => !b.started && b.enabled, b => { b.started = true; b.Call("Start"); });
			Each(b => b.enabled, b => b.Call("Update"));
			while (true)
			{
				invocations.RemoveAll(i => !i.target);
				Invocation next = invocations.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault();
				if (next == null)
					break;
				if (next.repeat > 0)
					next.due += next.repeat;
				else
					invocations.Remove(next);
				next.target.Call(next.method);
			}
			Input.keysDown.Clear();
			Input.buttonsDown.Clear();
		}

		static void Each(Func<MonoBehaviour, bool> due, Action<MonoBehaviour> call)
		{
			foreach (MonoBehaviour b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
				if (b && b.gameObject.activeInHierarchy && due(b))
					call(b);
		}
	}
}
