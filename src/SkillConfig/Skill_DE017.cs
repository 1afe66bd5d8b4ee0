/*
 * Defines the DE017 abnormal status skill. setInfo fills its descriptor, SetCountProc takes its
 * count from value, and execCalac writes power and value into each target's CalcDE017 work list.
 * Targets come from toParty when it holds units, otherwise from CheckTo(). The list that execCalac
 * returns is always empty, so the effect reaches callers only through the targets' work data.
 */
using System;
using System.Collections.Generic;
using DataSet;
namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_DE017 : SkillBase
    {
        /// <summary>
        /// power is set to 0 and count to MAXCOUNT here. execCalac reads power and value when it
        /// runs, so their values at that moment are what reach the targets.
        /// </summary>
        public override void setInfo()
        {
            id = "DE017";   // [出血]
            type = SkillType.Last2;
            mode = SkillMode.Abnormal;
            name = "出血";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "ラウンド終了時に性能値＋最大HP×0.02の割合でダメージを受け続ける。被クリティカル確率が15上昇。解除不可";
            count = MAXCOUNT;
            dominion=-1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // The count argument is value, not power. For example, value 3 gives SetCount(3)
            // whatever power holds.
            SetCount(value);
        }

        public override List<string> execCalac()
        {

            List<string> execList = new List<string>();
            if (execActive == true)
            {
                // Nothing is written unless the skill is active and count is above zero, so a
                // count of 0 silences it even while execActive is true.
                if (count > 0)
                {
                    // toParty takes priority only when it is non-null and has at least one unit.
                    // An empty toParty falls through to CheckTo() exactly like a null one.
                    if (toParty != null && toParty.Count > 0)
                    {
                        for (int t = 0; t < toParty.Count; t++)
                        {
                            // Each target gets its own new two-element array, ordered as power
                            // then value. With two units in toParty, SetList2Val runs twice and
                            // CheckTo() is never called.
                            DataSetDef.SetList2Val(toParty[t].work.CalcDE017, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                    else
                    {
                        // CheckTo() is only a fallback. A null or empty result means no unit is
                        // touched and the method still returns normally.
                        List<DataSet.UnitData> unitList = CheckTo();
                        if (unitList != null)
                        {
                            if (unitList.Count > 0)
                            {
                                for (int t = 0; t < unitList.Count; t++)
                                {
                                    DataSetDef.SetList2Val(unitList[t].work.CalcDE017, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                                }
                            }
                        }
                    }
                }
            }

            return execList;
        }
    }
}
