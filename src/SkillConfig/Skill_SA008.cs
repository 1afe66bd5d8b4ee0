/*
 * Defines a skill that, once active, gathers the skill controls of its targets and passes them to
 * ProcA0904 together with the caster and power, then spends itself. Targets come from toParty when
 * that list has entries, and otherwise from the units CheckTo returns. When flgA0000 is set on the
 * caster's work, a candidate must also appear in parA0000 (party targets) or in divA0000 (unit
 * targets). Because execCalac zeroes count and clears execActive after running, it acts at most
 * once until both are set again.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA008 消去
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA008 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA008";
            type = SkillType.Last2;
            mode = SkillMode.Skill;
            name = "消去";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象の消去可能なバフスキル効果をスキル性能個数だけ消す【0～30/－】対象が陣営の場合、陣営バフを消す";

            // count starts at MAXCOUNT, and SetCountProc leaves it alone, so the first execCalac
            // call passes the count check.
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            return;
        }

        public override List<string> execCalac()
        {
            List<string> work = new List<string>();
            if (execActive && 0 < count)
            {
                List<SkillsControl> tars = new List<SkillsControl>();
                if (null != toParty && 0 < toParty.Count)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Entries whose index is not above NONINDEX are skipped, and so are null
                        // entries.
                        if (null != toParty[i] && DataSetDef.NONINDEX < toParty[i].index)
                        {
                            // A party matches when the indexes are equal and EnemyPartyData is
                            // null on both sides or set on both, so a player party and an enemy
                            // party with the same index are kept apart.
                            if (!from.work.com.flgA0000 || null != from.work.com.parA0000.Find(item => ((null == item.EnemyPartyData && null == toParty[i].EnemyPartyData) || (null != item.EnemyPartyData && null != toParty[i].EnemyPartyData)) && item.index == toParty[i].index))
                            {
                                tars.Add(toParty[i].skills.skills);
                            }
                        }
                    }
                } else {
                    var tar = CheckTo();
                    if (null != tar)
                    {
                        for (int i = 0; i < tar.Count; i++)
                        {
                            if (null != tar[i] && DataSetDef.NONINDEX < tar[i].index)
                            {
                                // A unit matches only when both dominion and index are equal.
                                if (!from.work.com.flgA0000 || null != from.work.com.divA0000.Find(item => item.dominion == tar[i].dominion && item.index == tar[i].index))
                                {
                                    tars.Add(tar[i].skills.skills);
                                }
                            }
                        }
                    }
                }
                // ProcA0904 is skipped when nothing qualified, but count and execActive are still
                // cleared below.
                if (0 < tars.Count)
                {
                    FunctionDataSet.Instance.skillsControlF.ProcA0904(from, tars, power);
                }
                count = 0;
                execActive = false;
            }
            return work;
        }

    }
}
