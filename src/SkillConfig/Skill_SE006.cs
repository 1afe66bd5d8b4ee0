using DataSet;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// デバフ: 魅了
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_SE006 : SkillBase
	{
		/// <summary>
		/// Charm. Per the comment, its 20% chance to be unable to act is rolled separately from
		/// paralysis, and its resist penalty is 100, which equals 10%.
		/// </summary>
		public override void setInfo()
		{
			id = "SE006";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "魅了";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			comment = "20％の確率で行動不能（麻痺とは別判定）、レジスト判定にペナルティを受ける。レジスト判定のマイナスは100相当（10％）【－/0～999】";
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
				// An expired debuff writes nothing.
				if (this.count <= 0)
				{
					return list;
				}
				// Party targets take precedence over CheckTo.
				if (this.toParty != null && this.toParty.Count > 0)
				{
					for (int i = 0; i < this.toParty.Count; i++)
					{
						//使用するテーブル / row / col / ENUM_SETPOWVAL / int[]
						DataSetDef.SetList2Val(toParty[i].work.CalcSE006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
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
							DataSetDef.SetList2Val(list2[j].work.CalcSE006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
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
