/*
 * Defines the SE022 abnormal status skill. Its flow matches SE021 but targets CalcSE022. setInfo
 * sets the descriptor, SetCountProc takes the count from power, and execCalac adds power and value
 * to every target's work list. It uses toParty when that holds units and CheckTo() otherwise.
 * execCalac always returns an empty list.
 */
using System;
using System.Collections.Generic;
using DataSet;
namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SE022 : SkillBase
    {
        /// <summary>
        /// power starts at 0 and count at MAXCOUNT. Because SetCountProc reads power, power needs
        /// its real figure before that call to pass anything but 0.
        /// </summary>
        public override void setInfo()
        {
            id = "SE022";
            type = SkillType.Last2;
            mode = SkillMode.Abnormal;
            name = "停止";
            power = 0;
            hierarchy= Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "100％行動できない。特殊な演出上の行動制限。【1～999/－】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }


        public override void SetCountProc()
        {
            // power feeds the count directly. With power 4, SetCount receives 4, and value plays
            // no part.
            SetCount(power);
        }

        public override List<string> execCalac()
        {

            List<string> execList = new List<string>();
            if (execActive == true)
            {
                // If either gate fails (an inactive skill or a count of 0 or less), nothing is
                // written and the empty list comes back.
                if (count > 0)
                {
                    // An empty toParty is not used. It is treated the same as null, and targets
                    // are sought through CheckTo() instead.
                    if (toParty != null && toParty.Count > 0)
                    {
                        for (int t = 0; t < toParty.Count; t++)
                        {
                            //リストのループ
                            DataSetDef.SetList2Val(toParty[t].work.CalcSE022, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                    else
                    {
                        // Reached only when toParty supplied no units. A null or empty CheckTo()
                        // result means no write happens.
                        List<DataSet.UnitData> unitList = CheckTo();
                        if (unitList != null)
                        {
                            if (unitList.Count > 0)
                            {
                                //リストのループ
                                for (int t = 0; t < unitList.Count; t++)
                                {
                                    // For each unit, one SetList2Val call receives its own fresh
                                    // {power, value} array.
                                    DataSetDef.SetList2Val(unitList[t].work.CalcSE022, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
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
