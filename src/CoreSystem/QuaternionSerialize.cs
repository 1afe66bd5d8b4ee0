/*
 * Stores a quaternion as four public floats for DataContract serialization, with conversions to
 * and from UnityEngine.Quaternion and exact component equality checks.
 */
using System.Runtime.Serialization;

using UnityEngine;

namespace CoreSystem{
    [DataContract]
    public class QuaternionSerialize {
        [DataMember]
        public float x;
        [DataMember]
        public float y;
        [DataMember]
        public float z;
        [DataMember]
        public float w;

        /// <summary>
        /// Defaults to all zeros, not the identity rotation (0, 0, 0, 1), so converting it
        /// unchanged gives a zero quaternion.
        /// </summary>
        public QuaternionSerialize() { Set(0f); }
        public QuaternionSerialize(float x, float y, float z, float w) { Set(x, y, z, w); }
        public QuaternionSerialize(QuaternionSerialize d) { Set(d.x, d.y, d.z, d.w); }
        public QuaternionSerialize(Quaternion d) { Set(d); }
        public Quaternion ToQuaternion() { return new Quaternion(x, y, z, w); }

        public void Set(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public void Set(float a) { Set(a, a, a, a); }
        public void Set(Quaternion d) { Set(d.x, d.y, d.z, d.w); }

        [IgnoreDataMember]
        public static QuaternionSerialize zero { get { return new QuaternionSerialize(0f, 0f, 0f, 0f); } }
        /// <summary>
        /// All ones is not a unit quaternion, so it is not a valid rotation unless normalized.
        /// </summary>
        [IgnoreDataMember]
        public static QuaternionSerialize one { get { return new QuaternionSerialize(1f, 1f, 1f, 1f); } }

        /// <summary>
        /// Compares components exactly, so q and -q, which describe the same rotation, are unequal.
        /// </summary>
        public bool Consistent(QuaternionSerialize d) {
            return
                this.x == d.x && this.y == d.y && this.z == d.z && this.w == d.w;
        }
        public static bool Consistent(Quaternion o,Quaternion d) {
            return
                o.x == d.x && o.y == d.y && o.z == d.z && o.w == d.w;
        }

        public static explicit operator Quaternion(QuaternionSerialize v) {
            return new Quaternion(v.x, v.y, v.z, v.w);
        }

    }

}
