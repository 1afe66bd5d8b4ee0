/*
 * Serializable two-float vector with conversions to and from Vector2, plus static 2D helpers for
 * angle, distance, absolute value and parsing.
 */
using System.Runtime.Serialization;

using UnityEngine;

namespace CoreSystem{
    [DataContract]
    public class Vector2Serialize {
        [DataMember]
        public float x;
        [DataMember]
        public float y;

        public Vector2Serialize() { Set(0f); }
        public Vector2Serialize(float x, float y) { Set(x, y); }
        public Vector2Serialize(Vector2Serialize d) { Set(d.x, d.y); }
        public Vector2Serialize(Vector2 d) { Set(d); }
        public Vector2 ToVector2() { return new Vector2(x, y); }

        public void Set(float x, float y) { this.x = x; this.y = y; }
        public void Set(float a) { Set(a, a); }
        public void Set(Vector2 d) { Set(d.x, d.y); }

        /// <summary>
        /// Each getter returns a new instance, so callers may change it freely.
        /// </summary>
        [IgnoreDataMember]
        public static Vector2Serialize zero { get { return new Vector2Serialize(0f, 0f); } }
        [IgnoreDataMember]
        public static Vector2Serialize one { get { return new Vector2Serialize(1f, 1f); } }

        /// <summary>
        /// Exact float comparison; a null argument throws NullReferenceException.
        /// </summary>
        public bool Consistent(Vector2Serialize d) {
            return
                this.x == d.x && this.y == d.y ;
        }
        public static bool Consistent(Vector2 o,Vector2 d) {
            return
                o.x == d.x && o.y == d.y;
        }

        public static explicit operator Vector2(Vector2Serialize v) {
            return new Vector2(v.x, v.y);
        }

        /// <summary>
        /// Direction from p1 to p2 in degrees, from Atan2, in -180..180; from (0,0) to (0,1) gives
        /// 90, and to (-1,0) gives 180.
        /// </summary>
        public static float Angle(Vector2 p1, Vector2 p2) {
            float x = p2.x - p1.x;
            float angle = Mathf.Atan2(p2.y - p1.y, x) * Mathf.Rad2Deg;
            return angle;
        }
        /// <summary>
        /// Parses text such as "3x4" into (3, 4) using the current culture; text without an 'x'
        /// throws IndexOutOfRangeException, and a part that is not a number throws FormatException.
        /// </summary>
        public static Vector2 GetParse(string s) {
            Vector2 d = new Vector2();
            string[] vec = s.Split('x');
            d.x = float.Parse(vec[0]);
            d.y = float.Parse(vec[1]);
            return d;
        }
        /// <summary>
        /// Euclidean distance; from (0,0) to (3,4) gives 5.
        /// </summary>
        public static float Magnitude(Vector2 from,Vector2 dest) {
            float x = dest.x - from.x;
            float y = dest.y - from.y;
            return Mathf.Sqrt(x*x+y*y);
        }
        public static Vector2 GetAbs(Vector2 v) {
            Vector2 a = new Vector2();
            a.x = Mathf.Abs(v.x);
            a.y = Mathf.Abs(v.y);
            return a;
        }
    }

}
