using DataSet;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// デバフ: ＨＰ減少
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_SE012 : SkillBase
	{
		public override void setInfo()
		{
			id = "SE012";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "ＨＰ減少";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			// Per the range, a power of 400 matches the 40% cap, so a power of 250 would mean 25%.
			comment = "ＨＰの最大値がスキル性能％減少する（最大40％）【1～400/0～999】";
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
				// An expired debuff adds neither the table entry nor the HP reduction.
				if (count <= 0)
				{
					return list;
				}
				if (this.toParty != null && this.toParty.Count > 0)
				{
					for (int i = 0; i < this.toParty.Count; i++)
					{
						//使用するテーブル / row / col / ENUM_SETPOWVAL / int[]
						DataSetDef.SetList2Val(toParty[i].work.CalcSE012, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
						// Power is written to the table and also added as the HP reduction on
						// statusDebuffParty.
						toParty[i].work.statusDebuffParty.AddHp(power);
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
							DataSetDef.SetList2Val(list2[j].work.CalcSE012, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
							{
								this.power,
								this.value
							});
							// CheckTo targets take the HP reduction through statusDebuff, not
							// statusDebuffParty.
							list2[j].work.statusDebuff.AddHp(power);
						}
					}
				}
			}
			return list;
        }
	}
}
