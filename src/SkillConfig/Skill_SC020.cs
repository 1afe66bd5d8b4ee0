/*
 * Defines skill SC020. While execActive is true and count is above 0, execCalac pushes the pair
 * {power, value} into each target's CalcSC020 list with SetList2Val in ENUM_SETPOWVAL.加算 mode. A
 * populated toParty supplies the targets, and otherwise CheckTo does. The comment string is only
 * stored and is not read by this class.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC020 : SkillBase
    {
        /// <summary>
        /// Metadata only. power is 0 and count is MAXCOUNT once this returns.
        /// </summary>
        public override void setInfo()
        {
            id = "SC020";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "先制打撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "ターン開始時、スキル性能％の威力の必中全体ダメージが発生。【1～9999/1～99】攻撃時のパラメータは、バフ付与者のステータスを参照。麻痺・魅了・眠り・スタン・停止などで行動不発判定は行う。（物理として扱う）";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// count is taken from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value);
        }

        public override List<string> execCalac()
        {
            List<string> vot = new List<string>();
            // With execActive false or count at 0, no target list is touched.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int ii = 0; ii < toParty.Count; ii++)
                    {
                        DataSetDef.SetList2Val(toParty[ii].work.CalcSC020, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else
                {
                    // Used when toParty is null or empty. If CheckTo gives null or no units,
                    // nothing is written.
                    List<DataSet.UnitData> def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int ii = 0; ii < def.Count; ii++)
                        {
                            DataSetDef.SetList2Val(def[ii].work.CalcSC020, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }

            // Always an empty list.
            return vot;
        }
    }
}//namespace
