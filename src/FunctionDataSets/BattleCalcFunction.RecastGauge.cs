/*
 * Sets up skill recast rates and recast/charge state for battle parties, picks the skill an enemy
 * division uses each turn, and limits gift-classified skills through a two-entry gaugeCount list.
 * ProcRecastBattleStart runs SetRecastRate once per party, and InitRecastCharge clears recast and
 * charge for every indexed division. InitGaugeCount must fill gaugeCount before
 * GetSelectCommandEnemy runs. GetSelectCommandEnemy first picks a skill from the unit's AI
 * pattern, then may replace it with an affordable gift skill, and that replacement spends one
 * gauge through CheckGauge and DecGauge.
 */
using DataSet;
using SkillConfig;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

namespace FunctionDataSets
{
    // バトル算出計算
    public partial class BattleCalcFunction : FunctionDataSetBase
    {
        /// <summary>
        /// Holds one attack context: attacker, defender and an extra division reference, the skill
        /// in use and its level, plus the val, index and sw working fields. Every field is marked
        /// IgnoreDataMember, so data-contract serialization leaves the whole object out.
        /// </summary>
        public class BTLInitiative
        {
            [IgnoreDataMember]
            public DivisionData atk;
            [IgnoreDataMember]
            public DivisionData atkdef;
            [IgnoreDataMember]
            public DivisionData def;
            [IgnoreDataMember]
            public ActiveSkillData asd;
            [IgnoreDataMember]
            public int asdLevel;
            [IgnoreDataMember]
            public int val;
            [IgnoreDataMember]
            public int index = -1;
            [IgnoreDataMember]
            public int sw;
            /// <summary>
            /// Holds PARTYDATA_BATTLEMEMBER * 2 * 2 zero entries; every constructor below rebuilds
            /// it at that size.
            /// </summary>
            [IgnoreDataMember]
            public List<int> recastList = DataSetDef.SetInitialize<int>(DataSetDef.PARTYDATA_BATTLEMEMBER * 2 * 2, 0);

            public BTLInitiative()
            {
                this.atk = null;
                this.atkdef = null;
                this.def = null;
                this.asd = null;
                this.asdLevel = 0;
                this.val = 0;
                this.index = -1;
                this.sw = 0;
                this.recastList = DataSetDef.SetInitialize<int>(DataSetDef.PARTYDATA_BATTLEMEMBER * 2 * 2, 0);
            }
            /// <summary>
            /// Copies the references, so both objects share the same division and skill objects,
            /// but recastList is not copied: the new object starts with its own all-zero list.
            /// </summary>
            public BTLInitiative(BTLInitiative dat)
            {
                this.atk = dat.atk;
                this.atkdef = dat.atkdef;
                this.def = dat.def;
                this.asd = dat.asd;
                this.asdLevel = dat.asdLevel;
                this.val = dat.val;
                this.index = dat.index;
                this.sw = dat.sw;
                this.recastList = DataSetDef.SetInitialize<int>(DataSetDef.PARTYDATA_BATTLEMEMBER * 2 * 2, 0);
            }
            public BTLInitiative(DivisionData atkDiv, DivisionData atkdefDiv, DivisionData defDiv, ActiveSkillData useSkill, int userSkillLevel)
            {
                this.atk = atkDiv;
                this.atkdef = atkdefDiv;
                this.def = defDiv;
                this.asd = useSkill;
                this.asdLevel = userSkillLevel;
                this.val = 0;
                this.index = -1;
                this.sw = 0;
                this.recastList = DataSetDef.SetInitialize<int>(DataSetDef.PARTYDATA_BATTLEMEMBER * 2 * 2, 0);
            }
        }
        /// <summary>
        /// Ties a skill to the division running it, with a recast adjustment and two extra values.
        /// </summary>
        public class RunActiveSkill
        {
            public ActiveSkillData asd;
            public DivisionData dd;
            public int addsubRecast;
            public int valC0702;
            public int valF1101;
            public RunActiveSkill()
            {
                this.asd = null;
                this.dd = null;
                this.addsubRecast= 0;
                this.valC0702 = 0;
                this.valF1101 = 0;
            }
            public RunActiveSkill(ActiveSkillData a, DivisionData d, int val, int valc0702 = 0, int valf1101 = 0)
            {
                this.asd = a;
                this.dd = d;
                this.addsubRecast = val;
                this.valC0702 = valc0702;
                // valf1101 becomes a 0/1 flag. A positive value gives 1 only when it is larger
                // than the number from DataSetDef.Rand1000(). Zero or a negative value always
                // gives 0, so a flag of 1 means the roll already succeeded.
                this.valF1101 = valf1101 > 0 ? ((valf1101 > DataSetDef.Rand1000()) ? 1 : 0) : 0;
            }
        }

