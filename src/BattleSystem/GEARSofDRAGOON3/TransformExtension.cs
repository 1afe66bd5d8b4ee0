/*
 * Extension methods on Transform that negate chosen axes of the world position or local scale, or
 * set the world position, local position or local scale from three floats. Each one builds a whole
 * new Vector3 and assigns it, because Vector3 is a struct.
 */
using UnityEngine;

namespace BattleSystem.GEARSofDRAGOON3
{
	public static class TransformExtension
	{
		public static void PositionFlip(this Transform transform, bool x = false, bool y = false, bool z = false)
		{
			transform.position = new Vector3(x ? (0f - transform.position.x) : transform.position.x, y ? (0f - transform.position.y) : transform.position.y, z ? (0f - transform.position.z) : transform.position.z);
		}

		public static void ScaleFlip(this Transform transform, bool x = false, bool y = false, bool z = false)
		{
			// Negating a localScale axis mirrors the object and its children along that axis; axes
			// left false keep their value.
			transform.localScale = new Vector3(x ? (0f - transform.localScale.x) : transform.localScale.x, y ? (0f - transform.localScale.y) : transform.localScale.y, z ? (0f - transform.localScale.z) : transform.localScale.z);
		}

		public static void SetPositioning(this Transform transform, float x, float y, float z)
		{
			transform.position = new Vector3(x, y, z);
		}

		public static void SetLocalPositioning(this Transform transform, float x, float y, float z)
		{
			transform.localPosition = new Vector3(x, y, z);
		}

		public static void SetScaling(this Transform transform, float x, float y, float z)
		{
			transform.localScale = new Vector3(x, y, z);
		}
	}
}
