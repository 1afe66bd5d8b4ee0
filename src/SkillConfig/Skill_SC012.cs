/*
 * Implements skill SC012, which adds its {power, value} pair into the CalcSC012 list of every
 * target. The targets come from toParty when it is populated, and otherwise from CheckTo. Nothing
 * happens unless execActive is true and count is greater than 0.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC012 : SkillBase
    {
        /// <summary>
        /// Fills in id, type, mode, name, timing and the other descriptive fields. power is reset
        /// to 0 and count to MAXCOUNT.
        /// </summary>
        public override void setInfo()
        {
            id = "SC012";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "潜伏付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "潜伏状態になり、看破以外の攻撃全般に対して大きな回避能力を得る。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Sets count from value through the base SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value);
        }

        public override List<string> execCalac()
        {
            List<string> vot = new List<string>();
            // Both conditions must hold. Otherwise no target's CalcSC012 is modified.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int ii = 0; ii < toParty.Count; ii++)
                    {
                        DataSetDef.SetList2Val(toParty[ii].work.CalcSC012, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else
                {
                    // This is the fallback path for a null or empty toParty. A null or empty
                    // CheckTo result writes to no unit.
                    List<DataSet.UnitData> def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int ii = 0; ii < def.Count; ii++)
                        {
                            DataSetDef.SetList2Val(def[ii].work.CalcSC012, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }

            // Always an empty list.
            return vot;
        }
    }
}//namespace
