// Stand-in for TrueShadow's Math.Rotate: a 2D vector turned counter-clockwise by an angle in degrees.
// Written from the game's caller; not the asset's code.
using UnityEngine;

namespace LeTai.TrueShadow
{
	public static class Math
	{
		public static Vector2 Rotate(Vector2 v, float angle)
		{
			float r = angle * Mathf.Deg2Rad;
			float c = (float)System.Math.Cos(r), s = (float)System.Math.Sin(r);
			return new Vector2(v.x * c - v.y * s, v.x * s + v.y * c);
		}
	}
}
