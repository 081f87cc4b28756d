// Stand-in for Unity's Object, GameObject, Component, Behaviour and MonoBehaviour: a plain engine
// core with no renderer. A destroyed object equals null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string ownName;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

		/// <summary>
		/// Any object is marked kept here, including a nested one; Unity keeps only root
		/// GameObjects and warns about the others.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}

		/// <summary>
		/// Copies the whole hierarchy; references inside the original point at their copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The original is cast to GameObject, so passing a component throws here, whereas
			// Unity clones that component's GameObject and returns the copied component. Also,
			// only MonoBehaviour fields are pointed at the copies here; Unity does this for every
			// component.
			return Engine.Hold(() =>
			{
				var map = new Dictionary<Object, Object>();
				GameObject copy = Copy((GameObject)original, null, map);
				copy.name = original.name + "(Clone)";
				foreach (Object made in map.Values)
					for (Type t = made.GetType(); made is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (var field in t.GetFields(Engine.Members | System.Reflection.BindingFlags.DeclaredOnly))
							if (field.GetValue(made) is Object target && map.TryGetValue(target, out Object moved))
								field.SetValue(made, moved);
				copy.transform.position = position;
				copy.transform.rotation = rotation;
				return copy;
			});
		}

		static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var to = new GameObject(from.name) { tag = from.tag, active = from.active };
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			map[from] = to;
			map[from.transform] = to.transform;
			foreach (Component c in from.components)
			{
				if (c is Transform)
					continue;
				// MemberwiseClone copies shallowly, so arrays and lists stay shared with the
				// original and their elements still point at the original objects; Unity gives the
				// clone its own copies.
				var clone = (Component)c.MemberwiseClone();
				if (clone is MonoBehaviour mb)
					mb.awoken = mb.started = mb.live = false;
				clone.gameObject = to;
				to.components.Add(clone);
				Engine.Created(clone);
				map[c] = clone;
			}
			foreach (Transform child in from.transform.children)
				Copy(child.gameObject, to.transform, map);
			return to;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.Activate(this, !was);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Created(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
				{
					if (value)
						Engine.Wake(mb);
					else
						Engine.Sleep(mb);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}
}
