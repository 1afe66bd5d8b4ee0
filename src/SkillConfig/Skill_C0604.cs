/*
 * Sets up the skill that adds extra damage of another element. While it is active with count above
 * 0, execCalac adds power and value into each target's CalcC0604 list for later calculation and
 * leaves the statusDebuff tallies unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace SkillConfig {
	[Serializable]
	[SkillClassSetup()]
	public class Skill_C0604: SkillBase{
		public override void setInfo(){
			id = "C0604";
			type = SkillType.Active4;
			mode = SkillMode.Abnormal;
			name = "帯超";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "超常属性の追加ダメージ。ラウンド中、対象にダメージが発生する度に威力値分のダメージが加算される。追加ダメージは対象の属性耐性によって軽減や無効化される。この追加ダメージは、通常のダメージとは別枠で表示する";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void SetCountProc(){
			SetCount(value, null, true);
		}
		public override List<string> execCalac(){
			List<string> retStrL = new List<string>();
			// Nothing is recorded after count, which starts at MAXCOUNT, reaches 0, or while
			// execActive is false.
			if( execActive && count > 0 ){
				// When toParty has members, CheckTo is not called. Otherwise each unit CheckTo
				// returns is stamped, and a null or empty list records nothing. For example, power
				// 50 gives each target an entry of 50 together with value.
				if (toParty != null && toParty.Count > 0) {
					for (int i = 0; i < toParty.Count; i++) {
						DataSetDef.SetList2Val (toParty [i].work.CalcC0604, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{ power, value });
					}
				} else {
					List<DataSet.UnitData> unitList = CheckTo ();
					if( unitList != null && unitList.Count > 0 ){
						for( int i = 0; i < unitList.Count; i++ ){
							DataSetDef.SetList2Val( unitList[i].work.CalcC0604, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]{ power, value });
						}
					}
				}
			}
			return retStrL; 
		}
	}
}
