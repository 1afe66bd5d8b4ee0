/*
 * Defines a skill that records an MP recovery bonus on its caster. While execActive is set and
 * count is positive, execCalac looks up the caster through CheckFrom and passes power and value to
 * SetList2Val on CalcSA010, using the MP回復 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA010 ＭＰ吸収
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA010 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA010";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "ＭＰ吸収";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "ダメージを与えると同時に自分のＭＰを回復。【1～10000/1~999999】ＨＰ与ダメージに対して、（性能値÷１０００）％が回復量。精度が回復上限値となる。";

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
            // This skill stays active after running because count and execActive are left
            // untouched. A null caster makes the call a no-op, and the list returned is empty.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA010, (int)DataSetDef.ENUM_CALCSA010.MP回復, (int)DataSetDef.ENUM_CALCSA010.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
