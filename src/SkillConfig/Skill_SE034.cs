/*
 * Defines the SE034 abnormal status skill. setInfo fills its inherited descriptor fields, while
 * SetCountProc and execCalac change no state, and execCalac returns an empty list.
 */
using System;
using System.Collections.Generic;
using DataSet;
namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SE034 : SkillBase
    {
        public override void setInfo()
        {

            id = "SE034";
            type = SkillType.Last2;
            mode = SkillMode.Abnormal;
            name = "遅発消去";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "攻撃ダメージ決定後のデバフ付与処理ステップにて、対象の消去可能なバフスキル効果をスキル性能個数だけ消す【0～30/－】対象が陣営の場合、陣営バフを消す";
            // count starts at MAXCOUNT and is not reset afterwards, because SetCountProc here
            // makes no SetCount call.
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
                if (count > 0)
                {
                }
            }

            return execList;
        }
    }
}
