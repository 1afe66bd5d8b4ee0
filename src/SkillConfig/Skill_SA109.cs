/*
 * Defines a skill that records a damage cut rate reduction on its caster. While execActive is set
 * and count is positive, execCalac finds the caster with CheckFrom and passes power and value to
 * SetList2Val on CalcSA109, using the ダメージカット率減算値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA109 防御削減
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA109 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA109";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "防御削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃した対象に、【防御】効果が掛かっている場合、ダメージカット率を性能値分減少させて、ダメージを与える。（※ダメージカット率が０以下になった場合、【防御】の効果を消去する）";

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
            // Removing the 【防御】 effect, as the skill text describes, is not done in this method.
            // Count and execActive stay unchanged.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA109, (int)DataSetDef.ENUM_CALCSA109.ダメージカット率減算値, (int)DataSetDef.ENUM_CALCSA109.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
