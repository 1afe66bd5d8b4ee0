// The scene file's empty references: a field that a host's scene names here stays null when the scene
// loader fills the scene (Filler), as an unset reference of a Unity scene file does. Not Unity's code.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine.StandIn
{
	public static class SceneNull
	{
		static readonly ConditionalWeakTable<object, HashSet<string>> kept = new ConditionalWeakTable<object, HashSet<string>>();

		/// Leaves a field of a component that the scene builds empty.
		public static void Keep(Object target, string field) { kept.GetOrCreateValue(target).Add(field); }

		internal static bool Kept(object target, FieldInfo fi)
		{
			return kept.TryGetValue(target, out HashSet<string> set) && set.Contains(fi.Name);
		}
	}
}
