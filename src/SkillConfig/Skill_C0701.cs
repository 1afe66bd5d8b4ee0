/*
 * Sets up the skill that slows initiative. Unlike the calculation-timed skills, it has type Last2
 * and a round-long timing. While it is active with a positive count, execCalac adds power and
 * value into each target's CalcC0701 list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace SkillConfig {
	[Serializable]
	[SkillClassSetup()]
	public class Skill_C0701: SkillBase{
		public override void setInfo(){
			id = "C0701";
			type = SkillType.Last2;
			mode = SkillMode.Abnormal;
			name = "スロウ";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			comment = "効果中、イニシアチブの最終行動値を威力値‰分、減少させる";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void SetCountProc(){
			SetCount(value, null, true);
		}
		public override List<string> execCalac(){
			List<string> retStrL = new List<string>();
			// count starts at MAXCOUNT, and nothing is applied once it is 0 or while the skill is
			// inactive.
			if( execActive && count > 0 ){
				// Party targets take precedence over CheckTo, and a null or empty unit list leaves
				// everyone unchanged. No statusDebuff tally is touched.
				if (toParty != null && toParty.Count > 0) {
					for (int i = 0; i < toParty.Count; i++) {
						DataSetDef.SetList2Val (toParty [i].work.CalcC0701, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{ power, value });
					}
				} else {
					List<DataSet.UnitData> unitList = CheckTo ();
					if( unitList != null && unitList.Count > 0 ){
						for( int i = 0; i < unitList.Count; i++ ){
							DataSetDef.SetList2Val( unitList[i].work.CalcC0701, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{ power, value });
						}
					}
				}
			}
			return retStrL; 
		}
	}
}
