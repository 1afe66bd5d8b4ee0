/*
 * Works out what a battle pays out and in what order units act. CalcDropRate replaces the
 * attacker's command, picks two drop slots by difficulty, and builds paired item/equipment and
 * rate lists from each defending member. While doing so it adds to the exp, gold and resource
 * bases that CalcBTLExp, CalcBTLGold, CalcBTLResource and CalcBTLGuildExp later scale, so those
 * must run after it. For turn order, AddInitiative fills initiativeData and sets each attacker's
 * command. GetInitiative then scores, sorts, chain-reorders and replaces entries; ClearInitiative
 * resets this state between rounds.
 */
using System.Collections.Generic;
using System.Linq;
using DataSet;
using CoreSystem;
using UnityEngine;
using System;

namespace FunctionDataSets
{
    public partial class BattleCalcFunction : FunctionDataSetBase
    {
        /// <summary>
        /// 戦闘開始時のドロッップ枠取得
        /// [0],[1]難度1～3、[1],[2]難度4、[2],[3]難度5～、[3],[4]難度5～かつ難度Ⅱ3以上
        /// </summary>
        /// <param name="pdatk"></param>
        private void GetDropFrame(PartyData pdatk)
        {
            // Writes the two slot indexes straight into com.dropFrame, so the caller must have set
            // a fresh command first. For example, difficulty 5 with difficulty2 3 gives slots 3
            // and 4, and difficulty 5 with difficulty2 2 gives slots 2 and 3.
            GameData g = _user.gameData;
            List<int> frame = pdatk.work.com.dropFrame = new List<int>();

            CDebug.Logx(CDEnum.DATASET, "GetDropFrame()    difficulty = " + g.difficulty + "    difficulty2 = " + g.difficulty2);

            // The branches are tested in order, so difficulty2 only matters once difficulty is 5
            // or more.
            if (g.difficulty <= 3)
            {
                CDebug.Logx(CDEnum.DATASET, "ドロップ枠取得    [0]と[1]");
                frame.Add(0);
                frame.Add(1);
            }
            else if (g.difficulty == 4)
            {
                CDebug.Logx(CDEnum.DATASET, "ドロップ枠取得    [1]と[2]");
                frame.Add(1);
                frame.Add(2);
            }
            else if (g.difficulty2 >= 3)
            {
                CDebug.Logx(CDEnum.DATASET, "ドロップ枠取得    [3]と[4]");
                frame.Add(3);
                frame.Add(4);
            }
            else
            {
                CDebug.Logx(CDEnum.DATASET, "ドロップ枠取得    [2]と[4]");
                frame.Add(2);
                frame.Add(3);
            }
        }

