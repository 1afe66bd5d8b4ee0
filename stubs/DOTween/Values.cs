// Part of the stand-in for DOTween, arithmetic on the value types it tweens (float, double, int, Vector2,
// Vector3, Color, Quaternion), and the per-component mask used by the one-axis and alpha-only tweens. Not
// DOTween's code.
using System;
using UnityEngine;

namespace DG.Tweening
{
	internal static class Values
	{
		internal static T Lerp<T>(T a, T b, float t)
		{
			switch (a)
			{
				case float f: return (T)(object)(f + ((float)(object)b - f) * t);
				case double d: return (T)(object)(d + ((double)(object)b - d) * t);
				case int i: return (T)(object)(int)Math.Round(i + ((int)(object)b - i) * (double)t);
				case Vector2 v: { Vector2 w = (Vector2)(object)b; return (T)(object)new Vector2(v.x + (w.x - v.x) * t, v.y + (w.y - v.y) * t); }
				case Vector3 v: { Vector3 w = (Vector3)(object)b; return (T)(object)new Vector3(v.x + (w.x - v.x) * t, v.y + (w.y - v.y) * t, v.z + (w.z - v.z) * t); }
				case Color c: { Color e = (Color)(object)b; return (T)(object)new Color(c.r + (e.r - c.r) * t, c.g + (e.g - c.g) * t, c.b + (e.b - c.b) * t, c.a + (e.a - c.a) * t); }
				case Quaternion q: return (T)(object)Nlerp(q, (Quaternion)(object)b, t);
				default: throw new NotSupportedException("The DOTween stand-in can't tween " + typeof(T));
			}
		}

		internal static T Add<T>(T a, T b)
		{
			switch (a)
			{
				case float f: return (T)(object)(f + (float)(object)b);
				case double d: return (T)(object)(d + (double)(object)b);
				case int i: return (T)(object)(i + (int)(object)b);
				case Vector2 v: return (T)(object)(v + (Vector2)(object)b);
				case Vector3 v: return (T)(object)(v + (Vector3)(object)b);
				case Color c: { Color e = (Color)(object)b; return (T)(object)new Color(c.r + e.r, c.g + e.g, c.b + e.b, c.a + e.a); }
				case Quaternion q: return (T)(object)(q * (Quaternion)(object)b);
				default: throw new NotSupportedException("The DOTween stand-in can't tween " + typeof(T));
			}
		}

		/// a + (b - a) * k: the value k whole changes from a towards b.
		internal static T Extrapolate<T>(T a, T b, int k)
		{
			if (a is Quaternion q)
			{
				Quaternion step = Quaternion.Inverse(q) * (Quaternion)(object)b, r = q;
				for (int i = 0; i < k; i++) r = r * step;
				return (T)(object)r;
			}
			return Lerp(a, b, k);
		}

		/// The components of value picked by mask (bit 0 x/r, 1 y/g, 2 z/b, 3 a), the rest from current; mask 0 takes all.
		internal static T Merge<T>(T current, T value, int mask)
		{
			if (mask == 0) return value;
			switch (current)
			{
				case Vector2 c: { Vector2 v = (Vector2)(object)value; return (T)(object)new Vector2(Pick(mask, 0, c.x, v.x), Pick(mask, 1, c.y, v.y)); }
				case Vector3 c: { Vector3 v = (Vector3)(object)value; return (T)(object)new Vector3(Pick(mask, 0, c.x, v.x), Pick(mask, 1, c.y, v.y), Pick(mask, 2, c.z, v.z)); }
				case Color c: { Color v = (Color)(object)value; return (T)(object)new Color(Pick(mask, 0, c.r, v.r), Pick(mask, 1, c.g, v.g), Pick(mask, 2, c.b, v.b), Pick(mask, 3, c.a, v.a)); }
				default: return value;
			}
		}

		static float Pick(int mask, int bit, float current, float value) { return (mask & (1 << bit)) != 0 ? value : current; }

		static Quaternion Nlerp(Quaternion a, Quaternion b, float t)
		{
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float s = dot < 0f ? -1f : 1f;
			var q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n == 0f ? b : new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}
}
