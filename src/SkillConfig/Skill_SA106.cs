/*
 * Defines a skill that records a focused damage value on its caster. While execActive is set and
 * count is positive, execCalac finds the caster with CheckFrom and passes power and value to
 * SetList2Val on CalcSA106, using the 集約ダメージ補正値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA106 集約
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA106 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA106";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "集約";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "グループや全体攻撃スキルにおいて、対象の敵の数が少ないほど威力が集約して、与えるダメージが増加する。最終ダメージに（性能値÷敵の数）％の補正を掛ける";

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
            // Only the stored value is recorded here; the division by the enemy count named in the
            // skill text does not happen in this method. Count and execActive stay set.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA106, (int)DataSetDef.ENUM_CALCSA106.集約ダメージ補正値, (int)DataSetDef.ENUM_CALCSA106.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
