// Stand-in for the engine's Component, Behaviour and MonoBehaviour: shortcuts, messages sent by name
// and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return go.GetComponentsInChildren<T>(includeInactive);
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			go.Collect<Component>(type, false, found.Add);
			return found.ToArray();
		}

		/// <summary>
		/// Forwards to the GameObject, so a message that nothing handles is dropped silently, where
		/// Unity's SendMessage logs an error by default.
		/// </summary>
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if(isEnabled == value)
					return;
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if(b == null || Engine.suspend != 0 || !go.activeInHierarchy)
					return;
				if(value)
					b.Wake();
				else
					b.Disable();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool awoken, live, started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>
		/// Returns nothing here, unlike Unity, which returns a Coroutine that can be yielded on or
		/// stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		internal bool Ready { get { return isEnabled && !go.dying && go.activeInHierarchy; } }

		internal void Wake()
		{
			if(!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if(isEnabled && !live && go.activeInHierarchy)
			{
				live = true;
				Call("OnEnable");
			}
		}

		internal void Disable()
		{
			if(!live)
				return;
			live = false;
			Call("OnDisable");
		}

		internal void Call(string methodName, object value = null)
		{
			MethodInfo m = Find(GetType(), methodName);
			if(m == null)
				return;
			try
			{
				object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
				if(result is IEnumerator)
					StartCoroutine((IEnumerator)result);
			}
			catch(TargetInvocationException e)
			{
				Debug.LogError(GetType().Name + "." + methodName + ": " + e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string methodName)
		{
			string key = type.FullName + "." + methodName;
			MethodInfo found;
			if(methods.TryGetValue(key, out found))
				return found;
			for(Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(m.Name == methodName && m.GetParameters().Length <= 1)
						found = m;
				}
			}
			methods[key] = found;
			return found;
		}
	}
}
