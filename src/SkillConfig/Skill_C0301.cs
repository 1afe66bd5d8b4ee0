/*
 * Sets up the skill that reduces physical damage dealt. While it is active with a positive count,
 * execCalac adds power and value into each target's CalcC0301 list. Unlike the stat debuffs, it
 * adds nothing to any statusDebuff tally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace SkillConfig {
	[Serializable]
	[SkillClassSetup()]
	public class Skill_C0301: SkillBase{
		public override void setInfo(){
			id = "C0301";
			type = SkillType.Active4;
			mode = SkillMode.Abnormal;
			name = "物理牽制";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "物理与ダメージを威力値‰減少。（最終乗算枠）";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void SetCountProc(){
			SetCount(value, null, true);
		}
		public override List<string> execCalac(){
			List<string> retStrL = new List<string>();
			// Nothing is recorded once count, which starts at MAXCOUNT, reaches 0.
			if( execActive && count > 0 ){
				// Party targets take precedence. CheckTo is consulted only when toParty is null or
				// empty, and a null or empty unit list records nothing.
				if (toParty != null && toParty.Count > 0) {
					for (int i = 0; i < toParty.Count; i++) {
						DataSetDef.SetList2Val (toParty [i].work.CalcC0301, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{ power, value });
					}
				} else {
					List<DataSet.UnitData> unitList = CheckTo ();
					if( unitList != null && unitList.Count > 0 ){
						for( int i = 0; i < unitList.Count; i++ ){
							DataSetDef.SetList2Val( unitList[i].work.CalcC0301, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{ power, value });
						}
					}
				}
			}
			return retStrL; 
		}
	}
}
