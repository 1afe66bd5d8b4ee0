/*
 * Defines a skill that records an MP damage value on its caster. While execActive is set and count
 * is positive, execCalac looks up the caster with CheckFrom and passes power and value to
 * SetList2Val on CalcSA012, using the MPDMG and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA012 ＨＭ攻撃
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA012 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA012";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "ＨＭ攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "ＨＰとＭＰに同時にダメージを与える。【1～10000/1~999999】ＨＰ与ダメージに対して、（性能値÷１０００）％の比率でＭＰダメージ。精度が上限値となる。";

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
            // Nothing runs when the skill is inactive, count is zero, or CheckFrom yields null.
            // Count and execActive are never changed here.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA012, (int)DataSetDef.ENUM_CALCSA012.MPDMG, (int)DataSetDef.ENUM_CALCSA012.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
