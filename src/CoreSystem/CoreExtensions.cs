/*
 * Null test that also treats destroyed UnityEngine.Object instances as null, by using Unity's
 * overloaded equality instead of a plain reference check.
 */
using UnityEngine;

namespace CoreSystem{
	public static class CoreExtensions {

        public static bool IsNull(this object obj) {
            if (obj is UnityEngine.Object) {
                if ((UnityEngine.Object)obj != null) { return false; }
                return true;
            } else {
                if (obj != null) { return false; }
                return true;
            }
        }

	}

}
