using DataSet;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// デバフ: 暗闇
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_SE007 : SkillBase
	{
		/// <summary>
		/// Blindness. Per the comment, the 25% miss chance applies only to physical attacks, and
		/// the critical rate taken rises by 10%.
		/// </summary>
		public override void setInfo()
		{
			id = "SE007";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "暗闇";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			comment = "物理攻撃が25％外れる可能性が発生し、被クリティカル率10％上昇。今作では攻撃は基本的にはすべて必中【－/0～999】";
			count = 10;
			dominion = -1;
			index = -1;
		}

		public override void SetCountProc()
		{
			SetCount(10);
		}

		public override List<string> execCalac()
		{
			List<string> list = new List<string>();
			if (this.execActive)
			{
				// Count zero or below means expired, so nothing is written.
				if (this.count <= 0)
				{
					return list;
				}
				if (this.toParty != null && this.toParty.Count > 0)
				{
					for (int i = 0; i < this.toParty.Count; i++)
					{
						//使用するテーブル / row / col / ENUM_SETPOWVAL / int[]
						DataSetDef.SetList2Val(toParty[i].work.CalcSE007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
					}
				}
				else
				{
					//対象を取得
					List<UnitData> list2 = CheckTo();
					// Null or empty means no targets, not an error.
					if (list2 != null && list2.Count > 0)
					{
						for (int j = 0; j < list2.Count; j++)
						{
							DataSetDef.SetList2Val(list2[j].work.CalcSE007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
							{
								this.power,
								this.value
							});
						}
					}
				}
			}
			return list;
        }
	}
}
