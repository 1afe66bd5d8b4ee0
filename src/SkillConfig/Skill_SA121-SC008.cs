/*
 * Defines skill effect classes on SkillBase; each one sets its fixed identity and settings in
 * setInfo and applies its effect in execCalac. Every execCalac is gated on execActive and a
 * positive count, and each returns an empty list because nothing is ever added to setList. The SA
 * classes write power and value into a Calc array of the unit from CheckFrom. The recovery-style
 * SB classes first build toDiv from toParty and register it with SetDefData under effectIndex, and
 * the SC classes write to each unit in toParty or, if that is empty, in CheckTo. SB004 and SB005
 * read the defDataList entry under effectIndex without filling it, so that entry must already hold
 * targets when they run.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using System;
using static SkillConfig.SkillBase;

namespace SkillConfig
{
    // リフレクションで取得するクラス定義は、[System.Serializable] と [SkillClassSetupAttribute]の属性は必ず付けてください
    // クラス一覧を取得ための目印です

    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SA121 : SkillBase
    {
        /// <summary>
        /// Fixed metadata only. power starts at 0 and value is not set here, so execCalac forwards
        /// whatever both hold at the time it runs. count starts at MAXCOUNT, which keeps the count
        /// &gt; 0 guard open.
        /// </summary>
        public override void setInfo()
        {
            id = "SA121";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "異常悪化\t";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象に掛かってる状態異常効果時間を（性能値）％、延長させる";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Unlike the SC classes, which call SetCount(value, null, true) here, this override leaves
        /// count as it is.
        /// </summary>
        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Adds power and value, in that order, into CalcSA121 of the unit from CheckFrom, using
        /// the 加算 mode. The returned list is always empty.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                // CheckFrom supplies the single unit that is written to. A null result skips the
                // write, and the method still returns the empty list.
                UnitData fromData = CheckFrom();
                if (fromData != null)
                {
                    // 効果はすぐに終了する毎回実行可能
                    DataSetDef.SetList2Val(fromData.work.CalcSA121, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                        new int[] { power, value });
                }
            }
            return setList;
        }
    }


    /// <summary>
    /// Same shape as Skill_SA121; only the id, the texts and the target array CalcSA123 differ.
    /// </summary>
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SA123 : SkillBase
    {
        /// <summary>
        /// The display name is the same as Skill_SC008's, so id is what tells the two apart. SA123
        /// writes to the acting unit, while SC008 writes to its targets.
        /// </summary>
        public override void setInfo()
        {
            id = "SA123";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "異常精度";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "状態異常命中判定の精度値に、スキル性能値が加算される";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Accumulates power and value into CalcSA123 of the CheckFrom unit. Nothing is returned
        /// through setList.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                UnitData fromData = CheckFrom();
                if (fromData != null)
                {
                    // 効果はすぐに終了する毎回実行可能
                    DataSetDef.SetList2Val(fromData.work.CalcSA123, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                        new int[] { power, value });
                }
            }
            return setList;
        }
    }

    // スキルリキャストタイムが、（１＋０．０１×性能値）％に増加する。
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SA124 : SkillBase
    {
        /// <summary>
        /// count starts at MAXCOUNT and SetCountProc does nothing, so the only gate here is
        /// execActive together with whatever count holds.
        /// </summary>
        public override void setInfo()
        {
            id = "SA124";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "再使用延長";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "スキル使用後の待機時間(リキャストタイム)が、（1+0.01×性能値）％に増加する。端数は切り上げ。リキャストタイム中でないスキルには影響がない";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Accumulates into CalcSA124 on the unit returned by CheckFrom.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                // Despite its name, toData is the unit from CheckFrom. It is the same acting-side
                // unit that SA121 and SA123 write to, not a target from toParty or CheckTo.
                UnitData toData = CheckFrom();
                if (toData != null)
                {
                    DataSetDef.SetList2Val(toData.work.CalcSA124, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                        new int[] { power, value });
                }
            }
            return setList;
        }
    }

    // この効果が付随しているスキルの状態異常は、
    // 相手の耐性や魔石ボーナスなどの抵抗力判定を全て無視して、
    // 抵抗ロールを０として扱う。※付随するスキルに耐してレジスト判定を行わない
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SA125 : SkillBase
    {
        /// <summary>
        /// count starts at 1 rather than MAXCOUNT. execCalac does not lower it itself, so the guard
        /// still depends on execActive and on any other code that changes count.
        /// </summary>
        public override void setInfo()
        {
            id = "SA125";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "抵抗不能";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "この効果が付随しているスキルの状態異常は、相手の耐性や魔石ボーナスなどの抵抗力判定を全て無視して、抵抗ロールを０として扱う。※付随するスキルに耐してレジスト判定を行わない";
            count = 1;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Accumulates power and value into CalcSA125 of the CheckFrom unit.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                // toData comes from CheckFrom here as well, so the flag is recorded on the acting
                // unit.
                UnitData toData = CheckFrom();
                if (toData != null)
                {
                    DataSetDef.SetList2Val(toData.work.CalcSA125, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                        new int[] { power, value });
                }
            }
            return setList;
        }
    }

    //スキルがヒットした場合、
    //現ラウンドの残りの敵味方の行動を全てキャンセルさせる
    //以後、全てのラウンド行動を強制終了し、次ラウンドのコマンド入力フェイズへ移行する
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SA130 : SkillBase
    {
        /// <summary>
        /// Like SA125, count starts at 1 instead of MAXCOUNT.
        /// </summary>
        public override void setInfo()
        {
            id = "SA130";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "強制終了";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "スキルがヒットした場合、現ラウンドの残りの敵味方の行動を全てキャンセルさせる。以後、全てのラウンド行動を強制終了し、次ラウンドのコマンド入力フェイズへ移行する";
            count = 1;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            //一回だけ実行されるスキルである
            // なにもしない
        }

        /// <summary>
        /// Accumulates into CalcSA130 of the CheckFrom unit. Nothing here cancels any actions
        /// directly; only the array entry is updated.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                // The CheckFrom unit is used under the name toData, as in SA124 and SA125.
                UnitData toData = CheckFrom();
                if (toData != null)
                {
                    DataSetDef.SetList2Val(toData.work.CalcSA130, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                        new int[] { power, value });
                }
            }
            return setList;
        }
    }

    // ＨＰを回復する
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SB001 : SkillBase
    {
        public override void setInfo()
        {
            id = "SB001";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "回復";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "ＨＰを回復する【0～999999/－】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Builds the target split from toParty, stores it as this effect's defData, then for each
        /// valid target adds to that unit's CalcSB001 and writes the computed recovery into that
        /// target's HP damage entry.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                // fromData owns work.com, whose defDataList[effectIndex] holds the per-target
                // results filled below.
                UnitData fromData = CheckFrom();

                // Targets are rebuilt only when toParty has members. Otherwise the loop below runs
                // over whatever toDiv already holds.
                if (toParty != null && toParty.Count > 0)
                {
                    // 回復使用済み
                    FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty, out toDiv, true);
                    // Records toDiv as the target list under effectIndex. The loop then indexes
                    // defDataList[effectIndex].defData with the same target index it uses for
                    // toDiv.
                    fromData.work.com.SetDefData(effectIndex, toDiv, null);
                }

                // target is used as an index into both toDiv and defData, so the two lists must
                // line up entry for entry.
                for (int target = 0; target < toDiv.Count; target++)
                {
                    // Entries whose index is at or below NONINDEX are skipped, and their defData
                    // damage stays as it was.
                    if (toDiv[target].index > DataSetDef.NONINDEX)
                    {
                        // Only units[0] of each target entry receives the CalcSB001 addition. This
                        // happens before CalcRecovery is called for the same target.
                        DataSetDef.SetList2Val(toDiv[target].units[0].work.CalcSB001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                        // Recovery is stored as negative damage. With damageHP[0] at 0 and
                        // CalcRecovery returning 150, the entry becomes -150. The false, false
                        // arguments select the HP form, which SB003 changes for MP.
                        fromData.work.com.defDataList[effectIndex].defData[target].damageHP[0] -= FunctionDataSet.Instance.battleCalcF.CalcRecovery(fromData.work.com, effectIndex, target, false, false);
                    }
                }
            }
            return setList;
        }
    }

    // ＨＰが０でも回復する
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SB002 : SkillBase
    {
        public override void setInfo()
        {
            id = "SB002";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "蘇生";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "ＨＰが０でも回復する【0～999999/－】エフェクトにSB002（蘇生）を入れる時は、一番先頭に入れないといけない";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Same flow as Skill_SB001, except that SetAttackTarget gets false as its last argument
        /// and the accumulation goes to CalcSB002.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                UnitData fromData = CheckFrom();

                if (toParty != null && toParty.Count > 0)
                {
                    // 回復使用済み
                    FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty, out toDiv, false);
                    // Registers the targets chosen with the false flag under effectIndex,
                    // replacing what SetDefData stores there.
                    fromData.work.com.SetDefData(effectIndex, toDiv, null);
                }

                for (int target = 0; target < toDiv.Count; target++)
                {
                    // Targets at or below NONINDEX are skipped, as in SB001.
                    if (toDiv[target].index > DataSetDef.NONINDEX)
                    {
                        DataSetDef.SetList2Val(toDiv[target].units[0].work.CalcSB002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                        // The result is subtracted from damageHP[0]. If the entry held 40 and
                        // CalcRecovery returns 100, it becomes -60.
                        fromData.work.com.defDataList[effectIndex].defData[target].damageHP[0] -= FunctionDataSet.Instance.battleCalcF.CalcRecovery(fromData.work.com, effectIndex, target, false, false);
                    }
                }
            }
            return setList;
        }
    }

    // ＭＰを回復する
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SB003 : SkillBase
    {
        public override void setInfo()
        {
            id = "SB003";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "練気";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "ＭＰを回復する【0～999999/－】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Follows the SB001 flow, but with MP: CalcRecovery is called with true as its fourth
        /// argument, and the result is subtracted from damageMP instead of damageHP.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                UnitData fromData = CheckFrom();

                if (toParty != null && toParty.Count > 0)
                {
                    // 回復使用済み
                    FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty, out toDiv, true);
                    // SetAttackTarget here gets true, as in SB001, and the resulting toDiv is
                    // stored under effectIndex.
                    fromData.work.com.SetDefData(effectIndex, toDiv, null);
                }

                for (int target = 0; target < toDiv.Count; target++)
                {
                    if (toDiv[target].index > DataSetDef.NONINDEX)
                    {
                        // The addition goes to CalcSB003 of units[0] before the MP recovery is
                        // computed.
                        DataSetDef.SetList2Val(toDiv[target].units[0].work.CalcSB003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                        // With damageMP[0] at 30 and a recovery of 50, the stored value becomes
                        // -20. damageHP is left unchanged.
                        fromData.work.com.defDataList[effectIndex].defData[target].damageMP[0] -= FunctionDataSet.Instance.battleCalcF.CalcRecovery(fromData.work.com, effectIndex, target, true, false);
                    }
                }
            }
            return setList;
        }
    }

    // マイナスの状態異常を解除する
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SB004 : SkillBase
    {
        public override void setInfo()
        {
            id = "SB004";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "解除";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "状態異常を解除する【0/－】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Does not build targets. It walks the defData already stored under effectIndex and calls
        /// DelSkillSE for each target not flagged DEATH.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                UnitData fromData = CheckFrom();
                if (fromData != null)
                {
                    // Indexing defDataList by effectIndex assumes an earlier SetDefData call
                    // filled that slot. This class never calls it.
                    List<DataSet.BattleSkillWork.BTLDefData> defData = fromData.work.com.defDataList[effectIndex].defData;

                    for (int target = 0; target < defData.Count; target++)
                    {
                        // Targets with DEATH set are skipped entirely, so they are not passed to
                        // DelSkillSE.
                        if (defData[target].def.DEATH == false)
                        {
                            // Only units[0].skills of each target is passed, together with -1 and
                            // ExtraConstants.UNDEL_SKILL_SE as given.
                            bcf.DelSkillSE(defData[target].def.units[0].skills, -1, ExtraConstants.UNDEL_SKILL_SE);
                        }
                    }
                }
            }
            return setList;
        }
    }

    //保有するスキルの待機時間が減少する
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SB005 : SkillBase
    {
        public override void setInfo()
        {
            id = "SB005";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "リロード";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "保有するスキルの待機時間が減少する【99/－】ただし、０以下にはならない";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Reads the existing defData under effectIndex and calls SubRecastAll for each entry,
        /// using power as the amount.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                UnitData fromData = CheckFrom();
                if (fromData != null)
                {
                    // Same precondition as SB004: defDataList[effectIndex] must already exist when
                    // this runs.
                    List<DataSet.BattleSkillWork.BTLDefData> defData = fromData.work.com.defDataList[effectIndex].defData;

                    for (int target = 0; target < defData.Count; target++)
                    {
                        // Unlike SB004, there is no DEATH check, so every defData entry is passed
                        // to SubRecastAll along with power and a fixed 1.
                        bcf.SubRecastAll(defData[target].def, power, 1);
                    }
                }
            }
            return setList;
        }
    }

    // 奥義ゲージを増加させる
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SB006 : SkillBase
    {
        public override void setInfo()
        {
            id = "SB006";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "奥義活性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "奥義ゲージをスキル値分増加する【9999/－】1000が１ゲージ分";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Writes power and value straight into the CalcSB006 slots of the acting unit's command
        /// data, then closes itself so it acts once.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                UnitData fromData = CheckFrom();

                if (fromData != null)
                {
                    // The scope value chooses how many slots are written. For example, with power
                    // 1000, value 5 and scope 2, only slots 2 and 3 become 1000 and 5, and slots 0
                    // and 1 keep their earlier values.
                    if (this.scope < 4)
                    {
                        // This is plain assignment, which replaces what the slots held. It does
                        // not add to them like the SetList2Val calls elsewhere in this file.
                        fromData.work.com.CalcSB006[2] = power;
                        fromData.work.com.CalcSB006[3] = value;
                    }
                    else
                    {
                        // With scope 4 or higher, slots 0 and 1 receive the same pair as slots 2
                        // and 3.
                        fromData.work.com.CalcSB006[0] = power;
                        fromData.work.com.CalcSB006[1] = value;
                        fromData.work.com.CalcSB006[2] = power;
                        fromData.work.com.CalcSB006[3] = value;
                    }
                }

                // １回しか技を放ってはならない
                count = 0;
                // count and execActive are both cleared even when fromData was null, so a further
                // call fails the guard unless one of them is set again.
                execActive = false;
            }
            return setList;
        }
    }

    // 死亡対象を蘇生し、消費ＳＰ０で回復する
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SB103 : SkillBase
    {
        public override void setInfo()
        {
            id = "SB103";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "無償蘇生";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象を蘇生する。対象のＳＰがなくても蘇生可能";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Same flow as Skill_SB002, including false for SetAttackTarget and the HP form of
        /// CalcRecovery, but the accumulation goes to CalcSB103.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                UnitData fromData = CheckFrom();

                if (toParty != null && toParty.Count > 0)
                {
                    // 回復使用済み
                    FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty, out toDiv, false);
                    // Stores the rebuilt toDiv under effectIndex so that the loop's defData index
                    // matches toDiv.
                    fromData.work.com.SetDefData(effectIndex, toDiv, null);
                }

                for (int target = 0; target < toDiv.Count; target++)
                {
                    if (toDiv[target].index > DataSetDef.NONINDEX)
                    {
                        DataSetDef.SetList2Val(toDiv[target].units[0].work.CalcSB103, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                        // The recovery is subtracted from damageHP[0], which leaves a negative
                        // value for a pure heal, as in SB001.
                        fromData.work.com.defDataList[effectIndex].defData[target].damageHP[0] -= FunctionDataSet.Instance.battleCalcF.CalcRecovery(fromData.work.com, effectIndex, target, false, false);
                    }
                }
            }
            return setList;
        }
    }

    //対象に掛かっている強化バフ効果を延長する
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SB104 : SkillBase
    {
        public override void setInfo()
        {
            id = "SB104";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "支援延長";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象に掛かってる支援効果時間を性能値％ラウンドにする";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // カウント計算は実行時
            // なにもしない
        }

        /// <summary>
        /// Builds targets like SB103, but only accumulates CalcSB104. No CalcRecovery is called,
        /// and no damage value in defData is changed.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                UnitData fromData = CheckFrom();

                if (toParty != null && toParty.Count > 0)
                {
                    // 回復使用済み
                    FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty, out toDiv, false);
                    // The defData stored here is not read again in this method. It is kept under
                    // effectIndex for whatever reads that slot later.
                    fromData.work.com.SetDefData(effectIndex, toDiv, null);
                }

                for (int target = 0; target < toDiv.Count; target++)
                {
                    if (toDiv[target].index > DataSetDef.NONINDEX)
                    {
                        // Adds power and value to CalcSB104 on units[0] of each target above
                        // NONINDEX.
                        DataSetDef.SetList2Val(toDiv[target].units[0].work.CalcSB104, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                    }
                }
            }
            return setList;
        }
    }


    //堅守バフ
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC001 : SkillBase
    {
        /// <summary>
        /// mode is Enhance and timing is ラウンド継続, unlike the SA and SB classes, which use Skill and
        /// 計算.
        /// </summary>
        public override void setInfo()
        {
            id = "SC001";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "堅守付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "被ダメージをカットする効果（堅守）を付与する。【0～2000/1～99】1000で100％カットに相当。クリティカル被弾時は、このカット率は半減扱い。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Passes value to SetCount, so for the SC classes the stored count depends on value rather
        /// than staying at MAXCOUNT.
        /// </summary>
        public override void SetCountProc()
        {
            SetCount(value, null, true);
        }
        /// <summary>
        /// toParty takes priority. CheckTo is consulted only when toParty is null or empty, so the
        /// two sources are never combined.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int target = 0; target < toParty.Count; target++)
                    {
                        // Each listed unit gets its own addition, so a unit that appears twice in
                        // toParty is added to twice.
                        DataSetDef.SetList2Val(toParty[target].work.CalcSC001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                    }
                }
                else
                {
                    // This is the fallback source of targets. If it returns null or an empty list,
                    // nothing is written.
                    List<UnitData> toData = CheckTo();

                    if (toData != null && toData.Count > 0)
                    {
                        for (int target = 0; target < toData.Count; target++)
                        {
                            DataSetDef.SetList2Val(toData[target].work.CalcSC001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                               new int[] { power, value });
                        }
                    }
                }

            }

            return setList;
        }
    }

    // ブロックバフ
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC002 : SkillBase
    {
        /// <summary>
        /// Enhance-mode settings matching SC001. Only the id, the texts and the Calc array used
        /// below differ.
        /// </summary>
        public override void setInfo()
        {
            id = "SC002";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "ブロック付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "被ダメージに対して能動防御するブロックが発動するようになる。【0～1000/1～99】ダメージカット率は計算式で一律。クリティカルはブロック不可。1000で100％発動に相当。性能値が発動率で、精度が継続ターン。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // As in SC001, count is derived from value through SetCount.
            SetCount(value, null, true);
        }
        /// <summary>
        /// Adds power and value to CalcSC002 of each unit, taken from toParty or, when that is
        /// empty, from CheckTo.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int target = 0; target < toParty.Count; target++)
                    {
                        DataSetDef.SetList2Val(toParty[target].work.CalcSC002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                    }
                }
                else
                {
                    // Reached only when toParty is null or has no members.
                    List<UnitData> toData = CheckTo();

                    if (toData != null && toData.Count > 0)
                    {
                        for (int target = 0; target < toData.Count; target++)
                        {
                            DataSetDef.SetList2Val(toData[target].work.CalcSC002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                               new int[] { power, value });
                        }
                    }
                }

            }

            return setList;
        }
    }

    // 治癒バフ
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC003 : SkillBase
    {
        /// <summary>
        /// Fixed metadata for the per-turn HP variant. As in the other SC classes, power starts at
        /// 0.
        /// </summary>
        public override void setInfo()
        {
            id = "SC003";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "治癒付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "ターン終了時にＨＰをスキル性能値分回復する【0～999999/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // count comes from value via SetCount, not from the MAXCOUNT set in setInfo.
            SetCount(value, null, true);
        }
        /// <summary>
        /// Records power and value in CalcSC003 of each target. No HP is changed here.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int target = 0; target < toParty.Count; target++)
                    {
                        DataSetDef.SetList2Val(toParty[target].work.CalcSC003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                    }
                }
                else
                {
                    // The CheckTo fallback gives the same per-unit write when no party list was
                    // supplied.
                    List<UnitData> toData = CheckTo();

                    if (toData != null && toData.Count > 0)
                    {
                        for (int target = 0; target < toData.Count; target++)
                        {
                            DataSetDef.SetList2Val(toData[target].work.CalcSC003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                               new int[] { power, value });
                        }
                    }
                }

            }

            return setList;
        }
    }

    // 充填バフ
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC004 : SkillBase
    {
        /// <summary>
        /// Same settings as SC003, but the comment text describes the MP variant.
        /// </summary>
        public override void setInfo()
        {
            id = "SC004";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "充填付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "ターン終了時にＭＰをスキル性能値分回復する【0～999999/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // value is handed to SetCount and is also forwarded into CalcSC004 by execCalac.
            SetCount(value, null, true);
        }
        /// <summary>
        /// Accumulates into CalcSC004 for the units in toParty, or for CheckTo's units if toParty
        /// is empty.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int target = 0; target < toParty.Count; target++)
                    {
                        DataSetDef.SetList2Val(toParty[target].work.CalcSC004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                    }
                }
                else
                {
                    // A null or empty CheckTo result leaves execCalac with nothing to write.
                    List<UnitData> toData = CheckTo();

                    if (toData != null && toData.Count > 0)
                    {
                        for (int target = 0; target < toData.Count; target++)
                        {
                            DataSetDef.SetList2Val(toData[target].work.CalcSC004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                               new int[] { power, value });
                        }
                    }
                }

            }

            return setList;
        }
    }

    //必殺付与
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC005 : SkillBase
    {
        /// <summary>
        /// power starts at 0 here. The ranges in the comment string are not checked anywhere in
        /// this class.
        /// </summary>
        public override void setInfo()
        {
            id = "SC005";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "必殺付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "クリティカル確率及び威力上昇。 4)【0～1000/1～99】クリティカル率上昇は50％上限。（性能値500相当）クリティカル威力上昇は100％上限。（性能値1000相当）";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // Derives count from value, as every SC class in this file does.
            SetCount(value, null, true);
        }
        /// <summary>
        /// Adds power and value to CalcSC005 of each target unit, using the same target choice as
        /// SC001.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int target = 0; target < toParty.Count; target++)
                    {
                        DataSetDef.SetList2Val(toParty[target].work.CalcSC005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                    }
                }
                else
                {
                    // Used only when toParty has no members.
                    List<UnitData> toData = CheckTo();

                    if (toData != null && toData.Count > 0)
                    {
                        for (int target = 0; target < toData.Count; target++)
                        {
                            DataSetDef.SetList2Val(toData[target].work.CalcSC005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                               new int[] { power, value });
                        }
                    }
                }

            }

            return setList;
        }
    }

    //必中付与
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC006 : SkillBase
    {
        /// <summary>
        /// Fixed metadata. The comment string gives power a range of 0, so only value varies in the
        /// pair written by execCalac.
        /// </summary>
        public override void setInfo()
        {
            id = "SC006";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "必中付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "必中攻撃（暗闇や相手の回避を無視する）【0/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // Derives count from value via SetCount.
            SetCount(value, null, true);
        }
        /// <summary>
        /// Writes the pair into CalcSC006 for each unit in toParty, or in CheckTo when toParty is
        /// empty.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int target = 0; target < toParty.Count; target++)
                    {
                        DataSetDef.SetList2Val(toParty[target].work.CalcSC006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                    }
                }
                else
                {
                    // The fallback when toParty is null or empty.
                    List<UnitData> toData = CheckTo();

                    if (toData != null && toData.Count > 0)
                    {
                        for (int target = 0; target < toData.Count; target++)
                        {
                            DataSetDef.SetList2Val(toData[target].work.CalcSC006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                               new int[] { power, value });
                        }
                    }
                }

            }

            return setList;
        }
    }

    //堅守無視付与
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC007 : SkillBase
    {
        /// <summary>
        /// Fixed metadata. power starts at 0 until it is set elsewhere on the instance.
        /// </summary>
        public override void setInfo()
        {
            id = "SC007";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "堅守無視付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "対象の堅守バフのダメージカットをスキル性能値％まで無視する。【1～9999/1～99】性能1000（100％）で完全な防御効果無視。ただし、相手も対策で1200（120％）とかいうこともあり。500の場合、750の相手には攻撃した場合残250（25％）カットになる";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // Derives count from value via SetCount.
            SetCount(value, null, true);
        }
        /// <summary>
        /// Adds power and value to CalcSC007 of each target. Any comparison against a target's
        /// SC001 value happens outside this class.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int target = 0; target < toParty.Count; target++)
                    {
                        DataSetDef.SetList2Val(toParty[target].work.CalcSC007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                    }
                }
                else
                {
                    // The fallback when no party list was supplied.
                    List<UnitData> toData = CheckTo();

                    if (toData != null && toData.Count > 0)
                    {
                        for (int target = 0; target < toData.Count; target++)
                        {
                            DataSetDef.SetList2Val(toData[target].work.CalcSC007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                               new int[] { power, value });
                        }
                    }
                }

            }

            return setList;
        }
    }

    //精度UP
    // 状態異常命中判定にボーナス（マイナス可）
    [System.Serializable]
    [SkillClassSetupAttribute]
    public class Skill_SC008 : SkillBase
    {
        /// <summary>
        /// The name matches SA123, but this class stores into CalcSC008 on the targets instead of
        /// into CalcSA123 on the acting unit.
        /// </summary>
        public override void setInfo()
        {
            id = "SC008";
            type = SkillType.Active0;
            mode = SkillMode.Enhance;
            name = "異常精度";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "状態異常攻撃の成功率にボーナスを得る。【0～1000/1～99】";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            // Derives count from value via SetCount, as in SC001 through SC007.
            SetCount(value, null, true);
        }
        /// <summary>
        /// Adds power and value to CalcSC008 of each target from toParty, or from CheckTo when
        /// toParty is empty. It returns an empty list.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> setList = new List<string>();
            if (execActive && count > 0)
            {
                if (toParty != null && toParty.Count > 0)
                {
                    for (int target = 0; target < toParty.Count; target++)
                    {
                        DataSetDef.SetList2Val(toParty[target].work.CalcSC008, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                            new int[] { power, value });
                    }
                }
                else
                {
                    // Only reached when toParty is null or empty. A null or empty result writes
                    // nothing.
                    List<UnitData> toData = CheckTo();

                    if (toData != null && toData.Count > 0)
                    {
                        for (int target = 0; target < toData.Count; target++)
                        {
                            DataSetDef.SetList2Val(toData[target].work.CalcSC008, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
                               new int[] { power, value });
                        }
                    }
                }

            }

            return setList;
        }
    }
}
