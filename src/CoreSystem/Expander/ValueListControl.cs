/*
 * Gives indexed access to a fixed array of ValueControl items, taken from the inspector or
 * gathered in Awake.
 */
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ValueControl の並び
	/// </summary>
	[AddComponentMenu("Core/Value/ValueListControl")]
	[DisallowMultipleComponent]
	public class ValueListControl : MonoBehaviour
	{
		[SerializeField]
		private ValueControl[] _list = null;

		public int Count
		{
			get { return _list.Length; }
		}

		public ValueControl this[int index]
		{
			get { return _list[index]; }
		}

		void Awake()
		{
			if (_list == null || _list.Length == 0)
			{
				// This includes inactive children and this object itself, in hierarchy order.
				_list = GetComponentsInChildren<ValueControl>(true);
			}
		}
	}
}
