/*
 * Sets up the skill that lowers resistance to status ailments. While it is active with a positive
 * count, execCalac adds power and value into each target's CalcC0503 list and touches no
 * statusDebuff tally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace SkillConfig {
	[Serializable]
	[SkillClassSetup()]
	public class Skill_C0503: SkillBase{
		public override void setInfo(){
			id = "C0503";
			type = SkillType.Active4;
			mode = SkillMode.Abnormal;
			name = "異常抵抗低下";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "各状態異常耐性が25％減少する。耐性値100は減少しない";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void SetCountProc(){
			SetCount(value, null, true);
		}
		public override List<string> execCalac(){
			List<string> retStrL = new List<string>();
			// Skipped once count, which starts at MAXCOUNT, reaches 0 or while execActive is
			// false.
			if( execActive && count > 0 ){
				// Uses toParty if it holds members. Otherwise it uses the units from CheckTo, and
				// nothing happens when that list is null or empty.
				if (toParty != null && toParty.Count > 0) {
					for (int i = 0; i < toParty.Count; i++) {
						DataSetDef.SetList2Val (toParty [i].work.CalcC0503, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{ power, value });
					}
				} else {
					List<DataSet.UnitData> unitList = CheckTo ();
					if( unitList != null && unitList.Count > 0 ){
						for( int i = 0; i < unitList.Count; i++ ){
							DataSetDef.SetList2Val( unitList[i].work.CalcC0503, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{ power, value });
						}
					}
				}
			}
			return retStrL; 
		}
	}
}