        // バトル開始（SET0651）
        public void ProcRecastBattleStart(params DataSet.PartyData[] pd)
        {
            // Parties are handled in argument order, and each call only sets rates on skills whose
            // recast is not yet running.
            for( int i = 0; i < pd.Length; i++)
            {
                SetRecastRate(pd[i]);
            }
        }
        // 敵軍技指定（SC062）
        public void ProcSetSC062BattleStart(params PartyData[] pd)
        {
        }

        // 敵軍技指定（AC049＞＞SC062）
        private void ProcAC049ToSC062BattleStart(DivisionData dd)
        {
        }

        // 発動（リキャスト率設定）
        public void SetRecastRate(DataSet.PartyData pd)
        {
            // Only divisions that are present, indexed and not dead get new rates.
            // InitRecastCharge below also takes in dead divisions.
            List<DataSet.DivisionData> divs = pd.division.FindAll(a => (a != null && a.index > DataSetDef.NONINDEX && !a.DEATH));
            List<int> pow = DataSetDef.SetInitialize<int>(4, 0);
            List<int> val = DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATA_RECASTADDRATE, 0);
            for (int i = 0; i < divs.Count; ++i)
            {
                // pow is cleared for each division so one division's values never carry over into
                // the next.
                DataSetDef.SetList2Val(pow, 4, 0, DataSetDef.ENUM_SETPOWVAL.代入);
                this.GetValueInitiative(pd, divs[i], pow);
                // The four values from GetValueInitiative are folded into two rate inputs: slots
                // 0, 1 and 3 are added together and slot 2 stands alone. For example, pow = {10,
                // 5, 3, 2} gives val[0] = 17 and val[1] = 3. Any later entries of val stay 0.
                val[0] = pow[0] + pow[1] + pow[3];
                val[1] = pow[2];
                List<ActiveSkillData> asdlist = _funcDS.divisionDataF.GetActiveSkillsRecast(divs[i]);
                List<int> exList;
                for (int o = 0; o < asdlist.Count; ++o)
                {
                    // A skill whose recast is still counting down keeps its current rate; only
                    // skills at zero or below are reset.
                    if (asdlist[o].recast <= 0)
                    {
                        asdlist[o].SetRecastRate(val);
                    }
                }
                // EX skills come back as indices into _user.activeSkill.skills rather than as
                // objects, and they follow the same rule of recast at zero or below.
                foreach (int exIndex in _funcDS.divisionDataF.GetActiveSkillIndexEX(divs[i], out exList, false))
                {
                    if (_user.activeSkill.skills[exIndex].recast <= 0)
                    {
                        _user.activeSkill.skills[exIndex].SetRecastRate(val);
                    }
                }
            }
        }
        // リキャスト＆チャージ初期化
        public void InitRecastCharge(DataSet.PartyData pd)
        {
            // This filter does not check DEATH, so dead divisions are reset as well.
            List<DataSet.DivisionData> divs = pd.division.FindAll(a => (a != null && a.index > DataSetDef.NONINDEX));
            for (int i = 0; i < divs.Count; ++i)
            {
                List<ActiveSkillData> asdlist = _funcDS.divisionDataF.GetActiveSkillsRecast(divs[i]);
                for (int o = 0; o < asdlist.Count; ++o)
                {
                    {
                        asdlist[o].InitRecast();
                        asdlist[o].InitCharge();
                    }
                }
            }
        }
        // 敵軍選択
        public bool GetSelectCommandEnemy(PartyData pd, DivisionData dd, out int skillIndex, out int skillLevel)
        {
            // If an early step fails, these defaults are what the caller sees.
            skillIndex = DataSetDef.NONINDEX;
            skillLevel = DataSetDef.MIN_UNITDATASET_TACTICS_LEVEL;
            int wkskillIndex = DataSetDef.NONINDEX;
            int wkskillLevel;
            int cntNo = 0;
            List<int> cntStartEnd = DataSetDef.SetInitialize<int>(2, 0);
            bool flgCheckEX = true;
            CDebug.Logx(CDEnum.DATASET, "GetSelectCommandEnemy()  " + dd.units[0].unique + "    ai = " + dd.units[0].unitDatas.ai.ToString());
            // Random-type AIs draw a slot number inside a window [start, end) that depends on the
            // AI type and current HP. All other AIs take the routine path.
            if (DataSetDef.LIST_UNITDATASET_AI_RANDOM.Contains(dd.units[0].unitDatas.ai))
            {
                if (dd.units[0].unitDatas.ai == DataSetDef.ENUM_UNITDATASET_AI.奥義_ギフト)
                {
                    // Going by its log text, CheckPer(500) tests for HP at or above 50%. If it
                    // passes, the window is the lower slots 0 to 2; if not, the window moves to
                    // slots 4 to 7.
                    if (dd.hp.CheckPer(500))
                    {
                        cntStartEnd[0] = 0; cntStartEnd[1] = 3;
                        CDebug.Logx(CDEnum.DATASET, "ランダムタイプ：＜奥義＋行動変化ランダム型＞HP50%以上　cntStartEnd[0] = " + cntStartEnd[0].ToString() + "    cntStartEnd[1] = " + cntStartEnd[1].ToString());
                    }
                    else
                    {
                        cntStartEnd[0] = 4; cntStartEnd[1] = 8;
                        CDebug.Logx(CDEnum.DATASET, "ランダムタイプ：＜奥義＋行動変化ランダム型＞HP50%未満　cntStartEnd[0] = " + cntStartEnd[0].ToString() + "    cntStartEnd[1] = " + cntStartEnd[1].ToString());
                    }
                }
                else if (dd.units[0].unitDatas.ai == DataSetDef.ENUM_UNITDATASET_AI.奥義_ギフト_ブレイク)
                {
                    // This variant always starts at 0 and only widens the window once HP drops,
                    // from 0–2 up to 0–7.
                    cntStartEnd[0] = 0; cntStartEnd[1] = dd.hp.CheckPer(500) ? 3 : 8;
                    CDebug.Logx(CDEnum.DATASET, "ランダムタイプ：＜奥義＋行動変化ランダム型＞＜奥義＋行動解放ランダム型＞　cntStartEnd[0] = " + cntStartEnd[0].ToString() + "    cntStartEnd[1] = " + cntStartEnd[1].ToString());
                }
                else
                {
                    cntStartEnd[0] = 0; cntStartEnd[1] = 8;
                    CDebug.Logx(CDEnum.DATASET, "ランダムタイプ：＜開幕＋ランダム型＞　cntStartEnd[0] = " + cntStartEnd[0].ToString() + "    cntStartEnd[1] = " + cntStartEnd[1].ToString());
                }
                // Random.Range with integer arguments leaves out the upper bound, so (0, 3) yields
                // 0, 1 or 2 and (4, 8) yields 4 to 7.
                cntNo = UnityEngine.Random.Range(cntStartEnd[0], cntStartEnd[1]);
                CDebug.Logx(CDEnum.DATASET, "selectNo = " + cntNo.ToString());
                wkskillIndex = _funcDS.divisionDataF.SelectActiveSkillIndex(pd, dd, cntNo, cntStartEnd[0], cntStartEnd[1], out wkskillLevel);
                CDebug.Logx(CDEnum.DATASET, "01:wkskillIndex = " + wkskillIndex.ToString());
            }
            else  // ルーチンタイプ
            {
                cntStartEnd[0] = 0; cntStartEnd[1] = 8;
                CDebug.Logx(CDEnum.DATASET, "ルーチンタイプ：　cntStartEnd[0] = " + cntStartEnd[0].ToString() + "    cntStartEnd[1] = " + cntStartEnd[1].ToString());
                // The routine path draws no slot and passes NONINDEX, leaving the choice to
                // SelectActiveSkillIndex.
                cntNo = DataSetDef.NONINDEX;
                CDebug.Logx(CDEnum.DATASET, "selectNo = " + cntNo.ToString());
                wkskillIndex = _funcDS.divisionDataF.SelectActiveSkillIndex(pd, dd, cntNo, cntStartEnd[0], cntStartEnd[1], out wkskillLevel);
                CDebug.Logx(CDEnum.DATASET, "02:wkskillIndex = " + wkskillIndex.ToString());
            }
            // EXスキルによる行動変更的確率変更
            switch (dd.units[0].unitDatas.ai)
            {
                // Opening-gift AI types never get the gift replacement below; every other AI type
                // may get it.
                case DataSetDef.ENUM_UNITDATASET_AI.開幕_ギフト:
                case DataSetDef.ENUM_UNITDATASET_AI.開幕_ギフト_ブレイク:
                    flgCheckEX = false;
                    break;
                default:
                    break;
            }
            CDebug.Logx(CDEnum.DATASET, "flgCheckEX = " + flgCheckEX.ToString());
            // ギフト奥義ブレイク奥義かつ状
            if (flgCheckEX)
            {
                List<int> temp = new List<int>();
                for (int a = 0; a < DataSetDef.UNITDATASET_ACTIVE; a++)
                {
                    string asdid = dd.units[0].unitDatas.GetActiveSkillIdEnemy(dd.legion, a);
                    int v = _user.activeSkill.skills.FindIndex(w => w.datas.id == asdid);
                    // A slot qualifies when its skill is classified as a gift, the division has
                    // enough MP for it, and the division's side still has gauge left.
                    if (_user.activeSkill.skills[v].datas.classification == DataSetDef.ENUM_ACTIVESKILLDATA_CLASSIFICATION.ギフト
                    && dd.mp.now >= _user.activeSkill.skills[v].mp && this.CheckGauge(dd.dominion))
                    {
                        temp.Add(v);
                    }
                }
                if (temp.Count > 0)
                {
                    // One qualifying gift is picked at random with equal odds, and it replaces
                    // whatever was chosen earlier. The side's gauge then drops by one, so each
                    // replacement spends exactly one use.
                    int tempNo = UnityEngine.Random.Range(0, temp.Count);
                    wkskillIndex = _user.activeSkill.skills[temp[tempNo]].index;
                    wkskillLevel = _user.activeSkill.skills[temp[tempNo]].level;
                    this.DecGauge(dd.dominion);
                }
            }
            CDebug.Logx(CDEnum.DATASET, "04:wkskillIndex = " + wkskillIndex.ToString());

            skillIndex = wkskillIndex; skillLevel = wkskillLevel;
            CDebug.Logx(CDEnum.DATASET, "01:skillIndex = " + skillIndex.ToString());
            // If no skill was found, the fallback is skill index 0 at level 1, so the method
            // returns true in every case.
            if (skillIndex == DataSetDef.NONINDEX)
            {
                skillIndex = 0;
                skillLevel = 1;
            }
            CDebug.Logx(CDEnum.DATASET, "02:skillIndex = " + skillIndex.ToString());
            return true;
        }

