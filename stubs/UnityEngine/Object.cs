// Stand-in for UnityEngine.Object: names, Unity's null rule (a destroyed object equals null),
// Instantiate (deep clone with references inside the clone pointed at the clones), Destroy and
// DontDestroyOnLoad. Written from the game's callers; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

	public class Object
	{
		static int nextId = 1;
		readonly int instanceId = nextId++;
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value ?? ""; } }
		public HideFlags hideFlags { get; set; }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other)
		{
			if (other == null) return IsNull(this);
			return other is Object o && this == o;
		}
		public override int GetHashCode() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// ---- Instantiate ----
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, position, rotation); }
		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, position, rotation); }

		// ---- Destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.QueueDestroy(obj, Time.time + t);
		}
		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			Engine.DestroyNow(obj);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null) return;
			// Moves the topmost ancestor, so a child carries its whole hierarchy along; Unity only
			// accepts root objects, or components on them, and otherwise warns and leaves the
			// object in its scene.
			go.transform.root.gameObject.MoveToScene(SceneManagement.Scene.DontDestroy);
		}

		// ---- Find ----
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var result = new List<Object>();
			foreach (GameObject go in Engine.AllSceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsAssignableFrom(typeof(GameObject))) result.Add(go);
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c)) result.Add(c);
				}
			}
			return result.ToArray();
		}
	}
}
