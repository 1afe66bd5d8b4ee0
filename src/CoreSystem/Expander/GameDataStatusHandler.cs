/*
 * Copies a snapshot from GamedataJunctionFunction.GetGameInfoData into whichever ValueControl
 * slots are assigned. The display changes only when ViewData or UpdateSetData is called.
 */
using UnityEngine;
using FunctionSets;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ゲームの状況(章・ターン・資金・所持数)を表示する
	/// </summary>
	public class GameDataStatusHandler : CoreMonoBehaviour
	{
		[SerializeField]
		private ValueControl _chapter = null;
		[SerializeField]
		private ValueControl _difficulty = null;
		[SerializeField]
		private ValueControl _turn = null;
		[SerializeField]
		private ValueControl _gold = null;
		[SerializeField]
		private ValueControl _items0 = null;
		[SerializeField]
		private ValueControl _items1 = null;

		void Start()
		{
		}

		void Update()
		{
		}

		/// <summary>
		/// 現在のゲームデータを表示する
		/// </summary>
		public void ViewData()
		{
			// A new snapshot is fetched on each call. Unassigned slots are skipped, so one handler
			// can show any subset of the fields.
			GameInfoData da = new GamedataJunctionFunction().GetGameInfoData();
			if (_chapter != null)
			{
				_chapter.text = da.chapterText;
			}
			if (_difficulty != null)
			{
				_difficulty.text = da.difficultyText;
			}
			if (_turn != null)
			{
				_turn.value1 = da.turn;
			}
			if (_gold != null)
			{
				_gold.value1 = da.gold.now;
			}
			if (_items0 != null)
			{
				_items0.value1 = da.items0.now;
				// Item slots also get their upper limit; the other slots get only the current
				// value or text.
				_items0.max1 = da.items0.max;
			}
			if (_items1 != null)
			{
				_items1.value1 = da.items1.now;
				_items1.max1 = da.items1.max;
			}
		}

		/// <summary>
		/// データを取り直して表示する
		/// </summary>
		public void UpdateSetData()
		{
			// Does exactly what ViewData does.
			ViewData();
		}
	}
}
