/*
 * Defines a skill that records an initiative reduction on its caster. While execActive is set and
 * count is positive, execCalac takes the caster through CheckFrom and passes power and value to
 * SetList2Val on CalcSA108, using the イニシアティブ値から性能値分補正が減算 and 精度 slots.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA108 遅発
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA108 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA108";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "遅発";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "イニシアチブ値に性能値分の補正を減算。イニシアティブ値の最低値は１";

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
                UnitData from = CheckFrom();
                if (null != from)
                {
                    // The mode passed is 加算, the same as the other skills, even though the slot
                    // name says 減算. Count and execActive are left set afterwards.
                    DataSetDef.SetList2Val(from.work.CalcSA108, (int)DataSetDef.ENUM_CALCSA108.イニシアティブ値から性能値分補正が減算, (int)DataSetDef.ENUM_CALCSA108.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
