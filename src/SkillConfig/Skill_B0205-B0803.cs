/*
 * Defines a run of enhance skills, ids B0205 through B0803, each a serializable SkillBase subclass
 * that overrides the same three methods. setInfo fills the inherited fields with fixed defaults
 * and the skill's display text. SetCountProc passes the inherited value to SetCount. Once the
 * skill is active with a positive count, execCalac writes power and value into one per-skill Calc
 * array on each target unit's work data through DataSetDef.SetList2Val. Targets come from toParty
 * when it holds units, otherwise from CheckTo; B0801, B0802 and B0803 also add power to a
 * status-buff object on each target.
 */
using DataSet;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ２－１渾身付与
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0205 : SkillBase
    {
        /// <summary>
        /// Fills the inherited fields for B0205. power starts at 0, count at SkillBase.MAXCOUNT,
        /// and dominion and index at -1, so execCalac uses whatever power holds when it runs rather
        /// than a value fixed here.
        /// </summary>
        public override void setInfo()
        {
            id = "B0205";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "渾身付与";
            power = 0;
            hierarchy = this.Hierarchy;
            // The ラウンド継続 timing is shared by every class in this file except B0801, B0802 and
            // B0803, which use 計算.
            timing = SkillTiming.ラウンド継続;
            // Description text only; the bracketed ranges inside it are not checked anywhere in
            // this class.
            comment = "攻撃ダメージがスキル％上昇。（最終乗算枠扱い）一度攻撃判定を行うと即座に消える【0～1000/1～99】";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Passes the inherited value field to the base SetCount; power plays no part in setting
        /// the count.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            // Nothing in this method adds to the list, so the caller always gets back a list with
            // zero messages.
            List<string> msgs = new List<string>();
            // Both conditions must hold. With execActive false, or with count at 0 or below, no
            // unit is touched and the empty list comes back at once.
            if (execActive && count > 0)
            {
                // A non-empty toParty wins outright, and CheckTo is not called at all in that
                // case. A null or empty toParty falls through to the else branch.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Calls SetList2Val on each unit's CalcB0205 with the fixed arguments 2
                        // and 0, the 加算 mode, power and value. With three units in toParty, this
                        // runs three times, once per unit, each on that unit's own array.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0205, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Reached only when toParty is null or empty. The returned list may itself be
                    // null or empty, which the next line checks.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    // A null or empty result leaves every unit unchanged, and execCalac still
                    // returns its empty list normally.
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            DataSetDef.SetList2Val(defps[i].work.CalcB0205, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                            // The log runs after the write, so CalcB0205[0] shows the stored entry
                            // after SetList2Val. This is the only log line in the file, and it
                            // appears only in the CheckTo path, not in the toParty path.
                            CDebug.Logx(CDEnum.DATASET, "B0205（渾身）　power = " + power.ToString() + "    def[" + i.ToString() + "].work.CalcB0205[0] = " + defps[i].work.CalcB0205[0].ToString());
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ２－２重撃
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0206 : SkillBase
    {
        /// <summary>
        /// Same defaults as B0205 except for id, name and description. power stays 0 until
        /// something outside setInfo sets it.
        /// </summary>
        public override void setInfo()
        {
            id = "B0206";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "重撃";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            // The initiative change named in this text is not made by any code in this class;
            // execCalac only writes CalcB0206.
            comment = "攻撃ダメージがスキル％上昇。(最終乗算枠扱い) イニシアチブ値が１になる";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Passes value to SetCount in the same way as every class in this file.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // count must be strictly above zero, so a count of exactly 0 skips the skill along
            // with any negative count.
            if (execActive && count > 0)
            {
                // Units in toParty are handled first and exclusively. The CheckTo lookup runs only
                // when this list is null or has no entries.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Each target's CalcB0206 array gets the same call shape as in B0205. Only
                        // the array written differs.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0206, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback target source. It is evaluated only when toParty supplied no units.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Unlike B0205, no log line follows this write.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0206, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            // The list is returned empty on every path, including when no target was found.
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ２－３追撃
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0207 : SkillBase
    {
        /// <summary>
        /// Sets the B0207 identity. Type Active0 and mode Enhance match every skill in this file.
        /// </summary>
        public override void setInfo()
        {
            id = "B0207";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "追撃";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "スキル攻撃時、与ダメージに対してスキル威力値‰の別枠ダメージが追加";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // count is driven by value through SetCount, while power travels separately into the
            // Calc array in execCalac.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // An inactive skill or a spent count returns before any Calc array is written.
            if (execActive && count > 0)
            {
                // Null and zero length are both treated as "no party targets" here.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Adds power and value into CalcB0207 for each toParty unit. Two units
                        // mean two SetList2Val calls on two separate arrays.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0207, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Consulted only when toParty gave nothing.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Same SetList2Val arguments as the toParty branch, so a unit gets the
                            // same write whichever list supplied it.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0207, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //=============================================================================

    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ３－１挑発
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0301 : SkillBase
    {
        /// <summary>
        /// Registers B0301. hierarchy is copied from the instance's own Hierarchy property rather
        /// than from a constant, unlike the other fields set here.
        /// </summary>
        public override void setInfo()
        {
            id = "B0301";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "挑発";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "敵からの攻撃を高確率で自分へ吸い寄せる。精度÷10％で吸い寄せ判定。【かばう】効果が優先される";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Identical to the other SetCountProc overrides; value must already hold the intended
            // figure before this is called.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // With count at SkillBase.MAXCOUNT from setInfo, this check passes unless SetCount or
            // other code has lowered count to zero or below.
            if (execActive && count > 0)
            {
                // A toParty of zero length counts as absent, so an empty list behaves the same as
                // null.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Writes CalcB0301 for each unit. The fixed 2 and 0 arguments are
                        // identical across all classes in this file.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0301, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Runs only in the fallback case. When both toParty and this result are empty,
                    // the skill changes nothing.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // One SetList2Val call per returned unit, in list order.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0301, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ３－２かばう
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0302 : SkillBase
    {
        /// <summary>
        /// Identity and defaults for B0302. count begins at SkillBase.MAXCOUNT here, and execCalac
        /// requires it to stay above zero.
        /// </summary>
        public override void setInfo()
        {
            id = "B0302";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "かばう";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "敵からの攻撃を完全に自身へと向けさせる。被ダメージをスキル威力‰軽減";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Forwards value to the base SetCount unchanged.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Gate for the whole effect. Failing it skips both target branches.
            if (execActive && count > 0)
            {
                // When toParty has entries, the units from CheckTo are never considered, even if
                // they differ from the party list.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Each party unit's CalcB0302 receives power and value through the shared
                        // 加算 call.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0302, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Alternative target list, used only when no party units were provided.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Writes CalcB0302 on each unit from CheckTo with the same arguments
                            // as the party branch.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0302, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ４－１反撃
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0401 : SkillBase
    {
        /// <summary>
        /// Sets B0401's fields. All numeric defaults match the other classes here; only id, name
        /// and description are specific.
        /// </summary>
        public override void setInfo()
        {
            id = "B0401";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "反撃";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "物理ダメージを受けたときに受けたダメージを威力値‰低減し、攻撃者に通常攻撃で反撃する。反撃/反射/迎撃等の各種カウンター系に対して再反撃することはできない。魔法ダメージでは発動しない";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Same count handling as the rest of the file: value goes straight to SetCount.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // count above zero and execActive true are both required before any write.
            if (execActive && count > 0)
            {
                // The party list, when non-empty, is the sole target source for this call.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Adds into CalcB0401 per party unit. The counter behaviour described in
                        // setInfo is not performed here; this method only stores the figures.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0401, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Reached when toParty is null or has zero entries.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Per-unit CalcB0401 write for the CheckTo targets.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0401, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ４－２反撃付与
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0402 : SkillBase
    {
        /// <summary>
        /// Defaults for B0402, with power reset to 0 and index and dominion set to -1.
        /// </summary>
        public override void setInfo()
        {
            id = "B0402";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "反撃付与";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            // The 【1～9999/1～99】 range in this text is descriptive; execCalac passes power and
            // value through as they are.
            comment = "ダメージを受けたときに反撃する。威力は通常のスキル攻撃の値として計算。【1～9999/1～99】";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // value is handed to SetCount here, separate from the power used later in execCalac.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Returns the empty list without side effects when inactive or out of count.
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Writes CalcB0402 for each party unit, so a party of four gets four
                        // separate array writes.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0402, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback source, queried only when toParty gave no units.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Same write into CalcB0402 for units found by CheckTo.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0402, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ４－３迎撃
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0403 : SkillBase
    {
        /// <summary>
        /// B0403 setup, with the same shape as the other round-lasting enhance skills in this file.
        /// </summary>
        public override void setInfo()
        {
            id = "B0403";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "迎撃";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "ダメージを受けたときに、威力値‰の確率で攻撃を無効化し、通常攻撃で迎撃する。反撃/反射/迎撃等の各種カウンター系に対して再迎撃することはできない";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Sets the count from value, as every override here does.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Guards the write against an inactive skill or a non-positive count.
            if (execActive && count > 0)
            {
                // A populated toParty skips CheckTo entirely.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Each party unit's CalcB0403 gets power and value through the 加算 mode.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0403, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Used only when toParty is null or empty.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Writes CalcB0403 for each CheckTo target.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0403, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ４－４自爆
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0404 : SkillBase
    {
        /// <summary>
        /// B0404 defaults. The death-triggered effect in the description is not carried out in this
        /// class, which only records power and value.
        /// </summary>
        public override void setInfo()
        {
            id = "B0404";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "自爆";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "効果が付与されている状態で死亡した場合、攻撃者に自爆ダメージを与える";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // value drives the count through SetCount.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Nothing below runs unless the skill is active and count is positive.
            if (execActive && count > 0)
            {
                // Party targets take priority and exclude the CheckTo path for this call.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Adds into CalcB0404 for each party unit.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0404, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Secondary target lookup, reached only without party units.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Per-unit CalcB0404 write for CheckTo results.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0404, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ５－１連動
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0501 : SkillBase
    {
        /// <summary>
        /// Sets B0501's identity. timing ラウンド継続 and count MAXCOUNT match the neighbouring skills.
        /// </summary>
        public override void setInfo()
        {
            id = "B0501";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "連動";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "攻撃スキルを２回発動する状態になる。スキルの消費ＭＰ３倍（物理系または魔法系どちらの場合も含み、かつスキル効果の中に攻撃が含まれているもののみ）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Forwards value to SetCount.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Both the active flag and a positive count are needed, otherwise the empty list
            // returns.
            if (execActive && count > 0)
            {
                // Only one of the two target sources is used per call, and toParty is checked
                // first.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Writes CalcB0501 for each party unit. The MP-cost and repeat rules in
                        // the description are not applied here.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0501, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback lookup when toParty is null or empty.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // CalcB0501 write per CheckTo unit, with arguments identical to the
                            // party branch.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0501, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ５－２重唱
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0502 : SkillBase
    {
        /// <summary>
        /// B0502 setup, differing from B0501 only in id, name and description text.
        /// </summary>
        public override void setInfo()
        {
            id = "B0502";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "重唱";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "魔法攻撃スキルを２回発動する状態になる。スキルの消費ＭＰ３倍（魔法系、かつスキル効果の中に攻撃が含まれているもののみ）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Count comes from value, as in every class here.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Skips all writes when inactive or when count is 0 or less.
            if (execActive && count > 0)
            {
                // Non-empty toParty excludes CheckTo targets.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Adds power and value into CalcB0502 for each party unit.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0502, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Consulted only without party targets.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Same CalcB0502 write for each unit from CheckTo.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0502, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }

    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ６－１順列
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0601 : SkillBase
    {
        /// <summary>
        /// B0601 defaults. The following-order effect described here is not computed by this class.
        /// </summary>
        public override void setInfo()
        {
            id = "B0601";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "順列";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "前のキャラクターに追随して行動するようになる";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // value feeds SetCount.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // The write is gated on execActive and a count above zero.
            if (execActive && count > 0)
            {
                // toParty, when it has units, is the only target source.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Stores power and value in CalcB0601 for each party unit.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0601, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Runs when toParty is null or empty.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // CalcB0601 write for each CheckTo target.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0601, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ６－２逆列
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0602 : SkillBase
    {
        /// <summary>
        /// B0602 setup, mirroring B0601 apart from id, name and text.
        /// </summary>
        public override void setInfo()
        {
            id = "B0602";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "逆列";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "後ろのキャラクターに追随して行動するようになる";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Same SetCount call on value.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Inactive or spent skills return the empty list untouched.
            if (execActive && count > 0)
            {
                // Party targets are used exclusively when present.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Writes CalcB0602 once per party unit.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0602, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Only reached without party targets.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // CalcB0602 write per CheckTo unit.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0602, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ６－３追随
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0603 : SkillBase
    {
        /// <summary>
        /// B0603 defaults. Neither the turn-order change nor the end of the caster's action in this
        /// text happens in this method.
        /// </summary>
        public override void setInfo()
        {
            id = "B0603";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "追随";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "効果対象キャラの攻撃順が発動者より低かった場合に、攻撃順を発動者の直後に引き上げる。このスキルを発動したキャラは、行動を終了したものとする";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // value becomes the count through SetCount.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Requires an active skill and a positive count.
            if (execActive && count > 0)
            {
                // A non-empty toParty bypasses CheckTo.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Stores power and value in each party unit's CalcB0603.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0603, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Fallback when no party units were given.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // CalcB0603 write for each CheckTo unit.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0603, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ７－１ＨＰ充填
    ///*  effectvalue1：威力（数値）
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0701 : SkillBase
    {
        /// <summary>
        /// B0701 setup. HP is not restored here; execCalac only records power and value in
        /// CalcB0701.
        /// </summary>
        public override void setInfo()
        {
            id = "B0701";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "ＨＰ充填";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "ターン終了時にＨＰをスキル威力値分回復する";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Count is taken from value, as elsewhere.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // No write occurs unless the skill is active with count above zero.
            if (execActive && count > 0)
            {
                // toParty takes precedence whenever it holds any unit.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Adds into CalcB0701 for each party unit. With power 5 and two units,
                        // each of the two arrays receives a call carrying 5.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0701, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Reached when toParty is null or empty.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Same CalcB0701 write for CheckTo targets.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0701, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ７－２ＭＰ充填
    ///*  effectvalue1：威力（数値）
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0702 : SkillBase
    {
        /// <summary>
        /// B0702 setup, the MP counterpart of B0701 with the same defaults.
        /// </summary>
        public override void setInfo()
        {
            id = "B0702";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "ＭＰ充填";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "ターン終了時にＭＰをスキル威力値分回復する";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Forwards value to SetCount.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Active flag and a positive count gate the effect.
            if (execActive && count > 0)
            {
                // Party units, if any, are the only targets.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Writes CalcB0702 per party unit.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0702, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                    }
                }
                else
                {
                    // Used only without party targets.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // CalcB0702 write for each CheckTo unit.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0702, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ８－１ＨＰ上昇
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0801 : SkillBase
    {
        /// <summary>
        /// B0801 setup. Unlike the earlier classes, its timing is 計算, and execCalac also changes a
        /// status-buff object as well as the Calc array.
        /// </summary>
        public override void setInfo()
        {
            id = "B0801";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "ＨＰ上昇";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.計算;
            comment = "ＨＰの最大値がスキル％上昇する（最大40％）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // value goes to SetCount, as in the other classes.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // When this fails, neither the Calc array nor any buff object is changed.
            if (execActive && count > 0)
            {
                // The branch taken also decides which buff object receives the HP addition below.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Records power and value in CalcB0801 in the same way as the other
                        // classes.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0801 , 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        // After the Calc write, adds power to this unit's statusBuffParty. Both
                        // steps finish for one unit before the loop moves to the next.
                        toParty[i].work.statusBuffParty.AddHp(this.power);
                    }
                }
                else
                {
                    // Fallback targets when toParty is null or empty.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Same CalcB0801 write as the party branch.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0801, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                            // Adds power to statusBuff here, whereas the party branch uses
                            // statusBuffParty, so the object touched depends on where the unit
                            // came from.
                            defps[i].work.statusBuff.AddHp(this.power);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ８－２ＭＰ上昇
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0802 : SkillBase
    {
        /// <summary>
        /// B0802 setup, with 計算 timing like B0801.
        /// </summary>
        public override void setInfo()
        {
            id = "B0802";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "ＭＰ上昇";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.計算;
            comment = "ＭＰの最大値がスキル％上昇する（最大40％）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Count is set from value.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Skips both the Calc write and the MP buff when inactive or out of count.
            if (execActive && count > 0)
            {
                // A non-empty toParty routes the MP addition to statusBuffParty.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Stores power and value in CalcB0802 first.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0802, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        // Then adds power to statusBuffParty's MP. With power 10, each party
                        // unit's statusBuffParty receives AddMp(10).
                        toParty[i].work.statusBuffParty.AddMp(this.power);
                    }
                }
                else
                {
                    // Used when toParty is null or empty.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // CalcB0802 write for the CheckTo unit.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0802, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                            // Adds power to statusBuff rather than statusBuffParty for units
                            // supplied by CheckTo.
                            defps[i].work.statusBuff.AddMp(this.power);
                        }
                    }
                }
            }
            return msgs;
        }
    }
    //*--------------------------------------------------------------------------------------
    /// <summary>
    //*  ８－３攻撃上昇
    ///*  effectvalue1：威力
    ///*  effectvalue2：カウンター（ターン数）は側に持たせる
    /// </summary>
    [System.Serializable, SkillClassSetupAttribute]
    public class Skill_B0803 : SkillBase
    {
        /// <summary>
        /// B0803 setup, the attack counterpart of B0801 and B0802, using 計算 timing.
        /// </summary>
        public override void setInfo()
        {
            id = "B0803";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "攻撃上昇";
            power = 0;
            hierarchy = this.Hierarchy;
            timing = SkillTiming.計算;
            comment = "攻撃の最終値がスキル％上昇する（最大40％）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // value is passed to SetCount unchanged.
            SetCount(value);
        }
        //=============================================================================
        // Skill発動計算 処理
        //=============================================================================
        public override List<string> execCalac()
        {
            List<string> msgs = new List<string>();
            // Gate shared with every execCalac here. Failing it leaves the Calc array and the
            // buffs untouched.
            if (execActive && count > 0)
            {
                // The branch decides whether statusBuffParty or statusBuff receives the attack
                // addition.
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // Records power and value in CalcB0803 before the buff call.
                        DataSetDef.SetList2Val(toParty[i].work.CalcB0803, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                        // Adds power to statusBuffParty through AddPow for each party unit.
                        toParty[i].work.statusBuffParty.AddPow(this.power);
                    }
                }
                else
                {
                    // Fallback target source when toParty gave no units.
                    List<DataSet.UnitData> defps = CheckTo(); //敵or仲間にスキル発動するときはここで判定をとる
                    if (defps != null && defps.Count > 0)
                    {
                        for (int i = 0; i < defps.Count; i++)
                        {
                            // Same CalcB0803 write as the party branch.
                            DataSetDef.SetList2Val(defps[i].work.CalcB0803, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, power, value);
                            // Adds power to statusBuff through AddPow. This branch uses statusBuff
                            // where the party branch uses statusBuffParty.
                            defps[i].work.statusBuff.AddPow(this.power);
                        }
                    }
                }
            }
            // Always the empty list created at the top of the method.
            return msgs;
        }
    }
}
