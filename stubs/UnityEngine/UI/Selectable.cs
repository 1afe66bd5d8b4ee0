// Stand-in for uGUI's Selectable, Navigation and Button. A Selectable is interactable unless it or a parent
// CanvasGroup says no; a Button invokes onClick on a left click or a submit while it is active and
// interactable. Written from the game's callers; not Unity's code.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[Serializable]
	public struct Navigation
	{
		public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
		[SerializeField] Mode m_Mode;
		public Mode mode { get { return m_Mode; } set { m_Mode = value; } }
	}

	public class Selectable : MonoBehaviour, ISelectHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
	{
		public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

		[SerializeField] bool m_Interactable = true;
		[SerializeField] Navigation m_Navigation = new Navigation { mode = Navigation.Mode.Automatic };
		[SerializeField] Transition m_Transition = Transition.ColorTint;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }
		public Transition transition { get { return m_Transition; } set { m_Transition = value; } }

		/// Interactable, and no CanvasGroup above it turns interaction off.
		public virtual bool IsInteractable()
		{
			if (!m_Interactable) return false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
				{
					if (g.enabled && !g.interactable) return false;
				}
			}
			return true;
		}

		protected bool IsActiveAndInteractable() { return enabled && gameObject.activeInHierarchy && IsInteractable(); }

		public virtual void OnSelect(BaseEventData eventData) { }
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
		public virtual void OnPointerEnter(PointerEventData eventData) { }
		public virtual void OnPointerExit(PointerEventData eventData) { }
	}

	public class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
			Press();
		}
		public virtual void OnSubmit(BaseEventData eventData) { Press(); }

		void Press()
		{
			if (IsActiveAndInteractable()) m_OnClick.Invoke();
		}
	}
}
