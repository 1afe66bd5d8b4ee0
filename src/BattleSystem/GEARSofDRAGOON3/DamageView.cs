/*
 * Shows one floating panel on top of DamageViewControl, holding either a damage or heal number or
 * a skill name. Init or InitPlayer sets it up first for the enemy or player side. After that,
 * SetDamage and SetComb or ShowPanel fill the text, and Play or ShowPanel start a movement whose
 * end callback closes the panel. The _closed flag makes closing take effect only once.
 */
using UnityEngine;
using TMPro;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// ダメージ表示パネル・スキルパネル。
	/// ダメージ/回復表示ビュー DamageViewControl に、1枚のパネルとして出す操作を足したもの。
	/// </summary>
	public class DamageView : DamageViewControl
	{
		int		_kind;				// 0:ダメージ 4:属性追加ダメージ 5:累計
		/// <summary>
		/// Set on the first close, so repeated callbacks neither close the panel again nor
		/// decrement the panel counter twice.
		/// </summary>
		bool	_closed;

		// 初期化(敵軍側 : カメラ設定＆座標変換)
		public void Init(int unit, Camera cam, GameObject obj, Transform target, Vector2 offset, BattleView bv, UnitMotionControl umc)
		{
			Initialize(unit, cam, obj, target, offset, bv, umc);
		}

		// 初期化(自軍側)
		public void InitPlayer(int unit, BattleView bv, UnitMotionControl umc)
		{
			Initialize(unit, bv, umc);
		}

		public void SetUnitMotionControl(UnitMotionControl umc)
		{
			UMC = umc;
		}

		/// 属性アイコン
		public void SetAttribute(Sprite sp)
		{
			attribute.sprite = sp;
			attribute.gameObject.SetActive(true);
		}

		public void ResetAttribute()
		{
			attribute.gameObject.SetActive(false);
		}

		/// ダメージ種別のプレート (物理・魔法・ブレス・貫通・貫通魔法)
		public void SetDamagePlate(Sprite sp, int n)
		{
			plate.sprite = sp;
		}

		/// 数値
		public void SetDamage(int kind, int num)
		{
			_kind = kind;
			GetComponentInChildren<TextMeshProUGUI>().text = num.ToString();
		}

		/// 累計のヒット数
		public void SetComb(int n)
		{
			// A single hit adds nothing. With n = 3, a "3 Hit!" line is appended under the number.
			if (n > 1)
			{
				GetComponentInChildren<TextMeshProUGUI>().text += "\n" + string.Format("{0} Hit!", n);
			}
		}

		/// ダメージパネルを飛ばして消す (累計は出したまま)
		public void Play(bool attack)
		{
			OnView();
			// Kind 5 (running total) stays on screen: it is shown but not moved or closed here.
			if (_kind == 5)
			{
				return;
			}
			// Slides 100 units left when attacking and 100 units right otherwise.
			float x = GetComponent<RectTransform>().position.x + (attack ? -100f : 100f);
			MoveDamagePanel(x, Close);
		}

		/// スキルパネルを出して消す
		public void ShowPanel(bool enemy, string skillName, int c)
		{
			CDebug.Logx(CDEnum.BTL, "スキルパネル表示[{0}] {1}", c, skillName);
			GetComponentInChildren<TextMeshProUGUI>().text = skillName;
			OnView();
			MoveBattleSkillPanelView(enemy, ClosePanel);
		}

		void ClosePanel()
		{
			if (_closed)
			{
				return;
			}
			// Releases this panel's count on the motion control before closing.
			UMC.paneler--;
			Close();
		}

		void Close()
		{
			if (_closed)
			{
				return;
			}
			_closed = true;
			OnClose();
		}
	}
}