        /// <summary>
        /// 戦闘後の資金・経験値・財宝レート取得・長期的には各種リソースも増加
        /// </summary>
        /// <param name="pdatk"></param>
        /// <param name="pddef"></param>
        public void CalcDropRate(PartyData pdatk, PartyData pddef)
        {
            CDebug.Logx(CDEnum.DATASET, "CalcDropRate()");
            // Replacing the command discards any earlier frame and drop lists. GetDropFrame below
            // must therefore run after this line, or its frame would be lost.
            pdatk.work.com = new BattleSkillWork.BTLCommand();
            BattleSkillWork.BTLCommand com = pdatk.work.com;

            // ドロップ枠取得
            GetDropFrame(pdatk);

            // 追加でドロップ枠生成
            GetDropItem(pdatk, pddef);

            // ドロップ枠
            List<int> frame = com.dropFrame;

            // 入れ物
            List<DivisionData> dMem = GetBattleMember(pddef, false, false);
            // Each local here is the same list object stored on com, so the AddRange calls at the
            // end fill the command's fields directly.
            List<DropItem> dItem = com.dropDataItem = new List<DropItem>();
            List<int> rItem = com.dropRateItem = new List<int>();
            List<DropItem> dEqip = com.dropDataEquip = new List<DropItem>();
            List<int> rEqip = com.dropRateEquip = new List<int>();

            // 分配先
            List<DropItem> setItem = new List<DropItem>();
            // Items and equipment are gathered here first, with rates in parallel lists. An entry
            // at position n always has its rate at position n, because every Add below is paired.
            List<DropItem> setEqip = new List<DropItem>();
            List<int> setItemRate = new List<int>();
            List<int> setEqipRate = new List<int>();
            dItem.AddRange(setItem);

            // Per-mille bonus to every drop rate. It is read once because it depends only on the
            // attacking party.
            int val1403 = _funcDS.skillsControlF.GetF1403(pdatk);

            for (int i = 0; i < dMem.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, "ddlst[" + i + "] = " + dMem[i].unique);
                List<DropDataSet> dds = GetDropItem(dMem[i]);
                BattleSkillWork workA = pdatk.work;
                // Marks where this member's drops start, so the steal check below only re-rolls
                // this member's entries and not those of earlier members.
                int startItem = setItem.Count;
                int startEqip = setEqip.Count;
                for (int j = 0; j < dds.Count; j++)
                {
                    CDebug.Logx(CDEnum.DATASET, "dds[" + j + "] = " + dds[j].id + "    exp = " + dds[j].exp + "    gold = " + dds[j].gold + "    resource = " + dds[j].resource);

                    // These add onto whatever bases pdatk.work already holds. Only com is replaced
                    // above; nothing in this method zeroes work.
                    workA.addExpBase += dds[j].exp;
                    workA.addGoldBase += dds[j].gold;
                    workA.addResourceBase = DataSetDef.SetList2List(workA.addResourceBase, dds[j].resource, DataSetDef.ENUM_SETPOWVAL.加算);

                    // 分配！
                    for (int k = 0; k < frame.Count; k++)
                    {
                        CDebug.Logx(CDEnum.DATASET, "dropFrame[" + k + "] = " + frame[k]);
                        // Every drop set must have an entry at each frame index (up to 4 here), or
                        // the indexing throws.
                        CDebug.Logx(CDEnum.DATASET, "dropItem[" + frame[k] + "] = " + dds[j].dropItem[frame[k]].id);
                        setItem.Add(dds[j].dropItem[frame[k]]);
                        double dr = dds[j].dropItem[frame[k]].rate;
                        // Scales the rate per mille by the skill bonus plus 20 per survival level,
                        // then truncates. For example, rate 200 with val1403 100 and survival
                        // level 5 gives 200 × 1200 / 1000 = 240.
                        dr = dr * ((1000d + val1403 + _user.gameData.guild[(int)ENUM_GDGM.SURVIVAL_LEVEL] * 20d) / 1000d);
                        setItemRate.Add((int)dr);
                    }
                    for (int k = 0; k < frame.Count; k++)
                    {
                        CDebug.Logx(CDEnum.DATASET, "dropFrame[" + k + "] = " + frame[k]);
                        CDebug.Logx(CDEnum.DATASET, "dropEquip[" + frame[k] + "] = " + dds[j].dropEquip[frame[k]].id);
                        setEqip.Add(dds[j].dropEquip[frame[k]]);
                        double dr = dds[j].dropEquip[frame[k]].rate;
                        // Equipment uses the same multiplier as items, so both drop kinds scale
                        // together.
                        dr = dr * ((1000d + val1403 + _user.gameData.guild[(int)ENUM_GDGM.SURVIVAL_LEVEL] * 20d) / 1000d);
                        setEqipRate.Add((int)dr);
                    }
                }

                // 窃盗スキル
                int val0704 = _funcDS.skillsControlF.GetC0704(pddef, dMem[i]);
                if (val0704 > 0)
                {
                    CDebug.Logx(CDEnum.DATASET, "窃盗スキル（C0704）あり    valC0704 = " + val0704);
                    // The count is taken before the loop, so copies appended during this pass are
                    // not rolled again. Each entry gets one independent roll against val0704 on
                    // the Rand1000 scale. A success adds a second copy with the same rate, which
                    // gives that drop one more chance later.
                    int cnt = setItem.Count;
                    for (int ic = startItem; ic < cnt; ic++)
                    {
                        int rnd = DataSetDef.Rand1000();
                        CDebug.Logx(CDEnum.DATASET, "アイテム追加チェック　rnd = " + rnd);
                        if (rnd < val0704)
                        {
                            CDebug.Logx(CDEnum.DATASET, "成功：判定回数を増やす為、同じアイテム追加");
                            CDebug.Logx(CDEnum.DATASET, "dropItemItemAdd[" + ic + "] = " + setItem[ic]?.ToString() + "    dropRateItemAdd[" + ic + "] = " + setItemRate[ic]);
                            setItem.Add(setItem[ic]);
                            setItemRate.Add(setItemRate[ic]);
                        }
                    }
                    cnt = setEqip.Count;
                    for (int ic = startEqip; ic < cnt; ic++)
                    {
                        int rnd = DataSetDef.Rand1000();
                        CDebug.Logx(CDEnum.DATASET, "装備追加チェック　rnd = " + rnd);
                        if (rnd < val0704)
                        {
                            CDebug.Logx(CDEnum.DATASET, "成功：判定回数を増やす為、同じ装備追加");
                            CDebug.Logx(CDEnum.DATASET, "dropItemEquipAdd[" + ic + "] = " + setEqip[ic]?.ToString() + "    dropRateEquipAdd[" + ic + "] = " + setEqipRate[ic]);
                            setEqip.Add(setEqip[ic]);
                            setEqipRate.Add(setEqipRate[ic]);
                        }
                    }
                }
            }

