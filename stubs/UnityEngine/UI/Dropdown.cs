// Stand-in for uGUI's Dropdown: a list of options and the chosen index, onValueChanged called on each
// change. A click shows the list as Unity's does, under the dropdown: "Dropdown List/Viewport/Content" with an
// item "Item n: text" for each option, whose click picks it and closes the list. Written from the game's
// callers; not Unity's code.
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

		public virtual void OnPointerClick(PointerEventData eventData) { Show(); }
		public virtual void OnSubmit(BaseEventData eventData) { Show(); }

		public void Show()
		{
			if (!IsActiveAndInteractable() || transform.Find("Dropdown List") != null) return;
			var list = new GameObject("Dropdown List");
			list.transform.SetParent(transform, false);
			var content = new GameObject("Content");
			content.transform.SetParent(new GameObject("Viewport").transform, false);
			content.transform.parent.SetParent(list.transform, false);
			for (int i = 0; i < m_Options.Count; i++)
			{
				var item = new GameObject("Item " + i + ": " + m_Options[i].text);
				item.transform.SetParent(content.transform, false);
				int n = i;
				item.AddComponent<Toggle>().onValueChanged.AddListener(on => { value = n; Hide(); });
			}
		}

		public void Hide()
		{
			Transform list = transform.Find("Dropdown List");
			if (list != null) Destroy(list.gameObject);
		}
	}
}
