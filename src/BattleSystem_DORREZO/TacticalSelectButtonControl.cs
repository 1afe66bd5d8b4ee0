/*
 * Drives one tactic selection button. It shows a level and name label, an optional symbol and a
 * check mark, and it keeps the TacticsData and the selection flag it was given.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DataSet;
using CoreSystem;

namespace BattleSystem_DORREZO
{
	/// <summary>
	/// 作戦選択ボタン
	/// </summary>
	public class TacticalSelectButtonControl : MonoBehaviour
	{
		//レベル表示
		public TextMeshProUGUI	levelName;

		//シンボル表示
		public Image symbol;

		//選択済み表示
		public Image	check;

		//選択判定
		public bool isCheck;	//選択・非選択

		//作戦関連データ
		public TacticsData tacticsData;

		//アイテム使用者
		public int user;

		private void Start()
		{
		}
		
		private void Update()
		{
		}
		
		//--------------------------------------------

		//ラベル文字代入
		public void SetLevelName()
		{
			levelName.text = "";
		}

		//ラベル文字代入
		public void SetLevelName(int lv, string name, bool death, int domi)
		{
			// Level 5 and name "X" give "Lv.5 X". With death set and domi equal to 0, that text is
			// wrapped in a gray rich-text color tag.
			if (death && domi == 0)
			{
				levelName.text = string.Format("<color=#a9a9a9>Lv.{0} {1}</color>", lv, name);
			}
			else
			{
				levelName.text = string.Format("Lv.{0} {1}", lv, name);
			}
		}


		//シンボル表示制御
		public void SetSymbol()
		{
			symbol.enabled = false;
		}
		/// <summary>
		/// A null sprite falls back to hiding the symbol.
		/// </summary>
		public void SetSymbol(Sprite s)
		{
			if (s.IsNull())
			{
				SetSymbol();
				return;
			}

			symbol.sprite = s;
			symbol.enabled = true;
		}

		//チェック表示制御
		public void SetCheck(bool b)
		{
			// The check image and isCheck are set together, so the flag matches what is shown.
			check.enabled = b;
			isCheck = b;
		}

		//作戦データ
		public void SetData(TacticsData dat)
		{
			tacticsData = dat;
		}






	}

}
