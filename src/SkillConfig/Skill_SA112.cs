/*
 * Defines a skill that records a block rate reduction on its caster. While execActive is set and
 * count is positive, execCalac gets the caster from CheckFrom and passes power and value to
 * SetList2Val on CalcSA112, using the ブロック率減算値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA112 貫通
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA112 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA112";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "貫通";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象の装備品によるブロック率を性能値％分減少させる";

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
            // Each call made while active passes the pair again, because count and execActive are
            // not reset. A null caster skips the call.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA112, (int)DataSetDef.ENUM_CALCSA112.ブロック率減算値, (int)DataSetDef.ENUM_CALCSA112.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