            // Everything collected is handed to the command in one step, keeping drops and rates
            // index-aligned.
            dItem.AddRange(setItem);
            rItem.AddRange(setItemRate);
            dEqip.AddRange(setEqip);
            rEqip.AddRange(setEqipRate);
        }

        /// <summary>戦闘難易度取得</summary>
        public DOUBLE BTLDIFF1
        {
            // Returns 1.0 up to difficulty 3, then (difficulty − 3) / 2. The int is cast to double
            // before dividing, so difficulty 4 gives 0.5, 5 gives 1.0 and 7 gives 2.0.
            get 
            {
                if (_user.gameData.difficulty <= 3) 
                    return (DOUBLE)1.0; 
                else
                    return (DOUBLE)((double)(_user.gameData.difficulty - 3) / 2);
            }
        }

        /// <summary>
        /// Per-mille multiplier from the sum of both difficulties. It is 1000 while the sum is 3 or
        /// less, then rises by 500 per point. For example, difficulty 4 plus difficulty2 1 is a sum
        /// of 5, giving 2 × 500 + 1000 = 2000.
        /// </summary>
        public int BTLDIFF12
        {
            get
            {
                // Any sum of 3 or less, including 0 or a negative total, is clamped to the base
                // 1000.
                if (_user.gameData.difficulty + _user.gameData.difficulty2 <= 3)
                    return 1000;
                else
                    return (_user.gameData.difficulty + _user.gameData.difficulty2 - 3) * 500 + 1000;
            }
        }


