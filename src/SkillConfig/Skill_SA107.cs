/*
 * Defines a skill that records an initiative bonus on its caster. While execActive is set and
 * count is positive, execCalac gets the caster from CheckFrom and passes power and value to
 * SetList2Val on CalcSA107, using the イニシアティブ値に性能値分補正が加算 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA107 速攻
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA107 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA107";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "速攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "イニシアチブ値に性能値分の補正が加算";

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
            // Count and execActive are not cleared, so each call while active passes the pair once
            // more.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA107, (int)DataSetDef.ENUM_CALCSA107.イニシアティブ値に性能値分補正が加算, (int)DataSetDef.ENUM_CALCSA107.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
