/*
 * Mode-switch buttons for the extra screen. Awake gives each button its array position, and
 * pressing one sets ExtraControl.Extramode to that position, resets the page to 0, plays a tick
 * and refreshes. Refreshing disables only the current mode's button and invokes each show/hide
 * event with true only for the matching index. Both serialized arrays must therefore be ordered
 * like ExtraMode.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using CoreSystem;
using CoreSystem.Expander;

namespace ExtraScene
{
	/// <summary>
	/// おまけ画面のモード(ExtraMode)切り替えボタン
	/// </summary>
	public class ExtraButtonHandler : CoreMonoBehaviour
	{
		[Serializable] public class HandlerEvent : UnityEvent<bool> { }

		/// <summary>
		/// ExtraMode の順のボタン
		/// </summary>
		[SerializeField] private ButtonExpander[] _buttons = null;

		/// <summary>
		/// ExtraMode の順の表示切り替え(各モードの OnShowHide)
		/// </summary>
		[SerializeField] private HandlerEvent[] _OnShowHide = null;

		void Awake()
		{
			for (int i = 0; i < _buttons.Length; i++)
			{
				_buttons[i].buttonIndex = i;
			}
		}

		/// <summary>
		/// 現在のモードに合わせてボタンと表示を更新する
		/// </summary>
		public void UpdateButton()
		{
			int m = (int)ExtraControl.Extramode;
			for (int i = 0; i < _buttons.Length; i++)
			{
				// The button at the current mode's position becomes non-interactable and every
				// other one interactable; e.g. with mode 2, only button 2 is disabled.
				_buttons[i].SetInteractable(i != m, true);
			}
			for (int i = 0; i < _OnShowHide.Length; i++)
			{
				if (_OnShowHide[i] != null)
				{
					_OnShowHide[i].Invoke(i == m);
				}
			}
		}

		/// <summary>
		/// モードボタンが押された時
		/// </summary>
		public void OnMode(ButtonEventData e)
		{
			// Pressing the already active mode does nothing: no sound, no page reset and no
			// refresh.
			if ((int)ExtraControl.Extramode != e.buttonIndex)
			{
				ExtraControl.Extramode = (ExtraMode)e.buttonIndex;
				ExtraControl.Page = 0;
				PlaySound(soundResources.Tick);
				UpdateButton();
			}
		}
	}
}
