/*
 * Skill SC039, named 防御上昇, uses 計算 timing. It gives each target both a CalcSC039 entry of {power,
 * value} and a defence bonus of power through AddDef.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup]
	public class Skill_SC039 : SkillBase
	{
		public override void setInfo()
		{
			id = "SC039";
			type = SkillType.Active0;
			mode = SkillMode.Enhance;
			name = "防御上昇";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "防御の最終値がスキル％上昇する（最大40％）【0～400/1～99】";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override void SetCountProc()
		{
			SetCount(value);
		}

		public override List<string> execCalac()
		{
			List<string> msg = new List<string>();
			if ((execActive) && (count > 0))
			{

				if ((toParty != null) && (toParty.Count > 0))
				{
					for (int i = 0; i < toParty.Count; i++)
					{
						DataSetDef.SetList2Val(toParty[i].work.CalcSC039, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
						, new int[] { power, value });
						// When toParty has members, the bonus lands on statusBuffParty; CheckTo
						// targets get it on statusBuff instead.
						toParty[i].work.statusBuffParty.AddDef(power);
					}
				}
				else
				{
					List<UnitData> defList = CheckTo();
					if ((defList != null) && (defList.Count > 0))
					{
						for (int i = 0; i < defList.Count; i++)
						{
							// 1回の回数(付与された際の回数) + 残りの回数を設定
							DataSetDef.SetList2Val(defList[i].work.CalcSC039, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
							, new int[] { power, value });

							// AddDef follows the list write, so a target that reaches this line
							// has both effects recorded.
							defList[i].work.statusBuff.AddDef(power);
						}
					}
				}
			}
			// No path adds to msg, so the list returned is always empty.
			return msg;
		}
	}
}
