// Stand-in for UnityEngine.GameObject: a name, an active flag, a Transform hierarchy and a list of
// components looked up by class or interface. Written from the game's callers; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool _activeSelf = true;
		internal Scene _scene;

		public GameObject(string name) : this(name, Engine.DefaultSceneForNew()) { }
		internal GameObject(string name, Scene scene)
		{
			this.name = name;
			_scene = scene;
			// Every GameObject gets a RectTransform here, so GetComponent<RectTransform>() is
			// never null; Unity gives a plain Transform unless the object is made as a UI element.
			var t = new RectTransform();
			t.Attach(this);
			components.Add(t);
			Engine.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		public Scene scene { get { return transform.root.gameObject._scene; } }

		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !_activeSelf) return false;
				Transform p = transform.parent;
				return p == null ? !_scene.IsAsset : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool before = activeInHierarchy;
			_activeSelf = value;
			bool after = activeInHierarchy;
			if (before != after) Engine.HierarchyActivityChanged(this, after);
		}

		internal void MoveToScene(Scene s)
		{
			foreach (Transform t in transform.SelfAndDescendants()) t.gameObject._scene = s;
		}

		// ---- components ----
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			// A Transform request returns the existing one here, and DisallowMultipleComponent is
			// not checked; Unity logs an error and returns null in both cases.
			if (type == typeof(Transform) || type == typeof(RectTransform)) return transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			if (!Cloner.cloning) foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!r.m_Type0.IsAbstract && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			}
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return transform.SelfAndDescendants(includeInactive).SelectMany(t => t.gameObject.components.OfType<T>()).FirstOrDefault();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return transform.SelfAndDescendants(includeInactive).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}

		// ---- find ----
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			string[] parts = name.TrimStart('/').Split('/');
			string rest = string.Join("/", parts, 1, parts.Length - 1);
			// the roots first; without a leading '/', the path may begin at a child too
			IEnumerable<GameObject> starts = name.StartsWith("/") ? Engine.SceneRoots() : Engine.SceneRoots().Concat(Engine.AllSceneObjects());
			foreach (GameObject go in starts)
			{
				if (!go.activeInHierarchy || go.name != parts[0]) continue;
				Transform t = parts.Length == 1 ? go.transform : go.transform.Find(rest);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}
}
