/*
 * Skill SC029, named バリアー, does no work when counted or executed. Its only effect is Del, which
 * resets the barrier on each unit returned by CheckTarget.
 */
using System;
using System.Collections.Generic;
using DataSet;
using UnityEngine;

namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup]
	public class Skill_SC029 : SkillBase
	{
		public override void setInfo()
		{
			id = "SC029";
			type = SkillType.Active0;
			mode = SkillMode.Enhance;
			name = "バリアー";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			comment = "味方に被ダメージ一定量無効化のバリアを張る。【999999/1～99】バリアーの効果量は、「スキル性能値×（100＋発動者のLV）÷100」";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override void SetCountProc()
		{
		}

		public override List<string> execCalac()
		{
			List<string> msg = new List<string>();
			return msg;
		}

		public override List<string> Del()
		{
			// Del gets its units from CheckTarget rather than the CheckTo lookup the other enhance
			// skills use. The empty list it returns carries no messages.
			List<UnitData> defList = CheckTarget();
			for (int i = 0; i < defList.Count; i++)
			{
				defList[i].DIVISION.hp.InitBarrier();
			}
			return new List<string>();
		}
	}
}
