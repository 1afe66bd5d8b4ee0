/*
 * Moves an object with the pointer while dragging and reports begin, move and end through its
 * events. OnBeginDrag decides once whether this drag is active; OnDrag and OnEndDrag do nothing
 * for a drag that was refused. While a drag is active, the static dragTarget points here so a
 * DropReciever can read the source, and a CanvasGroup on the object stops blocking raycasts so the
 * pointer can hit what lies beneath. When the drag ends, the object returns to its starting
 * position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ドラッグできるエキスパンダー。
	/// ドラッグ開始・ドラッグ中・終了を登録されたイベントへ送り、DropReciever へ落とされるとそちらのイベントが呼ばれる。
	/// </summary>
	[AddComponentMenu("Core/Expander/DrugDrop/DrugExpander")]
	[DisallowMultipleComponent]
	public class DrugExpander : ExpanderEventBase, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		/// <summary>
		/// ドラッグ中のエキスパンダー
		/// </summary>
		public static DrugExpander dragTarget = null;

		/// <summary>
		/// false の間はドラッグしない
		/// </summary>
		public bool enableDrag = true;

		[SerializeField]
		protected ExpanderButtonEvent m_OnBeginDrag = new ExpanderButtonEvent();
		[SerializeField]
		protected ExpanderButtonEvent m_OnDrag = new ExpanderButtonEvent();
		[SerializeField]
		protected ExpanderButtonEvent m_OnEndDrag = new ExpanderButtonEvent();

		/// <summary>
		/// Decided when the drag starts; changing enableDrag later does not affect a drag already
		/// running.
		/// </summary>
		private bool m_Dragging = false;
		private Vector3 m_StartPosition;

		/// <summary>
		/// ドラッグを始められる状態か
		/// </summary>
		protected virtual bool IsEnableDrag()
		{
			return enabled && enableDrag;
		}

		/// <summary>
		/// イベントの buttonIndex
		/// </summary>
		protected virtual int GetButtonIndex()
		{
			return buttonIndex;
		}

		private ButtonEventData CreateDragEventData(PointerEventData ev)
		{
			ButtonEventData e = CreateEventData(ev);
			e.buttonIndex = GetButtonIndex();
			return e;
		}

		private void SetBlocksRaycasts(bool b)
		{
			CanvasGroup cg = GetComponent<CanvasGroup>();
			if (cg != null)
			{
				cg.blocksRaycasts = b;
			}
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			m_Dragging = IsEnableDrag();
			if (!m_Dragging)
			{
				return;
			}
			dragTarget = this;
			backupSelectTarget = gameObject;
			m_StartPosition = transform.position;
			// This needs a CanvasGroup on the object; without one, raycast blocking is left as it
			// is.
			SetBlocksRaycasts(false);
			m_OnBeginDrag.Invoke(CreateDragEventData(eventData));
		}

		public void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging)
			{
				return;
			}
			// The screen-space pointer position is assigned directly as the world position, and z
			// becomes 0.
			transform.position = eventData.position;
			m_OnDrag.Invoke(CreateDragEventData(eventData));
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			if (!m_Dragging)
			{
				return;
			}
			m_Dragging = false;
			transform.position = m_StartPosition;
			SetBlocksRaycasts(true);
			m_OnEndDrag.Invoke(CreateDragEventData(eventData));
			// Cleared only if no other drag has taken the slot since.
			if (dragTarget == this)
			{
				dragTarget = null;
			}
		}
	}
}
