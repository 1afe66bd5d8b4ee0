/*
 * Lists status ailments one per line. StatusControl creates this board when the cursor enters a
 * panel and calls Deleted when it leaves, which destroys the whole GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// ステータスパネルに重ねる状態異常の説明板 (BattleView.tipObject)。
	/// </summary>
	public class ConditionTipBoardControl : MonoBehaviour
	{
		[SerializeField] private TextMeshProUGUI text;

		/// 状態異常の一覧を出す
		public void SetCondition(List<string> ailment)
		{
			text.text = string.Join("\n", ailment);
		}

		/// 消す
		public void Deleted()
		{
			Destroy(gameObject);
		}
	}
}
