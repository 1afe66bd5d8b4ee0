// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: a component knows its GameObject;
// MonoBehaviour runs coroutines and Invoke on the stand-in's frame loop. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject _gameObject;
		internal void Attach(GameObject go) { _gameObject = go; }

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject == null ? null : _gameObject.transform; } }
		public override string name { get { return _gameObject == null ? base.name : _gameObject.name; } set { if (_gameObject != null) _gameObject.name = value; else base.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		/// <summary>
		/// Walks up through every parent without checking whether each GameObject is active;
		/// Unity's form without includeInactive finds components only on active GameObjects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && gameObject != null && gameObject.activeInHierarchy) Engine.EnabledChanged(mb, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableCalled;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			var co = new Coroutine(this, routine, null);
			coroutines.Add(co);
			Engine.StartCoroutine(co);
			return co;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator e = Messages.Invoke(this, methodName, null) as IEnumerator;
			if (e == null) throw new ArgumentException("Coroutine '" + methodName + "' couldn't be started");
			var co = new Coroutine(this, e, methodName);
			coroutines.Add(co);
			Engine.StartCoroutine(co);
			return co;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.ToArray()) if (c.root == routine) c.Stop();
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.ToArray()) if (c.methodName == methodName) c.Stop();
		}

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }	}
}
