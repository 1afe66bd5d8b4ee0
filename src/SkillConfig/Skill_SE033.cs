/*
 * Defines the SE033 abnormal status skill, the last of the SE028-style group, which writes to
 * CalcSE033. setInfo fills the descriptor, and SetCountProc takes the count from value. execCalac
 * adds power and value into each target's work list. Targets are the toParty units when that list
 * is non-empty, otherwise those from CheckTo(). execCalac returns an empty list on every path.
 */
using System;
using System.Collections.Generic;
using DataSet;
namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SE033 : SkillBase
    {
        /// <summary>
        /// power is set to 0 and count to MAXCOUNT, and dominion and index are both -1.
        /// </summary>
        public override void setInfo()
        {
            id = "SE033";
            type = SkillType.Last2;
            mode = SkillMode.Abnormal;
            name = "闇撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "スキル性能値分の追加ダメージを付与。スキル実行者の闇属性値が対象の闇属性値以上でなければ付与できない。条件を満たせば必中。対象にダメージスキルが発動する度にこの追加ダメージは発生する。【1～999999/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // value is passed as the count. For example, value 9 gives SetCount(9), and power is
            // ignored.
            SetCount(value);
        }

        /// <summary>
        /// Both gates must pass, execActive true and count greater than zero, before any target is
        /// written.
        /// </summary>
        public override List<string> execCalac()
        {

            List<string> execList = new List<string>();

            if (execActive == true)
            {
                if (count > 0)
                {
                    // An empty toParty counts the same as a null one, and both send control to
                    // CheckTo().
                    if (toParty != null && toParty.Count > 0)
                    {
                        for (int t = 0; t < toParty.Count; t++)
                        {
                            //リストのループ
                            DataSetDef.SetList2Val(toParty[t].work.CalcSE033, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                    else
                    {
                        // This is the fallback target source. A null or empty result skips every
                        // write, and otherwise each unit receives a new {power, value} array.
                        List<DataSet.UnitData> unitList = CheckTo();
                        if (unitList != null)
                        {
                            if (unitList.Count > 0)
                            {
                                //リストのループ
                                for (int t = 0; t < unitList.Count; t++)
                                {
                                    DataSetDef.SetList2Val(unitList[t].work.CalcSE033, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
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
