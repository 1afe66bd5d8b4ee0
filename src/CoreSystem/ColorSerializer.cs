/*
 * Holds a color as four public floats marked for DataContract serialization, and converts to and
 * from UnityEngine.Color. Also offers exact-equality checks and conversions between float channels
 * and 0..255 values.
 */
using System.Runtime.Serialization;

using UnityEngine;

namespace CoreSystem{
    [DataContract]
    public class ColorSerializer {
        [DataMember]
        public float r;
        [DataMember]
        public float g;
        [DataMember]
        public float b;
        [DataMember]
        public float a;

        /// <summary>
        /// Sets every channel to 1, so a new instance is opaque white.
        /// </summary>
        public ColorSerializer() { Set(1f); }
        public ColorSerializer(float r, float g, float b, float a) { Set(r, g, b, a); }
        public ColorSerializer(ColorSerializer d) { Set(d.r, d.g, d.b, d.a); }
        public ColorSerializer(Color d) { Set(d); }

        public void Set(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public void Set(float a) { Set(a, a, a, a); }
        /// <summary>
        /// Grey-scale setter: Set(0.5f, 1f) gives (0.5, 0.5, 0.5, 1).
        /// </summary>
        public void Set(float c, float a) { Set(c, c, c, a); }
        public void Set(Color d) { Set(d.r, d.g, d.b, d.a); }
        public Color ToColor() { return new Color(r, g, b, a); }

        [IgnoreDataMember]
        public static ColorSerializer white { get { return new ColorSerializer(1f, 1f, 1f, 1f); } }
        [IgnoreDataMember]
        public static ColorSerializer black { get { return new ColorSerializer(0f, 0f, 0f, 1f); } }
        [IgnoreDataMember]
        public static ColorSerializer clear { get { return new ColorSerializer(0f, 0f, 0f, 0f); } }
        [IgnoreDataMember]
        public static ColorSerializer whiteclear { get { return new ColorSerializer(1f, 1f, 1f, 0f); } }

        /// <summary>
        /// Compares all four channels as exact floats, so values that differ only by rounding are
        /// unequal; a null argument throws NullReferenceException.
        /// </summary>
        public bool Consistent(ColorSerializer d) {
            return
                this.r == d.r && this.g == d.g && this.b == d.b && this.a == d.a;
        }
        public static bool Consistent(Color o, Color d) {
            return
                o.r == d.r && o.g == d.g && o.b == d.b && o.a == d.a;
        }

        public static explicit operator Color(ColorSerializer c) {
            return new Color(c.r, c.g, c.b, c.a);
        }

        public static Color ToRGB8(int r, int g, int b) {
            return ToRGBA8(r, g, b, 255);
        }
        /// <summary>
        /// Divides each channel by 255 with no clamping: (255, 128, 0, 255) becomes about (1,
        /// 0.502, 0, 1).
        /// </summary>
        public static Color ToRGBA8(int r,int g,int b,int a) {
            float vR = ((float)r / 255f);
            float vG = ((float)g / 255f);
            float vB = ((float)b / 255f);
            float vA = ((float)a / 255f);
            return new Color(vR,vG,vB,vA);
        }
        /// <summary>
        /// Reverses ToRGBA8 and returns unrounded floats in r, g, b, a order; a channel of 0.5
        /// yields 127.5.
        /// </summary>
        public static float[] GetRGBA8(Color c) {
            float vR = c.r * 255;
            float vG = c.g * 255;
            float vB = c.b * 255;
            float vA = c.a * 255;
            return new float[] { vR, vG, vB, vA };
        }

    }

}
