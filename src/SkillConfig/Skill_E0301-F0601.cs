/*
 * Defines skill classes derived from SkillBase, each marked with SkillClassSetupAttribute and
 * built in the same three parts. setInfo fills the descriptive fields and sets count to MAXCOUNT.
 * SetCountProc, where it has a body, replaces that count. execCalac applies the effect only while
 * execActive is true and count is above zero, and it always returns an empty list. E0301 adds
 * power to the proficiency of the unit from CheckFrom and then switches itself off, while the F
 * skills push a power/value pair into a per-skill Calc list on each target and leave their state
 * as it was.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
    /// <summary>
    /// First-type skill with timing 計算 that raises one unit's proficiency by power. Unlike the F
    /// skills it reads its target from CheckFrom, not from toParty or CheckTo, and it disarms
    /// itself after a pass.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 熟練度
    /// </summary>
    /// 
    public class Skill_E0301 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            // The id repeats the class-name suffix, as it does in every class in this file.
            id = "E0301";
            type = SkillType.First;
            mode = SkillMode.Skill;
            name = "熟練度加算";
            // power is 0 after setInfo alone, so the proficiency gain is 0 unless power is
            // assigned after this method runs.
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "仲間の熟練度を増加する。設定された熟練度の上限値2000は超えない。ダンジョンシーン用";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Gives the skill one use. execCalac needs count above zero and sets it to 0 afterwards,
        /// so each call here arms at most one more proficiency gain.
        /// </summary>
        public override void SetCountProc()
        {
            count = 1;
        }
        /// <summary>
        /// 001 熟練度
        /// </summary>
        public override List<string> execCalac()
        {
            // Nothing is ever added to this list, so callers get an empty list back.
            List<string> retlist = new List<string>();
            // Both guards must pass. For example, with execActive true, count 1 and power 50, a
            // unit at proficiency 1200 ends at 1250; a second call in the same state does nothing
            // because count is now 0.
            if (execActive && count > 0)
            {
   	            //自分 Myselfだけ
                DataSet.UnitData checkFrom = CheckFrom();
                // A null unit skips the gain, but control still reaches the lines that zero count
                // and clear execActive, so the use is spent even with no one to apply it to.
                if (checkFrom != null)
	            {
                    checkFrom.proficiency += power;
                }
                // Clearing count and execActive together makes the effect single-shot. Re-arming
                // needs SetCountProc to restore count to 1 and execActive to be set true again.
                count = 0;
                execActive = false;//1ターンだけtrueにしたいので
            }
            return retlist;
        }
    }

    /// <summary>
    /// Passive0 skill with timing 開幕継続 whose whole effect is to add its power/value pair to each
    /// target's CalcF0001 list. It changes no stat directly.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 魔石倍化
    /// </summary>
    /// 
    public class Skill_F0001 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0001";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "魔石倍化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕継続;
            comment = "攻撃が必ず命中する。(暗闇や相手の回避を無視する）";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// The body is empty, so count keeps the MAXCOUNT that setInfo gave it, unlike the
        /// F0101–F0601 classes below, which call SetCount.
        /// </summary>
        public override void SetCountProc()
        {
        }
        /// <summary>
        /// 001 魔石倍化
        /// </summary>
        public override List<string> execCalac()
        {
            // This list is never filled, so it comes back empty whether or not any target was
            // found.
            List<string> retlist = new List<string>();
            // Neither execActive nor count is changed in this method, so every call made while
            // both guards hold adds the pair again to the same targets.
            if (execActive && count > 0)
            {
                // toParty wins whenever it holds at least one unit. CheckTo is consulted only when
                // toParty is null or empty, so the two target sets are never combined.
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // power and value travel together as a two-element array with the 加算
                        // operation; the constants 2 and 0 are the same in every SetList2Val call
                        // in this file.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else//自分 Myselfだけ
                {
                    // When CheckTo yields null or an empty list, the skill does nothing and still
                    // returns the empty list.
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            // Same call as the toParty branch, so a unit gets the same entry
                            // whichever branch supplied it.
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Structured like F0001 but writes to CalcF0011. It also keeps MAXCOUNT because SetCountProc
    /// is empty, and it touches no stat itself.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 必中付与強化
    /// </summary>
    /// 
    public class Skill_F0011 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0011";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "必中付与強化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕継続;
            comment = "攻撃が必ず命中する。(暗闇や相手の回避を無視する）";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Empty, so the count left by setInfo stands; only execActive decides whether execCalac
        /// runs.
        /// </summary>
        public override void SetCountProc()
        {
        }
        /// <summary>
        /// 001 必中付与強化
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // No state is consumed here, so repeated passes keep adding to CalcF0011 for as long
            // as execActive and count allow.
            if (execActive && count > 0)
            {
                // toParty takes precedence, and CheckTo is only a fallback for a null or empty
                // toParty.
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Only the list named CalcF0011 is touched; the power/value pair is the
                        // sole data handed over.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0011, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else//自分 Myselfだけ
                {
                    // A null or empty result from CheckTo leaves every target unchanged.
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0011, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Status-mode skill. Besides recording the pair in CalcF0101, it passes power straight to each
    /// target's statusCoeff.AddHp, so each pass acts on a target in two places.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 ＨＰ上昇
    /// </summary>
    /// 
    public class Skill_F0101 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0101";
            type = SkillType.Passive0;
            mode = SkillMode.Status;
            name = "ＨＰ上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "威力値分、ＨＰ値を恒久的に上昇させる";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Unlike F0001 and F0011, the count used in play comes from value through SetCount, so
        /// value feeds both the count and the second array element.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 ＨＰ上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // count is never lowered here, so each pass through this guard calls AddHp(power)
            // again; three passes with power 30 make three calls of AddHp(30).
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Only power reaches AddHp; value goes solely into the CalcF0101 array.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0101, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        toParty[i].work.statusCoeff.AddHp(power);
                    }
                }
                else//自分 Myselfだけ
                {
                    // With toParty null or empty, the same two steps run on the CheckTo units
                    // instead.
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            // The list entry is written before AddHp here too, keeping the same
                            // order as the toParty branch.
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0101, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            checkTo[i].work.statusCoeff.AddHp(power);
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// MP counterpart of F0101. The pair goes to CalcF0102, and power goes to statusCoeff.AddMp on
    /// each target.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 ＭＰ上昇
    /// </summary>
    /// 
    public class Skill_F0102 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0102";
            type = SkillType.Passive0;
            mode = SkillMode.Status;
            name = "ＭＰ上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "威力値分、ＭＰ値を恒久的に上昇させる";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// count is derived from value by SetCount rather than kept at MAXCOUNT.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 ＭＰ上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Each qualifying call repeats the AddMp call, because neither guard is cleared here.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // value is stored only in CalcF0102; AddMp receives power alone.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0102, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        toParty[i].work.statusCoeff.AddMp(power);
                    }
                }
                else//自分 Myselfだけ
                {
                    // Fallback target set, used only when toParty is null or has no members.
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0102, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            checkTo[i].work.statusCoeff.AddMp(power);
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Life counterpart of F0101. It records the pair in CalcF0103 and calls statusCoeff.AddLife
    /// with power.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 ＬＰ上昇
    /// </summary>
    /// 
    public class Skill_F0103 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0103";
            type = SkillType.Passive0;
            mode = SkillMode.Status;
            name = "ＬＰ上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "威力値分、ＬＰ値を恒久的に上昇させる";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// value, not MAXCOUNT, sets the working count through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 ＬＰ上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Repeated calls in an armed state each call AddLife(power) again.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // The two lines run as a pair for each target; the list write comes first.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0103, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        toParty[i].work.statusCoeff.AddLife(power);
                    }
                }
                else//自分 Myselfだけ
                {
                    // Reached only when toParty is null or empty. A null CheckTo result makes the
                    // method a no-op.
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0103, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            checkTo[i].work.statusCoeff.AddLife(power);
                        }
                    }
                }
            }
            return retlist;
        }
    }


    /// <summary>
    /// Attack counterpart of F0101. It writes CalcF0104 and calls statusCoeff.AddPow with power.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 攻撃上昇
    /// </summary>
    /// 
    public class Skill_F0104 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0104";
            type = SkillType.Passive0;
            mode = SkillMode.Status;
            name = "攻撃上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕計算;
            // execCalac hands power unchanged to AddPow and the CalcF0104 list, with no percentage
            // conversion or cap applied in this class.
            comment = "攻撃の最終値がスキル％上昇する（最大40％）【0～400/1～99】";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// As in the other status skills, the count comes from value via SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 攻撃の最終値がスキル％上昇する
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Nothing here limits how often AddPow is applied beyond these two guards.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // AddPow gets power only, while CalcF0104 gets both power and value.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0104, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        toParty[i].work.statusCoeff.AddPow(power);
                    }
                }
                else//自分 Myselfだけ
                {
                    // Fallback to CheckTo when toParty offers no units.
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0104, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            checkTo[i].work.statusCoeff.AddPow(power);
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Defense counterpart of F0101. It writes CalcF0105 and calls statusCoeff.AddDef with power.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 防御上昇
    /// </summary>
    /// 
    public class Skill_F0105 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0105";
            type = SkillType.Passive0;
            mode = SkillMode.Status;
            name = "防御上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "威力値分、防御値を恒久的に上昇させる";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// count is set from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 防御上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Each armed call adds another AddDef(power) to every target.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // The list write comes before the coefficient call here as well.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0105, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        toParty[i].work.statusCoeff.AddDef(power);
                    }
                }
                else//自分 Myselfだけ
                {
                    // Used only when toParty is null or empty.
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0105, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            checkTo[i].work.statusCoeff.AddDef(power);
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Speed counterpart of F0101. It writes CalcF0106 and calls statusCoeff.AddSpd with power.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 速度上昇
    /// </summary>
    /// 
    public class Skill_F0106 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0106";
            type = SkillType.Passive0;
            mode = SkillMode.Status;
            name = "速度上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "威力値分、速度値を恒久的に上昇させる";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// value decides the working count through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 速度上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Guards are read but never changed, so the effect repeats while they hold.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Same pairing of list write and AddSpd(power) as the other status skills.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0106, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        toParty[i].work.statusCoeff.AddSpd(power);
                    }
                }
                else//自分 Myselfだけ
                {
                    // The CheckTo fallback gets identical treatment.
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0106, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            checkTo[i].work.statusCoeff.AddSpd(power);
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Counterpart of F0101 for the 技量 stat. It writes CalcF0107 and calls statusCoeff.AddTec with
    /// power.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 技量上昇
    /// </summary>
    /// 
    public class Skill_F0107 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0107";
            type = SkillType.Passive0;
            mode = SkillMode.Status;
            name = "技量上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "威力値分、技量値を恒久的に上昇させる";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Count taken from value via SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 技量上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Repeated armed calls repeat AddTec(power).
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Only power reaches AddTec.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0107, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        toParty[i].work.statusCoeff.AddTec(power);
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0107, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            checkTo[i].work.statusCoeff.AddTec(power);
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Counterpart of F0101 for the 精神 stat. It writes CalcF0108 and calls statusCoeff.AddMnd with
    /// power.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 精神上昇
    /// </summary>
    /// 
    public class Skill_F0108 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0108";
            type = SkillType.Passive0;
            mode = SkillMode.Status;
            name = "精神上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "威力値分、精神値を恒久的に上昇させる";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Count taken from value via SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 精神上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Guards are unchanged by this method, so AddMnd can run once per qualifying call.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // value is kept only in CalcF0108.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0108, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        toParty[i].work.statusCoeff.AddMnd(power);
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0108, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            checkTo[i].work.statusCoeff.AddMnd(power);
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Counterpart of F0101 for the 抵抗 stat. It writes CalcF0109 and calls statusCoeff.AddShe with
    /// power.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 抵抗上昇
    /// </summary>
    /// 
    public class Skill_F0109 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0109";
            type = SkillType.Passive0;
            mode = SkillMode.Status;
            name = "抵抗上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "威力値分、抵抗値を恒久的に上昇させる";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Count taken from value via SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 抵抗上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Each armed call repeats AddShe(power) on every target.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // The list write comes first, then the coefficient, as in F0101–F0108.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0109, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        toParty[i].work.statusCoeff.AddShe(power);
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0109, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            checkTo[i].work.statusCoeff.AddShe(power);
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Skill-mode passive. It records the pair in CalcF0201 only and makes no statusCoeff call,
    /// unlike the F0101–F0109 status skills.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 回復力上昇
    /// </summary>
    /// 
    public class Skill_F0201 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0201";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "回復力上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕継続;
            comment = "回復スキルを受けた場合に、威力値‰分の回復開幕継続最終値を上昇させる";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Unlike F0001 and F0011, this skill derives its count from value.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 回復力上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // No heal is applied here; the method only records the pair, once per armed call.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // CalcF0201 is the only state this skill changes on a target.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0201, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0201, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Skill-mode passive that records the pair in CalcF0301. No attack value is raised inside
    /// execCalac itself.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 攻撃強化
    /// </summary>
    /// 
    public class Skill_F0301 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0301";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "攻撃強化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕継続;
            comment = "使用するすべてのスキル効果【A0000 攻撃】の威力値がこのスキルの威力値‰分、上昇する";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Count comes from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 攻撃強化
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Each armed call appends or adds the pair again, because the guards stay set.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Only CalcF0301 is written; the A0000 attack skills named in the
                        // description are not touched here.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0301, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0301, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Skill-mode passive that records the pair in CalcF0401 on each target separately. No summing
    /// across front members happens in this method.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 先制攻撃上昇
    /// </summary>
    /// 
    public class Skill_F0401 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0401";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "先制攻撃上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕継続;
            comment = "方の先制攻撃の確率を上げる。フロントメンバーの累計値が適用";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Count comes from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 先制攻撃上昇
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // Effect repeats on every armed call.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // The per-target entry is all this skill writes.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0401, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0401, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Mirror of F0401 that writes CalcF0402. It is also recorded per target, with no probability
    /// computed here.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 先制攻撃警戒
    /// </summary>
    /// 
    public class Skill_F0402 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0402";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "先制攻撃警戒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕継続;
            comment = "敵からの先制攻撃の確率を下げる。フロントメンバーの累計値が適用";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Count comes from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 先制攻撃警戒
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // The same SetList2Val call shape as F0401, aimed at a different list.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0402, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0402, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Skill-mode passive that records the pair in CalcF0501. execCalac makes no day or night check
    /// and writes the entry regardless of time.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 昼型
    /// </summary>
    /// 
    public class Skill_F0501 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0501";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "昼型";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕継続;
            comment = "昼間戦闘中、基礎能力値(攻撃/防御/速度/技量/精神/抵抗)が威力値‰分増加";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Count comes from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 昼型
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // No stat is scaled here; the 基礎能力値 named in the description are not
                        // touched by this method.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0501, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0501, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Night twin of F0501. It writes CalcF0502, again with no time-of-day check inside execCalac.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 夜型
    /// </summary>
    /// 
    public class Skill_F0502 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0502";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "夜型";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕継続;
            comment = "夜間戦闘中、基礎能力値(攻撃/防御/速度/技量/精神/抵抗)が威力値‰分増加";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Count comes from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 夜型
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Only CalcF0502 changes.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0502, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0502, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retlist;
        }
    }

    /// <summary>
    /// Skill-mode passive that records the pair in CalcF0601. execCalac rolls no chance and checks
    /// no status ailment; it only stores the entry.
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    /// <summary>
    /// 001 物理反撃
    /// </summary>
    /// 
    public class Skill_F0601 : SkillBase
    {
        /// <summary>
        /// 情報設定
        /// </summary>
        public override void setInfo()
        {
            id = "F0601";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "物理反撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.開幕継続;
            comment = "自分が物理攻撃を受けた際に威力値‰の確率で通常攻撃で反撃する。対象は攻撃者。反撃系スキルには反撃しない。行動不可の状態異常中は効果発動できない。（捕縛/睡眠/昏睡/混乱/狂乱/魅了/気絶/戦闘不能）";
            //形態スキルの場合は、最大にしなければならない
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Count comes from value through SetCount.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);//初回起動ターンを0に
        }
        /// <summary>
        /// 001 物理反撃
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retlist = new List<string>();
            // As with every F skill, the guards are left as they are, so each armed call writes
            // again.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)//自分以外
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Targets from toParty get the CalcF0601 entry; when toParty is null or
                        // empty, the CheckTo units get it instead.
                        DataSetDef.SetList2Val(toParty[i].work.CalcF0601, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                else//自分 Myselfだけ
                {
                    var checkTo = CheckTo();
                    if (checkTo != null && checkTo.Count > 0)
                    {
                        for (int i = 0; i < checkTo.Count; i++)
                        {
                            DataSetDef.SetList2Val(checkTo[i].work.CalcF0601, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            // Always empty, like every execCalac in this file.
            return retlist;
        }
    }
}
