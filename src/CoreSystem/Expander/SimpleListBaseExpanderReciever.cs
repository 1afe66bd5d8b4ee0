using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// SimpleListBaseExpander のブロックに付けて、表示中のデータ番号を持つ
	/// </summary>
	[AddComponentMenu("Core/Expander/List/SimpleListBaseExpanderReciever")]
	[DisallowMultipleComponent]
	public class SimpleListBaseExpanderReciever : MonoBehaviour
	{
		/// <summary>
		/// 表示中のデータの番号(データが無い時は -1)
		/// </summary>
		public int listIndex = -1;
	}
}
