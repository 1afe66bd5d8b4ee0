/*
 * Fills the attacker's and defender's battle work with values a later damage calculation reads.
 * Each method clears its slots, sets the base attack or defense from BTLPow or BTLDef, then adds
 * skill modifiers into four-slot arrays indexed ability, buff, debuff, party. The attacker side
 * sums modifiers over every non-null unit in the division plus the party's work; the defender side
 * stores increases to damage taken as negative numbers. Both write into the work of the division's
 * first unit, so that unit must exist.
 */
using System.Collections.Generic;
using System.Linq;
using DataSet;
using static DataSet.BattleSkillWork;

namespace FunctionDataSets
{
	/// <summary>
	/// ダメージ計算の前処理（CalcDamage が参照する攻撃側／防御側の補正値を設定する）
	/// </summary>
	public partial class BattleCalcFunction : FunctionDataSetBase
	{
		/// <summary>
		/// ダメージ計算の前処理（攻撃側）
		/// 攻撃値(valPow)、与ダメージ補正値(valAtkDamage/2/3)、ダメージカット率減算値(valAtkDamCut)を設定する
		/// 補正値の並びは [0]アビリティ,[1]バフ,[2]デバフ,[3]パーティ
		/// </summary>
		/// <param name="com">入力コマンド</param>
		/// <param name="effIndex">エフェクトインデックス</param>
		/// <param name="defIndex">防御ユニットインデックス</param>
		public void CalcDamageAtk(BTLCommand com, int effIndex, int defIndex)
		{
			DivisionData atk = com.atk;
			PartyData pdatk = com.pdatk;
			ActiveSkillData asd = com.asd;
			BattleSkillWork work = atk.units[0].work;
			// Any category other than 0 counts as 1; e.g. category 2 uses BTLPow with 1 and takes
			// the C0302 branch below.
			int category = asd.datas.category == 0 ? 0 : 1;							// 0:物理 1:術式
			int attri = com.defDataList[effIndex].defData[defIndex].attri;

			// Clearing first keeps repeated calls, one per effect and target, from piling values
			// onto those of the previous call.
			work.ClearValAtkDamage();
			work.ClearValAtkDamCut();

			// 攻撃値
			work.valPow = _funcDS.calcStatusF.BTLPow(atk, category);

			// 与ダメージ増加[恒常]：属性別の攻勢強化(F1701～F1707)
			List<int> AttriUp(BattleSkillWork w)
			{
				// Attributes 0 to 6 map to F1701 to F1707; any other attri returns null and skips
				// both attribute additions.
				switch (attri)
				{
					case 0: return w.CalcF1701;
					case 1: return w.CalcF1702;
					case 2: return w.CalcF1703;
					case 3: return w.CalcF1704;
					case 4: return w.CalcF1705;
					case 5: return w.CalcF1706;
					case 6: return w.CalcF1707;
				}
				return null;
			}
			// The null check depends only on attri. The sums then read element 0 of each unit's
			// list for that attribute; e.g. units holding 5 and 3 plus a party holding 2 add 8 to
			// slot 0 and 2 to slot 3.
			if (AttriUp(work) != null)
			{
				work.valAtkDamage[0] += atk.units.Where(a => a != null).Sum(a => AttriUp(a.work)[0]);
				work.valAtkDamage[3] += AttriUp(pdatk.work)[0];
			}
			// 与ダメージ増加[恒常]：全属攻勢強化(F1901)
			work.valAtkDamage2[0] += atk.units.Where(a => a != null).Sum(a => a.work.CalcF1901[0]);
			work.valAtkDamage2[3] += pdatk.work.CalcF1901[0];

			// 与ダメージ増加[戦時]（最終乗算枠）：背水付与(SC017)、物理牽制(C0301)／魔法牽制(C0302)
			GetValueAddPowerSC017(pdatk, atk, work.valAtkDamage3);
			if (category == 0)
			{
				// Physical and magic modifiers from the attacker's own work and the party work
				// both go into debuff slot 2 of the final multiplier group.
				work.valAtkDamage3[2] += work.CalcC0301[0] + pdatk.work.CalcC0301[0];
			}
			else
			{
				work.valAtkDamage3[2] += work.CalcC0302[0] + pdatk.work.CalcC0302[0];
			}

			// ダメージカット率減算値：防御削減(SA109)
			work.valAtkDamCut[1] += atk.units.Where(a => a != null).Sum(a => a.work.CalcSA109[0]);

			CDebug.Logx(CDEnum.DATASET, "CalcDamageAtk()    valPow = " + work.valPow
				+ "    valAtkDamage = " + string.Join(",", work.valAtkDamage)
				+ "    valAtkDamage2 = " + string.Join(",", work.valAtkDamage2)
				+ "    valAtkDamage3 = " + string.Join(",", work.valAtkDamage3)
				+ "    valAtkDamCut = " + string.Join(",", work.valAtkDamCut));
		}

		/// <summary>
		/// ダメージ計算の前処理（防御側）
		/// 防御値(valDef)、被ダメージ補正値(valDefDamage3)、ダメージカット率(valDefDamCut)を設定する
		/// 防御側の補正値は CalcDamage で合計して減算されるため、被ダメージを増やす値は負で持つ
		/// </summary>
		/// <param name="com">入力コマンド</param>
		/// <param name="effIndex">エフェクトインデックス</param>
		/// <param name="defIndex">防御ユニットインデックス</param>
		public void CalcDamageDef(BTLCommand com, int effIndex, int defIndex)
		{
			// The defender is the specific target at effIndex and defIndex, while the party is the
			// command's single pddef.
			DivisionData def = com.defDataList[effIndex].defData[defIndex].def;
			PartyData pddef = com.pddef;
			ActiveSkillData asd = com.asd;
			BattleSkillWork work = def.units[0].work;
			int category = asd.datas.category == 0 ? 0 : 1;							// 0:物理 1:術式

			// Cleared per target so values from the previous target do not carry over.
			work.ClearValDefDamage();
			work.ClearValDefDamCut();

			// 防御値
			work.valDef = _funcDS.calcStatusF.BTLDef(def, category);

			// 被ダメージ増加[戦時]（最終乗算枠）：物理脆弱(C0401)／魔法脆弱(C0402)
			if (category == 0)
			{
				// Subtracted because the later step subtracts the defender total; e.g. C0401 of 10
				// plus a party 5 puts -15 into slot 2, which raises damage.
				work.valDefDamage3[2] -= work.CalcC0401[0] + pddef.work.CalcC0401[0];
			}
			else
			{
				work.valDefDamage3[2] -= work.CalcC0402[0] + pddef.work.CalcC0402[0];
			}

			// ダメージカット率：防御付与(B0000)  SubB0000 が削るのと同じ分隊・陣営の値
			work.valDefDamCut[1] += def.units.Where(a => a != null).Sum(a => a.work.CalcB0000[0]);
			work.valDefDamCut[3] += pddef.work.CalcB0000[0];

			CDebug.Logx(CDEnum.DATASET, "CalcDamageDef()    valDef = " + work.valDef
				+ "    valDefDamage3 = " + string.Join(",", work.valDefDamage3)
				+ "    valDefDamCut = " + string.Join(",", work.valDefDamCut));
		}
	}
}
