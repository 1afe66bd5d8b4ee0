/*
 * Defines the SE027 abnormal status skill with a fixed count of 10. setInfo fills the descriptor,
 * and SetCountProc always passes 10. execCalac adds power and value into the CalcSE027 work list
 * of each target. Targets are the toParty units when that list is non-empty, otherwise the units
 * returned by CheckTo(). execCalac always returns an empty list, so the only output is the change
 * to the targets' work data.
 */
using System;
using System.Collections.Generic;
using DataSet;
namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SE027 : SkillBase
    {
        /// <summary>
        /// power is 0 and count is 10 here. The description text treats power as a ratio and the
        /// second figure as a cap, but this method only stores the text.
        /// </summary>
        public override void setInfo()
        {
            id = "SE027";
            type = SkillType.Last2;
            mode = SkillMode.Abnormal;
            name = "継続被害";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "特殊な区分のスリップダメージ。能動的な抵抗も解除もできない。性能値が最大ＨＰに対する比率。1000＝100％。精度がダメージ上限【0～999999/0～999999】比率ではなくて実質的に固定ダメージ100とかにしたい場合は、性能999999の精度100に設定";
            count = 10;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// A constant 10 is passed, independent of power and value. Even with power 999999, this is
        /// still SetCount(10).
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
                // Nothing is applied unless the skill is active and its count is above zero.
                if (count > 0)
                {
                    // A non-null but empty toParty is skipped in favour of CheckTo(), the same as
                    // a null toParty.
                    if (toParty != null && toParty.Count > 0)
                    {
                        for (int t = 0; t < toParty.Count; t++)
                        {
                            //リストのループ
                            DataSetDef.SetList2Val(toParty[t].work.CalcSE027, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                    else
                    {
                        // This is the fallback target list. When it is null or empty, no
                        // SetList2Val call is made.
                        List<DataSet.UnitData> unitList = CheckTo();
                        if (unitList != null)
                        {
                            if (unitList.Count > 0)
                            {
                                //リストのループ
                                for (int t = 0; t < unitList.Count; t++)
                                {
                                    // Each unit receives a separate new array ordered as power,
                                    // then value.
                                    DataSetDef.SetList2Val(unitList[t].work.CalcSE027, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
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
