/*
 * Keeps one on/off flag per button for filtering. Each click flips that button's flag, redraws
 * every check mark and raises OnSwitch with the button's index. GetEnables hands out a copy of the
 * flags.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ボタンごとにオン・オフを切り替える(絞り込み用)。オンのボタンはチェック表示
	/// </summary>
	[AddComponentMenu("Core/Value/ValueTabSwitchControl")]
	[DisallowMultipleComponent]
	public class ValueTabSwitchControl : MonoBehaviour
	{
		[Serializable]
		public class OnSwitchEvent : UnityEvent<int>
		{
		}

		[SerializeField]
		private ButtonExpander[] _buttons = null;
		[SerializeField]
		private bool[] _enables = null;
		[SerializeField]
		private OnSwitchEvent _OnSwitch = null;

		void Awake()
		{
			if (_buttons == null)
			{
				_buttons = new ButtonExpander[0];
			}
			// A missing flag array, or one whose length no longer matches the buttons, is replaced
			// with all flags on; for example, three buttons give {true, true, true}.
			if (_enables == null || _enables.Length != _buttons.Length)
			{
				_enables = new bool[_buttons.Length];
				for (int i = 0; i < _enables.Length; i++)
				{
					_enables[i] = true;
				}
			}
			for (int i = 0; i < _buttons.Length; i++)
			{
				// This index lets OnSwitch find the button's own flag in _enables.
				_buttons[i].buttonIndex = i;
			}
		}

		void Start()
		{
			for (int i = 0; i < _buttons.Length; i++)
			{
				_buttons[i].AddClick(OnSwitch);
			}
			DrawUpdate();
		}

		/// <summary>
		/// 各ボタンのオン・オフ
		/// </summary>
		public bool[] GetEnables()
		{
			// Returning a clone means callers cannot change the flags without a redraw.
			return (bool[])_enables.Clone();
		}

		public void DrawUpdate()
		{
			for (int i = 0; i < _buttons.Length; i++)
			{
				_buttons[i].SetActiveCheck(_enables[i]);
			}
		}

		public void OnSwitch(ButtonEventData e)
		{
			// The event carries only the index, not the new state; the state can be read through
			// GetEnables.
			_enables[e.buttonIndex] = !_enables[e.buttonIndex];
			DrawUpdate();
			if (_OnSwitch != null)
			{
				_OnSwitch.Invoke(e.buttonIndex);
			}
		}
	}
}
