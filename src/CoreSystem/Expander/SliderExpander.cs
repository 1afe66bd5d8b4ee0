/*
 * Slider version of ExpanderBase that turns off the click, pointer-enter and pointer-exit flags
 * whenever its control components are reset.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Expander/SliderExpander")]
    [RequireComponent(typeof(Slider))]
    [DisallowMultipleComponent]
    public class SliderExpander : ExpanderBase<Slider>
    {

		public override void ResetControlComponents()
		{
			m_enableClick = false;
			m_enableEnter = false;
			m_enableExit = false;
		}
	}
}
