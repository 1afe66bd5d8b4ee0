/*
 * Defines the DE018 abnormal status skill. setInfo fills its descriptor, and SetCountProc sets its
 * count from value. execCalac sends power and value to the CalcDE018 work list of each target. The
 * targets are toParty when it is non-empty, otherwise the units from CheckTo(). execCalac returns
 * an always-empty list, so all of its work lands in the targets' work data.
 */
using System;
using System.Collections.Generic;
using DataSet;
namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_DE018 : SkillBase
    {
        /// <summary>
        /// Besides the descriptor text, this sets power to 0, count to MAXCOUNT, and dominion and
        /// index to -1. hierarchy is copied from the inherited Hierarchy member.
        /// </summary>
        public override void setInfo()
        {
            id = "DE018";
            type = SkillType.Last2;
            mode = SkillMode.Abnormal;
            name = "物防低下";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "物理耐性が25％減少する。耐性100は減少しない";
            count = MAXCOUNT;
            dominion=-1;
            index = -1;
        }


        public override void SetCountProc()
        {
            // count is taken from value, so value must already hold its intended figure when
            // SetCountProc is called.
            SetCount(value);
        }

        public override List<string> execCalac()
        {

            List<string> execList = new List<string>();
            if (execActive == true)
            {
                // Both gates must pass: execActive true and count greater than zero. Otherwise no
                // target is written.
                if (count > 0)
                {
                    // A non-null but empty toParty does not count as a target list; control goes
                    // to the CheckTo() branch instead.
                    if (toParty != null && toParty.Count > 0)
                    {
                        for (int t = 0; t < toParty.Count; t++)
                        {
                            // One SetList2Val call is made per unit, each with a fresh array of
                            // power then value, always passing 2, 0 and the 加算 mode.
                            DataSetDef.SetList2Val(toParty[t].work.CalcDE018, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                    else
                    {
                        // This runs only when toParty supplied no units. A null or empty CheckTo()
                        // result leaves every unit unchanged.
                        List<DataSet.UnitData> unitList = CheckTo();
                        if (unitList != null)
                        {
                            if (unitList.Count > 0)
                            {
                                for (int t = 0; t < unitList.Count; t++)
                                {
                                    DataSetDef.SetList2Val(unitList[t].work.CalcDE018, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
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
