/*
 * Skill SC017 is a round-lasting enhancement. When execActive is true and count is positive,
 * execCalac hands {power, value} to SetList2Val for each target's CalcSC017 with mode
 * ENUM_SETPOWVAL.加算. Targets are a non-empty toParty, or otherwise the units from CheckTo. The
 * long comment string is stored as data and is not evaluated anywhere in this class.
 */
using System.Collections.Generic;
using UnityEngine;


namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC017 : SkillBase
    {
        /// <summary>
        /// Assigns the static descriptors. power starts at 0, so the written pair only carries a
        /// real power if power is set afterwards.
        /// </summary>
        public override void setInfo()
        {
            id = "SC017";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "背水付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "攻撃ダメージが上昇する。（（1－（最大ＨＰ÷現在ＨＰ））×スキル÷100）％。（最終乗算枠扱い）【0～1000/1～99】性能値1000でHPの減りとだいたい等倍の攻撃上昇となる。最終倍率という事を考えると、平均して200程度、最大でも500程度が上限として無難。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// The count comes from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value);
        }

        public override List<string> execCalac()
        {
            List<string> vot = new List<string>();
            // An inactive skill, or one whose count is 0, makes no writes.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int ii = 0; ii < toParty.Count; ii++)
                    {
                        DataSetDef.SetList2Val(toParty[ii].work.CalcSC017, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else
                {
                    // CheckTo is reached only for a null or empty toParty. If it gives nothing, no
                    // unit is updated.
                    List<DataSet.UnitData> def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int ii = 0; ii < def.Count; ii++)
                        {
                            DataSetDef.SetList2Val(def[ii].work.CalcSC017, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }

            // vot is returned empty.
            return vot;
        }
    }
}//namespace
