/*
 * Ties a drag to a sibling expander of type TExpander on the same object, found on first use.
 * Dragging is refused while that expander is not interactable, and events carry its buttonIndex.
 * With no such component, the plain DrugExpander behaviour is kept.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 同じオブジェクトのエキスパンダー(ButtonExpander/ToggleExpander)と組み合わせるドラッグ。
	/// 操作できない時はドラッグせず、buttonIndex はそのエキスパンダーのものを使う。
	/// </summary>
	public abstract class DrugExpanderBase<TExpander, TSelectable> : DrugExpander
		where TExpander : ExpanderBase<TSelectable>
		where TSelectable : Selectable
	{
		private TExpander m_Expander = null;

		protected TExpander expander
		{
			get
			{
				// Looked up again on every access for as long as no component is found.
				if (m_Expander == null)
				{
					m_Expander = GetComponent<TExpander>();
				}
				return m_Expander;
			}
		}

		protected override bool IsEnableDrag()
		{
			return base.IsEnableDrag() && (expander == null || expander.interactable);
		}

		protected override int GetButtonIndex()
		{
			return expander != null ? expander.buttonIndex : buttonIndex;
		}
	}
}
