/*
 * Declares nineteen enhancement skills, each a serializable SkillBase subclass tagged
 * [SkillClassSetup]. setInfo fills the skill's fixed descriptor, SetCountProc passes value to the
 * base SetCount, and execCalac writes into one Calc list named after the skill on each target's
 * work object. Every execCalac follows the same path: it acts only when execActive is true and
 * count is above zero. It targets toParty when that list has members and otherwise the list
 * returned by CheckTo, then calls DataSetDef.SetList2Val with the 加算 mode, the arguments 2 and 0,
 * power and value. SC070 and SC071 also add power to a speed or she buff and log their steps. The
 * list each execCalac returns is never added to, so callers always receive an empty list.
 */
using UnityEngine;

namespace SkillConfig
{
    // 水属攻勢
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC046 : SkillBase
    {
        /// <summary>
        /// Fills the fixed descriptor for the water attack boost: id, Active0 type, Enhance mode,
        /// display name and the round-continuing timing. power starts at 0 here. execCalac passes
        /// whatever power and value hold when it runs, so setting them later changes the effect
        /// without touching this method.
        /// </summary>
        public override void setInfo()
        {
            id = "SC046";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "水属攻勢";
            power = 0;
            // Copies the Hierarchy member instead of a literal, so the value depends on what that
            // member holds when setInfo runs.
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            // Display text only. The bracketed range in it is not checked anywhere in this class,
            // so power and value reach SetList2Val unclamped from here.
            comment = "水属性攻撃の与ダメージアップ。【0～500/1～99】";
            // count is the gate that execCalac checks. It starts at MAXCOUNT, and once count is
            // zero or below the skill writes nothing.
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Gives the skill's value to the base SetCount together with null and true. How value
        /// becomes count is decided there; execCalac only reads the outcome through its count &gt;
        /// 0 check.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            // No branch below adds to this list, so the caller gets a fresh empty list whether or
            // not the skill fired.
            var add_01 = new System.Collections.Generic.List<string>();
            // Both conditions must hold. Example: with execActive true but count 0, neither
            // SetList2Val nor CheckTo is called and the empty list comes back.
            if (execActive == true && count > 0)
            {
                // An explicit target list wins. CheckTo is consulted only when toParty is null or
                // has no members, so the two target sources are never combined in one call.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // One SetList2Val call per toParty member, each on that member's own
                        // CalcSC046. Example: three members give three calls, and CheckTo is never
                        // invoked.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC046, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback lookup. A null result or an empty list falls through, and nothing
                    // is written.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            // The same write as the toParty branch, aimed at each CheckTo result.
                            // Example: toParty empty and CheckTo returning two entries gives two
                            // calls.
                            DataSetDef.SetList2Val(def[i].work.CalcSC046, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 風属攻勢
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC047 : SkillBase
    {
        /// <summary>
        /// Same descriptor shape as SC046 with the wind name and id. The only behavioural
        /// difference is that execCalac writes to CalcSC047.
        /// </summary>
        public override void setInfo()
        {
            id = "SC047";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "風属攻勢";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "風属性攻撃の与ダメージアップ。【0～500/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Count handling is identical to SC046, so changing SetCount affects every skill in
            // this file at once.
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // Skipped entirely while inactive or out of count. In that case the returned list is
            // the same empty list as when it fires.
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // CalcSC047 is the only thing separating this write from SC046's. Pointing
                        // it at another field would move the wind bonus into a different
                        // attribute's list.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC047, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Used only when toParty is null or empty. Example: toParty with one member
                    // means CheckTo is not called even if it would return more targets.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC047, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 土属攻勢
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC048 : SkillBase
    {
        /// <summary>
        /// Earth attack boost. Its descriptor and guards match SC046, and execCalac targets
        /// CalcSC048.
        /// </summary>
        public override void setInfo()
        {
            id = "SC048";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "土属攻勢";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "土属性攻撃の与ダメージアップ。【0～500/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // Same gate as the other skills: execActive must be exactly true and count strictly
            // positive.
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Each call uses the same fixed 2 and 0 arguments as every other skill
                        // here, so only the target list and the power and value pair vary between
                        // skills.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC048, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Per-target loop below indexes def directly, so the null and Count checks on
                    // the next line guard it against a missing or empty result.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC048, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 光属攻勢
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC049 : SkillBase
    {
        /// <summary>
        /// Light attack boost. It follows the same setup as the other attribute boosts and writes
        /// to CalcSC049.
        /// </summary>
        public override void setInfo()
        {
            id = "SC049";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "光属攻勢";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "光属性攻撃の与ダメージアップ。【0～500/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // Inactive or exhausted skills return immediately with an empty list and leave every
            // CalcSC049 untouched.
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Example: toParty holding two members gives each member's CalcSC049 one
                        // 加算 write with the current power and value.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC049, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Only reached when toParty holds nobody.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC049, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 闇属攻勢
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC050 : SkillBase
    {
        /// <summary>
        /// Dark attack boost. It has the same shape as SC046 and writes to CalcSC050.
        /// </summary>
        public override void setInfo()
        {
            id = "SC050";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "闇属攻勢";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "闇属性攻撃の与ダメージアップ。【0～500/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // Every write below depends on this check, so a skill with count at zero is a no-op
            // for this whole method.
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // One 加算 write per party member into CalcSC050, with no per-member
                        // variation in power or value.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC050, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback targets come from CheckTo. An empty list here ends the method with
                    // nothing written.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC050, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 全属攻勢
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC051 : SkillBase
    {
        /// <summary>
        /// All-attribute attack boost. The description says it counts separately from the
        /// single-attribute boosts; in code that separation shows only as its own list, CalcSC051,
        /// filled the same way.
        /// </summary>
        public override void setInfo()
        {
            id = "SC051";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "全属攻勢";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            // Display text. The separate-slot note describes how the rest of the damage code reads
            // CalcSC051; nothing here combines it with the per-attribute lists.
            comment = "全属性攻撃の与ダメージアップ。（７種属性問わず、単独属性と別枠なのである意味乗算）【0～500/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // Same activation gate as the single-attribute boosts.
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Writes go to CalcSC051 only. The per-attribute lists such as CalcSC046
                        // are not touched by this skill.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC051, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback when toParty is null or empty. A null or empty CheckTo result
                    // leaves every list unchanged.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC051, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 物理耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC052 : SkillBase
    {
        /// <summary>
        /// Physical damage resistance. Its setup matches the attack boosts except for the name and
        /// the wider range in the description, and execCalac writes to CalcSC052.
        /// </summary>
        public override void setInfo()
        {
            id = "SC052";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "物理耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "物理攻撃の被ダメージ軽減。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // Same gate as the attack boosts. Resistance skills use the identical 加算 write, so
            // only the target field distinguishes them.
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Example: with four party members, four CalcSC052 lists each get one
                        // write, and CheckTo is skipped.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC052, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Reached only when toParty is null or has no members.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC052, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 術式耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC053 : SkillBase
    {
        /// <summary>
        /// Technique damage resistance. It has the same descriptor pattern and targets CalcSC053.
        /// </summary>
        public override void setInfo()
        {
            id = "SC053";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "術式耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "術式攻撃の被ダメージ軽減。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // Inactive or exhausted skills leave CalcSC053 untouched and return the empty list.
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // One write per party member. Duplicate entries in toParty would each
                        // receive their own call, since nothing here filters them.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC053, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // CheckTo supplies targets only when no party list was given.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC053, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 無属耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC054 : SkillBase
    {
        /// <summary>
        /// Non-attribute damage resistance, targeting CalcSC054.
        /// </summary>
        public override void setInfo()
        {
            id = "SC054";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "無属耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "無属性攻撃の被ダメージ軽減。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Same fixed-argument 加算 write as the other resistances, aimed at
                        // CalcSC054.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC054, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback lookup. Its null and empty cases fall through without writing.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC054, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 火属耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC055 : SkillBase
    {
        /// <summary>
        /// Fire damage resistance. It follows the SC052 pattern and writes to CalcSC055.
        /// </summary>
        public override void setInfo()
        {
            id = "SC055";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "火属耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "火属性攻撃の被ダメージ軽減。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Each party member's CalcSC055 gets one write per execCalac call. Calling
                        // execCalac twice makes two writes, so repeat calls are not deduplicated
                        // here.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC055, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Used only when toParty is null or empty.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC055, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 水属耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC056 : SkillBase
    {
        /// <summary>
        /// Water damage resistance, targeting CalcSC056.
        /// </summary>
        public override void setInfo()
        {
            id = "SC056";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "水属耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "水属性攻撃の被ダメージ軽減。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // One write per member into CalcSC056, using the same power and value for
                        // all.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC056, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // An empty or null result means no resistance is written this call.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC056, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 風属耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC057 : SkillBase
    {
        /// <summary>
        /// Wind damage resistance, targeting CalcSC057.
        /// </summary>
        public override void setInfo()
        {
            id = "SC057";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "風属耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "風属性攻撃の被ダメージ軽減。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Only the target field CalcSC057 differs from the other resistance
                        // skills.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC057, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback target list, consulted only without party targets.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC057, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 土属耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC058 : SkillBase
    {
        /// <summary>
        /// Earth damage resistance, targeting CalcSC058.
        /// </summary>
        public override void setInfo()
        {
            id = "SC058";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "土属耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "土属性攻撃の被ダメージ軽減。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Example: a single-member toParty gives exactly one CalcSC058 write.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC058, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Reached only when toParty is null or empty.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC058, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 光属耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC059 : SkillBase
    {
        /// <summary>
        /// Light damage resistance, targeting CalcSC059.
        /// </summary>
        public override void setInfo()
        {
            id = "SC059";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "光属耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "光属性攻撃の被ダメージ軽減。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Same 加算 write with 2, 0, power and value, into CalcSC059.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC059, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // CheckTo results receive the same write as party members would.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC059, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 闇属耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC060 : SkillBase
    {
        /// <summary>
        /// Dark damage resistance, targeting CalcSC060.
        /// </summary>
        public override void setInfo()
        {
            id = "SC060";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "闇属耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "闇属性攻撃の被ダメージ軽減。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // One write per party member into CalcSC060.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC060, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback when no party targets exist. A null or empty list writes nothing.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC060, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 全属耐性
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC061 : SkillBase
    {
        /// <summary>
        /// All-attribute damage resistance, the resistance counterpart of SC051, kept in its own
        /// list, CalcSC061.
        /// </summary>
        public override void setInfo()
        {
            id = "SC061";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "全属耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "全属性攻撃の被ダメージ軽減。（７種属性問わず、単独属性と別枠なのである意味乗算）【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Writes only to CalcSC061 and leaves the per-attribute resistance lists
                        // alone.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC061, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback lookup, used only when toParty is null or empty.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC061, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 速度上昇
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC070 : SkillBase
    {
        /// <summary>
        /// Speed boost. Unlike the skills above its timing is 計算, not ラウンド継続. Besides its Calc
        /// list, execCalac also adds power to a speed buff on each target.
        /// </summary>
        public override void setInfo()
        {
            id = "SC070";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "速度上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            // Display text. The 40% cap it mentions is not applied in this class; power goes to
            // AddSpd as is.
            comment = "速度の最終値がスキル％上昇する（最大40％）【0～400/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算乗算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // When the gate passes, the skill-name log fires once per call, before any target is
            // processed.
            if (execActive == true && count > 0)
            {
                CDebug.Logx(CDEnum.DATASET, "Skill_SC070");
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // The party path writes CalcSC070 and then adds power to statusBuffParty,
                        // not to statusBuff. The two target paths therefore update different buff
                        // objects.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC070, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        // Adds the same power to every member. Example: three members each get one
                        // AddSpd(power) call.
                        toParty[i].work.statusBuffParty.AddSpd(power);
                    }
                }
                else
                {
                    // Fallback targets from CheckTo receive their speed bonus on statusBuff rather
                    // than statusBuffParty.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            // ここ処理飛ぶので、ログだしておく
                            CDebug.Logx(CDEnum.DATASET, "def[" + i.ToString() + "] = " + def[i].unique);
                            // Same Calc list write as the party path, made before the speed buff
                            // is changed.
                            DataSetDef.SetList2Val(def[i].work.CalcSC070, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                            // Logs spd and power before the add, so comparing it with the log
                            // after AddSpd shows the change made for this target.
                            CDebug.Logx(CDEnum.DATASET, "def[" + i.ToString() + "].work.statusBuff.spd = "+ def[i].work.statusBuff.spd + "    power = " + power);
                            // Example: CheckTo returning two entries gives, for each, the unique
                            // log, the SetList2Val write, the before log, AddSpd and the after
                            // log, in that order.
                            def[i].work.statusBuff.AddSpd(power);
                            CDebug.Logx(CDEnum.DATASET, "def[" + i.ToString() + "].work.statusBuff.spd = " + def[i].work.statusBuff.spd);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 抵抗上昇
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC071 : SkillBase
    {
        /// <summary>
        /// Resistance-stat boost, the she counterpart of SC070. It has 計算 timing and writes
        /// CalcSC071 plus a she buff on each target.
        /// </summary>
        public override void setInfo()
        {
            id = "SC071";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "抵抗上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            // Display text. The 40% cap is not enforced here; AddShe receives power unchanged.
            comment = "抵抗の最終値がスキル％上昇する（最大40％）【0～400/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算乗算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // Logs the skill name once per call when the gate passes, before looping over targets.
            if (execActive == true && count > 0)
            {
                CDebug.Logx(CDEnum.DATASET, "Skill_SC071");
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Party members get the CalcSC071 write and then an AddShe on
                        // statusBuffParty, as SC070 does for speed.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC071, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        toParty[i].work.statusBuffParty.AddShe(power);
                    }
                }
                else
                {
                    // Targets from CheckTo have their she value raised on statusBuff instead of
                    // statusBuffParty.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            // ここ処理飛ぶので、ログだしておく
                            CDebug.Logx(CDEnum.DATASET, "def[" + i.ToString() + "] = " + def[i].unique);
                            // Calc list write first, then the before log, the she add and the
                            // after log for the same target.
                            DataSetDef.SetList2Val(def[i].work.CalcSC071, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                            // she and power are logged before AddShe so the next log line shows
                            // this target's change.
                            CDebug.Logx(CDEnum.DATASET, "def[" + i.ToString() + "].work.statusBuff.she = " + def[i].work.statusBuff.she + "    power = " + power);
                            def[i].work.statusBuff.AddShe(power);
                            CDebug.Logx(CDEnum.DATASET, "def[" + i.ToString() + "].work.statusBuff.she = " + def[i].work.statusBuff.she);
                        }
                    }
                }
            }
            return add_01;
        }
    }

    // 魔法防御
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SC105 : SkillBase
    {
        /// <summary>
        /// Magic defence. It has the standard descriptor and round-continuing timing, and execCalac
        /// writes to CalcSC105 only. No extra buff call is made here.
        /// </summary>
        public override void setInfo()
        {
            id = "SC105";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "魔法防御";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            // Display text. The 90 and 100 caps it names are not applied in this class; the value
            // reaches SetList2Val unclamped here.
            comment = "魔法耐性値を性能値％分増加する。耐性値の最大値は、「装備魔石」込みで自軍側90、敵軍側は100";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        // 計算加算
        public override System.Collections.Generic.List<string> execCalac()
        {
            var add_01 = new System.Collections.Generic.List<string>();
            // Same gate as every other skill here. With execActive false or count at zero, nothing
            // is written.
            if (execActive == true && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // One 加算 write into each party member's CalcSC105, with the current power
                        // and value.
                        DataSetDef.SetList2Val(toParty[i].work.CalcSC105, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback when toParty is null or empty. A null or empty CheckTo result ends
                    // the call with nothing written and the empty list returned.
                    var def = CheckTo();
                    if (def != null && def.Count > 0)
                    {
                        for (int i = 0; i < def.Count; i++)
                        {
                            DataSetDef.SetList2Val(def[i].work.CalcSC105, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return add_01;
        }
    }
}
