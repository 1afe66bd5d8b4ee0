// The stand-in's scene loader fills what a scene file would have held: serializable arrays, lists and
// classes get empty instances, as Unity's loader gives them, and object references that the host's scene
// did not set get blank placeholders: where the scene's record (Engine.ScenePath) names the field's path,
// at that path under the component's GameObject (an array gets `count` of them, the path formatted with
// the index), otherwise a child GameObject named after the field; each carries a component of the field's
// type, itself filled the same way (a type already being filled further up is left null). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class Filler
	{
		/// The pictures of a picture table asset (a ScriptableObject's Sprite array) that the game lacks: blanks,
		/// as many as a table's index reaches.
		const int BlankPictures = 32;

		internal static void FillHierarchy(GameObject root)
		{
			foreach (Transform t in root.transform.SelfAndDescendants(true).ToList())
			{
				foreach (Component c in t.gameObject.components.ToList())
				{
					if (!(c is Transform)) Fill(c, t.gameObject, new List<Type> { c.GetType() });
				}
			}
		}

		static void Fill(object target, GameObject owner, List<Type> filling)
		{
			foreach (FieldInfo fi in Serialization.Fields(target.GetType()))
			{
				Type ft = fi.FieldType;
				object value = fi.GetValue(target);
				KeyValuePair<string, int>? at = Engine.ScenePath == null ? null : Engine.ScenePath(fi);
				if (at != null && PlaceAtPath(target, fi, value, at.Value, owner, filling)) continue;
				if (value != null && !(value is Object))
				{
					if (Serialization.IsPlainClass(ft) && !filling.Contains(ft))
					{
						filling.Add(ft);
						Fill(value, owner, filling);
						filling.Remove(ft);
					}
					continue;
				}
				if (value is Object o && !Object.IsNull(o)) continue;
				if (ft == typeof(string)) fi.SetValue(target, "");
				else if (ft.IsArray) fi.SetValue(target, Array.CreateInstance(ft.GetElementType(), target is ScriptableObject && ft.GetElementType() == typeof(Sprite) ? BlankPictures : 0));
				else if (Serialization.IsList(ft)) fi.SetValue(target, Activator.CreateInstance(ft));
				else if (typeof(Object).IsAssignableFrom(ft)) fi.SetValue(target, Placeholder(ft, fi.Name, owner, filling));
				else if (Serialization.IsPlainClass(ft) && !filling.Contains(ft))
				{
					// Only a type not already being filled higher up gets an instance; a repeat
					// stays null, while Unity's serializer nests it up to ten levels deep.
					object v = Activator.CreateInstance(ft, true);
					filling.Add(ft);
					Fill(v, owner, filling);
					filling.Remove(ft);
					fi.SetValue(target, v);
				}
			}
		}

		/// Fills a field whose path the scene's record names; false where the field isn't an object reference.
		static bool PlaceAtPath(object target, FieldInfo fi, object value, KeyValuePair<string, int> at, GameObject owner, List<Type> filling)
		{
			Type ft = fi.FieldType;
			if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()) && at.Value > 0)
			{
				if (value is Array old && old.Length > 0) return true;
				Array arr = Array.CreateInstance(ft.GetElementType(), at.Value);
				for (int i = 0; i < at.Value; i++) arr.SetValue(AtPath(ft.GetElementType(), string.Format(at.Key, i), owner, filling), i);
				fi.SetValue(target, arr);
				return true;
			}
			if (!typeof(Object).IsAssignableFrom(ft)) return false;
			if (Object.IsNull(value as Object)) fi.SetValue(target, AtPath(ft, at.Key, owner, filling));
			return true;
		}

		/// The object at a path under owner ("this" is owner itself), made where the scene doesn't hold it,
		/// with a component of type t, added and filled where it isn't there.
		static Object AtPath(Type t, string path, GameObject owner, List<Type> filling)
		{
			Transform at = owner.transform;
			if (path != "this" && path != "")
			{
				foreach (string seg in path.Split('/'))
				{
					Transform next = at.Find(seg);
					if (next == null)
					{
						var go = new GameObject(seg);
						go.transform.SetParentRaw(at);
						next = go.transform;
					}
					at = next;
				}
			}
			if (t == typeof(GameObject)) return at.gameObject;
			if (!typeof(Component).IsAssignableFrom(t)) return Placeholder(t, path, owner, filling);
			Component c = at.gameObject.GetComponent(t);
			if (c != null || t.IsAbstract || filling.Contains(t)) return c;
			c = at.gameObject.AddComponent(t);
			if (!(c is Transform))
			{
				filling.Add(t);
				Fill(c, at.gameObject, filling);
				filling.Remove(t);
			}
			return c;
		}

		static Object Placeholder(Type ft, string fieldName, GameObject owner, List<Type> filling)
		{
			if (filling.Contains(ft) || ft.IsAbstract) return null;
			if (ft == typeof(GameObject))
			{
				var go = new GameObject(fieldName);
				go.transform.SetParentRaw(owner.transform);
				return go;
			}
			if (typeof(Component).IsAssignableFrom(ft))
			{
				var go = new GameObject(fieldName);
				go.transform.SetParentRaw(owner.transform);
				Component c = go.AddComponent(ft);
				if (!(c is Transform))
				{
					filling.Add(ft);
					Fill(c, go, filling);
					filling.Remove(ft);
				}
				return c;
			}
			Object asset = Assets.Blank(ft, fieldName);
			if (asset is ScriptableObject)
			{
				filling.Add(ft);
				Fill(asset, owner, filling);
				filling.Remove(ft);
			}
			return asset;
		}
	}
}
