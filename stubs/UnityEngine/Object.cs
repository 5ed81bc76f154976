// Stand-in for the engine's Object: names, cloning (Instantiate), destruction and the null test of a
// destroyed object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if(aNull || bNull)
				return aNull && bNull;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		// Components of the type on active objects.
		public static Object[] FindObjectsOfType(Type type)
		{
			return GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
		}

		public static Object Instantiate(Object original)
		{
			// Any original that is neither a GameObject nor a Component, such as a Texture, throws
			// on this cast; Unity's Instantiate clones any Object.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Engine.suspend++;
			GameObject clone = CloneTree(source, null, map);
			foreach(KeyValuePair<Object, Object> pair in map)
			{
				if(pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			Engine.suspend--;
			clone.name = source.name + "(Clone)";
			Engine.Activate(clone);
			return map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			map[source.transform] = go.transform;
			go.tag = source.tag;
			go.layer = source.layer;
			go.SetActive(source.activeSelf);
			go.transform.SetParent(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			foreach(Component c in source.components)
			{
				if(!(c is Transform))
					map[c] = go.AddComponent(c.GetType());
			}
			foreach(Transform child in source.transform.children.ToArray())
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Object source, Object clone, Dictionary<Object, Object> map)
		{
			if(source is Behaviour)
				((Behaviour)clone).isEnabled = ((Behaviour)source).isEnabled;
			for(Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				// Copies every instance field, private and unserialized ones included, remapping
				// references into the clone; Unity's Instantiate copies only serialized fields and
				// leaves the rest at their defaults.
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(clone, Remap(f.GetValue(source), map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if(o is object)
				return map.TryGetValue(o, out Object c) ? c : o;
			Array array = value as Array;
			if(array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copy = (Array)array.Clone();
				for(int i = 0; i < copy.Length; ++i)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			Delegate d = value as Delegate;
			if(d != null && d.Target is Object && map.ContainsKey((Object)d.Target))
				return Delegate.CreateDelegate(d.GetType(), map[(Object)d.Target], d.Method);
			return value;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if((object)obj != null)
				Engine.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while(go.transform.parent != null)
				go = go.transform.parent.gameObject;
			go.keep = true;
		}
	}
}
