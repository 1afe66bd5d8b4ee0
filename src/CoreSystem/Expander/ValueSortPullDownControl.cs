/*
 * Mirrors a Dropdown selection into a stored index and back. Setting index pushes it to the
 * Dropdown. A user change stores the new index and raises OnChanged with it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
	/// <summary>
	/// プルダウン(Dropdown)での並び替え・絞り込みの選択
	/// </summary>
	[AddComponentMenu("Core/Value/ValueSortPullDownControl")]
	[DisallowMultipleComponent]
	public class ValueSortPullDownControl : MonoBehaviour
	{
		[Serializable]
		public class OnChangedEvent : UnityEvent<int>
		{
		}

		[SerializeField]
		private Dropdown _dropdown = null;
		[SerializeField]
		private int _index = 0;
		[SerializeField]
		private OnChangedEvent _OnChanged = null;

		public int index
		{
			get { return _index; }
			set
			{
				_index = value;
				DrawUpdate();
			}
		}

		void Awake()
		{
			// Falls back to a Dropdown on the same object when none is assigned in the inspector.
			if (_dropdown == null)
			{
				_dropdown = GetComponent<Dropdown>();
			}
		}

		public void DrawUpdate()
		{
			// Writes and refreshes only when the values differ, so calling this repeatedly with
			// the same index changes nothing.
			if (_dropdown != null && _dropdown.value != _index)
			{
				_dropdown.value = _index;
				_dropdown.RefreshShownValue();
			}
		}

		/// <summary>
		/// Dropdown の選択が変わった時
		/// </summary>
		public void OnValueChanged(int n)
		{
			// If DrawUpdate's write reports back here, the value already equals _index, so a
			// programmatic change raises no OnChanged.
			if (n != _index)
			{
				_index = n;
				if (_OnChanged != null)
				{
					_OnChanged.Invoke(_index);
				}
			}
		}
	}
}
