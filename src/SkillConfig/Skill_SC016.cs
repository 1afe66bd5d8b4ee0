/*
 * Defines skill SC016, which adds {power, value} into each target's CalcSC016 list through
 * SetList2Val. Unlike the neighbouring skills, it logs that list under CDEnum.DATASET immediately
 * before and after each write. The targets are toParty when it is populated, and otherwise
 * CheckTo. execActive and a positive count gate the whole step.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC016 : SkillBase
    {
        /// <summary>
        /// Fixed metadata. power is 0 and count is MAXCOUNT when this returns.
        /// </summary>
        public override void setInfo()
        {
            id = "SC016";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "渾身付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "攻撃ダメージがスキル％上昇。（最終乗算枠扱い）一度攻撃判定を行うと即座に消える【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// count is assigned from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value);
        }

        public override List<string> execCalac()
        {
            List<string> vot = new List<string>();
            // When this is false, nothing is logged or written.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int ii = 0; ii < toParty.Count; ii++)
                    {
                        // The log reads CalcSC016[0] and [1], so the list must already have at
                        // least two entries or the indexer throws. The line after the write prints
                        // the same two slots, so the change made by SetList2Val can be compared
                        // directly.
                        CDebug.Logx(CDEnum.DATASET, toParty[ii].unique + "    toParty[" + ii + "].work.CalcSC016 = [0]" + toParty[ii].work.CalcSC016[0] + "    [1]" + toParty[ii].work.CalcSC016[1]);
                        DataSetDef.SetList2Val(toParty[ii].work.CalcSC016, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        CDebug.Logx(CDEnum.DATASET, toParty[ii].unique + "    toParty[" + ii + "].work.CalcSC016 = [0]" + toParty[ii].work.CalcSC016[0] + "    [1]" + toParty[ii].work.CalcSC016[1]);
                    }
                }
                else
                {
                    // This is the fallback when toParty is null or empty. A null or empty CheckTo
                    // result produces no logs and no writes.
                    List<DataSet.UnitData> def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int ii = 0; ii < def.Count; ii++)
                        {
                            // The same before-and-after logging as the toParty path, with the same
                            // need for two existing entries in CalcSC016.
                            CDebug.Logx(CDEnum.DATASET, def[ii].unique + "    def[" + ii + "].work.CalcSC016 = [0]" + def[ii].work.CalcSC016[0] + "    [1]" + def[ii].work.CalcSC016[1]);
                            DataSetDef.SetList2Val(def[ii].work.CalcSC016, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            CDebug.Logx(CDEnum.DATASET, def[ii].unique + "    def[" + ii + "].work.CalcSC016 = [0]" + def[ii].work.CalcSC016[0] + "    [1]" + def[ii].work.CalcSC016[1]);
                        }
                    }
                }
            }

            // Always returned empty.
            return vot;
        }
    }
}//namespace
