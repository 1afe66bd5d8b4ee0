/*
 * Serializable four-float vector that mirrors Vector4 for DataContract use, with conversions,
 * component setters and exact equality checks.
 */
using System.Runtime.Serialization;

using UnityEngine;

namespace CoreSystem{
    [DataContract]
    public class Vector4Serialize {
        [DataMember]
        public float x;
        [DataMember]
        public float y;
        [DataMember]
        public float z;
        [DataMember]
        public float w;

        /// <summary>
        /// Defaults every component to zero; Set(a) fills all four with the same value.
        /// </summary>
        public Vector4Serialize() { Set(0f); }
        public Vector4Serialize(float x, float y, float z, float w) { Set(x, y, z, w); }
        public Vector4Serialize(Vector4Serialize d) { Set(d.x, d.y, d.z, d.w); }
        public Vector4Serialize(Vector4 d) { Set(d); }
        public Vector4 ToVector4() { return new Vector4(x, y, z, w); }

        public void Set(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public void Set(float a) { Set(a, a, a, a); }
        public void Set(Vector4 d) { Set(d.x, d.y, d.z, d.w); }

        /// <summary>
        /// Static getters return a new instance on each access, so a result can be changed without
        /// affecting later calls.
        /// </summary>
        [IgnoreDataMember]
        public static Vector4Serialize zero { get { return new Vector4Serialize(0f, 0f, 0f, 0f); } }
        [IgnoreDataMember]
        public static Vector4Serialize one { get { return new Vector4Serialize(1f, 1f, 1f, 1f); } }

        /// <summary>
        /// Exact float comparison: values that differ only by rounding are unequal, and a null
        /// argument throws NullReferenceException.
        /// </summary>
        public bool Consistent(Vector4Serialize d) {
            return
                this.x == d.x && this.y == d.y && this.z == d.z && this.w == d.w;
        }
        public static bool Consistent(Vector4 o,Vector4 d) {
            return
                o.x == d.x && o.y == d.y && o.z == d.z && o.w == d.w;
        }

        /// <summary>
        /// The conversion is explicit only, so it must be written as a cast or done through
        /// ToVector4.
        /// </summary>
        public static explicit operator Vector4(Vector4Serialize v) {
            return new Vector4(v.x, v.y, v.z, v.w);
        }

    }

}
