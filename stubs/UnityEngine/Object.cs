// Stand-in for the Unity engine (not Unity's code): the object model the game's scripts use,
// GameObject, Component, Behaviour, MonoBehaviour and Transform, with only the members they call.
// The scene is Host's list of objects; Host runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>False for null and for a destroyed object, as Unity's bool test.</summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		/// <summary>A copy of a GameObject (a blank prefab here), named "&lt;name&gt;(Clone)", active, in the scene.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			return new GameObject(source.name + "(Clone)") { tag = source.tag };
		}

		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			foreach (GameObject o in go.Tree().ToList())
			{
				o.destroyed = true;
				o.components.ForEach(x => x.destroyed = true);
				Host.objects.Remove(o);
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.Active<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;

		public GameObject(string name) : this(name, true) { }

		/// <summary>An asset (a loaded prefab) is not in the scene.</summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				Host.objects.Add(this);
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
		}

		public void SetActive(bool value) { activeSelf = value; }
		public bool CompareTag(string tag) { return this.tag == tag; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method of that name, public or private, on each MonoBehaviour here.</summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= b.Call(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Only objects active in the hierarchy are found.</summary>
		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the method after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, time, repeatRate); }
		public static void print(object message) { Debug.Log(message); }

		internal bool Call(string methodName, object value = null)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return true;
		}
	}

	/// <summary>Position and rotation relative to the parent; scale is not modelled.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPosition;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		/// <summary>Keeps the world pose; null detaches.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>A direct child by name, active or not.</summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }

		/// <summary>Degrees about the object's own axes.</summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(Rad(eulers.y), Rad(eulers.x), Rad(eulers.z)));
		}

		static float Rad(float degrees) { return degrees * MathF.PI / 180f; }
	}
}
