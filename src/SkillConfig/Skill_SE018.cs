using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
	/// <summary>
	/// デバフ: 間隙
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_SE018 : SkillBase
	{
		public override void setInfo()
		{
			id = "SE018";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "間隙";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			// Power (1 to 9999) weakens the damage cut from defence. The extra 10% critical chance
			// taken is a fixed 100 and does not scale with power.
			comment = "防御によるダメージカット効果がスキル性能値分減衰。【1～9999/0～999】さらに被クリティカル確率が10％増加する。（100相当）";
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
				// A non-empty toParty replaces CheckTo as the source of targets.
				if (this.toParty != null && this.toParty.Count > 0)
				{
					for (int i = 0; i < this.toParty.Count; i++)
					{
						//使用するテーブル / row / col / ENUM_SETPOWVAL / int[]
						DataSetDef.SetList2Val(toParty[i].work.CalcSE018, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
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
							DataSetDef.SetList2Val(list2[j].work.CalcSE018, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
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
