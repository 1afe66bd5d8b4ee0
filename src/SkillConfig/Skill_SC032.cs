/*
 * Skill SC032, named 連動付与, records {power, value} into CalcSC032 for each target when execActive
 * is set and count is positive. setInfo gives its fixed metadata and SetCountProc ties count to
 * value.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup]
	public class Skill_SC032 : SkillBase
	{
		public override void setInfo()
		{
			id = "SC032";
			type = SkillType.Active0;
			mode = SkillMode.Enhance;
			name = "連動付与";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			comment = "攻撃スキル(物理魔法)を２回発動する状態になる。スキルの消費ＭＰ３倍（物理系または魔法系どちらの場合も含み、かつスキル効果の中に攻撃が含まれているもののみ）【－/1～99】";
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
				// Targets come from toParty if it holds any units, and from CheckTo otherwise.
				if ((toParty != null) && (toParty.Count > 0))
				{
					for (int i = 0; i < toParty.Count; i++)
					{
						// 1回の回数(付与された際の回数) + 残りの回数を設定
						DataSetDef.SetList2Val(toParty[i].work.CalcSC032, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
						, new int[] { power, value });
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
							CDebug.Logx(CDEnum.DATASET, "SC032  power = " + power.ToString() + "    value = " + value.ToString());
							DataSetDef.SetList2Val(defList[i].work.CalcSC032, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
							, new int[] { power, value });
						}
					}
				}
			}
			return msg;
		}
	}
}
