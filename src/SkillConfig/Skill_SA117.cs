/*
 * Defines a skill that records a gauge gain bonus on its caster. While execActive is set and count
 * is positive, execCalac looks up the caster with CheckFrom and passes power and value to
 * SetList2Val on CalcSA117, using the リミットゲージ増加補正値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA117 ゲージ蓄積
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA117 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA117";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "ゲージ蓄積";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃が命中した場合、性能値分のリミットゲージ増加補正値を加算する";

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
            // The hit check described in the skill text is not made here. Count and execActive
            // remain as they were.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA117, (int)DataSetDef.ENUM_CALCSA117.リミットゲージ増加補正値, (int)DataSetDef.ENUM_CALCSA117.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
