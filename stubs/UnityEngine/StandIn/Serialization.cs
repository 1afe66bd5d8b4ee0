// Which fields Unity's serializer keeps (public or [SerializeField], not [NonSerialized] or readonly, of a
// type it can serialize), used by the stand-in's scene loader (Filler) and by Instantiate (Cloner).
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class Serialization
	{
		static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

		internal static FieldInfo[] Fields(Type type)
		{
			if (cache.TryGetValue(type, out FieldInfo[] f)) return f;
			var list = new List<FieldInfo>();
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo fi in t.GetFields(flags))
				{
					if (fi.IsInitOnly || fi.IsNotSerialized) continue;
					if (!fi.IsPublic && !fi.IsDefined(typeof(SerializeField), false)) continue;
					if (!IsSerializable(fi.FieldType)) continue;
					list.Add(fi);
				}
			}
			f = list.ToArray();
			cache[type] = f;
			return f;
		}

		internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
		internal static Type ElementType(Type t) { return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]; }

		internal static bool IsSerializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
			if (IsList(t)) return IsElement(t.GetGenericArguments()[0]);
			return IsElement(t);
		}

		static bool IsElement(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			// An interface or abstract field type is dropped even under [SerializeReference],
			// which Unity serializes.
			if (t.IsArray || IsList(t) || t.IsInterface || t.IsAbstract || t.IsGenericTypeDefinition || t.IsPointer) return false;
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			return t.IsSerializable;
		}

		/// A plain serializable class (not a UnityEngine.Object) that Unity builds by value.
		internal static bool IsPlainClass(Type t)
		{
			return t.IsClass && t != typeof(string) && !t.IsArray && !IsList(t) && !typeof(Object).IsAssignableFrom(t)
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}
	}
}
