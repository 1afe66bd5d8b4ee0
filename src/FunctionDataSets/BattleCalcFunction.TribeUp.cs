/*
 * Computes one net attack bonus for an attacking division against a defending division from
 * per-unit skill values. Three lookups on the defender's first unit (category, tribe, size) each
 * pick a pair of attacker sums, taken from CalcA and CalcF fields over all non-null attacker
 * units. The F part of each pair is clamped to a table cap, while the A part is not. Two lookups
 * on the attacker's first unit then pick defender CalcF21xx sums, also clamped, which are
 * subtracted. Along the way the caller's tribeFlg list is written to record which bonuses apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FunctionDataSets
{
	public partial class BattleCalcFunction : FunctionDataSetBase
	{
		/// <summary>
		/// Returns the net bonus and mutates tribeFlg in place. Requires atk.units[0] and
		/// def.units[0] to be non-null, and every non-null unit's Calc arrays to have an element at
		/// 0. tribeFlg must hold more than DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 4 entries,
		/// since the size branch writes up to that index and List indexing throws beyond Count.
		/// </summary>
		public int GetTribeUp(DataSet.DivisionData atk, DataSet.DivisionData def, List<bool> tribeFlg)
		{
			// A and F hold the category bonus, and index selects its cap in
			// ExtraConstants.SKILL_F160; slot 0 is used when no category case matches.
			int A = 0;
			int F = 0;
			int index = 0;
			// FindIndex returns -1 when the category string is absent from the table. Neither -1
			// nor an index above 6 has a case, so A and F stay 0 and no flag is written.
			switch (DataSetDef.STR_UNITDATASET_CATEGORY.FindIndex(a => a == def.units[0].unitDatas.category))
            {
				case 0:
					A = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0501[0]);
					F = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1601[0]);
					index = 1;
					// Assigned outright, so a value left in this slot by an earlier call is
					// replaced. Slots for other categories are left as the caller had them.
					tribeFlg[0] = A + F > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（category）は　自然　　特攻 = " + tribeFlg[0]);
					break;
				case 1:
					A = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0502[0]);
					F = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1602[0]);
					index = 2;
					tribeFlg[1] = A + F > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（category）は　水棲　　特攻 = " + tribeFlg[1]);
					break;
				case 2:
					A = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0503[0]);
					F = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1603[0]);
					index = 3;
					tribeFlg[2] = A + F > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（category）は　不死　　特攻 = " + tribeFlg[2]);
					break;
				case 3:
					A = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0504[0]);
					F = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1604[0]);
					index = 4;
					tribeFlg[3] = A + F > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（category）は　変異　　特攻 = " + tribeFlg[3]);
					break;
				case 4:
					A = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0505[0]);
					F = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1605[0]);
					index = 5;
					tribeFlg[4] = A + F > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（category）は　器物　　特攻 = " + tribeFlg[4]);
					break;
				case 5:
					A = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0506[0]);
					F = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1606[0]);
					index = 6;
					tribeFlg[5] = A + F > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（category）は　竜族　　特攻 = " + tribeFlg[5]);
					break;
				case 6:
					A = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0507[0]);
					F = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1607[0]);
					index = 7;
					tribeFlg[6] = A + F > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（category）は　無機　　特攻 = " + tribeFlg[6]);
					break;
			}
			// F is clamped between 0 and the cap: with a cap of 20, a sum of 30 becomes 20 and a
			// sum of -5 becomes 0. A is added to the result unclamped and may be negative.
			F = Math.Min(ExtraConstants.SKILL_F160[index], Math.Max(0, F));
			int tribeA = 0;
			int tribeF = 0;
			int f = 0;
			// The tribe lookup reads the same CalcA05xx and CalcF16xx fields as the category
			// lookup. When both land on the same slot, the same sums enter the total twice, once
			// as A/F and once as tribeA/tribeF.
			switch (DataSetDef.STR_TRIBE.FindIndex(a => a == def.units[0].unitDatas.tribe))
			{
				case 0:
					tribeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0501[0]);
					tribeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1601[0]);
					f = 1;
					// ORed with the value the category branch may have set, so a true from either
					// lookup survives.
					tribeFlg[0] = tribeA + tribeF > 0 || tribeFlg[0];
					CDebug.Logx(CDEnum.DATASET, "防御側（tribe）は　自然　　特攻 = " + tribeFlg[0]);
					break;
				case 1:
					tribeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0502[0]);
					tribeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1602[0]);
					f = 2;
					tribeFlg[1] = tribeA + tribeF > 0 || tribeFlg[1];
					CDebug.Logx(CDEnum.DATASET, "防御側（tribe）は　水棲　　特攻 = " + tribeFlg[1]);
					break;
				case 2:
					tribeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0503[0]);
					tribeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1603[0]);
					f = 3;
					tribeFlg[2] = tribeA + tribeF > 0 || tribeFlg[2];
					CDebug.Logx(CDEnum.DATASET, "防御側（tribe）は　不死　　特攻 = " + tribeFlg[2]);
					break;
				case 3:
					tribeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0504[0]);
					tribeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1604[0]);
					f = 4;
					tribeFlg[3] = tribeA + tribeF > 0 || tribeFlg[3];
					CDebug.Logx(CDEnum.DATASET, "防御側（tribe）は　変異　　特攻 = " + tribeFlg[3]);
					break;
				case 4:
					tribeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0505[0]);
					tribeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1605[0]);
					f = 5;
					tribeFlg[4] = tribeA + tribeF > 0 || tribeFlg[4];
					CDebug.Logx(CDEnum.DATASET, "防御側（tribe）は　器物　　特攻 = " + tribeFlg[4]);
					break;
				case 5:
					tribeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0506[0]);
					tribeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1606[0]);
					f = 6;
					tribeFlg[5] = tribeA + tribeF > 0 || tribeFlg[5];
					CDebug.Logx(CDEnum.DATASET, "防御側（tribe）は　竜族　　特攻 = " + tribeFlg[5]);
					break;
				case 6:
					tribeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0507[0]);
					tribeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1607[0]);
					f = 7;
					tribeFlg[6] = tribeA + tribeF > 0 || tribeFlg[6];
					CDebug.Logx(CDEnum.DATASET, "防御側（tribe）は　無機　　特攻 = " + tribeFlg[6]);
					break;
			}
			// Clamped the same way as F, with the cap picked by f; f stays 0 when the tribe is not
			// found in STR_TRIBE.
			tribeF = Math.Min(ExtraConstants.SKILL_F160[f], Math.Max(0, tribeF));
			int sizeA = 0;
			int sizeF = 0;
			int size = 0;
			// Size has no case 0. Index 0, the -1 from a missing size and any index above 4 all
			// fall into default and read the CalcA0508/CalcF1608 pair.
			switch (DataSetDef.STR_UNITDATASET_SIZE.FindIndex(a => a == def.units[0].unitDatas.size))
			{
				case 1:
					sizeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0509[0]);
					sizeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1609[0]);
					// Flags are written at STARTCOUNT plus the size index, while the cap slot is
					// one higher. For size index 2, the flag goes to STARTCOUNT + 2 and the cap is
					// read from SKILL_F160[STARTCOUNT + 3].
					size = DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 1 + 1;
					tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 1] = sizeA + sizeF > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（size）は　中　　中型特攻 = " + tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 1]);
					break;
				case 2:
					sizeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0510[0]);
					sizeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1610[0]);
					size = DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 2 + 1;
					tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 2] = sizeA + sizeF > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（size）は　大　　大型特攻 = " + tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 2]);
					break;
				case 3:
					sizeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0511[0]);
					sizeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1611[0]);
					size = DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 3 + 1;
					tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 3] = sizeA + sizeF > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（size）は　巨　　巨型特攻 = " + tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 3]);
					break;
				case 4:
					sizeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0512[0]);
					sizeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1612[0]);
					size = DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 4 + 1;
					tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 4] = sizeA + sizeF > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（size）は　超　　超型特攻 = " + tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 4]);
					break;
				// default acts as size index 0, with the flag at STARTCOUNT and the cap at
				// STARTCOUNT + 1. Because every size reaches some branch, exactly one size flag is
				// assigned on each call, and it is assigned, not ORed.
				default:
					sizeA = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0508[0]);
					sizeF = atk.units.Where(a => a != null).Sum(a => a.work.CalcF1608[0]);
					size = DataSetDef.UNITDATASET_SIZE_STARTCOUNT + 1;
					tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT] = sizeA + sizeF > 0;
					CDebug.Logx(CDEnum.DATASET, "防御側（size）は　小　　小型特攻 = " + tribeFlg[DataSetDef.UNITDATASET_SIZE_STARTCOUNT]);
					break;
			}
			// Unlike the category and tribe caps, slot 0 of SKILL_F160 is never used here, because
			// size is always at least STARTCOUNT + 1.
			sizeF = Math.Min(ExtraConstants.SKILL_F160[size], Math.Max(0, sizeF));

			int defF = 0;
			int defTribeF = 0;
			index = 0;
			// The defending side's reductions are keyed on the attacker's first unit and summed
			// over the defender's non-null units; they write no flags. index is reset so that an
			// unmatched category uses SKILL_F210[0].
			switch (DataSetDef.STR_UNITDATASET_CATEGORY.FindIndex(a => a == atk.units[0].unitDatas.category))
			{
				case 0:
					defF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2101[0]);
					index = 1;
					break;
				case 1:
					defF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2102[0]);
					index = 2;
					break;
				case 2:
					defF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2103[0]);
					index = 3;
					break;
				case 3:
					defF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2104[0]);
					index = 4;
					break;
				case 4:
					defF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2105[0]);
					index = 5;
					break;
				case 5:
					defF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2106[0]);
					index = 6;
					break;
				case 6:
					defF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2107[0]);
					index = 7;
					break;
			}
			// Clamped like the attack-side F values before being subtracted, so a negative
			// defender sum is raised to 0 and contributes nothing.
			defF = Math.Min(ExtraConstants.SKILL_F210[index], Math.Max(0, defF));
			index = 0;
			// Sums the same CalcF21xx fields as the category lookup above, this time picked by the
			// attacker's tribe. index is reset to 0 again for the unmatched case.
			switch (DataSetDef.STR_TRIBE.FindIndex(a => a == atk.units[0].unitDatas.tribe))
			{
				case 0:
					defTribeF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2101[0]);
					index = 1;
					break;
				case 1:
					defTribeF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2102[0]);
					index = 2;
					break;
				case 2:
					defTribeF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2103[0]);
					index = 3;
					break;
				case 3:
					defTribeF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2104[0]);
					index = 4;
					break;
				case 4:
					defTribeF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2105[0]);
					index = 5;
					break;
				case 5:
					defTribeF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2106[0]);
					index = 6;
					break;
				case 6:
					defTribeF = def.units.Where(a => a != null).Sum(a => a.work.CalcF2107[0]);
					index = 7;
					break;
			}
			defTribeF = Math.Min(ExtraConstants.SKILL_F210[index], Math.Max(0, defTribeF));

			// Worked example: A = 10, F = 30 clamped to a cap of 20, no tribe match, small size
			// with sizeA = 5 and sizeF = 0, defF = 8 and defTribeF = 0 give 20 + 10 + 0 + 0 + 0 +
			// 5 - 8 - 0 = 27.
			return F + A + tribeF + tribeA + sizeF + sizeA - defF - defTribeF;
		}
	}
}
