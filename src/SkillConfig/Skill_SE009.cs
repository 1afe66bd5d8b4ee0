using DataSet;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// デバフ: 呪怨
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_SE009 : SkillBase
	{
		public override void setInfo()
		{
			id = "SE009";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "呪怨";
			power = 0;
			hierarchy = Hierarchy;
			// Uses the 計算 timing rather than ラウンド継続, the same as the stat-reduction debuffs SE012
			// to SE017.
			timing = SkillTiming.計算;
            comment = "ＨＰが回復できなくなる。【－/0～999】";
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
				// Once count is zero or below, neither the table nor the stat penalties are
				// applied.
				if (this.count <= 0)
				{
					return list;
				}
				if (this.toParty != null && this.toParty.Count > 0)
				{
					for (int i = 0; i < this.toParty.Count; i++)
					{
						//使用するテーブル / row / col / ENUM_SETPOWVAL / int[]
						DataSetDef.SetList2Val(toParty[i].work.CalcSE009, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
						// Besides the table entry, every stat gets a flat 100, independent of
						// power. Party targets receive it through statusDebuffParty.
						toParty[i].work.statusDebuffParty.AddHp(100);
						toParty[i].work.statusDebuffParty.AddMp(100);
						toParty[i].work.statusDebuffParty.AddPow(100);
						toParty[i].work.statusDebuffParty.AddDef(100);
						toParty[i].work.statusDebuffParty.AddTec(100);
						toParty[i].work.statusDebuffParty.AddMnd(100);
					}
				}
				else
				{
					//対象を取得
					List<UnitData> list2 = CheckTo();
					if (list2 != null && list2.Count > 0)
					{
						for (int j = 0; j < list2.Count; j++)
						{
							DataSetDef.SetList2Val(list2[j].work.CalcSE009, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
							{
								this.power,
								this.value
							});
							// CheckTo targets get the same flat 100 per stat, but through
							// statusDebuff instead of statusDebuffParty.
							list2[j].work.statusDebuff.AddHp(100);
							list2[j].work.statusDebuff.AddMp(100);
							list2[j].work.statusDebuff.AddPow(100);
							list2[j].work.statusDebuff.AddDef(100);
							list2[j].work.statusDebuff.AddTec(100);
							list2[j].work.statusDebuff.AddMnd(100);
						}
					}
				}
			}
			return list;
        }
	}
}
