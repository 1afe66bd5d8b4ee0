/*
 * Defines a skill that records a critical damage bonus on its caster. While execActive is set and
 * count is positive, execCalac takes the caster from CheckFrom and passes power and value to
 * SetList2Val on CalcSA105, using the クリティカルダメージ補正値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA105 致命
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA105 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA105";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "致命";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "クリティカル時のクリティカルダメージ補正値が性能値分増加する";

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
            // Every call made while active passes the pair again, since neither count nor
            // execActive is cleared.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA105, (int)DataSetDef.ENUM_CALCSA105.クリティカルダメージ補正値, (int)DataSetDef.ENUM_CALCSA105.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