        /// <summary>
        /// 戦闘開始時の経験値決定
        /// </summary>
        /// <param name="pdatk"></param>
        /// <param name="pddef"></param>
        public void CalcBTLExp(PartyData pdatk, PartyData pddef)
        {
            CDebug.Logx(CDEnum.DATASET, "CalcBTLExp()");
            // The participant count is only logged; it does not enter the formula.
            int num = pdatk.BATTLENUMBER;
            // Sized to the division count so addExp[i] lines up with division[i]. Skipped slots
            // (null, unindexed or dead) keep 0.
            pdatk.work.addExp = DataSetDef.SetInitialize<int>(pdatk.division.Count, 0);

            CDebug.Logx(CDEnum.DATASET, "自軍の戦闘参加人数 = " + num);
            for (int i = 0; i < pdatk.division.Count; i++)
            {
                if (pdatk.division[i].IsNull() || pdatk.division[i].index == DataSetDef.NONINDEX || pdatk.division[i].DEATH) continue;
                int val1401 = _funcDS.skillsControlF.GetF1401(pdatk, pdatk.division[i]);
                CDebug.Logx(CDEnum.DATASET, "経験増加スキル[F1401:武勲] = " + val1401);
                // 割り算(100%アップは、1000÷1000)
                double calc = (float)(1000 + val1401) / 1000;
                CDebug.Logx(CDEnum.DATASET, "獲得経験値増加効果 = " + calc);
                // Both factors use integer division. Difficulty 5 gives 50 / 9 = 5, plus 1 = 6,
                // and difficulty 3 gives 18 / 9 = 2, plus 1 = 3. Difficulty2 2 gives 3 / 2 = 1,
                // plus 1 = 2.
                int dif1 = _user.gameData.difficulty * _user.gameData.difficulty * 2 /9 + 1;
                int dif2 = (_user.gameData.difficulty2 + 1) / 2 + 1;
                // For example, base 100 × 6 × 2 × 1.5 = 1800, truncated to int. Every living
                // member gets the whole base scaled by their own bonus; the base is not split
                // between them.
                pdatk.work.addExp[i] = (int)(pdatk.work.addExpBase * dif1 * dif2 * calc);
                CDebug.Logx(CDEnum.DATASET, pdatk.division[i].unique + "    総獲得経験基本値(" + pdatk.work.addExpBase + ") × （int）（難度Ⅰx難度Ⅰx2÷9＋1）(" +
                    dif1 + ") × （int）（(難度Ⅱ+1)/2＋1）("+ dif2 + ") × 獲得経験値増加効果(" + calc + ") = " + pdatk.work.addExp[i]);
            }
        }

        /// <summary>
        /// 戦闘開始時の資金決定
        /// </summary>
        /// <param name="pdatk"></param>
        /// <param name="pddef"></param>
        public void CalcBTLGold(PartyData pdatk, PartyData pddef)
        {
            CDebug.Logx(CDEnum.DATASET, "CalcBTLGold()");
            // 難易度補正
            double diff = (float)BTLDIFF12 / 1000;
            CDebug.Logx(CDEnum.DATASET, "難易度補正[1.00～] = " + diff);

            int val1402 = _funcDS.skillsControlF.GetF1402(pdatk);
            double d1402 = (double)(1000 + val1402) / 1000;
            CDebug.Logx(CDEnum.DATASET, "獲得資金増加効果[1.00～] = " + d1402);
            // For example, base 500 × 2.0 × 1.2 (val1402 200) = 1200, truncated.
            pdatk.work.addGold = (int)(pdatk.work.addGoldBase * diff * d1402);
            CDebug.Logx(CDEnum.DATASET, "総獲得資金基本値(" + pdatk.work.addGoldBase + ") * 難易度補正(" + diff + ") * 獲得資金増加効果(" + d1402 + ") = " + pdatk.work.addGold);
        }

        /// <summary>
        /// 戦闘後のリソース決定
        /// </summary>
        /// <param name="pdatk"></param>
        /// <param name="pddef"></param>
        public void CalcBTLResource(PartyData pdatk, PartyData pddef)
        {
            // リソースＡ
            List<int> val1405 = DataSetDef.SetInitialize<int>(4, 0);
            // The four-slot list is passed in to be filled with F1405 values, and only their sum
            // is used.
            GetValueF1405(pdatk, val1405);

            // 1000 plus the total bonus, used below as a per-mille factor.
            int resSum1405 = 1000 + val1405.Sum();

            pdatk.work.addResource = DataSetDef.SetInitialize<int>(2, 0);
            // Pure int arithmetic, evaluated left to right, truncating after each division. For
            // example, base 30 × 2000 / 1000 = 60, then 60 × 1100 / 1000 = 66. Only slot 0 is
            // computed, so slot 1 stays 0.
            pdatk.work.addResource[0] = pdatk.work.addResourceBase[0] * BTLDIFF12 / 1000 * resSum1405 / 1000;
        }

