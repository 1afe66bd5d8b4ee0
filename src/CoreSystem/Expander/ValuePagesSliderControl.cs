/*
 * Keeps a slider in step with the page held by the base control and turns slider moves back into a
 * page. The slider value is the page divided by _max.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
	/// <summary>
	/// スライダーで切り替えるページ。スライダー値(0～1)をページへ換算する
	/// </summary>
	[AddComponentMenu("Core/Value/ValuePagesSliderControl")]
	[DisallowMultipleComponent]
	public class ValuePagesSliderControl : ValuePagesBaseControl, IValuePagesSliderControl
	{
		[SerializeField]
		private Slider _slider = null;

		void Start()
		{
			DrawUpdate();
		}

		public override void DrawUpdate()
		{
			base.DrawUpdate();
			if (_slider != null)
			{
				// Example: page 3 with _max 6 shows 0.5. When _max is 0 the slider shows 0, which
				// avoids a division by zero.
				_slider.value = _max > 0 ? (float)_page / _max : 0f;
			}
		}

		/// <summary>
		/// スライダーの値が変わった時
		/// </summary>
		public void OnPageSlider(float f)
		{
			// Does the reverse of DrawUpdate: with _max 6, a value of 0.5 rounds to page 3.
			SetPage((int)Mathf.Round(f * _max));
		}
	}
}
