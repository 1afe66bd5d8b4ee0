/*
 * Defines the SE024 abnormal status skill, which follows the SE023 pattern but targets CalcSE024.
 * setInfo sets the descriptor with count 10, and SetCountProc always calls SetCount(10). execCalac
 * adds power and value into each target's work list. The targets are the toParty units when any
 * exist, otherwise the units from CheckTo(). The returned list is always empty.
 */
using System;
using System.Collections.Generic;
using DataSet;
namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SE024 : SkillBase
    {
        /// <summary>
        /// power starts at 0, and count is fixed at 10, the same figure SetCountProc passes on.
        /// </summary>
        public override void setInfo()
        {
            id = "SE024";
            type = SkillType.Last2;
            mode = SkillMode.Abnormal;
            name = "術式牽制";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "術式与ダメージをスキル性能％減少。（最終乗算枠）【1～500/0～999】（※500は50％に相当）";
            count = 10;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// This is a constant argument, so neither power nor value changes the count passed. For
        /// example, value 300 still yields SetCount(10).
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(10);
        }

        public override List<string> execCalac()
        {

            List<string> execList = new List<string>();
            if (execActive == true)
            {
                // No unit is written unless execActive is true and count is greater than zero.
                if (count > 0)
                {
                    // toParty must be non-null and non-empty to be used. Otherwise the code asks
                    // CheckTo() for targets.
                    if (toParty != null && toParty.Count > 0)
                    {
                        for (int t = 0; t < toParty.Count; t++)
                        {
                            //リストのループ
                            DataSetDef.SetList2Val(toParty[t].work.CalcSE024, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                    else
                    {
                        // This is consulted only when toParty had no units, and a null or empty
                        // result ends the method with nothing written.
                        List<DataSet.UnitData> unitList = CheckTo();
                        if (unitList != null)
                        {
                            if (unitList.Count > 0)
                            {
                                //リストのループ
                                for (int t = 0; t < unitList.Count; t++)
                                {
                                    // Each unit in the list receives one call with its own {power,
                                    // value} array.
                                    DataSetDef.SetList2Val(unitList[t].work.CalcSE024, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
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
