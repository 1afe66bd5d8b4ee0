/*
 * Serializable three-float vector with conversions to and from Vector3, plus static 3D helpers for
 * distance, interpolation, per-plane angles and parsing. Angle and AngleYZ reuse
 * Vector2Serialize.Angle on projections of the points.
 */
using System.Runtime.Serialization;

using UnityEngine;

namespace CoreSystem{
    [DataContract]
    public class Vector3Serialize {
        [DataMember]
        public float x;
        [DataMember]
        public float y;
        [DataMember]
        public float z;

        public Vector3Serialize() { Set(0f); }
        public Vector3Serialize(float x, float y, float z) { Set(x, y, z); }
        public Vector3Serialize(Vector3Serialize d) { Set(d.x, d.y, d.z); }
        public Vector3Serialize(Vector3 d) { Set(d); }
        public Vector3 ToVector3() { return new Vector3(x, y, z); }

        public void Set(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public void Set(float a) { Set(a, a, a); }
        public void Set(Vector3 d) { Set(d.x, d.y, d.z); }

        [IgnoreDataMember]
        public static Vector3Serialize zero { get { return new Vector3Serialize(0f, 0f, 0f); } }
        [IgnoreDataMember]
        public static Vector3Serialize one { get { return new Vector3Serialize(1f, 1f, 1f); } }

        public bool Consistent(Vector3Serialize d) {
            return
                this.x == d.x && this.y == d.y && this.z == d.z;
        }
        public static bool Consistent(Vector3 o, Vector3 d) {
            return
                o.x == d.x && o.y == d.y && o.z == d.z;
        }

        public static explicit operator Vector3(Vector3Serialize v) {
            return new Vector3(v.x, v.y, v.z);
        }

        public static Vector3 GetAbs(Vector3 v) {
            Vector3 a = new Vector3();
            a.x = Mathf.Abs(v.x);
            a.y = Mathf.Abs(v.y);
            a.z = Mathf.Abs(v.z);
            return a;
        }
        /// <summary>
        /// Takes absolute differences before squaring, which leaves the result unchanged; from
        /// (0,0,0) to (1,2,2) gives 3.
        /// </summary>
        public static float Magnitude(Vector3 from, Vector3 dest) {
            dest = GetAbs(dest - from);
            from = Vector3.zero;
            float x = dest.x - from.x;
            float y = dest.y - from.y;
            float z = dest.z - from.z;
            return Mathf.Sqrt(x * x + y * y + z * z);
        }
        /// <summary>
        /// Point at fraction pv of the way from from toward dest, without clamping: from (0,0,0) to
        /// (10,0,0) gives (5,0,0) for 0.5 and (20,0,0) for 2.
        /// </summary>
        public static Vector3 Length(Vector3 from, Vector3 dest, float pv) {
            Vector3 hit = Vector3.zero;
            hit = (dest - from)*pv;
            return from + hit;
        }

        /// <summary>
        /// Each component is the 2D angle in the plane of the other two axes minus 180, so results
        /// fall in -360..0. From the origin to (0,1,0) this gives x -180, y -180 and z -90.
        /// </summary>
        public static Vector3 Angle(Vector3 p1, Vector3 p2) {
            Vector3 rota = new Vector3();
            rota.z = Vector2Serialize.Angle(new Vector2(p1.x, p1.y), new Vector2(p2.x, p2.y)) - 180f;
            rota.x = Vector2Serialize.Angle(new Vector2(p1.y, p1.z), new Vector2(p2.y, p2.z)) - 180f;
            rota.y = Vector2Serialize.Angle(new Vector2(p1.x, p1.z), new Vector2(p2.x, p2.z)) - 180f;
            return rota;
        }
        /// <summary>
        /// Keeps r's x and z and replaces only y with the angle in the x-z plane, without the 180
        /// offset that Angle uses.
        /// </summary>
        public static Vector3 AngleYZ(Vector3 r,Vector3 p1, Vector3 p2) {
            Vector3 rota = r;
            rota.y = Vector2Serialize.Angle(new Vector2(p1.x, p1.z), new Vector2(p2.x, p2.z));
            return rota;
        }


        /// <summary>
        /// Expects three numbers separated by 'x', such as "1x2x3"; fewer parts throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static Vector3 GetParse(string s) {
            Vector3 d = new Vector3();
            string[] vec = s.Split('x');
            d.x = float.Parse(vec[0]);
            d.y = float.Parse(vec[1]);
            d.z = float.Parse(vec[2]);
            return d;
        }


    }

}
