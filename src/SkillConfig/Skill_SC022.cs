/*
 * Implements skill SC022, which writes {power, value} into each target's CalcSC022 list through
 * SetList2Val with ENUM_SETPOWVAL.加算. Targets come from a non-empty toParty, or otherwise from
 * CheckTo. The whole step depends on execActive and a positive count. The percentage rules in the
 * comment string are stored as text only and are not computed anywhere in this class.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC022 : SkillBase
    {
        /// <summary>
        /// Fixed metadata. power is 0 and count is MAXCOUNT after this call.
        /// </summary>
        public override void setInfo()
        {
            id = "SC022";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "ヘイスト";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "イニシアチブに速度ボーナスを受け、スキルのリキャストが早まる。【0～1000/1～99】イニシアチブはスキル性能÷10％アップ、リキャストはスキル性能÷10％短縮。（上限50％短縮）リキャストは短縮の結果、小数点第一位は四捨五入、それ以下は切り捨て。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// count is set from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value);
        }

        public override List<string> execCalac()
        {
            List<string> vot = new List<string>();
            // An inactive skill, or a count of 0, leaves every unit unchanged.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int ii = 0; ii < toParty.Count; ii++)
                    {
                        DataSetDef.SetList2Val(toParty[ii].work.CalcSC022, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else
                {
                    // This fallback is taken for a null or empty toParty. A null or empty CheckTo
                    // result writes to no unit.
                    List<DataSet.UnitData> def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int ii = 0; ii < def.Count; ii++)
                        {
                            DataSetDef.SetList2Val(def[ii].work.CalcSC022, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }

            // Returns an empty list every time.
            return vot;
        }
    }
}//namespace
