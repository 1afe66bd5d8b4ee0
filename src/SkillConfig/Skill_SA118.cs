/*
 * Defines a skill that records a gauge increase on its caster. While execActive is set and count
 * is positive, execCalac takes the caster from CheckFrom and passes power and value to SetList2Val
 * on CalcSA118, using the 奥義ゲージ上昇値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA118 ゲージ鼓舞
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA118 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA118";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "ゲージ鼓舞";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "リミットゲージを性能値分増加する";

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
            // Unlike SA013, which changes party gauges directly through CalcGauge, this skill only
            // records the value on the caster. It stays active after running.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA118, (int)DataSetDef.ENUM_CALCSA118.奥義ゲージ上昇値, (int)DataSetDef.ENUM_CALCSA118.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
