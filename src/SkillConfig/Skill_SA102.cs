/*
 * Defines a skill that records an attack hit bonus on its caster. While execActive is set and
 * count is positive, execCalac finds the caster through CheckFrom and passes power and value to
 * SetList2Val on CalcSA102, using the 攻撃命中補正値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA102 命中上昇
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA102 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA102";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "命中上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃命中補正に性能値分の数値を加算";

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
            // The skill is not spent by running, because count and execActive are left unchanged.
            // Nothing is returned but an empty list.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA102, (int)DataSetDef.ENUM_CALCSA102.攻撃命中補正値, (int)DataSetDef.ENUM_CALCSA102.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
