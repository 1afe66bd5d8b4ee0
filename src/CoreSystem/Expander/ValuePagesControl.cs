/*
 * Adds previous and next ButtonExpanders to a page control; their interactable state follows the
 * page on each redraw. OnPrev and OnNext take a ButtonEventData, so they fit the expander click
 * events.
 */
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 前後ボタンで切り替えるページ
	/// </summary>
	[AddComponentMenu("Core/Value/ValuePagesControl")]
	[DisallowMultipleComponent]
	public class ValuePagesControl : ValuePagesBaseControl
	{
		[SerializeField]
		private ButtonExpander _prev = null;
		[SerializeField]
		private ButtonExpander _next = null;

		void Start()
		{
			DrawUpdate();
		}

		public override void DrawUpdate()
		{
			base.DrawUpdate();
			if (_prev != null)
			{
				// On page 0 with max 0, both buttons are disabled.
				_prev.interactable = _page > 0;
			}
			if (_next != null)
			{
				_next.interactable = _page < _max;
			}
		}

		public void OnPrev(ButtonEventData e)
		{
			// SetPage clamps the value, so calling this on the first page does nothing.
			SetPage(_page - 1);
		}

		public void OnNext(ButtonEventData e)
		{
			SetPage(_page + 1);
		}
	}
}
