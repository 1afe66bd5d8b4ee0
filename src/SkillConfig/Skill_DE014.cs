/*
 * Defines the DE014 abnormal-mode status skill, and setInfo fills its inherited descriptor fields.
 * Its SetCountProc and execCalac change no state, and execCalac returns an empty list.
 */
using System;
using System.Collections.Generic;
using DataSet;
namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_DE014 : SkillBase
    {
        public override void setInfo()
        {
            id = "DE014";
            type = SkillType.Last2;
            mode = SkillMode.Abnormal;
            name = "石化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "石化状態として、HPが0になる";
            // count starts at MAXCOUNT and stays there, because SetCountProc here never calls
            // SetCount with power or value.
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
