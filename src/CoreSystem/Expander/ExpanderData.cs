/*
 * Holds one arbitrary object for a list block so that expander events can hand it to listeners;
 * Set replaces it and Clear drops it.
 */
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// リストのブロック等に付けて、表示中のデータを保持する。
	/// ボタンのイベントで ButtonEventData.expanderData として渡される。
	/// </summary>
	[AddComponentMenu("Core/Expander/ExpanderData")]
	[DisallowMultipleComponent]
	public class ExpanderData : MonoBehaviour
	{
		/// <summary>
		/// リスト上の番号
		/// </summary>
		public int index = -1;

		private object _data = null;

		public object Data
		{
			get { return _data; }
		}

		public bool IsNull
		{
			get { return _data == null; }
		}

		public void Set(object obj)
		{
			_data = obj;
		}

		public object Get()
		{
			return _data;
		}

		public T Get<T>()
		{
			// An empty holder gives default(T), such as null or 0.
			T d = default(T);
			if (_data != null)
			{
				// Throws InvalidCastException when the stored object is not a T; a boxed value
				// type must match T exactly to unbox.
				d = (T)_data;
			}
			return d;
		}

		public void Clear()
		{
			_data = null;
		}
	}
}
