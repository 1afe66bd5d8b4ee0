/*
 * Extension methods that negate chosen axes of a Transform's world position or local scale.
 */
using UnityEngine;

namespace BattleSystem_DORREZO
{
	/// <summary>
	/// TransformExtension
	/// </summary>
	public static class TransformExtension
	{
		// 位置を反転
		public static void PositionFlip(this Transform transform, bool x = false, bool y = false, bool z = false)
		{
			// Each flag set to true negates that axis. (3, 2, 1) with x true becomes (-3, 2, 1),
			// and a second call restores it.
			transform.position = new Vector3(
				x ? -transform.position.x : transform.position.x,
				y ? -transform.position.y : transform.position.y,
				z ? -transform.position.z : transform.position.z);
		}
	
		// スケールを反転
		public static void ScaleFlip(this Transform transform, bool x = false, bool y = false, bool z = false)
		{
			// Acts on localScale, so a negative X mirrors the object together with its children.
			transform.localScale = new Vector3(
				x ? -transform.localScale.x : transform.localScale.x,
				y ? -transform.localScale.y : transform.localScale.y,
				z ? -transform.localScale.z : transform.localScale.z);
		}
	}

}
