/*
 * Computes the damage one target takes from one effect of a battle command and returns it as a
 * four-slot integer list. Whether the attribute check is skipped picks the path. The full path
 * scales the skill power by stat ratio, per-mille modifiers, a small random bonus, sleep, defence
 * cut, critical, block and resist, then clamps it. The flat path takes raw power with only the
 * B0302 cut and the clamp. Both paths then apply the defender's C0703 increase and F1002
 * reduction, and both write the target's defData entry (power, coefficient, weakness flag) and may
 * consume skills as a side effect.
 */
using DataSet;
using System;
using System.Collections.Generic;
using System.Linq;
using static DataSet.BattleSkillWork;

namespace FunctionDataSets
{
    public partial class BattleCalcFunction : FunctionDataSetBase
    {
        /// <summary>
        /// effIndex and defIndex pick the target entry in com.defDataList. A non-zero overridePower
        /// replaces the skill's level power and also skips the F0301 boost. swE0000 controls the
        /// attribute check, and checkAdd allows the one-shot B0205 boost.
        /// </summary>
        public List<int> CalcDamage(BTLCommand com, int effIndex, int defIndex, bool checkAdd = false, int overridePower = 0,int swE0000 = 0, bool flgPrePost = false)
        {
            // Four zeroed slots; the main damage goes in DATA_ELEMENT.BASE, and
            // CalcAssaultAddDamage and ExtraDamageProc receive the list by ref.
            List<int> ret = DataSetDef.SetInitialize(4, 0);
            DivisionData atk = com.atk;
            DivisionData def = com.defDataList[effIndex].defData[defIndex].def;
            ActiveSkillData asd = com.asd;
            PartyData atkParty = com.atk.units[0].work.com.pdatk;
            PartyData defParty = com.pddef;

            //E0000(ELEMENTS_ARMOR)の数値が1の場合は属性相性をチェック、2の場合は無視、0の場合はスキルから判定！
            bool isIgnoreAttribute = (swE0000 == 0 ? false : (swE0000 > 1 ? true : (_funcDS.skillsControlF.CheckE0000(atkParty, atk) == null) ? false : true));
            isIgnoreAttribute = (asd.CheckEffect("E0000"))? true: isIgnoreAttribute;

            if (isIgnoreAttribute == false)
            {
                // A miss computes nothing, so ret stays all zero and the later C0106, C0703 and
                // F1002 steps change nothing.
                if (com.defDataList[effIndex].defData[defIndex].hit)
                {
                    DOUBLE dam;
                    int pow = overridePower == 0 ? asd.datas.effect[effIndex].GetPower(com.asdLevel)[0] : overridePower;
                    // Stored on the target entry so that the F0301 boost below and the log read
                    // the same value.
                    com.defDataList[effIndex].defData[defIndex].powValue = pow;

                    dam = pow;
                    if (overridePower == 0)
                    {
                        int statePer = _funcDS.skillsControlF.GetF0301(atkParty, atk);
                        // F0301 is per mille: power 200 with statePer 150 becomes 200 + 30 = 230.
                        com.defDataList[effIndex].defData[defIndex].powValue += com.defDataList[effIndex].defData[defIndex].powValue * statePer / 1000;
                        dam = com.defDataList[effIndex].defData[defIndex].powValue;
                    }
                    CDebug.Logx(CDEnum.DATASET, "スキル威力 = " + dam + "    valPow = " + atk.units[0].work.valPow + "    valDef = " + def.units[0].work.valDef);

                    // Category 0 selects mode 0 of the attacker's battle power, and any other
                    // category selects mode 1.
                    int atkpow = asd.datas.category == 0 ? _funcDS.calcStatusF.BTLPow(atk, 0) : _funcDS.calcStatusF.BTLPow(atk, 1);
                    int defdef = asd.datas.category == 0 ? _funcDS.calcStatusF.BTLDef(atk, 0) : _funcDS.calcStatusF.BTLDef(atk, 1);
                    CDebug.Logx(CDEnum.DATASET, "atkpow = " + atkpow + "    defdef = " + defdef);
                    CDebug.Logx(CDEnum.DATASET, "★ダメージ計算の根幹位置");

                    //①スキル威力計算
                    dam = dam / 100 * (atkpow / 2);
                    CDebug.Logx(CDEnum.DATASET, "dam = ( powValue(" + com.defDataList[effIndex].defData[defIndex].powValue + ") / 100 ) * ( atkpow / 2 ) = " + dam);
                    //威力制限
                    dam = dam > 9999 ? 9999 : dam < 10 ? 10 : dam;
                    CDebug.Logx(CDEnum.DATASET, "スキル威力 = " + dam);

                    int cal_01 = com.defDataList[effIndex].defData[defIndex].hit ? 2 : 0;
                    // Inside this branch hit is true, so cal_01 is 2, cal_01 / 2 is 1, and dam is
                    // unchanged.
                    dam *= cal_01 / 2;
                    CDebug.Logx(CDEnum.DATASET, "cal_01 = " + cal_01 + "    dam = " + dam);

                    // The attacker-to-defender stat ratio, recorded on the target entry as
                    // skillCoeff.
                    DOUBLE coeff = (DOUBLE)atk.units[0].work.valPow / def.units[0].work.valDef;
                    com.defDataList[effIndex].defData[defIndex].skillCoeff = coeff;
                    dam = dam * coeff;
                    CDebug.Logx(CDEnum.DATASET, "cal_02 = " + coeff + "    dam = " + dam);

                    // The tribe bonus is per mille: 200 gives a factor of 1.2.
                    DOUBLE cal_03 = GetTribeUp(atk, def, com.defDataList[effIndex].defData[defIndex].tribeFlg);
                    cal_03 /= 1000;
                    cal_03 += 1;
                    dam *= cal_03;
                    CDebug.Logx(CDEnum.DATASET, "cal_03( 1 ＋ [攻撃側]種族ダメージ補正  ÷ 1000 ) = " + cal_03 + "    dam = " + dam);

                    // The four-slot arrays here follow the pattern [0] + [1] - [2] + [3], with
                    // slot 2 subtracted. Proficiency / 20 and the fighter guild level × 15 are
                    // added before dividing by 1000. For example, 100 + 400/20 + 2×15 = 150 gives
                    // a factor of 1.15.
                    DOUBLE cal_04 = atk.units[0].work.valAtkDamage[0] + atk.units[0].work.valAtkDamage[1] - atk.units[0].work.valAtkDamage[2] + atk.units[0].work.valAtkDamage[3] + atk.units[0].work.valAtkDamage2[0] + atk.units[0].work.valAtkDamage2[1] - atk.units[0].work.valAtkDamage2[2] + atk.units[0].work.valAtkDamage2[3];
                    cal_04 += (atk.units[0].proficiency / 20);
                    cal_04 += _user.gameData.guild[(int)ADVENTURER_GUILD.FIGHTER] * 15;
                    cal_04 /= 1000;
                    cal_04++;
                    dam *= cal_04;
                    CDebug.Logx(CDEnum.DATASET, "cal_04( 1 ＋ [攻撃側]与ダメージ増加[恒常]  ÷ 1000 ) = " + cal_04 + "    dam = " + dam);

                    // The defender's reductions, built the same way, shrink the damage. A total of
                    // 200 gives 1 - 0.2 = 0.8.
                    DOUBLE cal_05 = (def.units[0].work.valDefDamage.Sum() + def.units[0].work.valDefDamage2.Sum());
                    cal_05 += (def.units[0].proficiency / 20);
                    cal_05 += _user.gameData.guild[(int)ADVENTURER_GUILD.KENZIN] * 15;
                    cal_05 /= 1000;
                    cal_05 = 1 - cal_05;
                    dam *= cal_05;
                    CDebug.Logx(CDEnum.DATASET, "cal_05( 1 －  [攻撃側]与ダメージ減少[恒常]  ÷ 1000 ) = " + cal_05 + "    dam = " + dam);

                    DOUBLE cal_06 = (atk.units[0].work.valAtkDamage3[0] + atk.units[0].work.valAtkDamage3[1] - atk.units[0].work.valAtkDamage3[2] + atk.units[0].work.valAtkDamage3[3]);
                    cal_06 /= 1000;
                    cal_06++;
                    dam *= cal_06;
                    CDebug.Logx(CDEnum.DATASET, "cal_06( 1 ＋ [攻撃側]与ダメージ増加[戦時]  ÷ 1000 ) = " + cal_06 + "    dam = " + dam);

                    int valDefDamage3Sum = def.units[0].work.valDefDamage3.Sum();
                    DOUBLE cal_07 = valDefDamage3Sum;
                    cal_07 /= 1000;
                    cal_07 = 1 - cal_07;
                    dam *= cal_07;
                    CDebug.Logx(CDEnum.DATASET, "cal_07 ( 1 －  [攻撃側]与ダメージ減少[戦時] ) = " + cal_07 + "    dam = " + dam);

                    // The attacker's attribute power is per mille, applied as 1 + value / 1000.
                    int attrAtt = GetAttributePow(com, effIndex, defIndex);
                    DOUBLE cal_08 = attrAtt;
                    cal_08 /= 1000;
                    cal_08++;
                    dam *= cal_08;
                    CDebug.Logx(CDEnum.DATASET, "属性 attrAtt = " + attrAtt);
                    CDebug.Logx(CDEnum.DATASET, "cal_08( 1 ＋ [攻撃側]属性威力  ÷ 1000 ) = " + cal_08 + "    dam = " + dam);

                    int attrDef = GetAttributeDef(com, effIndex, defIndex);
                    DOUBLE cal_09 = attrDef;
                    cal_09 /= 1000;
                    cal_09 = 1 - cal_09;
                    dam *= cal_09;
                    CDebug.Logx(CDEnum.DATASET, "属性 attrDef = " + attrDef);
                    CDebug.Logx(CDEnum.DATASET, "cal_09( 1 － [防御側]属性耐性  ÷ 1000 ) = " + cal_09 + "    dam = " + dam);
                    CDebug.Logx(CDEnum.DATASET, "属性 weakness = " + (attrDef < 0));

                    // A negative resistance marks a weakness and makes the factor exceed 1. For
                    // example, -500 gives 1.5.
                    if (attrDef < 0)
                    {
                        com.defDataList[effIndex].defData[defIndex].weaknessFlg = true;
                        CDebug.Logx(CDEnum.DATASET, "属性 weaknessFlg = " + com.defDataList[effIndex].defData[defIndex].weaknessFlg);
                    }

                    // criValue is per mille on the target entry. Zero leaves dam unchanged.
                    DOUBLE cal_cri = com.defDataList[effIndex].defData[defIndex].criValue;
                    cal_cri /= 1000;
                    cal_cri++;
                    dam *= cal_cri;
                    CDebug.Logx(CDEnum.DATASET, "cal_cri ( 1 ＋ [攻撃側]クリティカル成否 × [攻撃側]クリティカル係数  ÷ 1000 ) = " + cal_cri + "    dam = " + dam);

                    // Range with ints excludes the upper bound, so rnd is 0 to 9. It becomes a
                    // flat bonus scaled by the same resistance and wartime factors as the main
                    // damage.
                    int rnd = UnityEngine.Random.Range(0, 10);
                    DOUBLE dam2 = rnd * (cal_01 / 2);
                    CDebug.Logx(CDEnum.DATASET, "rnd = " + rnd + "    cal_01 = " + cal_01 + "    dam2 = " + dam2);

                    DOUBLE cal_10 = attrDef;
                    cal_10 /= 1000;
                    cal_10 = 1 - cal_10;
                    dam2 *= cal_10;
                    CDebug.Logx(CDEnum.DATASET, "cal_10(1 － [防御側]属性耐性 ÷ 1000) = " + cal_10 + "    dam2 = " + dam2);

                    // Recomputes the same wartime factor as cal_07 above, this time for dam2.
                    cal_07 = valDefDamage3Sum;
                    cal_07 /= 1000;
                    cal_07 = 1 - cal_07;
                    dam2 *= cal_07;
                    CDebug.Logx(CDEnum.DATASET, "cal_11(1 － [攻撃側]与ダメージ減少[戦時] ÷ 1000) = " + cal_07 + "    dam2 = " + dam2);

                    dam += dam2;
                    CDebug.Logx(CDEnum.DATASET, "dam = " + (dam - dam2) + "    dam2 = " + dam2 + "    dam = " + dam);

                    // A sleeping target takes 25% more.
                    DOUBLE slpDamRate = com.defDataList[effIndex].defData[defIndex].condFlg[(int)COND.SLEEP] ? 1.25 : 1;
                    dam *= slpDamRate;
                    CDebug.Logx(CDEnum.DATASET, "slpDamRate = " + slpDamRate + "    dam = " + dam);

                    // The defender's damage-cut total minus the attacker's counter total. It can
                    // go negative.
                    int damcutDef = def.units[0].work.valDefDamCut[0] + def.units[0].work.valDefDamCut[1] - def.units[0].work.valDefDamCut[2] + def.units[0].work.valDefDamCut[3];
                    CDebug.Logx(CDEnum.DATASET, "def.units[0].work.valDefDamCut[0](" + def.units[0].work.valDefDamCut[0] + ") + def.units[0].work.valDefDamCut[1](" + def.units[0].work.valDefDamCut[1] + ") - def.units[0].work.valDefDamCut[2](" + def.units[0].work.valDefDamCut[2] + ") + def.units[0].work.valDefDamCut[3](" + def.units[0].work.valDefDamCut[3] + ") = " + damcutDef);

                    damcutDef -= atk.units[0].work.valAtkDamCut[0] + atk.units[0].work.valAtkDamCut[1] - atk.units[0].work.valAtkDamCut[2] + atk.units[0].work.valAtkDamCut[3];
                    CDebug.Logx(CDEnum.DATASET, "damcutDef -= atk.units[0].work.valAtkDamCut[0](" + atk.units[0].work.valAtkDamCut[0] + ") + atk.units[0].work.valAtkDamCut[1](" + atk.units[0].work.valAtkDamCut[1] + ") - atk.units[0].work.valAtkDamCut[2](" + atk.units[0].work.valAtkDamCut[2] + ") + atk.units[0].work.valAtkDamCut[3](" + atk.units[0].work.valAtkDamCut[3] + ") = " + damcutDef);

                    // Only a positive cut is reduced by A0303 from every non-null attacker unit
                    // plus the party. SubB0000 receives that amount. A cut of 300 with wk 100
                    // leaves 200, and a wk at or above the cut leaves 0.
                    if (damcutDef > 0)
                    {
                        int wk = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0303[0]);
                        wk += atkParty.work.CalcA0303[0];
                        CDebug.Logx(CDEnum.DATASET, "wk（防御削減） = " + wk);

                        SubB0000(defParty, def, wk);
                        damcutDef = wk >= damcutDef ? 0 : damcutDef - wk;
                    }

                    CDebug.Logx(CDEnum.DATASET, "damcutDef = " + damcutDef);
                    if (damcutDef > 0)
                    {
                        // A critical halves the remaining cut before A0301 and B0201 ignore part
                        // of it, flooring at 0.
                        damcutDef = com.defDataList[effIndex].defData[defIndex].critical ? damcutDef / 2 : damcutDef;
                        CDebug.Logx(CDEnum.DATASET, "クリティカル時は半減 damcutDef = " + damcutDef);

                        int wk = atk.units.Where(a => a != null).Sum(a => a.work.CalcA0301[0] + a.work.CalcB0201[0]);
                        wk += atkParty.work.CalcA0301[0] + atkParty.work.CalcB0201[0];
                        damcutDef = damcutDef > wk ? damcutDef - wk : 0;
                        CDebug.Logx(CDEnum.DATASET, "wk（防御無視） = " + wk);
                    }

                    CDebug.Logx(CDEnum.DATASET, "damcutDef = " + damcutDef + "    dam = " + dam);

                    // A cut of 1000 or more zeroes the BASE slot and the one after it, so no
                    // damage gets through.
                    if (damcutDef < 1000)
                    {
                        CalcAssaultAddDamage(com, ref ret);

                        // A cut of 250 leaves a factor of 0.75. A negative cut raises the factor,
                        // so -200 gives 1.2.
                        DOUBLE damcutp = (1000 - (DOUBLE)damcutDef) / 1000;
                        dam *= damcutp;
                        CDebug.Logx(CDEnum.DATASET, "防御によるダメージカット  dcut = " + damcutp + "    dam = " + dam);

                        DOUBLE cri = 0f;
                        if (com.defDataList[effIndex].defData[defIndex].critical)
                        {
                            List<int> wk = DataSetDef.SetInitialize(4, 0);
                            GetValueFind(atkParty, atk, wk);

                            // The critical bonus is the base rate plus deadlyVal plus the
                            // GetValueFind totals, clamped between MIN_ and
                            // MAX_DAMAGE_CRITICAL_RATE, then divided by 1000.
                            cri = (DOUBLE)Math.Min(ExtraConstants.MAX_DAMAGE_CRITICAL_RATE, Math.Max(ExtraConstants.MIN_DAMAGE_CRITICAL_RATE, ExtraConstants.VAL_DAMAGE_CRITICAL_RATE_BASE + ((com.defDataList[effIndex].defData[defIndex].deadlyVal) + wk.Sum())));
                        }

                        DOUBLE blo = com.defDataList[effIndex].defData[defIndex].block ? ExtraConstants.DOUBLE_DAMAGE_BLOCK : 0;
                        DOUBLE res = com.defDataList[effIndex].defData[defIndex].resist ? ExtraConstants.DOUBLE_DAMAGE_RESIST : 0;

                        cri = (DOUBLE)cri / 1000;
                        // Critical adds to the factor, while block and resist each subtract a
                        // fixed constant.
                        dam *= (1D + cri - blo - res);

                        // The gate reads the division's B0205, but the amount comes from the first
                        // unit's. That unit's B0205 skills are then removed, so the boost is used
                        // up.
                        if (checkAdd && atk.work.CalcB0205[0] > 0)
                        {
                            CDebug.Logx(CDEnum.DATASET, "渾身スキル（B0205）  = " + atk.work.CalcB0205[0] + "    dam = " + dam);

                            dam += (dam * (DOUBLE)atk.units[0].work.CalcB0205[0] / 1000);
                            CDebug.Logx(CDEnum.DATASET, "dam += dam * atk.units[0].work.CalcB0205[0] / 1000;    dam = " + dam);

                            DelSkillB0205(atk.units[0].skills);
                        }

                        List<int> valB0206 = DataSetDef.SetInitialize(4, 0);
                        GetValueAddPowerB0206(atkParty, atk, valB0206);
                        CDebug.Logx(CDEnum.DATASET, "重撃スキル（B0206）  valB0206[0] = " + valB0206[0] + "  valB0206[1] = " + valB0206[1] + "  valB0206[2] = " + valB0206[2] + "  valB0206[3] = " + valB0206[3]);

                        CDebug.Logx(CDEnum.DATASET, "dam = " + dam);
                        // B0206 per mille in the four-slot pattern. It applies on every call, not
                        // only when checkAdd is true.
                        dam += (dam * (DOUBLE)(valB0206[0] + valB0206[1] - valB0206[2] + valB0206[3]) / 1000);
                        CDebug.Logx(CDEnum.DATASET, "dam += dam * (valB0206[0] + valB0206[1] - valB0206[2] + valB0206[3]) / 1000;    dam = " + dam);

                        // B0302 on the target cuts the damage per mille: 200 removes 20%.
                        if (com.defDataList[effIndex].defData[defIndex].b0302Val > 0)
                        {
                            dam -= (dam * (DOUBLE)com.defDataList[effIndex].defData[defIndex].b0302Val / 1000);
                        }

                        // Truncates to int and clamps between MIN_DAMAGE and MAX_DAMAGE.
                        ret[(int)DATA_ELEMENT.BASE] = Math.Min(ExtraConstants.MAX_DAMAGE, Math.Max(ExtraConstants.MIN_DAMAGE, (int)dam));

                        // CheckB1206 runs only when CheckB0106 returns false.
                        if (!CheckB0106(defParty, def))
                            CheckB1206(defParty, def);

                        // attackType 0 adds ExtraDamageProc's contribution to ret.
                        if (com.attackType == 0)
                            ExtraDamageProc(com, effIndex, defIndex, ref ret);

                        CalcAssaultAddDamage(com, ref ret);

                        List<int> valA0601 = DataSetDef.SetInitialize(4, 0);
                        GetValueA0601(atkParty, atk, valA0601);

                        int sum0601 = valA0601[0] + valA0601[1] - valA0601[2] + valA0601[3];
                        int addDamage0601 = 0;
                        CDebug.Logx(CDEnum.DATASET, "A0601（集約）威力  = " + sum0601);

                        // The A0601 bonus is split by the target count of this effect. For
                        // example, 300 over 3 targets is a rate of 0.1, so a base of 1000 gains
                        // 100.
                        if (sum0601 > 0)
                        {
                            DOUBLE increaseRate = sum0601;
                            increaseRate /= 1000;
                            increaseRate /= com.defDataList[effIndex].defData.Count;

                            addDamage0601 = (int)((DOUBLE)ret[(int)DATA_ELEMENT.BASE] * increaseRate);//・・増加参照もとは全体ダメージ、単体は加算値を参照する
                            CDebug.Logx(CDEnum.DATASET, "A0601（集約）あり  ターゲット数 = " + com.defDataList[effIndex].defData.Count);
                            CDebug.Logx(CDEnum.DATASET, "A0601（集約）増加レート  = " + increaseRate + "    増加値 = " + addDamage0601);

                            ret[(int)DATA_ELEMENT.BASE] += addDamage0601;
                        }
                    }
                    else
                    {
                        ret[(int)DATA_ELEMENT.BASE] = 0;
                        ret[(int)DATA_ELEMENT.BASE + 1] = 0;
                    }

                    // The condition-skill cleanup runs only for attackType 0 and only after a hit.
                    if (com.attackType == 0)
                    {
                        DelCondSkill(com,effIndex,defIndex);
                    }
                }
            }
            else
            {
                // The flat path: raw or overridden power with no stat, attribute, critical or
                // defence scaling.
                DOUBLE dam = overridePower == 0 ? asd.datas.effect[effIndex].GetPower(com.asdLevel)[0] : overridePower;
                if (com.defDataList[effIndex].defData[defIndex].b0302Val > 0)
                {
                    dam -= (dam * (DOUBLE)com.defDataList[effIndex].defData[defIndex].b0302Val / 1000);
                }

                ret[(int)DATA_ELEMENT.BASE] = Math.Min(ExtraConstants.MAX_DAMAGE, Math.Max(ExtraConstants.MIN_DAMAGE, (int)dam));

                CalcAssaultAddDamage(com, ref ret);

                if (!CheckB0106(defParty, def))
                    CheckB1206(defParty, def);
            }

