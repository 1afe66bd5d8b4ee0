/*
 * Gathers battle modifiers from a party, its divisions and their units, and works out the critical
 * and resist values for one attacker-target pair. The skill getters add into slot lists supplied
 * by the caller. Slot 0 usually takes the sum over all non-null units, slot 1 the value of the
 * lead unit (`units[0]`), and slot 3 the party-level value. The critical and resist calculators
 * read and write the scratch lists and result fields on the attacker's and target's
 * `units[0].work`, including the entry picked by `effIndex` and `defIndex`. `CalcResist` runs the
 * attribute step before the status-difference step because the latter divides by the `attriVal`
 * the former stores.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace FunctionDataSets
{
	/// <summary>
	/// バトル関係値計算用関数
	/// </summary>
	public partial class BattleCalcFunction : FunctionDataSetBase
	{
		//--------------------------------------------------------------
		// スキル
		//--------------------------------------------------------------
		/// <summary>
		/// D0101 会心効果上昇
		/// </summary>
		public void GetValueRecoverySkillD0101(DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val)
		{
			// The lead unit is read without a null check, so `def.units[0]` must be filled; slot 1
			// gets its value and slot 3 gets the party-wide one.
			val[1] += def.units[0].work.CalcD0101[0];
			val[3] += pddef.work.CalcD0101[0];
		}

		/// <summary>
		/// D0201 会心効果被上昇
		/// </summary>
		public void GetValueRecoverySkillD0201(DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val)
		{
			val[1] += def.units[0].work.CalcD0201[0];
			val[3] += pddef.work.CalcD0201[0];
		}

		/// <summary>
		/// D0202 会心効果二重被上昇
		/// </summary>
		public void GetValueRecoverySkillD0202(DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val)
		{
			val[1] += def.units[0].work.CalcD0202[0];
			val[3] += pddef.work.CalcD0202[0];
		}

		/// <summary>
		/// D0102 会心効果上昇（バフ）
		/// </summary>
		public void GetValueRecoverySkillD0102(DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val)
		{
			val[1] += def.units[0].work.CalcD0102[0];
			val[3] += pddef.work.CalcD0102[0];
		}

		/// <summary>
		/// SB103 会心効果上昇（小隊）
		/// </summary>
		public void GetValueRecoverySkillSB103(DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val)
		{
			val[1] += def.units[0].work.CalcSB103[0];
			val[3] += pddef.work.CalcSB103[0];
		}

		/// <summary>
		/// B0701 会心効果上昇（自動でバフ）
		/// </summary>
		public void GetValueRecoverySkillB0701(DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val)
		{
			val[1] += def.units[0].work.CalcB0701[0];
			val[3] += pddef.work.CalcB0701[0];
		}

		/// <summary>
		/// B0702 会心効果被下降（自動でデバフ）
		/// </summary>
		public void GetValueRecoverySkillB0702(DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val)
		{
			val[1] += def.units[0].work.CalcB0702[0];
			val[3] += pddef.work.CalcB0702[0];
		}

		/// <summary>
		/// B0204 命中成長
		/// </summary>
		public void GetValueAddAccuracyB0204(DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val)
		{
			// Slot 0 totals `CalcB0204` over every non-null unit in the division; the
			// `skillsControlF` F1203 value is then added on top.
			val[0] += atk.units.Where(a => a != null).Sum(a => a.work.CalcB0204[0]);
			val[0] += _funcDS.skillsControlF.GetF1203(pdatk, atk);
		}

		/// <summary>
		/// A0902 命中上昇
		/// </summary>
		public void GetValueAddAccuracyA0902(DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val)
		{
			// Same slot layout as the other single-unit getters: the lead unit goes to slot 1 and
			// the party to slot 3.
			val[1] += atk.units[0].work.CalcA0902[0];
			val[3] += pdatk.work.CalcA0902[0];
		}

		/// <summary>
		/// SA021 攻撃力上昇(航海)
		/// </summary>
		public void GetValueAddPowerSA021(DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val)
		{
		}

		/// <summary>
		/// SA022 命中上昇(航海)
		/// </summary>
		public void GetValueAddAccuracySA022(DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val)
		{
		}

		/// <summary>
		/// SA023 攻撃力上昇(航海)
		/// </summary>
		public void GetValueAddPowerSA023(DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val)
		{
		}

		/// <summary>
		/// SC017 攻撃力上昇(自動バフ)
		/// </summary>
		public void GetValueAddPowerSC017(DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val)
		{
			// Lead unit to slot 1, party to slot 3; earlier contents of `val` are kept and added
			// to.
			val[1] += atk.units[0].work.CalcSC017[0];
			val[3] += pdatk.work.CalcSC017[0];
		}

		/// <summary>
		/// B0206 攻撃力成長
		/// </summary>
		public void GetValueAddPowerB0206(DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val)
		{
			// Unlike the single-unit getters, the unit part sums every non-null unit into slot 0
			// and leaves slot 1 untouched.
			val[0] += atk.units.Where(a => a != null).Sum(a => a.work.CalcB0206[0]);
			val[3] += pdatk.work.CalcB0206[0];
		}

		/// <summary>
		/// B0207 攻撃力成長（副兵）
		/// </summary>
		public void GetValueAddPowerB0207(DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val)
		{
			val[0] += atk.units.Where(a => a != null).Sum(a => a.work.CalcB0207[0]);
			val[3] += pdatk.work.CalcB0207[0];
		}

		/// <summary>
		/// B0808 命中低下
		/// </summary>
		public void GetValueSubAccuracy(DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val)
		{
			// Slot 0 totals `CalcB0808` over all units, slot 1 takes only the lead unit's
			// `CalcF0109`, and slot 3 adds both party values.
			val[0] += def.units.Where(a => a != null).Sum(a => a.work.CalcB0808[0]);
			val[1] += def.units[0].work.CalcF0109[0];
			val[3] += pddef.work.CalcB0808[0] + pddef.work.CalcF0109[0];
		}
		//--------------------------------------------------------------
		// その他
		//--------------------------------------------------------------
		/// <summary>
		/// C0208 重範囲の抑制
		/// </summary>
		public int GetValueC0208(DataSet.PartyData pdatk, DataSet.DivisionData def)
		{
			// Returns a plain total over non-null units of the division passed as `def`; `pdatk`
			// is not read.
			return def.units.Where(a=>a != null).Sum(a=>a.work.CalcC0208[0]);
		}

		/// <summary>
		/// C0503 大範囲の抑制度
		/// </summary>
		public int GetValueC0503(DataSet.PartyData pdatk, DataSet.DivisionData def)
		{
			return def.units.Where(a=>a != null).Sum(a=>a.work.CalcC0503[0]);
		}

		/// <summary>
		/// F0109 命中下降無効
		/// </summary>
		public int GetValueF0109(DataSet.PartyData pdatk, DataSet.DivisionData def)
		{
			return def.units.Where(a=>a != null).Sum(a=>a.work.CalcF0109[0]);
		}

		/// <summary>
		/// F0501 開幕無効
		/// </summary>
		public int GetValueF0501F0502(DataSet.PartyData pdatk, DataSet.DivisionData def)
		{
			// The `Day` flag picks the source: when true, `CalcF0501` is summed, otherwise
			// `CalcF0502`.
			if(!_user.gameData.Day)
			{
				return def.units.Where(a=>a != null).Sum(a=>a.work.CalcF0502[0]);
			}
			else
			{
				return def.units.Where(a=>a != null).Sum(a=>a.work.CalcF0501[0]);
			}
		}

		/// <summary>
		/// スキル（開幕防具自動発動 - A（横列）D（防御））
		/// </summary>
		public void GetValueSkillAD010(DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val)
		{
		}

		/// <summary>
		/// F1402 命中上昇
		/// </summary>
		public void GetValueF1402(DataSet.PartyData pdatk, List<int> val)
		{
			// Only the front-row divisions of the attacking party are collected (per the existing
			// comment).
			List<DataSet.DivisionData> ddatk = GetBattleMember(pdatk, true, false); //攻撃側最前列
			for (int i = 0; i < ddatk.Count; i++)
			{
				// The party-level F1402 value is added once per front-row division, so with 3
				// divisions and a value of 20, slot 0 grows by 60.
				val[0] += _funcDS.skillsControlF.GetF1402(pdatk);
			}
		}

		/// <summary>
		/// F1404 攻撃力上昇
		/// </summary>
		public void GetValueF1404(DataSet.PartyData pdatk, List<int> val)
		{
			// Each front-row division adds the sum of its own units' `CalcF1404` to slot 0, and
			// the party value is added once afterwards.
			List<DataSet.DivisionData> ddatk = GetBattleMember(pdatk, true, false); //攻撃側最前列
			for (int i = 0; i < ddatk.Count; i++)
			{
				val[0] += ddatk[i].units.Where(a => a != null).Sum(a => a.work.CalcF1404[0]);
			}
			val[3] += pdatk.work.CalcF1404[0];
		}

		/// <summary>
		/// F1405 攻撃力上昇（自力）
		/// </summary>
		public void GetValueF1405(DataSet.PartyData pdatk, List<int> val)
		{
			List<DataSet.DivisionData> ddatk = GetBattleMember(pdatk, true, false); //攻撃側最前列
			for (int i = 0; i < ddatk.Count; i++)
			{
				val[0] += ddatk[i].units.Where(a => a != null).Sum(a => a.work.CalcF1405[0]);
			}
			val[3] += pdatk.work.CalcF1405[0];
		}
		/// <summary>
		/// 特性倍率補正
		/// </summary>
		/// <param name="dam"></param>
		/// <param name="pow"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		private int CalcA0401A0404(int dam, int pow, int val)
		{
			// Scales damage by a per-mille rate, rounding halves away from zero. For example, dam
			// 1234 and pow 150 give 185100 / 1000 = 185.1, which rounds to 185.
			int _d = (int)Math.Round((dam * pow) / 1000.0d, MidpointRounding.AwayFromZero);
			// `val` acts as a ceiling, so the result is min(scaled damage, val); with a cap of 100
			// the example above returns 100.
			if (_d <= val)
			{
				return _d;
			}
			return val;
		}

		/// <summary>
		/// A0401 属性攻撃上昇（スキル）
		/// </summary>
		/// <param name="pd"></param>
		/// <param name="dd"></param>
		/// <param name="dam"></param>
		/// <returns></returns>
		public List<int> GetValueA0401(DataSet.PartyData pd, DataSet.DivisionData dd, List<int> dam)
		{
			// The result is a fresh two-slot list of zeros; this method fills only slot 0.
			List<int> _val = DataSetDef.SetInitialize(2, 0);
			int _f1501;
			// Walks a fixed number of unit slots and skips empty ones and units whose index is not
			// above `NONINDEX`.
			for (int i = 0; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
			{
				if (dd.units[i] != null)
				{
					if (dd.units[i].index > DataSetDef.NONINDEX)
					{
						_val[0] += CalcA0401A0404(dam[0], dd.units[i].work.CalcA0401[0], dd.units[i].work.CalcA0401[1]);
					}
				}
			}

			// The F1501 bonus is applied only when positive and uses truncating integer division:
			// dam 2000 and 50 add 100.
			_f1501 = _funcDS.skillsControlF.GetF1501(pd, dd);
			if (_f1501 > 0)
			{
				_val[0] += (dam[0] * _f1501) / 1000;
			}
			return _val;
		}

		/// <summary>
		/// A0402 属性攻撃上昇（会心）
		/// </summary>
		public List<int> GetValueA0402(DataSet.PartyData pd, DataSet.DivisionData dd, List<int> dam)
		{
			// Per-unit amounts go to slot 1 of the returned list, while the F1502 bonus below goes
			// to slot 0.
			List<int> _val = DataSetDef.SetInitialize(2, 0);
			int _f1502;
			for (int i = 0; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
			{
				if (dd.units[i] != null)
				{
					if (dd.units[i].index > DataSetDef.NONINDEX)
					{
						_val[1] += CalcA0401A0404(dam[0], dd.units[i].work.CalcA0402[0], dd.units[i].work.CalcA0402[1]);
					}
				}
			}

			_f1502 = _funcDS.skillsControlF.GetF1502(pd, dd);
			if (_f1502 > 0)
			{
				_val[0] += (dam[0] * _f1502) / 1000;
			}
			return _val;
		}

		/// <summary>
		/// A0403 属性攻撃上昇（奥義）
		/// </summary>
		public List<int> GetValueA0403(DataSet.PartyData pd, DataSet.DivisionData dd, List<int> dam)
		{
			// Same unit walk as `GetValueA0401`, but only slot 1 is filled and there is no extra
			// skill bonus.
			List<int> _val = DataSetDef.SetInitialize(2, 0);
			for (int i = 0; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
			{
				if (dd.units[i] != null)
				{
					if (dd.units[i].index > DataSetDef.NONINDEX)
					{
						_val[1] += CalcA0401A0404(dam[0], dd.units[i].work.CalcA0403[0], dd.units[i].work.CalcA0403[1]);
					}
				}
			}
			return _val;
		}

		/// <summary>
		/// A0404 属性攻撃上昇（自動）
		/// </summary>
		public List<int> GetValueA0404(DataSet.PartyData pd, DataSet.DivisionData dd, List<int> dam)
		{
			// Same shape as `GetValueA0403`, reading `CalcA0404` per unit into slot 1.
			List<int> _val = DataSetDef.SetInitialize(2, 0);
			for (int i = 0; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
			{
				if (dd.units[i] != null)
				{
					if (dd.units[i].index > DataSetDef.NONINDEX)
					{
						_val[1] += CalcA0401A0404(dam[0], dd.units[i].work.CalcA0404[0], dd.units[i].work.CalcA0404[1]);
					}
				}
			}
			return _val;
		}

		/// <summary>
		/// B0301 属性攻撃上昇（副兵）
		/// </summary>
		public void GetValueB0301(DataSet.PartyData pd, DataSet.DivisionData dd, List<int> val)
		{
			int _f0705 = _funcDS.skillsControlF.GetF0705(pd, dd);
			// Assigns rather than adds, so any earlier contents of slots 0 and 3 are replaced, not
			// accumulated.
			val[0] = _f0705 + dd.units.Where(a => a != null).Sum(a => a.work.CalcB0301[0]);
			val[3] = pd.work.CalcB0301[0];
		}

		/// <summary>
		/// B0302 属性攻撃上昇（自動）
		/// </summary>
		public void GetValueB0302(DataSet.PartyData pd, DataSet.DivisionData dd, List<int> val)
		{
			// Adds unit totals to slot 0 and the party value to slot 3, keeping existing contents.
			val[0] += dd.units.Where(a => a != null).Sum(a => a.work.CalcB0302[0]);
			val[3] += pd.work.CalcB0302[0];
		}

		/// <summary>
		/// A0904 必殺攻撃値上昇
		/// </summary>
		public void GetValueA0904(DataSet.PartyData pd, DataSet.DivisionData dd, List<int> val)
		{
			// Only slot 0 changes; no party-level value is read.
			val[0] += dd.units.Where(a => a != null).Sum(a => a.work.CalcA0904[0]);
		}

		#region 会心処理の追加        
		/// <summary>
		/// 会心計算
		/// </summary>
		/// <param name="com"></param>
		/// <param name="effIndex"></param>
		/// <param name="defIndex"></param>
		/// <returns></returns>
		private int CalcCritical(DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			DataSet.DivisionData atk = com.atk;
			// `criRoll` is reset first so that a miss leaves it at 0 rather than a value from an
			// earlier calculation.
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].criRoll = 0;
			if (atk.units[0].work.com.defDataList[effIndex].defData[defIndex].hit) {
				atk.units[0].work.com.defDataList[effIndex].defData[defIndex].criRoll = CalcCriticalProc(com, effIndex, defIndex, atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attType);
			}
			// Logs the stored roll; the method returns the field as stored, which equals what
			// `CalcCriticalProc` produced, or 0.
			CDebug.Logx(CDEnum.DATASET, string.Format("atk.units[0].work.com.defDataList[effIndex].defData[defIndex].criRoll = {0}", atk.units[0].work.com.defDataList[effIndex].defData[defIndex].criRoll));
			return atk.units[0].work.com.defDataList[effIndex].defData[defIndex].criRoll;
		}

		/// <summary>
		/// 会心値判定
		/// </summary>
		/// <param name="com"></param>
		/// <param name="effIndex"></param>
		/// <param name="defIndex"></param>
		/// <param name="attType"></param>
		/// <returns></returns>
		private int CalcCriticalProc(DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex, int attType)
		{
			DataSet.DivisionData atk = com.atk;
			// The base is the hit roll in tenths, truncated: a `hitRoll` of 457 becomes 45.
			int _hitO10 = atk.units[0].work.com.defDataList[effIndex].defData[defIndex].hitRoll / 10;

			// `attType` 0 adds the technique rate / 50, and any other type adds the mind rate /
			// 50. For example, 260 adds 5, taking 45 to 50.
			_hitO10 = (attType == 0) ? _hitO10 + (_funcDS.calcStatusF.BTLRateTec(atk) / 50) : _hitO10 + (_funcDS.calcStatusF.BTLRateMnd(atk) / 50);

			DataSet.DivisionData def = atk.units[0].work.com.defDataList[effIndex].defData[defIndex].def;

			DataSet.ActiveSkillData asd = atk.units[0].work.com.asd;
			SkillConfig.SkillsControl _skills = atk.units[0].work.com.skills.skills;
			DataSet.PartyData pd = atk.units[0].work.com.pdatk;
			DataSet.PartyData pddef = atk.units[0].work.com.pddef;
			//会心
			if (com.attackType != DataSetDef.BattleAttackType.NORMAL || ((asd.datas.type != 1) && atk.units[0].work.com.defDataList[effIndex].defData[defIndex].hit))
			{
				//会心発動値計算
				atk.units[0].work.ClearValAtkDeadly();
				// Reached only for non-normal attacks, or for normal attacks whose skill type is
				// not 1 and that hit; otherwise the roll is just the base above.
				List<int> _atk_deadly = atk.units[0].work.valAtkDeadly;
				atk.units[0].work.ClearValAtkCritical();
				List<int> _atk_critical = atk.units[0].work.valAtkCritical;
				atk.units[0].work.valDeadly = 0;
				GetValueDeadly(pd, atk, _atk_deadly);
				// The deadly total combines slots 0 + 1 − 2 + 3 + 4. It is saved on the target
				// entry as `deadlyVal` before the resist subtraction and clamp, so `deadlyVal` and
				// `valDeadly` can differ.
				atk.units[0].work.valDeadly = atk.units[0].work.com.defDataList[effIndex].defData[defIndex].deadlyVal = _atk_deadly[0] + _atk_deadly[1] - _atk_deadly[2] + _atk_deadly[3] + _atk_deadly[4];

				//会心値軽減
				atk.units[0].work.valDeadly -= _funcDS.skillsControlF.GetCriticalResist(pddef, def);

				// Clamped after the defender's critical resist is removed, so the resist can push
				// the value only down to `MIN_CRITICAL_DEADLY`.
				atk.units[0].work.valDeadly = Math.Min(ExtraConstants.MAX_CRITICAL_DEADLY, Math.Max(ExtraConstants.MIN_CRITICAL_DEADLY, atk.units[0].work.valDeadly));

				//会心潰し
				def.units[0].work.ClearValDefCritical();
				List<int> _def_critical = def.units[0].work.valDefCritical;
				//暗闇
				atk.units[0].work.valDark = (atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[14]) ? 100 : 0;

				// Attacker and defender critical slots offset each other pairwise, with slot 2
				// entering with the opposite sign. The flag-driven `valDark`, the defender's
				// `valGap` and the clamped `valDeadly` are added on top.
				int _add = _atk_critical[0] - _def_critical[0] + _atk_critical[1] - _def_critical[1] - _atk_critical[2] + _def_critical[2] + _atk_critical[3] - _def_critical[3] + _atk_critical[4] - _def_critical[4] + atk.units[0].work.valDark + def.units[0].work.valGap + atk.units[0].work.valDeadly;

				// Integer division truncates toward zero: `_add` 137 adds 13, while −25 subtracts
				// 2.
				_hitO10 += _add / 10;
			}
			return _hitO10;
		}
		#endregion
		#region 耐性処理の追加
		/// <summary>
		/// 防御者命中力計算
		/// </summary>
		/// <param name="com"></param>
		/// <param name="effIndex"></param>
		/// <param name="defIndex"></param>
		/// <returns></returns>
		private int CalcBlock(DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			int _blo = 0;

			return _blo;
		}

		/// <summary>
		/// 禁止制御計算
		/// </summary>
		/// <param name="com"></param>
		/// <param name="effIndex"></param>
		/// <param name="defIndex"></param>
		/// <returns></returns>
		private int CalcResist(DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			int _res = 0;

			DataSet.DivisionData atk = com.atk;
			DataSet.DivisionData def = atk.units[0].work.com.defDataList[effIndex].defData[defIndex].def;

			DataSet.ActiveSkillData asd = atk.units[0].work.com.asd;
			SkillConfig.SkillsControl _skills = atk.units[0].work.com.skills.skills;
			DataSet.PartyData pd = atk.units[0].work.com.pdatk;
			DataSet.PartyData pddef = atk.units[0].work.com.pddef;

			//属性値計算
			CheckResistAtrribute(com, effIndex, defIndex);
			// `CheckResistAtrribute` must run first, because it writes the `attriVal` tested here
			// and later used as a divisor.
			if (atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attriVal < 1)
			{
				// An attribute ratio below 1 skips the status and skill steps entirely and sets
				// resist to 1000 directly.
				_res = 1000;
			}
			else
			{
				//ステータス差による計算
				def.units[0].work.resistVal = CheckResistStatusDiff(com, effIndex, defIndex);

				//新規耐性スキルによる計算
				if (_funcDS.skillsControlF.CheckC0113(pddef, def))
				{
					// The flag at index 12 on the target entry records whether C0113 applied,
					// alongside the 100 stored in `resSub`.
					def.units[0].work.resSub = 100;
					atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[12] = true;
				}
				else
				{
					def.units[0].work.resSub = 0;
					atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[12] = false;
				}

				//スキル系耐性計算
				def.units[0].work.ClearValDefBlock();
				List<int> _def_block = def.units[0].work.valDefBlock;
				GetValueResistSkill(pddef, def, _def_block);

				// `resSub` is added to slot 2, which is subtracted in the total below, so C0113
				// lowers the sum by 100 before scaling.
				_def_block[2] += def.units[0].work.resSub;

				//制限値で回収
				LimitCorrectionVal(_def_block);

				//倍率指定
				int _rates = 1000
				+ ExtraConstants.VAL_RESIST_RATE_COEFF_ATK
				+ ExtraConstants.VAL_RESIST_RATE_COEFF_DEF
				+ ExtraConstants.VAL_RESIST_RATE_COEFF_SPECIAL
				+ ExtraConstants.VAL_RESIST_RATE_COEFF_SPECIAL_PARTY
				;

				// Sum = status resist + slot 0 + slot 1 − slot 2 + slot 3 of the defender's block
				// list, after `LimitCorrectionVal`.
				_res += def.units[0].work.resistVal + _def_block[0] + _def_block[1] - _def_block[2] + _def_block[3];

				// `_rates` is 1000 plus four coefficients, so the total is scaled per mille. For
				// example, a sum of 500 with coefficients totalling 200 gives 500 × 1200 / 1000 =
				// 600, before the clamp.
				_res *= _rates;
				_res /= 1000;    //1000は%表記にするため 96% => 960
				_res = Math.Min(ExtraConstants.MAX_RESIST_TOTAL, Math.Max(ExtraConstants.MIN_RESIST_TOTAL, _res));

			}

			//昇華スキル、奥義の時は相手の補正を入れない
			if (com.attackType == DataSetDef.BattleAttackType.APEX || com.attackType == DataSetDef.BattleAttackType.SUBLINMATE || asd.datas.type == 1 || asd.datas.category == 0
			|| ((atk.units[0].work.com.defDataList[effIndex].defData[defIndex].hit) && (atk.units[0].work.com.defDataList[effIndex].defData[defIndex].critical))) { _res = 0; }

			// The zeroing just above applies after either branch. Even the 1000 set for a low
			// attribute ratio becomes 0 for APEX or SUBLINMATE attacks, skill type 1, skill
			// category 0, or a hit that was critical.
			return _res;
		}

		/// <summary>
		/// 属性差による計算
		/// </summary>
		/// <param name="com"></param>
		/// <param name="effIndex"></param>
		/// <param name="defIndex"></param>
		private int CheckResistAtrribute(DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			int _val;

			DataSet.DivisionData atk = com.atk;
			DataSet.DivisionData def = atk.units[0].work.com.defDataList[effIndex].defData[defIndex].def;

			DataSet.ActiveSkillData asd = atk.units[0].work.com.asd;
			SkillConfig.SkillsControl _skills = atk.units[0].work.com.skills.skills;
			DataSet.PartyData pdatk = atk.units[0].work.com.pdatk;
			DataSet.PartyData pddef = atk.units[0].work.com.pddef;

			int _asdAttr = 0;
			DOUBLE _atk_attri;
			DOUBLE _def_attri;

			// Only normal attacks can take the attribute from the skill; every other attack type
			// uses attribute index 0.
			if (com.attackType == DataSetDef.BattleAttackType.NORMAL)
			{
				//通常攻撃時 スキルをチェック
				if (asd.datas.attribute.Sum() > 0)
				{
					//スキルで設定されていればそれで判定
					_asdAttr = atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri = DataSetDef.GetListIndex(asd.datas.attribute, true);
					// The attacker value is the skill's attribute plus the division's own
					// attribute at the same index.
					_atk_attri = (DOUBLE)(float)(asd.datas.attribute[_asdAttr] + atk.attribute[_asdAttr]);
				}
				else
				{
					//されていなければ無属性
					_asdAttr = atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri = 0;
					_atk_attri = (DOUBLE)(float)(asd.datas.attribute[_asdAttr] + atk.attribute[_asdAttr]);
				}
			}
			else
			{
				//通常攻撃ではない場合、全（ASD）属性固定
				_asdAttr = atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri = 0;
				_atk_attri = (DOUBLE)(float)(asd.datas.attribute[_asdAttr] + atk.attribute[_asdAttr]);
			}

			// The chosen index is written both to the target entry's `attri` and to
			// `com.asdAttri`.
			com.asdAttri = _asdAttr;

			// The defender's attribute is read at the same index the attacker used.
			_def_attri = (DOUBLE)(float)def.attribute[_asdAttr];

			// Ratio (atk + 10) / (def + 10) in per mille: atk 20 and def 5 give 30 / 15 × 1000 =
			// 2000.
			_val = (int)(double)(((_atk_attri + 10d) / (_def_attri + 10d)) * 1000d);
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attriAtkVal = _atk_attri;
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attriDefVal = _def_attri;
			// Values over 3000 are capped at 3000 and negatives become 10, while 0 to 9 pass
			// unchanged. The clamped value is stored in `attriVal` and returned.
			return atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attriVal = (_val > 3000) ? 3000 :
			(_val < 0) ? 10 : _val;

		}

		/// <summary>
		/// ステータス差による計算
		/// </summary>
		/// <param name="com"></param>
		/// <param name="effIndex"></param>
		/// <param name="defIndex"></param>
		private int CheckResistStatusDiff(DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			DataSet.DivisionData atk = com.atk;
			DataSet.DivisionData def = atk.units[0].work.com.defDataList[effIndex].defData[defIndex].def;
			// The square root of the defender's mind is always added to `VAL_RESIST_BASE`.
			DOUBLE _mnd_2_nume = (DOUBLE)(float)def.status.mnd;
			DOUBLE _nume_sub;
			int _val;
			// The square root of the mind gap is subtracted when the attacker's mind is higher and
			// added otherwise. For example, def 100 and atk 136 give base + 10 − 6.
			if (def.status.mnd < atk.status.mnd)
			{
				_nume_sub = (DOUBLE)(float)(atk.status.mnd - def.status.mnd);
				// The cast to int truncates the sum before it is scaled.
				_val = (int)(ExtraConstants.VAL_RESIST_BASE + _mnd_2_nume.Sqrt - _nume_sub.Sqrt);
			}
			else
			{
				_nume_sub = (DOUBLE)(float)(def.status.mnd - atk.status.mnd);
				_val = (int)(ExtraConstants.VAL_RESIST_BASE + _mnd_2_nume.Sqrt + _nume_sub.Sqrt);
			}
			// Multiplying by 1000 and dividing by `attriVal` scales the result inversely to the
			// attribute ratio: an `attriVal` of 2000 halves it, and 500 doubles it.
			_val *= 1000;
			_val /= atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attriVal; //属性で割って比率を保持

			// The final status resist is clamped between `MIN_RESIST_DIFF` and `MAX_RESIST_DIFF`;
			// `CalcResist` stores it in the defender's `resistVal`.
			return Math.Min(ExtraConstants.MAX_RESIST_DIFF, Math.Max(ExtraConstants.MIN_RESIST_DIFF, _val));
		}
		#endregion
	}
}
