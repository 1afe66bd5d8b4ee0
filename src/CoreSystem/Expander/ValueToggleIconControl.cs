/*
 * Shows a boolean as one of two sprites and flips it when a ButtonExpander on the same object is
 * clicked, raising OnChanged with the new value. Setting enable from code redraws without raising
 * the event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
	/// <summary>
	/// オン・オフをアイコンで表示し、押すと切り替える
	/// </summary>
	[AddComponentMenu("Core/Value/ValueToggleIconControl")]
	[DisallowMultipleComponent]
	public class ValueToggleIconControl : MonoBehaviour
	{
		[Serializable]
		public class OnChangedEvent : UnityEvent<bool>
		{
		}

		[SerializeField]
		private bool _enable = false;
		[SerializeField]
		private Image _icon = null;
		/// <summary>
		/// [0]:オフ [1]:オン
		/// </summary>
		[SerializeField]
		private Sprite[] _sprites = null;
		[SerializeField]
		private OnChangedEvent _OnChanged = null;

		public bool enable
		{
			get { return _enable; }
			set
			{
				_enable = value;
				DrawUpdate();
			}
		}

		void Start()
		{
			ButtonExpander be = GetComponent<ButtonExpander>();
			if (be != null)
			{
				// Without a ButtonExpander on this object the control only displays; clicks never
				// reach OnShiftValue.
				be.AddClick(OnShiftValue);
			}
			DrawUpdate();
		}

		public void DrawUpdate()
		{
			// Needs at least two sprites; with fewer, the icon is left unchanged.
			if (_icon != null && _sprites != null && _sprites.Length > 1)
			{
				_icon.sprite = _sprites[_enable ? 1 : 0];
			}
		}

		public void OnShiftValue(ButtonEventData e)
		{
			_enable = !_enable;
			DrawUpdate();
			if (_OnChanged != null)
			{
				_OnChanged.Invoke(_enable);
			}
		}
	}
}
