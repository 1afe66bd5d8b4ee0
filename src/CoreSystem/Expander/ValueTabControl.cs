/*
 * Runs a row of tab buttons. Each button gets its position as an index. The current page's tab is
 * shown checked and cannot be clicked. Clicking another tab sets page and raises OnTab.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
	/// <summary>
	/// タブボタンの切り替え。押されたタブを page にして OnTab イベントを送る
	/// </summary>
	[AddComponentMenu("Core/Value/ValueTabControl")]
	[DisallowMultipleComponent]
	public class ValueTabControl : MonoBehaviour
	{
		[Serializable]
		public class OnTabEvent : UnityEvent<int>
		{
		}

		/// <summary>
		/// タブ(未設定なら子の ButtonExpander)
		/// </summary>
		[SerializeField]
		private ButtonExpander[] _tabs = null;
		[SerializeField]
		private int _page = 0;
		[SerializeField]
		private OnTabEvent _OnTab = null;

		public int page
		{
			get { return _page; }
			set
			{
				_page = value;
				DrawUpdate();
			}
		}

		void Awake()
		{
			// With no tabs assigned, takes every ButtonExpander under this object, inactive ones
			// included, in hierarchy order.
			if (_tabs == null || _tabs.Length == 0)
			{
				_tabs = GetComponentsInChildren<ButtonExpander>(true);
			}
			for (int i = 0; i < _tabs.Length; i++)
			{
				// The index set here is what arrives as e.buttonIndex in OnTab, so it is assigned
				// in Awake, before Start wires the clicks.
				_tabs[i].buttonIndex = i;
			}
		}

		void Start()
		{
			for (int i = 0; i < _tabs.Length; i++)
			{
				_tabs[i].AddClick(OnTab);
			}
			DrawUpdate();
		}

		public void DrawUpdate()
		{
			for (int i = 0; i < _tabs.Length; i++)
			{
				// Disabling the current tab stops it from being pressed again; OnTab also ignores
				// a click on the current page.
				_tabs[i].interactable = (i != _page);
				_tabs[i].SetActiveCheck(i == _page);
			}
		}

		public void OnTab(ButtonEventData e)
		{
			if (e.buttonIndex != _page)
			{
				// Goes through the page setter so the buttons redraw before OnTab listeners are
				// invoked.
				page = e.buttonIndex;
				if (_OnTab != null)
				{
					_OnTab.Invoke(_page);
				}
			}
		}
	}
}
