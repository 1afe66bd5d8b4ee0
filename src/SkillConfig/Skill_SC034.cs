/*
 * Skill SC034, named 順列付与, stores its power and value into CalcSC034 on each recipient when
 * executed. setInfo supplies fixed metadata and SetCountProc ties count to value.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup]
	public class Skill_SC034 : SkillBase
	{
		public override void setInfo()
		{
			id = "SC034";
			type = SkillType.Active0;
			mode = SkillMode.Enhance;
			name = "順列付与";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			comment = "前のキャラクターに追随して行動するようになる【－/1～99】";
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
				// A populated toParty is used as is. Only when it is null or empty does CheckTo
				// pick the units, and an empty pick means no writes.
				if ((toParty != null) && (toParty.Count > 0))
				{
					for (int i = 0; i < toParty.Count; i++)
					{
						// 1回の回数(付与された際の回数) + 残りの回数を設定
						DataSetDef.SetList2Val(toParty[i].work.CalcSC034, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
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
							DataSetDef.SetList2Val(defList[i].work.CalcSC034, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
							, new int[] { power, value });
						}
					}
				}
			}
			// The returned list is always empty.
			return msg;
		}
	}
}
