using DataSet;
using System.Collections.Generic;
using System.Linq;

namespace SkillConfig
{
	/// <summary>
	/// デバフ: 燃焼
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_SE001 : SkillBase
	{
		/// <summary>
		/// Burn debuff. Per the comment's ranges, power runs 0 to 999999 and caps the damage over
		/// time, while value runs 0 to 999.
		/// </summary>
		public override void setInfo()
		{
			id = "SE001";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "燃焼";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド継続;
			comment = "ターン終了時に現在ＨＰの１０％の被ダメージ。かつ与ダメージが５％減少。スキル性能値が継続ダメージの上限。【0～999999/0～999】";
			count = 10;
			dominion = -1;
			index = -1;
		}

		public override void SetCountProc()
		{
			SetCount(10);
		}

		/// <summary>
		/// Always returns an empty list. The effect is only recorded as power and value in each
		/// target's CalcSE001 table.
		/// </summary>
		public override List<string> execCalac()
		{
            CDebug.Logx(CDEnum.DATASET, string.Format("Skill_SE001  power = {0}  value = {1}", this.power.ToString(), this.value.ToString()));

            List<string> list = new List<string>();
			if (this.execActive)
			{
				// A count of zero or below means the debuff has run out, so no target is touched.
				if (this.count <= 0)
				{
					return list;
				}
				// A non-empty toParty takes precedence. CheckTo is asked for targets only when
				// toParty is null or empty.
				if (this.toParty != null && this.toParty.Count > 0)
				{
					for (int i = 0; i < this.toParty.Count; i++)
					{
						//使用するテーブル / row / col / ENUM_SETPOWVAL / int[]
						DataSetDef.SetList2Val(toParty[i].work.CalcSE001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, this.value });
                        CDebug.Logx(CDEnum.DATASET, string.Format("toParty[{0}]({1}).work.CalcSE001{2}", i.ToString(), toParty[i].unique, string.Join(", ", toParty[i].work.CalcSE001.Select((int value, int index) => $"[{index}]{value}").ToArray())));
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
							DataSetDef.SetList2Val(list2[j].work.CalcSE001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
							{
								this.power,
								this.value
							});
                            CDebug.Logx(CDEnum.DATASET, string.Format("def[{0}]({1}).work.CalcSE001{2}", j.ToString(), list2[j].unique, string.Join(", ", list2[j].work.CalcSE001.Select((int value, int index) => $"[{index}]{value}").ToArray())));
                        }
					}
				}
			}
			return list;
        }
	}
}
