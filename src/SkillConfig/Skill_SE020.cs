/*
 * Defines the SE020 abnormal status skill. Unlike the other skills in this family, its execCalac
 * never writes to any unit. On its first active pass with a positive count, it zeroes count and
 * useCount and clears execActive. After that, every later call skips the body, so the effect can
 * only run once before it shuts itself off.
 */
using System;
using System.Collections.Generic;
using DataSet;
namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SE020 : SkillBase
    {
        /// <summary>
        /// count starts at MAXCOUNT, and since SetCountProc is empty here, that is the count
        /// execCalac first sees.
        /// </summary>
        public override void setInfo()
        {
            id = "SE020";
            type = SkillType.Last2;
            mode = SkillMode.Abnormal;
            name = "遅滞";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "保有するスキルの待機時間が性能値分増加する。【1～99/0～999】リキャストの計算結果の規定値が１以上で、かつＭＰを１以上消費するスキル。ＭＰ消費が０などの攻撃や、リキャスト短縮によってリキャストが０のスキルには無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        public override List<string> execCalac()
        {
            List<string> execList = new List<string>();
            if (execActive == true)
            {
                // With count at MAXCOUNT, this branch runs on the first active call and then
                // resets the fields below.
                if (count > 0)
                {
                    // Zeroing count and clearing execActive both close the gates above, so either
                    // reset alone would stop a second pass. This code clears both, together with
                    // useCount.
                    count = 0;
                    useCount = 0;
                    execActive = false;
                }
            }
            return execList;
        }
    }
}
