// Stand-in for the engine's GameObject: components, activation, lookup by name and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keep;
		internal bool dying;
		bool active = true;

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			all.Add(this);
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			Attach(new Transform());
		}

		/// <summary>
		/// A name containing '/' is matched as a plain name here, while Unity reads it as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return all.Find(go => go.name == name && go.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			if(active == value)
				return;
			MonoBehaviour[] live = value ? null : Array.FindAll(GetComponentsInChildren<MonoBehaviour>(), b => b.live);
			active = value;
			if(value)
				Engine.Activate(this);
			else
				Array.ForEach(live, b => b.Disable());
		}

		Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			MonoBehaviour b = c as MonoBehaviour;
			if(b != null && Engine.suspend == 0 && activeInHierarchy)
				b.Wake();
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length == 0 ? null : found[0];
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			Collect<T>(typeof(T), includeInactive, found.Add);
			return found.ToArray();
		}

		internal void Collect<T>(Type type, bool includeInactive, Action<T> add) where T : Component
		{
			if(!includeInactive && !activeInHierarchy)
				return;
			foreach(Component c in components)
			{
				if(type.IsInstanceOfType(c))
					add((T)c);
			}
			foreach(Transform child in transform.children)
				child.gameObject.Collect(type, includeInactive, add);
		}

		/// <summary>
		/// Reaches scripts even when this object is inactive and drops a message that nothing
		/// handles; Unity sends nothing to inactive objects and by default logs an error when there
		/// is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach(Component c in components.ToArray())
			{
				if(c is MonoBehaviour)
					((MonoBehaviour)c).Call(methodName, value);
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}
	}
}
