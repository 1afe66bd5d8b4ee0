/*
 * Cycles an integer state through as many values as there are sprites and shows the sprite for the
 * current state. Each click on a ButtonExpander on the same object advances the state and raises
 * OnChanged; the count setter only redraws.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 複数の状態(0～アイコン数-1)をアイコンで表示し、押すと順に切り替える
	/// </summary>
	[AddComponentMenu("Core/Value/ValueTogglesIconControl")]
	[DisallowMultipleComponent]
	public class ValueTogglesIconControl : MonoBehaviour
	{
		[Serializable]
		public class OnChangedEvent : UnityEvent<int>
		{
		}

		[SerializeField]
		private int _count = 0;
		[SerializeField]
		private Image _icon = null;
		/// <summary>
		/// 状態ごとのアイコン
		/// </summary>
		[SerializeField]
		private Sprite[] _sprites = null;
		[SerializeField]
		private OnChangedEvent _OnChanged = null;

		public int count
		{
			get { return _count; }
			set
			{
				_count = value;
				DrawUpdate();
			}
		}

		void Start()
		{
			ButtonExpander be = GetComponent<ButtonExpander>();
			if (be != null)
			{
				be.AddClick(OnShiftValue);
			}
			DrawUpdate();
		}

		public void DrawUpdate()
		{
			// A state at or past the sprite count leaves the icon as it was.
			if (_icon != null && _sprites != null && _count < _sprites.Length)
			{
				_icon.sprite = _sprites[_count];
			}
		}

		public void OnShiftValue(ButtonEventData e)
		{
			// With no sprites the cycle length is 1, so every click leaves the state at 0.
			int max = (_sprites != null && _sprites.Length > 0) ? _sprites.Length : 1;
			_count++;
			// Wraps to 0: with three sprites the states run 0, 1, 2, 0. A value set above max-1
			// through count also returns to 0 on the next click.
			if (_count >= max)
			{
				_count = 0;
			}
			DrawUpdate();
			if (_OnChanged != null)
			{
				_OnChanged.Invoke(_count);
			}
		}
	}
}
