// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object reads as null and false, as in the engine.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject original is handled; for a component Unity copies its object and
			// returns the copied component, whereas here source is null.
			GameObject source = original as GameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyHierarchy(source, map);
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			foreach (object c in map.Values)
				if (c is Component && !(c is Transform)) Remap(c, map);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject CopyHierarchy(GameObject source, Dictionary<object, object> map)
		{
			// The copy keeps the source's name, unlike Unity, which adds (Clone) to the name of
			// the top copied object.
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private ones included, while Unity copies
				// serialized fields only and leaves others at their initial values.
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				MonoBehaviour b = clone as MonoBehaviour;
				if (b != null) { b.started = false; b.invokes = new List<Engine.Pending>(); }
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				CopyHierarchy(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		// References into the copied hierarchy point at the copy; arrays and lists are copied too.
		static void Remap(object target, Dictionary<object, object> map)
		{
			for (Type t = target.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(target);
					object mapped;
					if (v == null || v is string) continue;
					if (map.TryGetValue(v, out mapped)) f.SetValue(target, mapped);
					else if (v is Array)
					{
						Array copy = (Array)((Array)v).Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) != null && map.TryGetValue(copy.GetValue(i), out mapped)) copy.SetValue(mapped, i);
						f.SetValue(target, copy);
					}
					else if (v is IList && v.GetType().IsGenericType)
					{
						IList copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (object item in (IList)v) copy.Add(item != null && map.TryGetValue(item, out mapped) ? mapped : item);
						f.SetValue(target, copy);
					}
				}
			}
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool prefab;
		public Transform transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		// Unity 4 reads and writes the object's own flag through active.
		public bool active { get { return activeSelf; } set { activeSelf = value; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && !prefab && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public void SetActiveRecursively(bool value)
		{
			activeSelf = value;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Neither Awake nor OnEnable runs here, unlike Unity, which calls both as the
			// component is added; the frame loop here sends only Start and Update.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string methodName) { Send(methodName, null, true); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, value, options == SendMessageOptions.RequireReceiver); }

		// Sends to this object's scripts, then to each parent's, as the engine does.
		public void SendMessageUpwards(string methodName)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent) received |= t.gameObject.Send(methodName, null, false);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Send(string methodName, object value, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c) received |= Engine.Call(c, methodName, value);
			if (!received && requireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
			return received;
		}

		/// <summary>
		/// The name must match exactly, whereas Unity also reads a name containing slashes as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag no live object carries just gives null; Unity throws for a tag not defined in its
		/// tag list.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Engine.Pending> invokes = new List<Engine.Pending>();

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Engine.Pending { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { invokes.RemoveAll(p => p.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class ExecuteInEditMode : Attribute { }
}
