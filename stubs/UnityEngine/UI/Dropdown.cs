// Stand-in for uGUI's Dropdown: a list of options and the chosen index, onValueChanged called on each
// change. There is no list to show, so a click does nothing. Written from the game's callers; not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable]
		public class OptionData
		{
			[SerializeField] string m_Text;
			[SerializeField] Sprite m_Image;

			public OptionData() { }
			public OptionData(string text) { m_Text = text; }

			public string text { get { return m_Text; } set { m_Text = value; } }
			public Sprite image { get { return m_Image; } set { m_Image = value; } }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int> { }

		[SerializeField] List<OptionData> m_Options = new List<OptionData>();
		[SerializeField] int m_Value;
		[SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();

		public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }
		public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public int value
		{
			get { return m_Value; }
			set
			{
				if (value == m_Value) return;
				m_Value = value;
				m_OnValueChanged.Invoke(value);
			}
		}

		/// Unity redraws the caption here; the stand-in has nothing to draw.
		public void RefreshShownValue() { }

		public virtual void OnPointerClick(PointerEventData eventData) { }
		public virtual void OnSubmit(BaseEventData eventData) { }
	}
}
