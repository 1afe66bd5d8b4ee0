using DataSet;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// デバフ: 告死
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_SE010 : SkillBase
	{
		public override void setInfo()
		{
			id = "SE010";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "告死";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			comment = "抵抗に失敗した場合、性能値ターンの告死を付与。ターンエンド時にカウントが進み０になると死亡【1～10/0～999】";
			// The count starts at MAXCOUNT and SetCountProc replaces it with power, so power is
			// the number of turns (1 to 10).
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override void SetCountProc()
		{
			// The duration equals power; with power 3, the count is set to 3.
			SetCount(power);
		}

		/// <summary>
		/// Unlike the other debuffs here, this method has no count guard. It writes power and value
		/// to CalcSC023.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> list = new List<string>();
			if (this.execActive)
			{
				if (this.toParty != null && this.toParty.Count > 0)
				{
					for (int i = 0; i < this.toParty.Count; i++)
					{
						//使用するテーブル / row / col / ENUM_SETPOWVAL / int[]
						DataSetDef.SetList2Val(toParty[i].work.CalcSC023, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
					}
				}
				else
				{
					//対象を取得
					List<UnitData> list2 = CheckTo();
					// A null or empty CheckTo result writes nothing.
					if (list2 != null && list2.Count > 0)
					{
						for (int j = 0; j < list2.Count; j++)
						{
							DataSetDef.SetList2Val(list2[j].work.CalcSC023, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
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
