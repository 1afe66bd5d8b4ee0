using UnityEngine;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	/// <summary>
	/// エキスパンダーのイベント情報。
	/// クリック・ドラッグ・ドロップの時に登録されたイベントへ渡される。
	/// </summary>
	public class ButtonEventData
	{
		/// <summary>
		/// 発生元エキスパンダーのボタン番号
		/// </summary>
		public int buttonIndex;

		/// <summary>
		/// データ。クリック時は発生元のデータ、ドロップ時は [0]:受け側 [1]:ドラッグされた側
		/// </summary>
		public ExpanderData[] expanderData;

		/// <summary>
		/// イベントの発生したオブジェクト(ドロップ時は受け側)
		/// </summary>
		public GameObject selectTarget;

		/// <summary>
		/// 識別子。expanderData と同じ並び
		/// </summary>
		public string[] id;

		/// <summary>
		/// uGUI のポインタ情報(キー入力の時は null)
		/// </summary>
		public PointerEventData eventData;
	}
}
