// Stand-in for the engine's player loop, for the host and the tests only: scene builders by name,
// one frame at a time (Start, physics, Update, coroutines, LateUpdate, OnGUI, destruction, loading)
// and input fed for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float until;
			public int frame;
		}

		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static int frame;
		static bool touch, click;
		static Vector3 clickAt;
		static KeyCode key;
		internal static int suspend;
		internal static string levelToLoad;
		internal static AsyncOperation loading;

		public static void Register(string scene, Action build)
		{
			scenes[scene] = build;
		}

		public static IEnumerable<GameObject> Objects { get { return GameObject.all.ToArray(); } }

		public static void Reset()
		{
			foreach(GameObject go in GameObject.all.ToArray())
			{
				if(go.transform.parent == null)
					Kill(go);
			}
			routines.Clear();
			doomed.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			Time.time = 0;
			levelToLoad = null;
		}

		public static void Touch() { touch = true; }
		public static void Click(Vector2 position) { click = true; clickAt = position; }
		public static void Key(KeyCode code) { key = code; }

		public static void Step(float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.touches.Clear();
			if(touch)
				Input.touches.Add(new Touch { phase = TouchPhase.Began });
			Input.mouseDown = click;
			Input.mousePosition = clickAt;
			Input.key = key;
			touch = click = false;
			key = KeyCode.None;

			foreach(MonoBehaviour b in Behaviours())
			{
				if(!b.started && b.Ready)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			// Moves each unfrozen body by velocity times deltaTime once per frame; unlike Unity,
			// there is no fixed step, FixedUpdate, gravity or collision.
			foreach(Rigidbody rb in Components<Rigidbody>())
			{
				if(rb.constraints != RigidbodyConstraints.FreezeAll)
					rb.transform.position = rb.transform.position + rb.velocity * Time.deltaTime;
			}
			Send("Update");
			RunRoutines();
			Send("LateUpdate");
			GUI.draws.Clear();
			GUI.clickUsed = false;
			// Calls OnGUI once per frame; Unity calls it at least twice per frame, once for each
			// GUI event such as layout, repaint and input.
			Send("OnGUI");
			EndFrame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Components<MonoBehaviour>();
		}

		static List<T> Components<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach(GameObject go in GameObject.all.ToArray())
			{
				if(go.activeInHierarchy && !go.dying)
					found.AddRange(go.GetComponents<T>());
			}
			return found;
		}

		static void Send(string message, object value = null)
		{
			foreach(MonoBehaviour b in Behaviours())
			{
				if(b.started && b.Ready)
					b.Call(message, value);
			}
		}

		internal static void Activate(GameObject root)
		{
			if(suspend != 0 || !root.activeInHierarchy)
				return;
			foreach(Component c in root.components.ToArray())
			{
				if(c is MonoBehaviour && root.activeInHierarchy)
					((MonoBehaviour)c).Wake();
			}
			foreach(Transform child in root.transform.children.ToArray())
				Activate(child.gameObject);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Advance(new Routine { owner = owner, body = body });
		}

		static void Advance(Routine r)
		{
			routines.Remove(r);
			if(!r.body.MoveNext())
				return;
			r.wait = r.body.Current;
			r.frame = frame;
			if(r.wait is WaitForSeconds)
				r.until = Time.time + ((WaitForSeconds)r.wait).seconds;
			routines.Add(r);
		}

		static void RunRoutines()
		{
			foreach(Routine r in routines.ToArray())
			{
				if(r.owner == null || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if(Due(r))
					Advance(r);
			}
		}

		static bool Due(Routine r)
		{
			if(r.wait is WaitForSeconds)
				return r.until <= Time.time + 1e-4f;
			if(r.wait is WWW)
				return ((WWW)r.wait).isDone;
			if(r.wait is AsyncOperation)
				return ((AsyncOperation)r.wait).isDone;
			return r.frame < frame;
		}

		internal static void Destroy(Object obj, float t)
		{
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			if(t <= 0 && obj is GameObject)
				((GameObject)obj).dying = true;
		}

		static void EndFrame()
		{
			foreach(KeyValuePair<Object, float> d in doomed.ToArray())
			{
				if(d.Value <= Time.time)
				{
					doomed.Remove(d);
					if(d.Key is GameObject)
						Kill((GameObject)d.Key);
					else if(d.Key is Component)
						Remove((Component)d.Key);
				}
			}
			if(levelToLoad != null)
				Load();
		}

		static void Load()
		{
			string name = levelToLoad;
			AsyncOperation operation = loading;
			levelToLoad = null;
			foreach(GameObject go in GameObject.all.ToArray())
			{
				if(go.transform.parent == null && !go.keep)
					Kill(go);
			}
			Application.loadedLevelName = name;
			List<GameObject> before = new List<GameObject>(GameObject.all);
			suspend++;
			scenes[name]();
			suspend--;
			foreach(GameObject go in GameObject.all.ToArray())
			{
				if(go.transform.parent == null && !before.Contains(go))
					Activate(go);
			}
			foreach(MonoBehaviour b in Behaviours())
			{
				if(b.Ready)
					b.Call("OnLevelWasLoaded", 0);
			}
			operation.isDone = true;
		}

		static void Kill(GameObject go)
		{
			if(go.destroyed)
				return;
			foreach(Transform child in go.transform.children.ToArray())
				Kill(child.gameObject);
			foreach(Component c in go.components.ToArray())
			{
				if(!(c is Transform))
					Remove(c);
			}
			go.transform.SetParent(null);
			go.destroyed = go.transform.destroyed = true;
			GameObject.all.Remove(go);
		}

		static void Remove(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if(b != null)
			{
				b.Disable();
				if(b.awoken)
					b.Call("OnDestroy");
			}
			c.destroyed = true;
			c.go.components.Remove(c);
		}
	}
}
