// Stand-in for Unity's Color and Color32 (RGBA floats and bytes) and ColorUtility's HTML parsing.
// Not Unity's code.
using System;
using System.Globalization;

namespace UnityEngine
{
	[Serializable]
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }

		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object other) { return other is Color c && this == c; }
		public override int GetHashCode() { return r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() >> 1); }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	[Serializable]
	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class ColorUtility
	{
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = Color.white;
			// Only '#'-prefixed hex is parsed here, so a color name such as "red" returns false;
			// Unity also accepts a set of color names without '#'.
			if (string.IsNullOrEmpty(htmlString) || htmlString[0] != '#') return false;
			string h = htmlString.Substring(1);
			if (h.Length == 3 || h.Length == 4)
			{
				string e = "";
				foreach (char ch in h) e += new string(ch, 2);
				h = e;
			}
			if ((h.Length != 6 && h.Length != 8) || !uint.TryParse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
			if (h.Length == 6) v = (v << 8) | 0xff;
			color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
			return true;
		}
		public static string ToHtmlStringRGB(Color c)
		{
			return string.Format("{0:X2}{1:X2}{2:X2}", (int)Math.Round(Mathf.Clamp01(c.r) * 255), (int)Math.Round(Mathf.Clamp01(c.g) * 255), (int)Math.Round(Mathf.Clamp01(c.b) * 255));
		}
	}
}
