/*
 * Registers skill SC009 as a round-lasting enhancement. While it is active and has count left, it
 * pushes its power and value into each target's CalcSC009 list through DataSetDef.SetList2Val. The
 * targets are toParty when that list has entries, and otherwise the result of CheckTo.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC009 : SkillBase
    {
        /// <summary>
        /// Sets the fixed metadata. power starts at 0 and count at MAXCOUNT, so any other power has
        /// to be assigned after this runs.
        /// </summary>
        public override void setInfo()
        {
            id = "SC009";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "遠隔付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "遠隔攻撃状態になり、命中精度とクリティカル率にボーナス。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// The remaining count is taken from value through the inherited SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value);
        }

        public override List<string> execCalac()
        {
            List<string> vot = new List<string>();
            // If execActive is false or count has reached 0, no unit is written.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int ii = 0; ii < toParty.Count; ii++)
                    {
                        DataSetDef.SetList2Val(toParty[ii].work.CalcSC009, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else
                {
                    // This runs when toParty is null or empty. A null or empty result from CheckTo
                    // also leaves every unit as it was.
                    List<DataSet.UnitData> def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int ii = 0; ii < def.Count; ii++)
                        {
                            DataSetDef.SetList2Val(def[ii].work.CalcSC009, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }

            // The list is always empty, because nothing is added to vot.
            return vot;
        }
    }
}//namespace
