// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// Host runs the scripts' message methods (found by name) frame by frame, as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string ownName = "";
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		// False for null and for destroyed objects, as in Unity.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public override string ToString()
		{
			return name;
		}

		// Clones a GameObject with its children and components. Public fields are copied; a field
		// that points inside the clone points at the matching copy, as Unity's Instantiate does.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree((GameObject)(Object)original, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map.ToList())
			{
				if (pair.Key is Behaviour)
					((Behaviour)pair.Value).isEnabled = ((Behaviour)pair.Key).isEnabled;
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (var field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
							field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			}
			foreach (var c in map.Values.OfType<MonoBehaviour>())
				Host.Awake(c);
			return (T)(Object)copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the source's name; Unity's Instantiate appends "(Clone)" to the name
			// of the root copy.
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var c in source.components.Where(c => !(c is Transform)))
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (var child in source.transform.children.ToList())
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Object && map.TryGetValue((Object)value, out mapped))
				return mapped;
			var array = value as Object[];
			if (array == null)
				return value;
			var copy = (Object[])array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy[i] = (Object)Remap(copy[i], map);
			return copy;
		}

		// Takes effect at the end of the frame; null is ignored.
		public static void Destroy(Object obj)
		{
			if (obj)
				Host.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			// Only the flag changes here; in Unity, SetActive also calls OnEnable or OnDisable on
			// the object's scripts when its active state in the hierarchy changes.
			active = value;
		}

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			// Style fields start filled, as the inspector leaves them.
			foreach (var field in c.GetType().GetFields().Where(f => f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null))
				field.SetValue(c, new GUIStyle());
			return c;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = (T)Attach(new T());
			Host.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault(c => !c.destroyed);
		}

		// This object and its active children; disabled components are included.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Tree().Where(o => o == this || o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		public static GameObject Find(string name)
		{
			// Unity reads a name containing a slash as a path through the hierarchy; this stub
			// only compares it with each object's whole name.
			return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag missing from the project's tag list makes Unity throw; this stub just returns
			// null when no active object carries it.
			return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		}

		// Calls the method on every script of this object; value null calls one with no parameters.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var c in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(c, methodName, value);
			if (!received)
				Host.Write("error: SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return owner.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
			return new Coroutine();
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Invoke(this, null));
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(CallLater(methodName, time));
		}

		IEnumerator CallLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Host.Call(this, methodName, null);
		}
	}

	public class Coroutine
	{
	}

	// Resumes the coroutine once this much scaled time has passed.
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