        /// <summary>
        /// 戦闘後の取得熟練度取得
        /// </summary>
        /// <param name="pdatk"></param>
        public void CalcBTLProficiency(PartyData pdatk)
        {
            // The arguments passed here (true, false) differ from the defender lookup in
            // CalcDropRate (false, false).
            List<DivisionData> dMem = GetBattleMember(pdatk, true, false);
            for (int i = 0; i < dMem.Count; i++)
            {
                int pa2 = 0;
                // The item check does not depend on the member, so every member gets the same 1000
                // bonus when it holds.
                if (FunctionDataSet.Instance.itemDataF.CheckNumber("p7048")) pa2 = 1000;
                // For example, difficulty 4 without the item adds 5 to each member's A unit; with
                // the item it adds 1005.
                dMem[i].units[(int)ENUM_UTYPE.A].proficiency += _user.gameData.difficulty + 1 + pa2;
            }
        }

        /// <summary>
        /// 戦闘後のギルド経験値取得
        /// </summary>
        /// <param name="pdatk"></param>
        public int CalcBTLGuildExp(PartyData pdatk)
        {
            CDebug.Logx(CDEnum.DATASET, "CalcBTLGuildExp()    サバイバル経験値 = " + UserDataSet.Save.gameData.guildExp);

            // サバイバルレベル + resourceの0獲得数(難易度補正・資金ルーンの影響は受けない固定値)
            int work = _user.gameData.guild[(int)ENUM_GDGM.SURVIVAL_LEVEL] + pdatk.work.addResourceBase[0];
            // Writes straight into the saved game data, so calling this twice for one battle adds
            // twice.
            UserDataSet.Save.gameData.guildExp += work;
            CDebug.Logx(CDEnum.DATASET, "難易度1(" + _user.gameData.difficulty + ") + resource:0の合計値(" + pdatk.work.addResourceBase[0] + ") = " + work);
            CDebug.Logx(CDEnum.DATASET, "加算後サバイバル経験値 = " + UserDataSet.Save.gameData.guildExp);

            // Returns only the amount just added, not the new total.
            return work;
        }

        /// <summary>
        /// 戦闘後の成否判定
        /// </summary>
        /// <param name="escapeCount"></param>
        /// <returns></returns>
        public bool CheckEscape(int escapeCount, int dominion = 0)
        {
            // A nonzero dominion, or 4 or more escape attempts, succeeds with no roll.
            bool ret = dominion != 0 || escapeCount >= 4;
            if (!ret)
            {
                // Otherwise success chance is 40 plus 5 per survival level on the Rand100 scale.
                // For example, level 4 gives a roll below 60.
                int ratio = 40 + _user.gameData.guild[(int)ENUM_GDGM.SURVIVAL_LEVEL] * 5;
                ret |= DataSetDef.Rand100() < ratio;
            }

            return ret;
        }

        //-----------------------------------------------------------
        // アサルトチェインボーナス
        //-----------------------------------------------------------
        /// <summary>
        /// アサルトチェイン成功時のアサルトスキル攻撃補正
        /// </summary>
        public int RATE_ASSAULTCHAIN
        {
            // Creates the member list when it is null, so reading this before InitAssaultChain
            // returns 0 instead of throwing. The bonus grows linearly with the number of chain
            // members.
            get { assaultChainMember = assaultChainMember ?? new List<int>(); return assaultChainMember.Count * ExtraConstants.RATE_ASSAULTCHAIN_ADD; }
        }

        //-----------------------------------------------------------
        // 戦闘の行動順管理
        //-----------------------------------------------------------

        /// <summary>
        /// アサルトチェイン処理の初期化
        /// </summary>
        public void InitAssaultChain()
        {
            // Clears both chain flags and all three index lists; CheckAssault only adds to
            // assaultChainList, so this must run before each new order is built.
            flgAssaultchain = false;
            flgAssaultchainExec = false;
            assaultChainMember = new List<int>();
            assaultChainList = new List<int>();
            assaultChainStarter = new List<int>();
        }

