/*
 * Defines a skill that records a damage limit value on its caster. While execActive is set and
 * count is positive, execCalac gets the caster from CheckFrom and passes power and value to
 * SetList2Val on CalcSA120 with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA120 限界突破
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA120 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA120";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "限界突破";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "ダメージ限界値が一時的に上昇する。戦時限界値 =固定限界値※魔石効果含×(性能値×２)÷１００";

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
                    // The first slot here is the literal 2 rather than an ENUM_CALCSA120 member;
                    // only the 精度 slot is named. Count and execActive stay set.
                    DataSetDef.SetList2Val(from.work.CalcSA120, 2, (int)DataSetDef.ENUM_CALCSA120.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
