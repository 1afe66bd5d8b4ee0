// Instantiate for the stand-in: a GameObject is cloned with its components and children; serialized
// fields are copied as Unity's serializer would (lists, arrays and serializable classes by value), and
// references that point inside the original point at the matching clones. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class Cloner
	{
		internal static bool cloning;

		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return CloneGameObject(go, parent, position, rotation);
			if (original is Component c)
			{
				GameObject copy = CloneGameObject(c.gameObject, parent, position, rotation);
				int index = c.gameObject.components.IndexOf(c);
				return copy.components[index];
			}
			var map = new Dictionary<Object, Object>();
			var asset = (Object)Activator.CreateInstance(original.GetType(), true);
			asset.name = original.name + "(Clone)";
			CopyFields(original, asset, map, 0);
			return asset;
		}

		static GameObject CloneGameObject(GameObject original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>();
			bool was = cloning;
			cloning = true;
			GameObject copy;
			try
			{
				copy = CopyHierarchy(original, map);
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
				{
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map, 0);
				}
			}
			finally { cloning = was; }
			copy.name = original.name + "(Clone)";
			if (parent != null) copy.transform.SetParentRaw(parent);
			else copy._scene = Engine.DefaultSceneForNew();
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!was && copy.activeInHierarchy) Engine.Activate(copy);
			return copy;
		}

		static GameObject CopyHierarchy(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name, Engine.DefaultSceneForNew());
			if (!original.activeSelf) copy.SetActive(false);
			copy.layer = original.layer;
			map[original] = copy;
			map[original.transform] = copy.transform;
			RectTransform from = (RectTransform)original.transform, to = (RectTransform)copy.transform;
			to.sizeDelta = from.sizeDelta;
			foreach (Component c in original.components.Skip(1))
			{
				Component nc = copy.AddComponent(c.GetType());
				if (c is Behaviour b) ((Behaviour)nc).enabled = b.enabled;
				map[c] = nc;
			}
			foreach (Transform child in original.transform.children)
			{
				GameObject cc = CopyHierarchy(child.gameObject, map);
				cc.transform.SetParentRaw(copy.transform);
				cc.transform.localPosition = child.localPosition;
				cc.transform.localRotation = child.localRotation;
				cc.transform.localScale = child.localScale;
			}
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo fi in Serialization.Fields(from.GetType()))
			{
				fi.SetValue(to, CopyValue(fi.GetValue(from), fi.FieldType, map, depth));
			}
		}

		static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
		{
			// A null array, list or serializable class field stays null in the clone, unlike
			// Unity, whose serializer gives every such field of the clone an empty array, list or
			// instance.
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is string || type.IsPrimitive || type.IsEnum) return value;
			if (depth > 10) return null;
			if (value is Array arr)
			{
				Type et = type.GetElementType();
				Array na = Array.CreateInstance(et, arr.Length);
				for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), et, map, depth + 1), i);
				return na;
			}
			if (Serialization.IsList(type))
			{
				Type et = type.GetGenericArguments()[0];
				var nl = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)value) nl.Add(CopyValue(e, et, map, depth + 1));
				return nl;
			}
			if (type.IsValueType && (type.Namespace == "UnityEngine" || Serialization.Fields(type).Length == 0)) return value;
			object copy = type.IsValueType ? Activator.CreateInstance(type) : Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, copy, map, depth + 1);
			CopyListeners(value, copy, map);
			return copy;
		}

		/// A UnityEvent's listeners that call a method of an Object stand for the persistent listeners that the
		/// scene or prefab held: the clone keeps them, pointed at the cloned Object where it is one.
		static void CopyListeners(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.Namespace == "UnityEngine.Events" ? t.GetField("listeners", BindingFlags.Instance | BindingFlags.NonPublic) : null;
				if (fi == null) continue;
				var copies = (IList)fi.GetValue(to);
				// Any delegate whose target is an Object is copied, including listeners that
				// AddListener added at runtime, unlike Unity, where Instantiate carries over only
				// the persistent listeners and drops every runtime listener.
				foreach (Delegate d in (IList)fi.GetValue(from))
				{
					if (!(d.Target is Object o)) continue;
					copies.Add(map.TryGetValue(o, out Object m) ? Delegate.CreateDelegate(d.GetType(), m, d.Method) : d);
				}
			}
		}
	}
}