        /// <summary>
        /// イニシアティブ登録
        /// </summary>
        public BTLInitiative AddInitiative(DivisionData atkDiv, DivisionData atkdefDiv, DivisionData defDiv, ActiveSkillData useSkill, int useSkillLevel, bool flgAdd = true)
        {
            // Builds the entry either way, but appends it to the order only when flgAdd is true.
            var btlInitiative = new BTLInitiative(atkDiv, atkdefDiv, defDiv, useSkill, useSkillLevel);
            if (flgAdd) initiativeData.Add(btlInitiative);

            // Runs even when the entry is not added, so the attacker's unit A command is replaced
            // either way. GetInitiative later reads its speed effects from this command.
            btlInitiative.atk.units[(int)ENUM_UTYPE.A].work.com = new BattleSkillWork.BTLCommand(btlInitiative.atk, btlInitiative.atkdef, btlInitiative.def, btlInitiative.asd, btlInitiative.asdLevel);
            return btlInitiative;
        }

        /// <summary>
        /// イニシアティブ全削除
        /// </summary>
        public void ClearInitiative()
        {
            // Resets the execution position together with the list, and also clears chain state
            // and running active-skill state.
            initiativeData.Clear();
            initiativeExecIndex = 0;
            InitAssaultChain();
            InitRunActiveSkill();
        }

        /// <summary>
        /// 戦闘開始時　イニシアティブリスト作成
        /// </summary>
        public void GetInitiative()
        {
            List<PartyData> execSkillParty = new List<PartyData>() { null, null };  // 行動回数が一致しない可能性がある為
            List<int> iniSpdP = DataSetDef.SetInitialize<int>(initiativeData.Count, 0);
            List<int> iniSpdE = DataSetDef.SetInitialize<int>(initiativeData.Count, 0);
            List<int> iniD1332val = DataSetDef.SetInitialize<int>(2, 0);
            List<int> iniD1402val = DataSetDef.SetInitialize<int>(2, 0);

            for (int i = 0; i < initiativeData.Count; i++)
            {
                // The effect list must have at least 8 values. Slots 0–1 adjust this entry's own
                // speed, 2–3 adjust its target's speed, and 4–7 are summed into side-wide totals.
                List<int> val0701_0702 = initiativeData[i].atk.units[(int)ENUM_UTYPE.A].work.com.GetEffect_A0701A0702();
                iniSpdP[i] += val0701_0702[0];
                iniSpdE[i] += val0701_0702[1];
                
                // Slots 4 and 5 feed the player-side total and slots 6 and 7 the enemy-side total,
                // whichever side this entry belongs to.
                iniD1332val[0] += val0701_0702[4];
                iniD1402val[0] += val0701_0702[5];
                iniD1332val[1] += val0701_0702[6];
                iniD1402val[1] += val0701_0702[7];

                if (val0701_0702[2] > 0 || val0701_0702[3] > 0)
                {
                    // The target's adjustment lands on the entry whose attacker is this entry's
                    // defender. That target therefore needs its own entry in the list.
                    int bidx = initiativeData.FindIndex(a => a.atk == initiativeData[i].def);
                    iniSpdP[bidx] += val0701_0702[2];
                    iniSpdE[bidx] += val0701_0702[3];
                }
            }

            for (int i = 0; i < initiativeData.Count; i++)
            {
                // Final score is the base initiative plus this entry's speed adjustments, plus the
                // total for its side.
                initiativeData[i].val = CalcInitiative(initiativeData[i]);
                initiativeData[i].val += iniSpdP[i] - iniSpdE[i];
                if (initiativeData[i].atk.PLAYER)
                    initiativeData[i].val += iniD1332val[0] - iniD1402val[0];
                else
                    initiativeData[i].val += iniD1332val[1] - iniD1402val[1];

                if (initiativeData[i].atk.PLAYER)
                {
                    // Enemy indexes are offset by PARTYDATA_BATTLEMEMBER, so any index below that
                    // value is a player entry. CheckAssault relies on this split.
                    initiativeData[i].index = initiativeData[i].atk.legion;
                    execSkillParty[(int)ENUM_STYPE.P] = execSkillParty[(int)ENUM_STYPE.P] ?? _user.partys.player;
                }
                else
                {
                    initiativeData[i].index = initiativeData[i].atk.legion + DataSetDef.PARTYDATA_BATTLEMEMBER;
                    // Only the first enemy entry chooses the enemy party. If its partyIndex is out
                    // of range, enemy party 0 is used instead.
                    if (execSkillParty[(int)ENUM_STYPE.E] == null)
                    {
                        if (initiativeData[i].atk.partyIndex < _user.partys.enemy.Count)
                            execSkillParty[(int)ENUM_STYPE.E] = _user.partys.enemy[initiativeData[i].atk.partyIndex];
                        else
                            execSkillParty[(int)ENUM_STYPE.E] = _user.partys.enemy[0];
                    }
                }
            }

            // Sorting must come before CheckAssault, because the chain head is the first
            // qualifying player in score order.
            SortInitiative();
            CheckAssault(_user.partys.player);
            
            CDebug.Logx(CDEnum.DATASET, "CheckReplace()前");
            for (int i = 0; i < initiativeData.Count; i++)
            {
                CDebug.Logx(CDEnum.DATASET, i + "：" + initiativeData[i].atk.unique + "  skills  " + string.Join(", ", initiativeData[i].atk.units[(int)ENUM_UTYPE.A].skills.skills.skill.Select((value, index) => string.Format("[{0}]{1}({2} {3}/{4})", index, value.id, value.name, value.power, value.value)).ToArray()));
            }
            // The attacker and party scratch values are cleared only after replacement has run,
            // since CheckReplace may still need them.
            CheckReplace(execSkillParty);

            for (int i = 0; i < initiativeData.Count; i++)
            {
                initiativeData[i].atk.units[(int)ENUM_UTYPE.A].work.ClearA_2();
            }
            for (int i = 0; i < execSkillParty.Count; i++)
            {
                if (execSkillParty[i] != null)
                    execSkillParty[i].work.ClearA_2();
            }
        }

