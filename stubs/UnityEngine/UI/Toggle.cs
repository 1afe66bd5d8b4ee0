// Stand-in for uGUI's Toggle and ToggleGroup. A click on an active, interactable toggle flips isOn (a toggle
// that is on in a group that does not allow switching off stays on); turning a toggle on turns the others
// of its group off; each change calls onValueChanged. Written from the game's callers; not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] bool m_IsOn;
		[SerializeField] ToggleEvent m_OnValueChanged = new ToggleEvent();
		// Not serialized: the scene loader would give each toggle a group of its own.
		[NonSerialized] ToggleGroup m_Group;

		public ToggleEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				if (m_Group != null) m_Group.toggles.Remove(this);
				m_Group = value;
				if (value != null)
				{
					value.toggles.Add(this);
					if (m_IsOn) value.TurnOthersOff(this, true);
				}
			}
		}

		public bool isOn
		{
			get { return m_IsOn; }
			set { Set(value, true); }
		}

		internal void Set(bool value, bool sendCallback)
		{
			if (m_IsOn == value) return;
			m_IsOn = value;
			if (value && m_Group != null) m_Group.TurnOthersOff(this, sendCallback);
			if (sendCallback) m_OnValueChanged.Invoke(value);
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
			Flip();
		}
		public virtual void OnSubmit(BaseEventData eventData) { Flip(); }

		void Flip()
		{
			if (!IsActiveAndInteractable()) return;
			if (m_IsOn && m_Group != null && !m_Group.allowSwitchOff) return;
			isOn = !m_IsOn;
		}
	}

	public class ToggleGroup : MonoBehaviour
	{
		[SerializeField] bool m_AllowSwitchOff;
		internal readonly List<Toggle> toggles = new List<Toggle>();

		public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

		public void SetAllTogglesOff(bool sendCallback = true)
		{
			foreach (Toggle t in toggles.ToArray()) if (t != null) t.Set(false, sendCallback);
		}

		internal void TurnOthersOff(Toggle on, bool sendCallback)
		{
			foreach (Toggle t in toggles.ToArray()) if (t != null && t != on) t.Set(false, sendCallback);
		}
	}
}
