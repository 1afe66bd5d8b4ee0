/*
 * Defines a skill that records a value on its caster. While execActive is set and count is
 * positive, execCalac finds the caster with CheckFrom and passes power and value to SetList2Val on
 * CalcSA119, using the 特攻倍率 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA119 兜割
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA119 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA119";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "兜割";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃が命中した場合、敵の防御力を性能値％分減少させる。※最大75％";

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
            // The 75% cap in the skill text is not applied in this method. Count and execActive
            // are not cleared.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA119, (int)DataSetDef.ENUM_CALCSA119.特攻倍率, (int)DataSetDef.ENUM_CALCSA119.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