            // Any damage in any slot triggers the defender's C0106 check unless RUNNegateSkill is
            // 1.
            if (ret.Sum() > 0  && com.defDataList[effIndex].defData[defIndex].RUNNegateSkill != 1)
            {
                _funcDS.skillsControlF.CheckC0106Del(defParty, def);
            }

            if (ret[(int)DATA_ELEMENT.BASE] > 0)
            {
                int moreDmgVal = _funcDS.skillsControlF.GetC0703(defParty, def);
                CDebug.Logx(CDEnum.DATASET, "被害増加値 = " + moreDmgVal);

                if (moreDmgVal > 0)
                {
                    // C0703 raises only the BASE slot, per mille in integer math. For example, 800
                    // with 250 gives 800 + 200 = 1000. This runs after the clamp, so it can push
                    // the value past MAX_DAMAGE.
                    ret[(int)DATA_ELEMENT.BASE] += ret[(int)DATA_ELEMENT.BASE] * moreDmgVal / 1000;
                }
            }

            CDebug.Logx(CDEnum.DATASET, "最終ダメージ = " + ret[(int)DATA_ELEMENT.BASE]);

            // F1002 lowers every positive slot per mille, and integer division truncates the
            // amount removed. For example, 1000 with 300 leaves 700, while zero slots stay zero.
            int dam_down_per = _funcDS.skillsControlF.GetF1002(defParty, def);

            if (dam_down_per > 0)
            {
                for (int i = 0; i < ret.Count; i++)
                {
                    if (ret[i] > 0)
                    {
                        ret[i] = ret[i] - (ret[i] * dam_down_per / 1000);
                    }
                }
            }

            return ret;
        }
    }
}
