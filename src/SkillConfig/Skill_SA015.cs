/*
 * Defines a race damage skill whose execCalac, while execActive is set and count is positive, gets
 * the caster from CheckFrom and passes power and value to SetList2Val on CalcSA015, using the
 * 種族ダメージ補正値 and 精度 slots with the 加算 mode.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA015 水棲殺
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA015 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA015";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "水棲殺";
            power = 0;
            hierarchy = Hierarchy;
            // Unlike SA014 and SA017 to SA019, this skill runs at the ラウンド timing rather than 計算.
            timing = SkillTiming.ラウンド;
            comment = "水棲種族に対して、与ダメージアップ【0～2000/－】";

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
            // Neither count nor execActive is cleared here.
            if (execActive && 0 < count)
            {
                UnitData from = CheckFrom();
                if (null != from)
                {
                    DataSetDef.SetList2Val(from.work.CalcSA015, (int)DataSetDef.ENUM_CALCSA015.種族ダメージ補正値, (int)DataSetDef.ENUM_CALCSA015.精度, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return work;
        }
    }
}
