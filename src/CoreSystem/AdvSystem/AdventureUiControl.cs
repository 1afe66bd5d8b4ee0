/*
 * Toggles the message window and the system buttons between shown and hidden; while hidden, the
 * system buttons also stop taking clicks.
 */
using UnityEngine;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャー画面の UI (メッセージウィンドウとシステムボタンの表示切り替え)。
	/// </summary>
	public class AdventureUiControl : CoreMonoBehaviour
	{
		[SerializeField, SetComponent("MessageWindow")]	CanvasGroup	_window;
		[SerializeField, SetComponent("SystemButton")]	CanvasGroup	_system;

		/// ウィンドウを隠している
		public bool windowHide { get; private set; }

		/// ウィンドウを隠す / 戻す
		public void OnWindowHide()
		{
			// Each call flips the state; the window's raycast setting is left as it is.
			windowHide			= !windowHide;
			_window.alpha		= windowHide ? 0 : 1;
			_system.alpha		= windowHide ? 0 : 1;
			_system.blocksRaycasts	= !windowHide;
		}
	}
}
