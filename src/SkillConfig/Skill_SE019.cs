/*
 * Defines the SE019 abnormal status skill with a fixed count of 10. setInfo fills the descriptor,
 * and SetCountProc always passes 10 to SetCount regardless of power or value. execCalac adds power
 * and value into each target's CalcSE019 work list. Those targets are the units in toParty when it
 * is non-empty, otherwise those from CheckTo(). The list execCalac returns is never filled, so
 * callers see only the changes to the targets' work data.
 */
using System;
using System.Collections.Generic;
using DataSet;
using Newtonsoft.Json;
namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup]
    public class Skill_SE019 : SkillBase
    {
        /// <summary>
        /// count is set directly to 10 here rather than MAXCOUNT, matching the constant later given
        /// to SetCount. power starts at 0.
        /// </summary>
        public override void setInfo()
        {
            id       = "SE019";
            type     = SkillType.Last2;
            mode     = SkillMode.Abnormal;
            name     = "スロウ";
            power    = 0;
            hierarchy= Hierarchy;
            timing   = SkillTiming.ラウンド継続;
            comment  = "イニシアチブに速度ペナルティが発生し、リキャストが遅延する。【1～2000/0～999】イニシアチブはスキル性能÷10％ダウン。（上限99％鈍足化）リキャストはスキル性能÷10％増加扱い。（上限200％増加）リキャストは増加の結果、小数点第一位は四捨五入、未満は切り捨て。";
            count    = 10;
            dominion = -1;
            index    = -1;
        }

        /// <summary>
        /// The argument is the literal 10, so neither power nor value influences it. A skill with
        /// value 50 still calls SetCount(10).
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(10);
        }

        /// <summary>
        /// Gated first on execActive and then on count &gt; 0. Failing either returns the empty
        /// list without touching any unit.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> execList = new List<string>();
            if (execActive == true)
            {
                if (count > 0)
                {
                    // An empty but non-null toParty is treated like null, which sends control to
                    // CheckTo().
                    if(toParty != null && toParty.Count > 0)
                    {
                        //リストのループ
                        for (int t = 0; t < toParty.Count; t++)
                        {
                            //加算計算
                            DataSetDef.SetList2Val(toParty[t].work.CalcSE019, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                    else
                    {
                        // CheckTo() is consulted only in this fallback. A null list and an empty
                        // list both end the method with no writes.
                        List<DataSet.UnitData> unitList = CheckTo();
                        if (unitList != null)
                        {
                            if (unitList.Count > 0)
                            {
                                //リストのループ
                                for (int t = 0; t < unitList.Count; t++)
                                {
                                    //加算計算
                                    DataSetDef.SetList2Val(unitList[t].work.CalcSE019, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                                }
                            }
                        }
                    }
                }
            }
            // execList is returned empty on every path.
            return execList;
        }
    }
}
