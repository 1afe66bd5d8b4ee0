/*
 * Skill SC025 is an enhancement that also tracks useCount. SetCountProc copies power into
 * useCount, and execCalac writes {power, value} into each target's CalcSC025 list only while
 * execActive holds and both count and useCount are positive. Targets are toParty when it has
 * entries, and otherwise CheckTo.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC025 : SkillBase
    {
        /// <summary>
        /// Sets metadata, with power at 0. If SetCountProc runs before power is raised, useCount
        /// becomes 0.
        /// </summary>
        public override void setInfo()
        {
            id = "SC025";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "幻影付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "スキル数値と同等の個数の単体物理ダメージを無効化する効果を付与する。全体攻撃を受けると無効できずに消える。ゲーム表示上100を超える場合は便宜上残回数を表記しない【1～9999/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Besides setting count from value, this method captures power into useCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value);
            // This copies power at the moment of the call. For example, power 3 gives useCount 3,
            // but power left at 0 gives useCount 0 and execCalac then does nothing.
            useCount = power;
        }

        public override List<string> execCalac()
        {
            List<string> vot = new List<string>();
            // Requires execActive, a positive count and a positive useCount. If any of these
            // fails, no unit is written.
            if (execActive && count > 0 && useCount > 0 && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int ii = 0; ii < toParty.Count; ii++)
                    {
                        DataSetDef.SetList2Val(toParty[ii].work.CalcSC025, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else
                {
                    // This is the fallback when toParty is null or empty. A null or empty CheckTo
                    // result skips every write.
                    List<DataSet.UnitData> def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int ii = 0; ii < def.Count; ii++)
                        {
                            DataSetDef.SetList2Val(def[ii].work.CalcSC025, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }

            // vot is always returned empty.
            return vot;
        }
    }
}//namespace
