/*
 * Keeps a zero-based page in the range 0 to _max, where _max is the last page index rather than a
 * page count. The page and max setters clamp and redraw without raising events. Only SetPage,
 * which handles user actions, fires _OnPage, and only when the page actually changes.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ページ番号(0～max)の保持と表示。利用者の操作でページが変わると OnPage イベントを送る
	/// </summary>
	[AddComponentMenu("Core/Value/ValuePagesBaseControl")]
	[DisallowMultipleComponent]
	public class ValuePagesBaseControl : MonoBehaviour
	{
		[Serializable]
		public class OnPageEvent : UnityEvent<int>
		{
		}

		[SerializeField]
		protected int _page = 0;
		[SerializeField]
		protected int _max = 0;

		/// <summary>
		/// ページ表示 value1:現在ページ value2:総ページ
		/// </summary>
		[SerializeField]
		protected ValueControl _value = null;

		[SerializeField]
		protected OnPageEvent _OnPage = null;

		public int page
		{
			get { return _page; }
			set
			{
				// Setting the page from code never raises _OnPage.
				_page = Mathf.Clamp(value, 0, _max);
				DrawUpdate();
			}
		}

		public int max
		{
			get { return _max; }
			set
			{
				// Lowering max below the current page pulls the page down with it.
				_max = value < 0 ? 0 : value;
				if (_page > _max)
				{
					_page = _max;
				}
				DrawUpdate();
			}
		}

		public virtual void DrawUpdate()
		{
			if (_value != null)
			{
				// Shown one-based: page 0 with max 4 displays 1 and 5.
				_value.Set2(_page + 1, _max + 1);
			}
		}

		/// <summary>
		/// 操作によるページ変更
		/// </summary>
		protected void SetPage(int n)
		{
			n = Mathf.Clamp(n, 0, _max);
			// Clamping first means a step past either end changes nothing and sends no event.
			if (n != _page)
			{
				_page = n;
				DrawUpdate();
				if (_OnPage != null)
				{
					_OnPage.Invoke(_page);
				}
			}
		}
	}
}
