/*
 * Handles a drop by building a ButtonEventData from this receiver and the static
 * DrugExpander.dragTarget, then invoking m_OnDrop. It needs the drop to arrive before the dragged
 * object's OnEndDrag clears dragTarget.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	/// <summary>
	/// DrugExpander のドロップを受けて、登録されたイベントへ送る。
	/// イベントの expanderData / id は [0]:受け側 [1]:ドラッグされた側。
	/// </summary>
	[AddComponentMenu("Core/Expander/DrugDrop/DropReciever")]
	[DisallowMultipleComponent]
	public class DropReciever : ExpanderEventBase, IDropHandler
	{
		[SerializeField]
		protected ExpanderButtonEvent m_OnDrop = new ExpanderButtonEvent();

		/// <summary>
		/// 設定元と同じ識別子・イベントにする
		/// </summary>
		public void Setup(DropReciever r)
		{
			m_id = r.m_id;
			// The event object is shared by reference, so listeners added later to either receiver
			// fire for both.
			m_OnDrop = r.m_OnDrop;
		}

		public void OnDrop(PointerEventData eventData)
		{
			DrugExpander src = DrugExpander.dragTarget;
			// Drops with no active drag, or onto the dragged object itself, are ignored.
			if (src == null || src.gameObject == gameObject)
			{
				return;
			}
			ButtonEventData e = new ButtonEventData();
			ButtonExpander be = GetComponent<ButtonExpander>();
			// A ButtonExpander on the same object supplies the index instead of this component's
			// own.
			e.buttonIndex = be != null ? be.buttonIndex : buttonIndex;
			e.expanderData = new ExpanderData[] { FindExpanderData(), src.FindExpanderData() };
			e.id = new string[] { m_id, src.m_id };
			e.selectTarget = gameObject;
			e.eventData = eventData;
			backupSelectTarget = gameObject;
			m_OnDrop.Invoke(e);
		}
	}
}
