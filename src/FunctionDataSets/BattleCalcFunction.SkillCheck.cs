/*
 * Implements individual skill effects for battle calculation: the B0106 hold-at-1-HP check, B1206
 * auto-revival with an F0701/F0702 chance fallback, F0703/F0704 regeneration, per-attribute
 * C0601–C0604 values, heal amounts, negate/alert checks and their use-count consumption, ailment
 * hit chance, the decoy check and drop collection. Most methods ask skillsControlF for the
 * matching skills, roll against Rand1000(), and write results into the unit work
 * (dd.units[0].work) or the command's defDataList for later steps to read. CheckB1206 must run
 * before DelB1206, which spends the stored valB1206. CheckYobou only sets flgSubUseCount flags;
 * CheckSubUseCountYobouMuteki later turns those flags into use-count consumption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataSet;
using static DataSet.BattleSkillWork;
using static DataSetDef;
using SkillConfig;

//##############################################
//
//      戦闘計算系処理
//
//##############################################
namespace FunctionDataSets
{
    /// <summary>
    /// 内部処理用コードを管理する（戦闘計算系処理）
    /// </summary>
    public partial class BattleCalcFunction : FunctionDataSetBase
    {
        //==============================================
        //
        //      個別スキル
        //
        //==============================================
        /// <summary>
        /// 不屈有り無しチェック
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public bool CheckB0106(PartyData pd, DivisionData dd)
        {
            // The out party and division returned by the lookup are not used here; only the skill
            // itself matters.
            PartyData pdeft;
            DivisionData ddeft;
            SkillBase sb = _funcDS.skillsControlF.CheckB0106(pd, dd, out pdeft, out ddeft);
            bool flg = false;
            CDebug.Logx(CDEnum.DATASET, "B0106（不屈チェック）    " + dd.units[0].unitDatas.name);
            if (sb != null)
            {
                // Called on dd before useCount and count are read, so both are checked against
                // this division.
                sb.SetCountUseCountIndex(dd);
                // Both counters must be positive for the skill to apply. Once flgB0106 is set it
                // is not cleared anywhere in this method.
                if (sb.useCount > 0 && sb.count > 0)
                {
                    dd.units[0].work.flgB0106 = true;
                    flg = true;
                    CDebug.Logx(CDEnum.DATASET, "B0106（不屈チェック）あり");
                }
                else
                {
                    // When either counter is zero or below, one use is still subtracted through
                    // SubUseCount and the method returns false.
                    _funcDS.skillsControlF.SubUseCount(sb, dd, 1);
                    CDebug.Logx(CDEnum.DATASET, "B0106（不屈チェック）なし　skill自体はあるけど　sb.useCount = " + sb.useCount + "  sb.count = " + sb.count + "    使用できない");
                }

            }
            return flg;
        }
        /// <summary>
        /// 自動蘇生チェック
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public bool CheckB1206(PartyData pd, DivisionData dd)
        {
            List<SkillBase> sblst = _funcDS.skillsControlF.CheckB1206(pd, dd);
            bool flg = false;
            int val = 0;
            // Resets both work fields first, so a failed check leaves no revive value from an
            // earlier call for DelB1206 to spend.
            dd.units[0].work.flgB1206 = false;
            dd.units[0].work.valB1206 = 0;
            CDebug.Logx(CDEnum.DATASET, "B1206（無償自動蘇生チェック）    " + dd.units[0].unitDatas.name);
            if (sblst != null)
            {
                // Adds up the power of every usable B1206 skill. For example, two usable skills
                // with power 300 and 200 store valB1206 = 500.
                foreach (var data in sblst)
                {
                    data.SetCountUseCountIndex(dd);
                    if (data.useCount > 0 && data.count > 0)
                    {
                        dd.units[0].work.flgB1206 = true;
                        val += data.power;
                        flg = true;
                        CDebug.Logx(CDEnum.DATASET, "B1206（無償自動蘇生チェック）あり    ");
                    }
                }
                if (flg)
                {
                    dd.units[0].work.valB1206 = val;
                }
            }
            else
            {
                // The fallback runs only when the lookup returns null. An empty list skips it and
                // returns false. F0702 is rolled only if F0701 returned 0.
                int val2 = CheckF0701(pd, dd);
                if (val2 == 0) { val2 = CheckF0702(pd, dd); }
                if (val2 > 0)
                {
                    dd.units[0].work.flgB1206 = true;
                    dd.units[0].work.valB1206 = val2;
                    flg = true;
                }
            }
            return flg;
        }
        /// <summary>
        /// 不屈有り無しチェック
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public int CheckF0701(PartyData pd, DivisionData dd)
        {
            // The returned value is 0 on a failed roll and the capped chance on success, so
            // callers can use it both as a flag and as the revive amount.
            int retval = 0;
            int val = _funcDS.skillsControlF.GetF0701(pd, dd);
            // Caps the chance at VAL_F070[1]. For example, GetF0701 returning 800 against a cap of
            // 500 gives 500, and the roll succeeds only when Rand1000() returns less than 500.
            val = (val > ExtraConstants.VAL_F070[1]) ? ExtraConstants.VAL_F070[1] : val;
            if (val > Rand1000())
            {
                retval = val;
            }
            return retval;
        }
        /// <summary>
        /// 不屈（奇跡）有り無しチェック
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public int CheckF0702(PartyData pd, DivisionData dd)
        {
            int retval = 0;
            int val = 0;
            // Adds F0702 values from the other battle members in pd. dd itself, empty slots and
            // slots with an index of NONINDEX or below are skipped.
            for (int intno = 0; intno < PARTYDATA_BATTLEMEMBER; intno++)
            {
                //出陣中の対象以外
                if (pd.division[intno] != null && pd.division[intno].index > NONINDEX && pd.division[intno].index != dd.index)
                {
                    val += _funcDS.skillsControlF.GetF0702(pd, pd.division[intno]);

                    // The cap here is SKILL_F070[2]. Reaching it ends the loop early, because
                    // further members cannot raise the value.
                    if (val > ExtraConstants.SKILL_F070[2])
                    {
                        val = ExtraConstants.SKILL_F070[2];
                        break;
                    }
                }
            }
            if (val > Rand1000())
            {
                retval = val;
            }
            return retval;
        }
        /// <summary>
        ///  死炎再演 生存確認
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="dd"></param>
        /// <param name="dam"></param>
        /// <param name="flgDec"></param>
        /// <param name="retdam"></param>
        /// <returns></returns>
        public bool DecB0106(PartyData pd, DivisionData dd, int dam, bool flgDec, out int retdam)
        {
            // retdam starts as the incoming damage, so every path that does not apply B0106 hands
            // the damage back unchanged.
            retdam = dam;
            PartyData pdch;
            DivisionData ddch;
            SkillBase sb = _funcDS.skillsControlF.CheckB0106(pd, dd, out pdch, out ddch);
            bool flg = false;
            if (sb != null && dam > 0)
            {
                sb.SetCountUseCountIndex(dd);
                if (sb.useCount > 0 && sb.count > 0)
                {
                    // The assignment sets flg from CheckDamageHP1, which also rewrites retdam. A
                    // use is spent only when that check succeeds and flgDec is true, so callers
                    // can test without consuming.
                    if (flg = dd.hp.CheckDamageHP1(dam, out retdam))
                    {
                        if(flgDec)
                        {
                            _funcDS.skillsControlF.SubUseCount(sb, dd, 1);
                        }
                    }
                }
                // An exhausted skill still has one use subtracted. No lookup happens at all when
                // dam is zero or negative.
                if (sb.useCount <= 0 || sb.count <= 0)
                {
                    _funcDS.skillsControlF.SubUseCount(sb, dd, 1);
                }
            }
            return flg;
        }
        /// <summary>
        /// 無償自動蘇生消費
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public bool DelB1206(PartyData pd, DivisionData dd)
        {
            bool flg = false;
            // Runs only when CheckB1206 stored a positive valB1206. This also covers revives that
            // came from the F0701/F0702 fallback.
            if (dd.units[0].work.valB1206 > 0)
            {
                // HP is set to 0 first so that AddPer restores a fixed share. valB1206 is
                // per-thousand: 500 becomes 0.5.
                dd.hp.now = 0;
                //洗濯保存している蘇生HP回復値しでてをHP回復する
                dd.hp.AddPer((double)dd.units[0].work.valB1206 / 1000d);

                List<SkillBase> sblst = _funcDS.skillsControlF.CheckB1206(pd, dd);
                if (sblst != null)
                {
                    // Only the first skill in the list is consumed, and only when it still has
                    // count and useCount left. A fallback revive (null list) consumes nothing but
                    // still returns true.
                    if (sblst.Count > 0 && sblst[0].count > 0 && sblst[0].useCount > 0)
                    {
                        _funcDS.skillsControlF.SubUseCount(sblst[0], dd, 1);
                        _funcDS.skillsControlF.CheckB1206Del(pd,dd);
                    }
                }
                flg = true;
            }

            return flg;
        }

        /// <summary>
        /// 再生チェック
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public int CheckF07030704(PartyData pd, DivisionData dd)
        {
            // F0704 is rolled only when F0703 returned 0. The winning value is a per-thousand
            // rate.
            int retval = 0;
            int val = CheckF0703(pd, dd);
            if (val == 0) { val = CheckF0704(pd, dd); }
            if (val > 0)
            {
                // The heal is based on current HP, not maximum HP, and uses integer math. For
                // example, hp.now 400 with val 250 heals 400*250/1000 = 100.
                retval = dd.hp.now * val / 1000;
                dd.hp.Heal(retval);
            }
            return retval;
        }
        /// <summary>
        /// 全戦陣一の防衛
        /// </summary>
        /// <param name="dd"></param>
        /// <returns></returns>
        public int CheckF1302(DivisionData dd)
        {
            // Returns NONINDEX unless the player's party, which is always used whatever side dd is
            // on, has an F1302 entry and dd's hp.PER times 10 is below the threshold in vals[1].
            // On success it returns the index in vals[0].
            int retval = NONINDEX;
            List<int> vals = _funcDS.skillsControlF.GetF1302(_user.partys.player, dd);
            if (vals[0] > NONINDEX && dd.hp.PER * 10f < vals[1])
            {
                retval = vals[0];
            }
            return retval;
        }

        /// <summary>
        /// Adjusts the two-entry damage list in place and fills the target's recovery slots from
        /// the attacker's A04xx skills. Each GetValue call reads cdam, a copy of the incoming
        /// damage, so the effects are computed independently of each other's changes.
        /// </summary>
        private void ExtraDamageProc(BTLCommand com, int effIndex, int defIndex, ref List<int> dam)
        {
            List<int> vals;
            List<int> cdam = ListCopy(dam);
            // A0403 replaces dam[1] and zeroes dam[0].
            if (_funcDS.skillsControlF.CheckA0403(com.pdatk, com.atk, com.skills.skills))
            {
                vals = GetValueA0403(com.pdatk, com.atk, cdam);
                dam[1] = vals[1];
                dam[0] = 0;
            }

            if (_funcDS.skillsControlF.CheckA0401(com.pdatk, com.atk, com.skills.skills))
            {
                vals = GetValueA0401(com.pdatk, com.atk, cdam);
                com.defDataList[effIndex].recovery[0] = vals[0];
            }
            if (_funcDS.skillsControlF.CheckA0402(com.pdatk, com.atk, com.skills.skills))
            {
                vals = GetValueA0402(com.pdatk, com.atk, cdam);
                com.defDataList[effIndex].recovery[1] = vals[1];
            }
            // A0404 adds to dam[1] and restores dam[0] from the copy. When A0403 also applied,
            // this undoes its zeroing of dam[0].
            if (_funcDS.skillsControlF.CheckA0404(com.pdatk, com.atk, com.skills.skills))
            {
                vals = GetValueA0404(com.pdatk, com.atk, cdam);
                dam[1] += vals[1];
                dam[0] = cdam[0];
            }
        }

        /// <summary>
        /// ダメージ計算
        /// </summary>
        /// <param name="com"></param>
        /// <param name="effIndex"></param>
        /// <param name="defIndex"></param>
        /// <param name="dam"></param>
        /// <returns></returns>
        public AttributeDamageList ExtraDamageC0601C0604(BTLCommand com, int effIndex, int defIndex, int dam)
        {
            DivisionData def = com.defDataList[effIndex].defData[defIndex].def;
            PartyData pddef = com.pddef;

            // スキル威力補正
            var result = new AttributeDamageList();
            // Only attributes 3, 4, 5 and 6 get values. All other indexes are skipped by continue
            // and keep whatever AttributeDamageList starts with, as do all indexes when dam is
            // zero or less.
            int cond = 0;
            if (dam > 0)
            {
                for (int attr = 0; attr < STR_ATTRIBUTE.Count; attr++)
                {
                    switch (attr)
                    {
                        case 3:
                            result.val[attr] = pddef.work.CalcC0601[0] + def.units[0].work.CalcC0601[0];
                            cond = def.attribute[attr];
                            break;
                        case 5:
                            // Attribute 5 reads CalcC0602 from the division-level work. The other
                            // three read the first unit's work.
                            result.val[attr] = pddef.work.CalcC0602[0] + def.work.CalcC0602[0];
                            cond = def.attribute[attr];
                            break;
                        case 4:
                            result.val[attr] = pddef.work.CalcC0603[0] + def.units[0].work.CalcC0603[0];
                            cond = def.attribute[attr];
                            break;
                        case 6:
                            result.val[attr] = pddef.work.CalcC0604[0] + def.units[0].work.CalcC0604[0];
                            cond = def.attribute[attr];
                            break;
                        default:
                            continue;
                    }
                    // cond is clamped between MIN_ATTRIBUTE_REDUCTION and MAX_ATTRIBUTE_REDUCTION.
                    // The subtraction then uses integer division, so it changes the value only
                    // once MAX minus cond reaches 100.
                    cond = Math.Min(ExtraConstants.MAX_ATTRIBUTE_REDUCTION, Math.Max(ExtraConstants.MIN_ATTRIBUTE_REDUCTION, cond));
                    result.val[attr] = result.val[attr] - (ExtraConstants.MAX_ATTRIBUTE_REDUCTION - cond) / 100;
                }
            }

            return result;
        }
        /// <summary>
        /// Runs CheckCondAll for this target only when the hit was recorded as critical. Otherwise
        /// it does nothing.
        /// </summary>
        private void DelCondSkill(BTLCommand com, int effIndex, int defIndex)
        {
            var isCritical = com.defDataList[effIndex].defData[defIndex].critical;

            if (isCritical)
            {
                CheckCondAll(com, effIndex, defIndex);
            }
        }
        /// <summary>
        /// 回復量
        /// </summary>
        /// <param name="com"></param>
        /// <param name="effIndex"></param>
        /// <param name="defIndex"></param>
        /// <param name="flgMp"></param>
        /// <param name="flgTurnEnd"></param>
        /// <returns></returns>
        public int CalcRecovery(BTLCommand com, int effIndex, int defIndex, bool flgMp = false, bool flgTurnEnd = false)
        {
            // Returns 0 without any calculation when the target has the C0116 condition, unless
            // flgMp is set.
            int retval = 0;
            double skillPow = 0;
            CDebug.Logx(CDEnum.DATASET, "CalcRecovery()    effIndex = " + effIndex + "    defIndex = " + defIndex + "    flgMp = " + flgMp + "    flgTurnEnd = " + flgTurnEnd);

            DivisionData atk = com.atk;
            DivisionData def = com.defDataList[effIndex].defData[defIndex].def;
            ActiveSkillData asd = com.asd;
            PartyData pdatk = com.pdatk;
            PartyData pddef = com.pddef;

            // Clears the target's stored defensive damage values before the recovery values are
            // gathered.
            def.units[0].work.ClearValDefDamage();

            var seff = _funcDS.skillsControlF.CheckE0000(pdatk, atk);
            // plus acts as a switch. It is 1 when the attacker has no E0000 skill or that skill's
            // power is 1, and 0 otherwise. It is forced to 0 when the active skill itself carries
            // E0000.
            double plus = seff == null ? 1 : seff.power == 1 ? 1 : 0;
            plus = asd.CheckEffect("E0000") ? 0 : plus;
            CDebug.Logx(CDEnum.DATASET, "回復種別（0：威力固定／1：固定なし） = " + plus);

            // Four slots combined as [0] + [1] − [2] + [3] into skillPow.
            var valslst = SetInitialize(4, 0);
            com.defDataList[effIndex].defData[defIndex].condFlg[15] = _funcDS.skillsControlF.CheckC0116(pddef, def);
            if (!com.defDataList[effIndex].defData[defIndex].condFlg[15] || flgMp)
            {
                // When flgTurnEnd is true, no skill values are gathered. skillPow stays 0 and only
                // the clamp below gives it a value.
                if (!flgTurnEnd)
                {
                    if (!flgMp)
                    {
                        if (!def.DEATH)
                        {
                            switch (asd.datas.effect[effIndex].id)
                            {
                                case "D0201":
                                    CDebug.Logx(CDEnum.DATASET, "実行スキル：D0201");
                                    GetValueRecoverySkillD0201(pddef, def, valslst);
                                    break;
                                case "D0202":
                                    CDebug.Logx(CDEnum.DATASET, "実行スキル：D0202");
                                    GetValueRecoverySkillD0202(pddef, def, valslst);
                                    break;

                                default:
                                    CDebug.Logx(CDEnum.DATASET, "実行スキル：D0201、D0202以外");
                                    GetValueRecoverySkillD0101(pddef, def, valslst);
                                    break;
                            }
                            skillPow = (float)(valslst[0] + valslst[1] - valslst[2] + valslst[3]);
                            CDebug.Logx(CDEnum.DATASET, "skillPow = " + skillPow);
                        }
                        else
                        {
                            // A dead target takes the D0201 values when the effect is D0201 and
                            // the D0202 values for any other effect. D0101 is never used for it.
                            if (asd.datas.effect[effIndex].id == "D0201")
                            {
                                GetValueRecoverySkillD0201(pddef, def, valslst);
                            }
                            else
                            {
                                GetValueRecoverySkillD0202(pddef, def, valslst);
                            }
                            skillPow = (float)(valslst[0] + valslst[1] - valslst[2] + valslst[3]);
                        }
                    }
                    else
                    {
                        GetValueRecoverySkillD0102(pddef, def, valslst);
                        skillPow = (float)(valslst[0] + valslst[1] - valslst[2] + valslst[3]);
                    }
                }
                // skillPow is truncated to int and clamped between MIN_RECOVERY_TOTAL and
                // MAX_RECOVERY_TOTAL before the multipliers are applied.
                skillPow = (float)Math.Min(ExtraConstants.MAX_RECOVERY_TOTAL, Math.Max(ExtraConstants.MIN_RECOVERY_TOTAL, (int)skillPow));
                CDebug.Logx(CDEnum.DATASET, "スキル威力係数（skillPow） = " + skillPow);
                double heelPow = _funcDS.calcStatusF.BTLHealPow(atk);
                CDebug.Logx(CDEnum.DATASET, "回復スキル補正（治癒能力：heelPow） = " + heelPow);
                // proPow collects proficiency/20, guild[2]*15 and the passive recovery bonus, then
                // is clamped to 0..1000 and used as a per-thousand boost.
                double proPow = atk.units[0].proficiency / 20d;
                CDebug.Logx(CDEnum.DATASET, "熟練度 / 20 = " + proPow);
                double sblPow = _user.gameData.guild[2] * 15;
                CDebug.Logx(CDEnum.DATASET, "生存技巧ランク × 15 = " + sblPow);

                double hpstPow = _funcDS.skillsControlF.GetHeelPassiveRecovery(pdatk, atk);
                CDebug.Logx(CDEnum.DATASET, "回復力上昇[アビリティ] = " + hpstPow);

                proPow += sblPow + hpstPow;
                proPow = proPow > 1000 ? 1000 : proPow < 0 ? 0 : proPow;
                CDebug.Logx(CDEnum.DATASET, "回復力上昇[アビリティ] + ( [攻撃側]熟練度 / 200 ) + ( [攻撃側]生存技巧ランク ) * 1.5 = " + proPow);

                double hpacPow = _funcDS.skillsControlF.GetHeelActiveRecovery(pdatk, atk);
                // hpacPow is clamped to 0..1000, but it enters the formula as (1 + hpacPow), not
                // divided by 1000.
                hpacPow = hpacPow > 1000 ? 1000 : hpacPow < 0 ? 0 : hpacPow;
                CDebug.Logx(CDEnum.DATASET, "回復力上昇[アクティブ] + 回復力上昇[支援スキル] = " + hpacPow);
                // ランダム補正を含むダメージ計算. 
                int ran = UnityEngine.Random.Range(0, 10);
                CDebug.Logx(CDEnum.DATASET, "ランダム値 = " + ran);
                // With plus = 1 the last term vanishes. For example, skillPow 100, heelPow 200,
                // proPow 500, hpacPow 0 and ran 5 give 100*200/100*1.5*1 + 5 = 305. With plus = 0
                // only (0−1)²*skillPow remains, so the heal is skillPow with no modifiers or
                // random part.
                retval = (int)((skillPow * heelPow / 100 * (1 + proPow / 1000) * (1 + hpacPow) + ran) * plus + (plus - 1) * (plus - 1) * (skillPow));
                CDebug.Logx(CDEnum.DATASET, "スキル威力（" + skillPow + "）× 回復スキル補正（" + heelPow + "）÷ １００ × （１ ＋ 回復力増加[恒常]（" + proPow + "）÷ 1000）×（１＋回復力増加[戦時]（" + hpacPow + "））＋ ランダム値（" + ran + "））× 回復種別（" + plus + "）＋（回復種別－１）*（回復種別－１）× 回復スキル威力係数（" + skillPow + "）");
                CDebug.Logx(CDEnum.DATASET, " = " + retval);
            }

            return retval;
        }

        /// <summary>
        /// D0202の効果有無チェック
        /// </summary>
        /// <param name="asd"></param>
        /// <returns></returns>
        private bool Check_D0202(ActiveSkillData asd)
        {
            // Returns true when any effect of the active skill has the id D0202.
            var eff = asd.datas.effect.Find(a => a.id == "D0202");
            if (eff == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 再生有り無しチェック(確率)
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public int CheckF0703(PartyData pd, DivisionData dd)
        {
            int retval = 0;
            int val = _funcDS.skillsControlF.GetF0703(pd, dd);
            // Same pattern as CheckF0701, with the cap taken from VAL_F070[3]. The result is 0 on
            // a failed roll, otherwise the capped value.
            val = (val > ExtraConstants.VAL_F070[3]) ? ExtraConstants.VAL_F070[3] : val;
            if (val > Rand1000())
            {
                retval = val;
            }
            return retval;
        }
        /// <summary>
        /// 再生（奇跡）有り無しチェック
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public int CheckF0704(PartyData pd, DivisionData dd)
        {
            int retval = 0;
            int val = 0;

            // Same pattern as CheckF0702, summing F0704 over the other active members and capping
            // at SKILL_F070[4].
            for (int intno = 0; intno < PARTYDATA_BATTLEMEMBER; intno++)
            {
                //出陣中の対象以外
                if (pd.division[intno] != null && pd.division[intno].index > NONINDEX && pd.division[intno].index != dd.index)
                {
                    val += _funcDS.skillsControlF.GetF0704(pd, pd.division[intno]);

                    if (val > ExtraConstants.SKILL_F070[4])
                    {
                        val = ExtraConstants.SKILL_F070[4];
                        break;
                    }
                }
            }
            if (val > Rand1000())
            {
                retval = val;
            }
            return retval;
        }

        /// <summary>
        /// 無力化・警戒スキルの判定
        /// </summary>
        /// <param name="pdatk"></param>
        /// <param name="atk"></param>
        /// <param name="asdsc"></param>
        /// <param name="effectIndex"></param>
        /// <param name="defDataIndex"></param>
        /// <param name="pddef"></param>
        /// <param name="def"></param>
        /// <param name="mod"></param>
        /// <param name="flgDecUseCount"></param>
        /// <param name="cat"></param>
        public void CheckYobou(PartyData pdatk, DivisionData atk, SkillsControl asdsc, int effectIndex, int defDataIndex, PartyData pddef, DivisionData def, int mod, bool flgDecUseCount = false, int cat = 0)
        {
            // flgflg records which negate slots were hit during this call, for the use-count flags
            // set at the end.
            bool flg = false;
            var flgflg = SetInitialize(STR_BATTLECALCF_NEGATE.Count, false);

            var wk = atk.units[0].work;
            // Side marker for each party: 0 when the party has no EnemyPartyData, 1 when it has
            // one. Without a party it falls back to the division's dominion, and it is −1 when
            // neither is given. The checks run only when both sides are known and differ.
            var datk = pdatk != null ? pdatk.EnemyPartyData == null ? 0 : 1 : atk != null ? atk.dominion : -1;
            var ddef = pddef != null ? pddef.EnemyPartyData == null ? 0 : 1 : def != null ? def.dominion : -1;
            if (wk != null && datk > -1 && ddef > -1 && datk != ddef)
            {
                //１対象ではないので
                //対象の数分　攻撃力効果をやめさせるスキルを持っているか　判定する
                wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill.ForEach(a => a.Clear());

                //1.攻撃力効果をやめさせるスキル判定 
                if ((mod & 1) > 0)
                {
                    SkillBase skl;
                    //Atk/Dex UP0214/A0205　Buff
                    if (flg = wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[1].flgEnable = cat == 0 ? _funcDS.skillsControlF.CheckMuteki1(pddef, def, out skl) : _funcDS.skillsControlF.CheckMuteki2(pddef, def, out skl))
                    {
                        flgflg[1] = true;
                        wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[1].skill = skl;
                        // This expression reduces to flg || CheckRun. Inside this branch flg is
                        // true, so CheckRun becomes true and stays true across calls.
                        wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[1].CheckRun = !wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[1].CheckRun & flg || wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[1].CheckRun;
                    }
                }
                // The alert check in slot 2 runs only when bit 2 of mod is set and the slot-1
                // check did not hit.
                if (!flg && (mod & 2) > 0)
                {
                    SkillBase skl;
                    //攻撃力減少のバフを解除　警戒 A0209
                    if (flg = wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[2].flgEnable = _funcDS.skillsControlF.CheckYobou(pddef, def, out skl))
                    {

                        flgflg[2] = true;
                        wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[2].skill = skl;
                        //Atk/Dex DW A0113
                        //警戒の効果は反転する
                        wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[3].flgEnable = _funcDS.skillsControlF.CheckAntiYobou(pdatk, atk, asdsc);
                        if (wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[3].flgEnable)
                        {
                            wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[2].flgEnable = false;
                            wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[3].CheckRun = !wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[3].CheckRun & flg || wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[3].CheckRun;
                        }
                        else
                        {
                            wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[2].CheckRun = !wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[2].CheckRun & flg || wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[2].CheckRun;
                        }
                    }
                }
                // Only flags the slots for later consumption, and only when flgDecUseCount is true
                // and at least one slot was hit. The actual subtraction happens in
                // CheckSubUseCountYobouMuteki.
                if (flgflg.FindIndex(a => a) > -1 && flgDecUseCount)
                {
                    wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[2].flgSubUseCount = flgflg[2];
                    wk.com.defDataList[effectIndex].defData[defDataIndex].negateSkill[1].flgSubUseCount = flgflg[1];
                }
            }
        }
        /// <summary>
        /// 回数を使用した消費　警戒　A0209
        /// </summary>
        /// <param name="atk"></param>
        /// <param name="asd"></param>
        private void CheckSubUseCountYobouMuteki(DivisionData atk, ActiveSkillData asd)
        {
            BattleSkillWork wk = atk.units[0].work;
            List<BTLDefDataList> bdegs = wk.com.defDataList;
            List<bool> flgsub = SetInitialize(STR_BATTLECALCF_NEGATE.Count, false);
            // posidx holds the effect and target indexes of the current flagged entry. NONINDEX
            // means none is pending.
            List<int> posidx = SetInitialize(2, NONINDEX);
            if (bdegs != null)
            {
                for (int i = 0; i < bdegs.Count; i++)
                {
                    if (bdegs[i].defData != null && bdegs[i].defData.Count > 0)
                    {
                        for (int j = 0; j < bdegs[i].defData.Count; j++)
                        {
                            if (bdegs[i].defData[j].negateSkill[1].flgSubUseCount)
                            {
                                flgsub[1] = true;
                                posidx[0] = i;
                                posidx[1] = j;
                            }
                            if (bdegs[i].defData[j].negateSkill[2].flgSubUseCount)
                            {
                                flgsub[2] = true;
                                posidx[0] = i;
                                posidx[1] = j;
                            }
                            //１つ見つかれば1攻撃には複数防御あったとしても全員のdefが持つのは1つ
                            //だから、強制終了
                            if (posidx[0] > NONINDEX)
                            {
                                SubUseCountYobouMuteki(wk.com.defDataList[i].defData[j].negateSkill, bdegs[i].defData[j].def, flgsub.ToArray());
                                posidx[0] = -1;
                                posidx[1] = -1;
                                flgsub[1] = false;
                                flgsub[2] = false;
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// 対象の数分だけ回数を消費をくりかえす　警戒と無力化
        /// 警戒　A0209
        /// 対象の数分回数が消費される　警戒の判定が続いて行われる
        /// </summary>
        /// <param name="nslst"></param>
        /// <param name="dd"></param>
        /// <param name="flgsub"></param>
        private void SubUseCountYobouMuteki(List<NegateSkill> nslst, DivisionData dd, params bool[] flgsub)
        {
            // Subtracts one use from each flagged skill, slot 2 first, using the skill object
            // stored in that negate slot.
            if (flgsub[2])
            {
                _funcDS.skillsControlF.SubUseCount(nslst[2].skill, dd, 1);
            }
            if (flgsub[1])
            {
                _funcDS.skillsControlF.SubUseCount(nslst[1].skill, dd, 1);
            }
        }
        /// <summary>
        /// 状態異常命中率(スキル側)
        /// </summary>
        /// <param name="ini"></param>
        /// <param name="effIndex"></param>
        /// <param name="defIndex"></param>
        public int CalcAntiRegistry(BTLInitiative ini, int effIndex, int defIndex)
        {
            CDebug.Logx(CDEnum.DATASET, "CalcAntiRegistry()");
            int retval = 0;
            var atk = ini.atk;
            var def = ini.atk.units[0].work.com.defDataList[effIndex].defData[defIndex].def;
            ActiveSkillData asd = ini.atk.units[0].work.com.asd;
            PartyData pdatk = ini.atk.units[0].work.com.pdatk;
            PartyData pddef = ini.atk.units[0].work.com.pddef;

            // The effect id selects which entry of def.resist becomes the base evasion. Any id not
            // listed sets flg, which later gives a flat 1000.
            var sid = asd.datas.effect[effIndex].id;

            int eff = 0;
            int val = 0;
            bool flg = false;

            CDebug.Logx(CDEnum.DATASET, "def = " + def.unique);
            CDebug.Logx(CDEnum.DATASET, "sid = " + sid);
            CDebug.Logx(CDEnum.DATASET, "resist  " + string.Join(", ", def.resist.Select((value, index) => $"[{index}]{value}")));
            // Recomputes the target's resist values before they are read.
            _funcDS.calcStatusF.CalcResist(pddef, def);
            switch (sid)
            {
                case "C0101":
                    eff = def.resist[3];
                    break;
                case "C0102":
                    eff = def.resist[1];
                    break;
                case "C0103":
                    eff = def.resist[2];
                    break;
                case "C0104":
                    eff = def.resist[4];
                    break;
                case "C0105":
                    eff = def.resist[8];
                    break;
                case "C0106":
                case "C0107":
                case "C0113":
                case "C0114":
                case "C0115":
                    eff = def.resist[0];
                    break;
                case "C0108":
                    eff = def.resist[6];
                    break;
                case "C0109":
                    eff = def.resist[5];
                    break;
                case "C0110":
                    eff = def.resist[8];
                    break;
                case "C0111":
                case "C0112":
                    eff = def.resist[7];
                    break;
                case "C0116":
                    eff = def.resist[10];
                    break;
                case "C0118":
                    eff = def.resist[9];
                    // C0118 also adds the attacker's F1201 value into the accuracy sum below.
                    val = _funcDS.skillsControlF.GetF1201(pdatk, atk);
                    break;

                default:
                    flg = true;
                    break;
            }
            //  回避力ブースト・回避力増加
            def.units[0].work.ClearValDefAccuracy();
            var dlst = def.units[0].work.valDefAccuracy;

            GetValueSubAccuracy(pddef, def, dlst);

            // Adds the target's accuracy-reduction values on top of the resist value.
            eff += dlst[0] + dlst[1] - dlst[2] + dlst[3];

            //回避成功率(抵抗値) = 回避能力×sqrt(回避力増加%×10)÷1000
            double eva = (double)((DOUBLE)(float)_funcDS.calcStatusF.BTLAbnomalEva(def)).Sqrt * (1000 + eff) / 1000.0d;
            eva = eva < 0.1 ? 0.1 : eva;

            //効果の回避可否判定
            //回避100%以上なら命中なし
            if (eff >= 100)
            {
                retval = 0;
            }
            else
            {
                if (!flg)
                {
                    CDebug.Logx(CDEnum.DATASET, "通常判定");
                    //判定に加える値のを取得
                    atk.units[0].work.ClearValAtkAccuracy();
                    var alst = atk.units[0].work.valAtkAccuracy;
                    GetValueAddAccuracyB0204(pdatk, atk, alst);
                    List<int> dalst = SetInitialize(4, 0);
                    GetValueAddAccuracyA0902(pdatk, atk, dalst);
                    //命中率(攻撃値) = 命中能力×sqrt(命中力増加%×10)÷1000
                    double acc = (double)((DOUBLE)(float)_funcDS.calcStatusF.BTLAbnomalDex(atk)).Sqrt * (1000 + ((alst[0] + dalst[0]) + (alst[1] + dalst[1] + val) - (alst[2] + dalst[2]) + (alst[3] + dalst[3]))) / 1000.0d;
                    acc = acc < 0.1 ? 0.1 : acc;

                    //命中補正値 ＝  命中率(攻撃値) / 回避成功率(抵抗値)
                    double rat = acc / eva;
                    // Clamping rat to 0.1..10 limits any side's advantage to a factor of ten.
                    rat = rat < 0.1 ? 0.1 : rat > 10.0d ? 10.0d : rat;

                    //異常確率付与処理
                    int setgra = 0;//命中率増加 ※固有効果

                    // ailmentHit on the skill data overrides the effect power when positive. The
                    // value is then clamped to 0..9999.
                    int eachP = asd.datas.ailmentHit > 0 ? asd.datas.ailmentHit : asd.datas.effect[effIndex].power;
                    eachP = eachP < 0 ? 0 : eachP > 9999 ? 9999 : eachP;

                    // setgra is always 0 here. For example, eachP 500, rat 1 and eva 10 give
                    // 500*1*1000*990/1000000 = 495. An eva above 1000 makes the result negative,
                    // which is clamped to 0.
                    retval = (int)(eachP * rat * (1000.0d + setgra) * (1000 - eva) / 1000000.0d);
                    retval = retval < 0 ? 0 : retval > 1000 ? 1000 : retval;
                }
                else
                {
                    retval = 1000;
                }
            }
            return retval;
        }
        /// <summary>
        /// まやかし遣いの囮
        /// </summary>
        /// <param name="ini"></param>
        /// <param name="effIndex"></param>
        /// <param name="defIndex"></param>
        /// <returns></returns>
        public bool DecDecoy(BTLInitiative ini, int effIndex, int defIndex)
        {
            bool flg = false;
            PartyData pddef = ini.atk.units[0].work.com.pddef;
            var def = ini.atk.units[0].work.com.defDataList[effIndex].defData[defIndex].def;
            // The F1003 roll succeeds when its value exceeds the Rand1000() draw.
            flg = _funcDS.skillsControlF.GetF1003(pddef, def) > Rand1000();
            if (!flg)
            {
                var sblst = _funcDS.skillsControlF.GetB0107(pddef, def);
                if (sblst != null && sblst.Count > 0)
                {
                    // When the roll fails, the first B0107 skill's power is decremented by one and
                    // the decoy still succeeds. It returns false only when there is no B0107
                    // skill.
                    sblst[0].power--;
                    flg = true;
                }
            }
            return flg;
        }

        //==============================================
        //
        //  ドロップ品算出
        //
        //==============================================
        /// <summary>
        /// ドロップ品を算出する
        /// </summary>
        /// <param name="pdatk"></param>
        /// <param name="pddef"></param>
        private void GetDropItem(PartyData pdatk, PartyData pddef)
        {
            // Replaces the attacker's dropData with a fresh list, so drops from an earlier battle
            // are discarded.
            List<DropDataSet> addset = pdatk.work.com.dropData = new List<DropDataSet> { };
            List<DivisionData> lst = GetBattleMember(pddef, false);
            for (int i = 0; i < lst.Count; i++)
            {
                List<DropDataSet> drops = GetDropItem(lst[i]);
                //入手アイテムを通常判定で取得
                addset.AddRange(drops);
                //追加アイテム判定
                int percent = _funcDS.skillsControlF.GetC0704(pddef, lst[i]);
                // The bonus chance comes from GetC0704 on the defending party's member. On success
                // the same drop list is appended again, duplicating those entries rather than
                // rolling new ones.
                if (Rand1000() < percent)
                {
                    //入手アイテムを特殊判定で取得
                    addset.AddRange(drops);
                }
            }
        }
        /// <summary>
        /// ドロップデータを取得する
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        private List<DropDataSet> GetDropItem(DivisionData def)
        {
            // Looks up drops through the LDDropDataSet singleton with a one-element list holding
            // the first unit's droprate string.
            LDDropDataSet drop = LDDataSetBase<LDDropDataSet,DropDataSet>.Instance;
            List<string> lst = new List<string>();
            lst.Add(def.units[0].unitDatas.droprate);
            return drop.GetDropData(lst);
        }
    }
}
