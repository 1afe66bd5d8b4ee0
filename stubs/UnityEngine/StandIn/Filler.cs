// The stand-in's scene loader fills what a scene file would have held: serializable arrays, lists and
// classes get empty instances, as Unity's loader gives them, and object references that the host's scene
// did not set get blank placeholders: a child GameObject named after the field, carrying a component of
// the field's type, itself filled the same way (a type already being filled further up is left null).
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class Filler
	{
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
				else if (ft.IsArray) fi.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
				else if (Serialization.IsList(ft)) fi.SetValue(target, Activator.CreateInstance(ft));
				else if (typeof(Object).IsAssignableFrom(ft)) fi.SetValue(target, Placeholder(ft, fi.Name, owner, filling));
				else if (Serialization.IsPlainClass(ft) && !filling.Contains(ft))
				{
					object v = Activator.CreateInstance(ft, true);
					filling.Add(ft);
					Fill(v, owner, filling);
					filling.Remove(ft);
					fi.SetValue(target, v);
				}
			}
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
