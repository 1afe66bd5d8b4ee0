/*
 * Defines a race damage skill that records its bonus on its caster. While execActive is set and
 * count is positive, execCalac finds the caster through CheckFrom and passes power and value to
 * SetList2Val on CalcSA014, using the 種族ダメージ補正値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA014 自然殺
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA014 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA014";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "自然殺";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "自然種族に対して、与ダメージアップ【0～2000/－】";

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
            // Count and execActive are left as they are, so every call made while active passes
            // the pair again. The returned list is empty.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA014, (int)DataSetDef.ENUM_CALCSA014.種族ダメージ補正値, (int)DataSetDef.ENUM_CALCSA014.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
