/*
 * Scrolls a list by whole rows: Awake hands this component to each active
 * SimpleListExpanderTransition under it, and wheel input or SetScroll keeps m_Scroll within 0 to
 * maxScroll, redrawing through DrawUpdate only when the value changes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	/// <summary>
	/// スクロールできる SimpleListBaseExpander。
	/// 上下端の SimpleListExpanderTransition から選択が移るとスクロールし、端では外のナビゲーション先へ抜ける。
	/// </summary>
	[AddComponentMenu("Core/Expander/List/SimpleListExpander")]
	public class SimpleListExpander : SimpleListBaseExpander, IScrollHandler
	{
		public enum SelectDirect
		{
			up,
			down,
		}

		[SerializeField]
		private GameObject m_NavigationUp = null;
		[SerializeField]
		private GameObject m_NavigationDown = null;

		public GameObject NavigationUp
		{
			get { return m_NavigationUp; }
		}

		public GameObject NavigationDown
		{
			get { return m_NavigationDown; }
		}

		/// <summary>
		/// 先頭を表示中
		/// </summary>
		public bool IsStart
		{
			get { return m_Scroll <= 0; }
		}

		/// <summary>
		/// 末尾を表示中
		/// </summary>
		public bool IsEnd
		{
			get { return m_Scroll >= maxScroll; }
		}

		private void Awake()
		{
			foreach (SimpleListExpanderTransition t in GetComponentsInChildren<SimpleListExpanderTransition>())
			{
				t.SetInit(this);
			}
		}

		/// <summary>
		/// スクロールする。正で先頭側、負で末尾側へ n 行移る
		/// </summary>
		public void SetScroll(int n)
		{
			// Subtracting n moves toward the start when n is positive; e.g. m_Scroll 0 with n 1
			// clamps -1 to 0, so nothing redraws.
			int s = Mathf.Clamp(m_Scroll - n, 0, maxScroll);
			if (s != m_Scroll)
			{
				m_Scroll = s;
				DrawUpdate();
			}
		}

		public void OnScroll(PointerEventData eventData)
		{
			// The wheel's magnitude is ignored, so each event moves one row; a zero y delta does
			// nothing.
			if (eventData.scrollDelta.y > 0)
			{
				SetScroll(1);
			}
			else if (eventData.scrollDelta.y < 0)
			{
				SetScroll(-1);
			}
		}
	}
}