        /// <summary>
        /// イニシアティブの並び替え
        /// </summary>
        private void SortInitiative()
        {
            // Orders by val, highest first. List.Sort is not stable, so entries with equal scores
            // have no guaranteed order.
            initiativeData.Sort((a, b) => b.val - a.val);
        }

        /// <summary>
        /// アサルトチェイン処理のチェック
        /// </summary>
        /// <param name="pd"></param>
        private void CheckAssault(PartyData pd)
        {
            // 自軍のみのリスト
            List<BTLInitiative> pmember = initiativeData.FindAll(a => a.index < DataSetDef.PARTYDATA_BATTLEMEMBER);
            // Skill classification B marks the chain starters; C or B with type S marks the core
            // chain members; C or B with type J or JB marks further joiners.
            List<BTLInitiative> xmember = pmember.FindAll(a => a.asd.datas.classification == (int)ENUM_SKTYPE.B);
            List<BTLInitiative> cmember = pmember.FindAll(a => (a.asd.datas.classification == (int)ENUM_SKTYPE.C || a.asd.datas.classification == (int)ENUM_SKTYPE.B) && a.asd.datas.type == (int)ENUM_SKTYPE.S);
            List<BTLInitiative> achmember = pmember.FindAll(a => (a.asd.datas.classification == (int)ENUM_SKTYPE.C || a.asd.datas.classification == (int)ENUM_SKTYPE.B) && (a.asd.datas.type == (int)ENUM_SKTYPE.J || a.asd.datas.type == (int)ENUM_SKTYPE.JB));

            CDebug.Logx(CDEnum.DATASET, "イニシアティブリスト      " + string.Join(", ", initiativeData.Select((value, index) => string.Format("[{0}]{1}", index, value.index)).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "プレイヤーリスト          " + string.Join(", ", pmember.Select((value, index) => string.Format("[{0}]{1}", index, value.index)).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "奥義スキル使用者リスト    " + string.Join(", ", xmember.Select((value, index) => string.Format("[{0}]{1}", index, value.index)).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "発動・チェイン対象者      " + string.Join(", ", cmember.Select((value, index) => string.Format("[{0}]{1}", index, value.index)).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "チェイン対象者            " + string.Join(", ", achmember.Select((value, index) => string.Format("[{0}]{1}", index, value.index)).ToArray()));

            // A chain needs at least one B user and at least two core members. When it does not
            // form, the chain lists keep what InitAssaultChain left.
            flgAssaultchain = xmember.Count > 0 && cmember.Count >= 2;
            if (flgAssaultchain)
            {
                // The joiners are appended after the core members, so each of them also counts
                // toward RATE_ASSAULTCHAIN.
                assaultChainMember = cmember.Select(a => a.index).ToList();
                assaultChainMember = assaultChainMember ?? new List<int>();
                assaultChainMember.AddRange(achmember.Select(a => a.index).ToList());
                assaultChainStarter = xmember.Select(a => a.index).ToList();

                CDebug.Logx(CDEnum.DATASET, "最終チェイン対象者        " + string.Join(", ", assaultChainMember.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));

                // アサルトチェイン開始
                // 最初のチェイン対象者を抽出
                int didx = 0;
                // Core members are player entries taken from initiativeData, so this search always
                // finds a head once a chain has formed.
                for (int i = 0; i < initiativeData.Count; i++)
                {
                    if (initiativeData[i].index < DataSetDef.PARTYDATA_BATTLEMEMBER && assaultChainMember.Contains(initiativeData[i].index))
                    {
                        assaultChainList.Add(initiativeData[i].index);
                        didx = i;
                        break;
                    }
                }

                CDebug.Logx(CDEnum.DATASET, "チェイン先頭者    initiativeData[" + didx + "] = " + initiativeData[didx].index);

                // didx now points at the slot right after the last chained entry. Each later
                // member found is sent there through MoveInitiative, and didx then advances by
                // one.
                didx++;
                for (int i = didx; i < initiativeData.Count; i++)
                {
                    CDebug.Logx(CDEnum.DATASET, "現在チェック位置(i) = " + i + "    チェイン移動位置(didx) = " + didx);
                    // For example, indexes [P0, E, P1, E, P2] with all players as members put P0
                    // at the head. P1 is then sent to slot 1, and P2 to the slot after it.
                    if (initiativeData[i].index < DataSetDef.PARTYDATA_BATTLEMEMBER && assaultChainMember.Contains(initiativeData[i].index))
                    {
                        CDebug.Logx(CDEnum.DATASET, "initiativeData[" + i + "] = " + initiativeData[i].index + " はチェイン対象者");
                        assaultChainList.Add(initiativeData[i].index);
                        if (didx < i)
                        {
                            CDebug.Logx(CDEnum.DATASET, i + " から " + didx + " に移動");
                            MoveInitiative(i, didx, 2, true);
                        }
                        didx++;
                        CDebug.Logx(CDEnum.DATASET, "イニシアティブリスト      " + string.Join(", ", initiativeData.Select((value, index) => string.Format("[{0}]{1}", index, value.index)).ToArray()));
                    }
                }
            }

            // Ensures the member list is never null after this check, even when no chain formed.
            assaultChainMember = assaultChainMember ?? new List<int>();
            CDebug.Logx(CDEnum.DATASET, "アサルトチェイン入れ替え後");
            CDebug.Logx(CDEnum.DATASET, "イニシアティブリスト      " + string.Join(", ", initiativeData.Select((value, index) => string.Format("[{0}]{1}", index, value.index)).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "アサルトＣ発動リスト      " + string.Join(", ", assaultChainList.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
        }
    }
}
