/*
 * Defines a race damage skill whose execCalac, while execActive is set and count is positive, gets
 * the caster from CheckFrom and passes power and value to SetList2Val on CalcSA016, using the
 * 種族ダメージ補正値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA016 不死殺
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA016 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA016";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "不死殺";
            power = 0;
            hierarchy = Hierarchy;
            // Like SA015, this skill uses the ラウンド timing, while the other race skills here use
            // 計算.
            timing = SkillTiming.ラウンド;
            comment = "不死種族に対して、与ダメージアップ【0～2000/－】";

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
            // Count and execActive survive the call, so the skill stays active.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA016, (int)DataSetDef.ENUM_CALCSA016.種族ダメージ補正値, (int)DataSetDef.ENUM_CALCSA016.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
