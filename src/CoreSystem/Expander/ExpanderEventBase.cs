/*
 * Shared base for expanders: it holds buttonIndex and m_id and builds the ButtonEventData that
 * each event sends. The data array comes from the inspector when set; otherwise it is the nearest
 * ExpanderData on this object or an ancestor. The static backupSelectTarget is a single slot for
 * all expanders, written by whichever one was last clicked, dragged, dropped on or selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	/// <summary>
	/// エキスパンダー共通のイベント基底。
	/// イベント情報(ButtonEventData)の作成と、最後に操作された対象の保持を行う。
	/// </summary>
	public abstract class ExpanderEventBase : CoreMonoBehaviour
	{
		/// <summary>
		/// 最後に選択・操作されたエキスパンダーのオブジェクト
		/// </summary>
		public static GameObject backupSelectTarget = null;

		/// <summary>
		/// ボタン番号(イベントの buttonIndex になる)
		/// </summary>
		public int buttonIndex = 0;

		/// <summary>
		/// 識別子(イベントの id になる)
		/// </summary>
		[SerializeField]
		protected internal string m_id = "";

		/// <summary>
		/// イベントで渡すデータ。未設定なら自身か親の ExpanderData を渡す
		/// </summary>
		[SerializeField]
		protected ExpanderData[] m_ExpanderData = null;

		/// <summary>
		/// イベントで渡すデータを返す
		/// </summary>
		protected ExpanderData[] GetExpanderDatas()
		{
			// Never returns null: when nothing is found the array is empty.
			if (m_ExpanderData != null && m_ExpanderData.Length > 0)
			{
				return m_ExpanderData;
			}
			ExpanderData d = FindExpanderData();
			if (d != null)
			{
				return new ExpanderData[] { d };
			}
			return new ExpanderData[0];
		}

		/// <summary>
		/// 代表のデータを返す(設定済みの先頭、無ければ自身か親の ExpanderData)
		/// </summary>
		protected internal ExpanderData FindExpanderData()
		{
			if (m_ExpanderData != null && m_ExpanderData.Length > 0)
			{
				return m_ExpanderData[0];
			}
			Transform t = transform;
			// Walks from this object up through each parent, so a button inside a list block finds
			// the block's data.
			while (t != null)
			{
				ExpanderData d = t.GetComponent<ExpanderData>();
				if (d != null)
				{
					return d;
				}
				t = t.parent;
			}
			return null;
		}

		/// <summary>
		/// 自身を発生元とするイベント情報を作る
		/// </summary>
		protected ButtonEventData CreateEventData(PointerEventData ev)
		{
			ButtonEventData e = new ButtonEventData();
			e.buttonIndex = buttonIndex;
			e.expanderData = GetExpanderDatas();
			// A one-element id array; DropReciever builds a two-element one instead.
			e.id = new string[] { m_id };
			e.selectTarget = gameObject;
			e.eventData = ev;
			return e;
		}
	}
}
