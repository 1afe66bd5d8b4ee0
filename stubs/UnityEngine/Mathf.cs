// Stand-in for Unity's Mathf and Random. Random is seeded, so a run gives the same result each time;
// Range(int, int) excludes its max, Range(float, float) includes it. Not Unity's code.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : (v > max ? max : v); }
		public static int Clamp(int v, int min, int max) { return v < min ? min : (v > max ? max : v); }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int v) { return Math.Abs(v); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Log(float f) { return (float)Math.Log(f); }
		public static float Tan(float f) { return (float)Math.Tan(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float InverseLerp(float a, float b, float value) { return a != b ? Clamp01((value - a) / (b - a)) : 0f; }
		public static float Repeat(float t, float length) { return Clamp(t - Floor(t / length) * length, 0f, length); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random(0);
		/// <summary>
		/// Unity seeds its Random differently each run unless InitState is called; Reset here
		/// restarts the one sequence from seed 0.
		/// </summary>
		internal static void Reset() { rng = new System.Random(0); }
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (maxExclusive <= minInclusive) return minInclusive;
			return rng.Next(minInclusive, maxExclusive);
		}
		public static float Range(float minInclusive, float maxInclusive)
		{
			// NextDouble stays below 1, so max never comes back; Unity's float Range can return
			// it.
			return minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
		}
	}
}
