/*
 * Defines six round-lasting enhancement skills and one transformation skill. Each skill fills its
 * fixed settings in setInfo, sets its count in SetCountProc and applies its effect in execCalac.
 * The six buff skills call SetList2Val to write the pair {power, value} into a work list on the
 * unit that shares the skill's id. They do this for every member of toParty or, when that list is
 * null or empty, for each unit that CheckTo returns. B1205 instead calls ExchangeUnitData on the
 * acting unit and records which base index to go back to. Every execCalac returns an empty string
 * list.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    /// <summary>
    /// Round-lasting buff keyed to CalcB1102 on each affected unit. Its comment text describes it
    /// as a resistance that multiplies with single-attribute resistances.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_B1102 : SkillBase
    {
        /// <summary>
        /// Resets id, type, mode, name, power, timing, count, dominion and index to fixed values.
        /// It must run before power is assigned, because running it afterwards puts power back to
        /// 0.
        /// </summary>
        public override void setInfo()
        {
            id = "B1102";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "全属耐性";
            // Power starts at 0. If nothing assigns it before execCalac, the pair written to the
            // unit's work list carries 0 as its first entry.
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "全属性の被ダメージ軽減。（単独属性との効果は乗算）";
            // count starts at MAXCOUNT, so the count > 0 gate in execCalac passes until
            // SetCountProc or something else lowers it.
            count = SkillBase.MAXCOUNT;
            // dominion and index both start at -1 in every skill in these files.
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Uses value as the duration argument to SetCount, with no second argument and the flag
        /// set to true; the same call appears in most skills here.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        /// <summary>
        /// Builds no messages, so the returned list is always empty; callers only get the side
        /// effects on the units' work lists.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> retString = new List<string>();

            // The skill does nothing unless execActive is set and count is still positive; a count
            // of 0 or less skips the whole effect.
            if (execActive && count > 0)
            {
                // 使用範囲は味方全体
                if (toParty != null && toParty.Count > 0)
                {
                    // The party branch takes precedence. When toParty holds any unit, CheckTo is
                    // never called, even if a single target is also set.
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // The arguments 2 and 0 are passed to SetList2Val along with the add mode
                        // and the pair {power, value}. For example, power 150 and value 3 pass
                        // {150, 3}.
                        DataSetDef.SetList2Val(
                           toParty[i].work.CalcB1102, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                // 使用範囲が対象一人
                else
                {
                    // Used only when toParty is null or empty. A null or empty result from CheckTo
                    // leaves every unit untouched.
                    List<DataSet.UnitData> targetList = CheckTo();
                    if (targetList != null && targetList.Count > 0)
                    {
                        for (int i = 0; i < targetList.Count; i++)
                        {
                            DataSetDef.SetList2Val(
                                targetList[i].work.CalcB1102, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            // Returned empty on every path, including when the gate in this method fails.
            return retString;
        }
    }
    /// <summary>
    /// Same shape as B1102 but writes to CalcB1201. Its comment text describes a per-mille increase
    /// to the final initiative value.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_B1201 : SkillBase
    {
        public override void setInfo()
        {
            id = "B1201";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "ヘイスト";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "効果中、イニシアチブの最終行動値を威力値‰分、増加させる";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        public override List<string> execCalac()
        {
            List<string> retString = new List<string>();

            if (execActive && count > 0)
            {
                // 使用範囲は味方全体
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        DataSetDef.SetList2Val(
                           toParty[i].work.CalcB1201, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                // 使用範囲が対象一人
                else
                {
                    List<DataSet.UnitData> targetList = CheckTo();
                    if (targetList != null && targetList.Count > 0)
                    {
                        for (int i = 0; i < targetList.Count; i++)
                        {
                            DataSetDef.SetList2Val(
                                targetList[i].work.CalcB1201, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retString;
        }
    }
    /// <summary>
    /// Same shape as B1102 but writes to CalcB1202. Its comment text describes a per-mille cut to
    /// recast time, with fractions dropped.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_B1202 : SkillBase
    {
        public override void setInfo()
        {
            id = "B1202";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "再使用減少";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "効果中に使用したスキルのリキャストタイムを、威力値‰分減少する。端数切り捨て";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        public override List<string> execCalac()
        {
            List<string> retString = new List<string>();

            if (execActive && count > 0)
            {
                // 使用範囲は味方全体
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        DataSetDef.SetList2Val(
                           toParty[i].work.CalcB1202, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                // 使用範囲が対象一人
                else
                {
                    List<DataSet.UnitData> targetList = CheckTo();
                    if (targetList != null && targetList.Count > 0)
                    {
                        for (int i = 0; i < targetList.Count; i++)
                        {
                            DataSetDef.SetList2Val(
                                targetList[i].work.CalcB1202, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retString;
        }
    }
    /// <summary>
    /// Same shape as B1102 but writes to CalcB1203. Its comment text describes an automatic revive
    /// that needs LP and SP, with B1206 as the variant that needs no LP.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_B1203 : SkillBase
    {
        public override void setInfo()
        {
            id = "B1203";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "自動蘇生";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "効果中にHPが0になったときに、LPを消費して威力値％分のHPで自動蘇生するLPが無い場合は蘇生せずに効果終了。規定ラウンド経過か、蘇生行動後に効果終了。ＳＰがないと蘇生できない。【不屈】と同時効果の場合はSP不要な不屈が優先される";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        public override List<string> execCalac()
        {
            List<string> retString = new List<string>();

            if (execActive && count > 0)
            {
                // 使用範囲は味方全体
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        DataSetDef.SetList2Val(
                           toParty[i].work.CalcB1203, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                // 使用範囲が対象一人
                else
                {
                    List<DataSet.UnitData> targetList = CheckTo();
                    if (targetList != null && targetList.Count > 0)
                    {
                        for (int i = 0; i < targetList.Count; i++)
                        {
                            DataSetDef.SetList2Val(
                                targetList[i].work.CalcB1203, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retString;
        }
    }
    /// <summary>
    /// Same shape as B1102 but writes to CalcB1204. Its comment text describes widening
    /// single-target support skills to the whole party.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_B1204 : SkillBase
    {
        public override void setInfo()
        {
            id = "B1204";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "支援拡大";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "効果中、単体対象の回復支援系スキルの対象範囲が、全体に拡張される。本人専用のスキルは無効";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        public override List<string> execCalac()
        {
            List<string> retString = new List<string>();

            if (execActive && count > 0)
            {
                // 使用範囲は味方全体
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        DataSetDef.SetList2Val(
                           toParty[i].work.CalcB1204, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                // 使用範囲が対象一人
                else
                {
                    List<DataSet.UnitData> targetList = CheckTo();
                    if (targetList != null && targetList.Count > 0)
                    {
                        for (int i = 0; i < targetList.Count; i++)
                        {
                            DataSetDef.SetList2Val(
                                targetList[i].work.CalcB1204, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retString;
        }
    }
    /// <summary>
    /// Transformation skill. Unlike the buffs, it has no party or target branch and always acts on
    /// the caster's own data.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_B1205 : SkillBase
    {
        public override void setInfo()
        {
            id = "B1205";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "変身";
            power = 0;
            hierarchy = Hierarchy;
            // Timing is 無し here, whereas the round-lasting buffs in this file use ラウンド継続.
            timing = SkillBase.SkillTiming.無し;
            comment = "威力値番号のキャラクターに変身する。変身中に再度発動すると元に戻る。変身中はラウンド毎に一定のMPを消費する。MPが0になると元に戻る";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Passes MAXCOUNT instead of value, so the count does not depend on the skill's value.
            SetCount(SkillBase.MAXCOUNT, null, true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0)
            {
                // value acts as an MP threshold. For example, with value 20 and 15 MP the whole
                // transformation is skipped.
                if (fromDiv != null && from != null && fromDiv.mp.now >= value)
                {

                    // Captured before ExchangeUnitData runs so that the unit's original base index
                    // is still available after its data is swapped.
                    int fromBaseIndex = from.baseIndex;
                    int fromDivBefor  = DataSetDef.NONINDEX;
                    // When flgB1205 is set, CalcB1205Befor[0] is read before the exchange;
                    // otherwise fromDivBefor stays NONINDEX.
                    if ( fromDiv.work.flgB1205 ) {
                        fromDivBefor = fromDiv.work.CalcB1205Befor[0];
                    }
                    // The unit returned here, not fromDiv, is the one that receives the CalcB1205
                    // entry and the saved index below.
                    DataSet.UnitData exDivString = funcDS.unitDataF.ExchangeUnitData(fromDiv, from, power, false);
                    DataSetDef.SetList2Val(
                        exDivString.work.CalcB1205, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });

                    // Keeps the first base index seen. Suppose unit 7 transforms while
                    // CalcB1205Befor[0] on the new unit's DIVISION is NONINDEX: it becomes 7. If
                    // that slot already holds an index, it is left as it is.
                    if ( fromDivBefor == DataSetDef.NONINDEX ) {
                        if (exDivString.DIVISION.work.CalcB1205Befor[0] == DataSetDef.NONINDEX) {
                            exDivString.DIVISION.work.CalcB1205Befor[0] = fromBaseIndex;
                        }
                    } else {
                        // Carries forward the index saved before an earlier transformation. A unit
                        // that started at 7 and transforms twice in a row still records 7, not the
                        // intermediate form.
                        exDivString.DIVISION.work.CalcB1205Befor[0] = fromDivBefor;
                    }

                }
            }
            return retString;
        }
    }
    /// <summary>
    /// Same shape as B1102 but writes to CalcB1206. Its comment text calls it the LP-free version
    /// of B1203.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_B1206 : SkillBase
    {
        public override void setInfo()
        {
            id = "B1206";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Enhance;
            name = "自動蘇生";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.ラウンド継続;
            comment = "効果中にHPが0になったときに、威力値％分のHPで自動蘇生する。規定ラウンド経過か、蘇生行動後に効果終了。【不屈】と同時効果の場合は不屈が優先される。※B1203 自動蘇生のLP不要版。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null, true);
            // Assigned after SetCount, so useCount is 1 when this method returns, whatever
            // SetCount left there.
            useCount = 1;
        }
        public override List<string> execCalac()
        {
            List<string> retString = new List<string>();

            if (execActive && count > 0)
            {
                // 使用範囲は味方全体
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        DataSetDef.SetList2Val(
                           toParty[i].work.CalcB1206, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
                // 使用範囲が対象一人
                else
                {
                    List<DataSet.UnitData> targetList = CheckTo();
                    if (targetList != null && targetList.Count > 0)
                    {
                        for (int i = 0; i < targetList.Count; i++)
                        {
                            DataSetDef.SetList2Val(
                                targetList[i].work.CalcB1206, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        }
                    }
                }
            }
            return retString;
        }
    }
}
