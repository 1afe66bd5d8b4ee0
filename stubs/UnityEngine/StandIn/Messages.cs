// The stand-in's messages: Unity finds Awake, Start, Update and the like by name on each script, public
// or not, and logs an exception that a message throws instead of stopping the player. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();

		internal static MethodInfo Find(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			if (cache.TryGetValue(key, out MethodInfo m)) return m;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(flags))
				{
					if (mi.Name == name && mi.GetParameters().Length == argc && !mi.IsGenericMethodDefinition) { m = mi; break; }
				}
				if (m != null) break;
			}
			cache[key] = m;
			return m;
		}

		internal static void Send(MonoBehaviour mb, string message) { Invoke(mb, message, null); }

		internal static object Invoke(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Find(mb.GetType(), name, arg == null ? 0 : 1) ?? (arg == null ? null : Find(mb.GetType(), name, 0));
			if (m == null) return null;
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				Engine.Exceptions.Add(inner);
				Debug.LogError(inner);
				return null;
			}
		}

		internal static int ExecutionOrder(Type type)
		{
			if (orders.TryGetValue(type, out int o)) return o;
			var a = (DefaultExecutionOrder)Attribute.GetCustomAttribute(type, typeof(DefaultExecutionOrder), true);
			o = a == null ? 0 : a.order;
			orders[type] = o;
			return o;
		}
	}
}
