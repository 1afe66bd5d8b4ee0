// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy (SetParent, Find, children) and
// value-correct local/world position, rotation and scale. Every GameObject of the stand-in carries a
// RectTransform, since no scene file says which objects are UI. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		internal Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		internal Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, _parent)) return;
			GameObject go = gameObject;
			bool before = go.activeInHierarchy;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			SceneManagement.Scene oldScene = go.scene;
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
			else go._scene = oldScene;
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool after = go.activeInHierarchy;
			if (before != after) Engine.HierarchyActivityChanged(go, after);
		}
		internal void SetParentRaw(Transform p)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
		}
		public void SetAsLastSibling()
		{
			// A root object is left in place; Unity also moves root objects, to the end of their
			// scene's root list.
			if (_parent == null) return;
			_parent.children.Remove(this);
			_parent.children.Add(this);
		}
		static float Div(float a, float b) { return b == 0f ? a : a / b; }


		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part == "") continue;
				if (part == "..") { t = t._parent; if (t == null) return null; continue; }
				t = t.children.FirstOrDefault(c => !c.destroyed && c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal IEnumerable<Transform> SelfAndDescendants(bool includeInactive = true)
		{
			if (!includeInactive && !gameObject.activeInHierarchy) yield break;
			yield return this;
			foreach (Transform c in children.ToArray())
			{
				foreach (Transform d in c.SelfAndDescendants(includeInactive)) yield return d;
			}
		}

		// ---- world space ----
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		internal Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			// Reads localPosition straight; Unity measures anchoredPosition from the anchors'
			// reference point to the pivot, so the two agree only in some layouts.
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
	}
}
