// Stand-in for uGUI's Slider: value kept between minValue and maxValue, onValueChanged called on each
// change. Written from the game's callers; not Unity's code.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		[SerializeField] float m_MinValue;
		[SerializeField] float m_MaxValue = 1f;
		[SerializeField] float m_Value;
		[SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

		public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }
		public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }
		public float value { get { return m_Value; } set { Set(value); } }

		void Set(float v)
		{
			// No wholeNumbers rounding here, unlike uGUI's Slider.
			v = Mathf.Clamp(v, m_MinValue, m_MaxValue);
			if (v == m_Value) return;
			m_Value = v;
			m_OnValueChanged.Invoke(v);
		}
	}
}
