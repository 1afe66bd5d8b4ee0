/*
 * Skill SC038, named 攻撃上昇, applies at 計算 timing. For each target it writes {power, value} into
 * CalcSC038 and adds power to a pow buff, party-wide through statusBuffParty or per unit through
 * statusBuff.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup]
	public class Skill_SC038 : SkillBase
	{
		public override void setInfo()
		{
			id = "SC038";
			type = SkillType.Active0;
			mode = SkillMode.Enhance;
			name = "攻撃上昇";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "攻撃の最終値がスキル％上昇する（最大40％）【0～400/1～99】";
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
				// This DATASET log fires once per execution, before targets are chosen, whichever
				// branch follows.
				CDebug.Logx(CDEnum.DATASET, "Skill_SC038");

				if ((toParty != null) && (toParty.Count > 0))
				{
					for (int i = 0; i < toParty.Count; i++)
					{
						DataSetDef.SetList2Val(toParty[i].work.CalcSC038, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
						, new int[] { power, value });
						// The toParty branch has no logging and updates statusBuffParty instead of
						// statusBuff.
						toParty[i].work.statusBuffParty.AddPow(power);
					}
				}
				else
				{
					List<UnitData> defList = CheckTo();
					if ((defList != null) && (defList.Count > 0))
					{
						for (int i = 0; i < defList.Count; i++)
						{
							// Per-unit logging shows each target's unique field, then
							// statusBuff.pow just before and just after AddPow, so the change made
							// by power is visible in the log.
							CDebug.Logx(CDEnum.DATASET, "def[" + i.ToString() + "] = " + defList[i].unique);
							// 1回の回数(付与された際の回数) + 残りの回数を設定
							DataSetDef.SetList2Val(defList[i].work.CalcSC038, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
							, new int[] { power, value });
							CDebug.Logx(CDEnum.DATASET, "def[" + i.ToString() + "].work.statusBuff.pow = " + defList[i].work.statusBuff.pow.ToString() + "    power = " + power.ToString());
							defList[i].work.statusBuff.AddPow(power);
							CDebug.Logx(CDEnum.DATASET, "def[" + i.ToString() + "].work.statusBuff.pow = " + defList[i].work.statusBuff.pow.ToString());
						}
					}
				}
			}
			return msg;
		}
	}
}
