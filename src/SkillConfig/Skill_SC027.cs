/*
 * Skill SC027, named 予防付与, is a round-lasting Enhance skill. setInfo fixes its metadata,
 * SetCountProc seeds its counters from value and power, and execCalac writes the pair {power,
 * value} into each target's CalcSC027 list.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup]
	public class Skill_SC027 : SkillBase
	{
		public override void setInfo()
		{
			id = "SC027";
			type = SkillType.Active0;
			mode = SkillMode.Enhance;
			name = "予防付与";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			comment = "状態異常を全て防ぐ。スキル性能値の回数だけ防ぐ。ただし、多段攻撃命中や複数個の同時状態異常があっても、同じスキルアクションからの発生は１度とカウントする。ゲーム表示上100を超える場合は便宜上残回数を表記しない【1～9999/1～99】";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override void SetCountProc()
		{
			SetCount(value);
			// execCalac acts only while useCount is above zero, so if power is still at its
			// setInfo default of 0 here, the skill does nothing.
			useCount = power;
		}

		public override List<string> execCalac()
		{
			List<string> msg = new List<string>();
			if ((execActive) && (count > 0) && (useCount > 0) && (count > 0))
			{

				// A non-empty toParty takes precedence, and CheckTo is called only when toParty is
				// null or empty.
				if ((toParty != null) && (toParty.Count > 0))
				{
					for (int i = 0; i < toParty.Count; i++)
					{
						// 1回の回数(付与された際の回数) + 残りの回数を設定
						DataSetDef.SetList2Val(toParty[i].work.CalcSC027, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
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
							DataSetDef.SetList2Val(defList[i].work.CalcSC027, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算
							, new int[] { power, value });
						}
					}
				}
			}
			// Nothing adds to msg on any path, so the result is always an empty list.
			return msg;
		}
	}
}