        // 奥義ギフト数初期化
        public void InitGaugeCount(params PartyData[] pd)
        {
            // The list is rebuilt on every call. Entry 0 takes its count from the first party and
            // entry 1 from the second. With one party, or with null, the missing entries stay 0,
            // which blocks gifts for that side.
            this.gaugeCount = DataSetDef.SetInitialize<int>(2, 0);
            if (pd != null)
            {
                for (int i = 0; i < 2 && i < pd.Length; i++)
                {
                    this.gaugeCount[i] = pd[i].CheckGauge();
                }
            }
        }

        // 奥義ギフト使用可不可判定
        private bool CheckGauge(int dom)
        {
            CDebug.Logx(CDEnum.DATASET, "CheckGauge()  dominion = " + dom.ToString());
            // リスト初期化
            if (this.gaugeCount == null || this.gaugeCount.Count != 2)
            {
                // Rebuilds the list with two zero entries when it is absent or the wrong size, so
                // the indexing below stays in range.
                this.gaugeCount = DataSetDef.SetList<int>(this.gaugeCount, 2, 0);
            }
            CDebug.Logx(CDEnum.DATASET, "（自軍）gaugeCount[0] = " + this.gaugeCount[0].ToString() + "    （敵軍）gaugeCount[1] = " + this.gaugeCount[1].ToString());
            // Dominion 0 reads entry 0 (own side). Any other value, including negatives, reads
            // entry 1 (enemy side).
            if (dom == 0)
            {
                if (this.gaugeCount[0] <= 0)
                {
                    return false;
                }
            }
            else
            {
                if (this.gaugeCount[1] <= 0)
                {
                    return false;
                }
            }
            return true;
        }
        // 奥義ギフト使用可不可カウントダウン
        private void DecGauge(int dom)
        {
            CDebug.Logx(CDEnum.DATASET, "DecGauge(" + dom.ToString() + ")");
            if (dom == 0)
            {
                CDebug.Logx(CDEnum.DATASET, "（自軍）gaugeCount[0] = " + this.gaugeCount[0].ToString() + "　　から減算");
                // The count never goes below 0, however many times it is decreased.
                this.gaugeCount[0] = this.gaugeCount[0] > 0 ? this.gaugeCount[0] - 1 : 0;
                CDebug.Logx(CDEnum.DATASET, "（自軍）gaugeCount[0] = " + this.gaugeCount[0].ToString() + "　　（減算後）");
            }
            else
            {
                CDebug.Logx(CDEnum.DATASET, "（敵軍）gaugeCount[1] = " + this.gaugeCount[1].ToString() + "　　から減算");
                this.gaugeCount[1] = this.gaugeCount[1] > 0 ? this.gaugeCount[1] - 1 : 0;
                CDebug.Logx(CDEnum.DATASET, "（敵軍）gaugeCount[1] = " + this.gaugeCount[1].ToString() + "　　（減算後）");
            }
        }

        // 表示値を算出
        public int GetDispVal(SkillBase sb)
        {
            // The value comes from DataSetDef.GetDispVal, using the skill's id, power and value.
            return DataSetDef.GetDispVal(sb.id, sb.power, sb.value);
        }
    }
}
