/*
 * Keeps party formations and party-wide unit state in the save data. Enemy parties are rebuilt
 * from rows of LDEnemyPartyDataSet. Player divisions are placed, swapped and removed through
 * SetPartyData and RemovePartyData, which keep three things in step: the per-slot index list that
 * _user.partys exposes through GetDivs/SetDivs, each division's legion (its slot), and
 * units[0].release (1 when placed, 2 when taken out). The battle helpers build on that placement.
 * They promote subs from the slots at and after PARTYDATA_BATTLEMEMBER into battle slots, heal or
 * damage HP/MP, compute gauge gains, recover after battle, and keep the E0101/E0102 counters on
 * party and unit work data.
 */
using UnityEngine;
using DataSet;
using System.Linq;
using System;
using System.Collections.Generic;

namespace FunctionDataSets
{
    /// <summary>
    /// partyDataを扱う時に使用する.
    /// </summary>
    public class PartyDataFunction : FunctionDataSetBase
    {
        public PartyDataFunction() : base() { }
        /// <summary>
        /// パーティデータを作成する(敵). 
        /// </summary>
        /// <param name="idx">保存データインデックス</param>
        public void CreatePartyDataEnemy(params int[] idx)
        {
            // All enemy parties, all monster unit data and all enemy divisions are cleared before
            // rebuilding, so repeated calls replace the previous enemy side instead of adding to
            // it.
            UserDataSet.Save.partys.ClearEnemyParty();
            UserDataSet.Save.unitData.monster.Clear();
            UserDataSet.Save.divisions.ClearEnemyDivision();
            for (int i = 0; i < idx.Length; i++)
            {
                // Indexes outside the range from NONINDEX up to the dataset count are skipped
                // without creating a party.
                if (idx[i] >= DataSetDef.NONINDEX && idx[i] < LDEnemyPartyDataSet.Instance.Count)
                {
                    // A new PartyData is appended and made the current enemy party position before
                    // it is filled with the dataset row, that row's index and its unique.
                    UserDataSet.Save.partys.enemy.Add(new PartyData());
                    UserDataSet.Save.partys.SetEnemyPartyPos(UserDataSet.Save.partys.enemy.Count - 1);

                    UserDataSet.Save.partys.enemy[i].EnemyPartyData = LDEnemyPartyDataSet.Instance[idx[i]];
                    UserDataSet.Save.partys.enemy[i].index = idx[i];
                    UserDataSet.Save.partys.enemy[i].unique = LDEnemyPartyDataSet.Instance[idx[i]].unique;

                    // Unit data for the row is built by the unit data functions, with the loop
                    // position passed as the party position.
                    this._funcDS.unitDataF.CreateUnitData(LDEnemyPartyDataSet.Instance[idx[i]], i, -1, -1, 1);
                }
            }
        }

        /// <summary>
        /// パーティデータをセットする.
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="pos">編成位置</param>
        /// <param name="pos2">編成位置</param>
        public void SetPartyData(PartyData pd, int pos, int pos2)
        {
            // Both positions must lie above NONINDEX and inside pd.division. The division found at
            // pos2 is moved to pos, and pos2 is passed along so the swap still knows its source
            // slot when that division is null.
            if (pos > DataSetDef.NONINDEX && pos < pd.division.Count && pos2 > DataSetDef.NONINDEX && pos2 < pd.division.Count)
            {
                SetPartyData(pd, pos, pd.division[pos2], pos2);
            }
        }
        /// <summary>
        /// パーティデータ(ユニットID)をセットする. 
        /// </summary>
        /// <param name="idlst">保存データインデックス(文字列)</param>
        public void SetPartyDataIdList(List<string> idlst)
        {
            // Every player slot holding a division is unlinked first, so the list below is applied
            // to an empty formation.
            for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (UserDataSet.Save.partys.player.division[i] != null)
                    RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.partys.player.division[i]);
            }
            // Each id is placed at its own list position, up to PARTYDATA_DIVISION entries. Empty
            // ids, and ids FindDivision does not resolve, leave that slot empty.
            for (int i = 0; i < idlst.Count && i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (!idlst[i].IsEmpty())
                {
                    DivisionData dd = UserDataSet.Save.divisions.FindDivision(idlst[i], 0);
                    if (dd != null)
                    {
                        SetPartyData(i, dd);
                    }
                }
            }
        }
        /// <summary>
        /// パーティデータをセットする.
        /// </summary>
        /// <param name="pos">編成位置</param>
        /// <param name="pos2">編成位置</param>
        public void SetPartyData(int pos, int pos2)
        {
            // Shorthand for the player party, moving the division at slot pos2 into slot pos.
            SetPartyData(UserDataSet.Save.partys.player, pos, pos2);
        }
        /// <summary>
        /// パーティデータをセットする.
        /// </summary>
        /// <param name="pos">編成位置</param>
        /// <param name="ddidx">部隊データインデックス</param>
        public void SetPartyDataIndex(int pos, int ddidx, int pos2 = -1)
        {
            // ddidx must be a valid index into the player division list; it is not range checked
            // here, and the result is placed at pos.
            SetPartyData(pos, UserDataSet.Save.divisions.player[ddidx], pos2);
        }
        /// <summary>
        /// パーティデータをセットする.
        /// </summary>
        /// <param name="pos">編成位置</param>
        /// <param name="dd">部隊データ</param>
        public void SetPartyData(int pos, DivisionData dd, int pos2 = -1)
        {
            SetPartyData(UserDataSet.Save.partys.player, pos, dd, pos2);
        }
        /// <summary>
        /// パーティデータをセットする.
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="pos">編成位置</param>
        /// <param name="dd">部隊データ</param>
        public void SetPartyData(PartyData pd, int pos, DivisionData dd, int pos2 = -1)
        {
            // pdei selects which slot list GetDivs/SetDivs work on: 0 for a party without
            // EnemyPartyData, 1 for an enemy party.
            int pdei = pd.EnemyPartyData == null ? 0 : 1;
            // divs holds, for each formation slot, the index of the division placed there, or
            // NONINDEX when the slot is empty.
            List<int> divs = this._user.partys.GetDivs(pdei);

            // ddidx is the incoming division's own index, or NONINDEX when dd is null or carries
            // no index (which makes the call an emptying of pos).
            int ddidx = dd != null && dd.index > DataSetDef.NONINDEX ? dd.index : DataSetDef.NONINDEX;
            // spos is the source slot. It is where ddidx already sits in divs (FindIndex yields -1
            // when the division is not placed), or pos2 when there is no incoming index.
            int spos = ddidx > DataSetDef.NONINDEX ? divs.FindIndex(a => a == ddidx) : pos2;  //追加した部隊を探す
            // didx is the current occupant of the target slot; pos must be a valid slot because
            // divs is indexed without a check.
            int didx = divs[pos];
            //隊長判定に使用. NONINDEX:隊長解除 0 > :Before 1:pos 2:After
            int lstate = dd?.legion == DataSetDef.NONINDEX && pd.leader == DataSetDef.NONINDEX ? 1 :
                            dd?.legion > DataSetDef.NONINDEX && dd.legion == pd.leader ? 1 :
                            didx > DataSetDef.NONINDEX && pos == pd.leader ? 2 : 0;

            // The leader state above gives 1 when neither dd nor the party has a legion/leader, or
            // when dd is the leader (its legion equals the leader slot), so the leader follows dd
            // to pos. It gives 2 when pos is occupied and is the leader slot, so the leader
            // follows the displaced occupant to spos. Any other case gives 0, which leaves the
            // leader as is.
            CDebug.Logx(CDEnum.DATASET, "SetPartyData()    spos = " + spos + "    pos = " + pos + "    divs[" + pos + "] = " + divs[pos]);
            // Occupied target: the occupant is moved out to spos first, then the incoming division
            // is written to pos, making the operation a swap.
            if (didx > DataSetDef.NONINDEX) //編成位置にユニットがいる
            {
                CDebug.Logx(CDEnum.DATASET, "didx > DataSetDef.NONINDEX");
                // When the incoming division was not placed and no pos2 was given, the displaced
                // occupant goes to the first empty slot. Example: divs = [3, 5, NONINDEX], pos =
                // 0, dd.index = 7 unplaced gives spos = 2, so 3 moves to slot 2 and 7 takes slot
                // 0.
                if (spos == -1)
                {
                    spos = divs.FindIndex(a => a == DataSetDef.NONINDEX);
                    CDebug.Logx(CDEnum.DATASET, "sposが-1なので新しい空き領域    spos = " + spos);
                }
                if (spos > -1)
                {
                    CDebug.Logx(CDEnum.DATASET, "spos(" + spos + ")にdidx(" + didx + ")をセット");
                    // The occupant's index is written into spos, and whatever division pd.division
                    // now shows there is re-marked with legion spos and release 1.
                    this._user.partys.SetDivs(pdei, spos, didx);
                    CDebug.Logx(CDEnum.DATASET, "divs[" + spos + "] = " + divs[spos]);
                    if (pd.division[spos] != null)
                    {
                        pd.division[spos].legion = spos;
                        pd.division[spos].units[0].release = 1;
                    }
                }
                else
                {
                    // No free slot exists, so the occupant at pos is taken out of the formation
                    // (legion NONINDEX, release 2). Setting lstate to NONINDEX ends the leader
                    // check with the leader cleared.
                    CDebug.Logx(CDEnum.DATASET, "空きがないのでセットできない");
                    if (pd.division[pos] != null)
                    {
                        pd.division[pos].legion = DataSetDef.NONINDEX;
                        pd.division[pos].units[0].release = 2;
                        lstate = DataSetDef.NONINDEX;   //隊長判定終了
                    }
                }
                // pos receives the incoming index. With a null dd this is NONINDEX, which simply
                // empties the slot.
                this._user.partys.SetDivs(pdei, pos, ddidx);
                // The placed division records pos as its legion and is marked release 1, matching
                // what RemovePartyData later relies on.
                if (ddidx > DataSetDef.NONINDEX)
                {
                    dd.legion = pos;
                    pd.division[pos].units[0].release = 1;
                }

                CDebug.Logx(CDEnum.DATASET, "新規dd(" + ddidx + ")をpos(" + pos + ")にセットしました    divs[" + pos + "] = " + divs[pos]);
            }
            else //編成位置にユニットがいない
            {
                CDebug.Logx(CDEnum.DATASET, "移動先にユニットがいない　　didx == DataSetDef.NONINDEX");
                // Empty target with a division given: the division is written to pos and its
                // former slot spos is emptied afterwards, so it is moved rather than duplicated.
                if (dd != null)//入替
                {
                    this._user.partys.SetDivs(pdei, pos, dd.index);
                    if (pd.division[pos] != null)
                    {
                        pd.division[pos].legion = pos;
                        pd.division[pos].units[0].release = 1;
                    }
                    CDebug.Logx(CDEnum.DATASET, pd.division[pos] != null ? ("pd.division[" + pos + "].legion = " + pd.division[pos].legion) : "pd.division[pos] == null");
                    this._user.partys.SetDivs(pdei, spos, DataSetDef.NONINDEX);
                }
                else
                {
                    CDebug.Logx(CDEnum.DATASET, "移動元も先もユニットがいないので入替しない");
                }
            }
            // Case 1 puts the leader at the new slot pos, case 2 at spos where the displaced
            // leader went, and -1 clears the leader; 0 leaves it unchanged.
            switch (lstate)
            {
                case 1: pd.SetLeader(pos); break;
                case 2: pd.SetLeader(spos); break;
                case -1: pd.SetLeader(DataSetDef.NONINDEX); break;
            }

            // Debug dump of the resulting formation, one line per slot with the division's unique
            // or null.
            CDebug.Logx(CDEnum.DATASET, "パーティ隊列");
            for (int i = 0; i < pd.division.Count; i++)
            {
                if (pd.division[i] != null)
                    CDebug.Logx(CDEnum.DATASET, "[" + i + "](" + pd.division[i].unique + ")");
                else
                    CDebug.Logx(CDEnum.DATASET, "[" + i + "]null");
            }
        }
        /// <summary>
        /// パーティデータを外す
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="dd">部隊データ</param>
        public void RemovePartyData(PartyData pd, DivisionData dd)
        {
            // The slot to clear is taken from dd.legion, so a division's legion must match the
            // slot it occupies; a null dd does nothing.
            if (dd != null)
            {
                RemovePartyData(pd, dd.legion);
            }
        }
        /// <summary>
        /// パーティデータを外す
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="idx">部隊データインデックス</param>
        public void RemovePartyData(PartyData pd, int idx)
        {
            // Out-of-range or empty slots are ignored. Otherwise the division is marked release 2,
            // its legion is reset, and the matching entry in the player or enemy slot list is set
            // to NONINDEX.
            if(idx > DataSetDef.NONINDEX && idx < pd.division.Count && pd.division[idx] != null)
            {
                pd.division[idx].units[0].release = 2;
                pd.division[idx].legion = DataSetDef.NONINDEX;
                int pdei = pd.EnemyPartyData == null ? 0 : 1;
                this._user.partys.SetDivs(pdei, idx, DataSetDef.NONINDEX);
            }
        }
        /// <summary>
        /// Clears the player's slot list whatever pd is passed, and unlike RemovePartyData it does
        /// not touch any division's legion or release.
        /// </summary>
        public void RemovePartyDataAll(PartyData pd)
        {
            _user.partys.ClearPlayerDivs();
        }
        /// <summary>
        /// パーティデータにメインメンバーがいるか
        /// </summary>
        public bool CheckMainMember()
        {
            // True when at least one battle slot, from MIN_PARTYDATA_DIVSSET up to
            // PARTYDATA_BATTLEMEMBER, holds a division whose lead unit is not release 2.
            bool rtn = false;

            for (int i = DataSetDef.MIN_PARTYDATA_DIVSSET; i < DataSetDef.PARTYDATA_BATTLEMEMBER; i++)
            {
                if (_user.partys.player.division[i] != null && _user.partys.player.division[i].units[0].release != 2)
                {
                    rtn = true;
                }
            }

            return rtn;
        }
        /// <summary>
        /// サブメンバーと入替え
        /// HP1でメインメンバーがいなくなったら入替えるのに使用するかと
        /// </summary>
        public void ReplaceMainSubMemberCheck()
        {
            // Runs only when no battle slot has an active member. Battle slots are filled in order
            // from MIN_PARTYDATA_DIVSSET, first with living subs and then with any remaining subs.
            int pos = DataSetDef.MIN_PARTYDATA_DIVSSET;

            if (!CheckMainMember())
            {
                while (pos < DataSetDef.PARTYDATA_BATTLEMEMBER)
                {
                    int subpos = GetSubMemberAlive();
                    if (subpos == DataSetDef.NONINDEX)
                        break;

                    // Each SetPartyData swaps the sub into pos and sends pos's occupant to the
                    // sub's old slot, so later sub searches can return that swapped-out division
                    // again.
                    SetPartyData(pos, subpos);
                    pos++;
                }

                while (pos < DataSetDef.PARTYDATA_BATTLEMEMBER)
                {
                    int subpos = GetSubMember();
                    if (subpos == DataSetDef.NONINDEX)
                        break;

                    SetPartyData(pos, subpos);
                    pos++;
                }

                // When the leader slot is not inside the battle range after the swaps, slot 0
                // becomes leader.
                if (!GSECheckLeaderFront())
                {
                    GSESetLeader(0);
                }
            }
        }
        /// <summary>
        /// サブメンバーと入替え
        /// </summary>
        /// <param name="CheckHP">HPの高いメンバーから補充する</param>
        /// <remarks>補充できなかったらできるまでチェック</remarks>
        public void ReplaceMainSubMember(bool CheckHP = false)
        {
            // Dead battle positions are collected once before any swap; each is then refilled by
            // ReplaceMainSubMember1, and positions with no available sub stay as they are.
            List<int> deathpos = GetDeathMainMember();
            foreach (int pos in deathpos)
            {
                ReplaceMainSubMember1(pos, CheckHP);
            }
        }
        /// <summary>
        /// サブメンバーと入替え
        /// </summary>
        /// <param name="pos">IN(rec)OUT(on) 位置</param>
        /// <param name="CheckHP">HPの高いメンバーから補充する</param>
        public void ReplaceMainSubMember1(int pos, bool CheckHP = false)
        {
            // pos must lie above NONINDEX and below PARTYDATA_BATTLEMEMBER. With CheckHP the sub
            // with the highest current HP is chosen, otherwise the first living one.
            if (pos > DataSetDef.NONINDEX && pos < DataSetDef.PARTYDATA_BATTLEMEMBER)
            {
                int subpos = CheckHP ? GetSubMemberHP() : GetSubMemberAlive();
                if (subpos > DataSetDef.NONINDEX)
                {
                    SetPartyData(pos, subpos);
                }
            }
        }
        /// <summary>
        /// 戦闘メンバーで死亡しているユニットを取得
        /// </summary>
        public List<int> GetDeathMainMember()
        {
            // Returns battle slot positions in ascending order whose division is non-null and has
            // DEATH set; the list is empty when none are dead.
            List<int> rtn = new List<int>();

            for (int i = DataSetDef.MIN_PARTYDATA_DIVSSET; i < DataSetDef.PARTYDATA_BATTLEMEMBER; i++)
            {
                if (_user.partys.player.division[i] != null && _user.partys.player.division[i].DEATH)
                {
                    rtn.Add(i);
                }
            }

            return rtn;
        }
        /// <summary>
        /// 非戦闘メンバーで生存しているユニットを取得(最初に見つけたもの)
        /// </summary>
        public int GetSubMemberAlive()
        {
            // Scans the sub range from PARTYDATA_BATTLEMEMBER up to PARTYDATA_DIVISION and returns
            // the first non-null, non-dead slot, or NONINDEX.
            int rtn = DataSetDef.NONINDEX;

            for (int i = DataSetDef.PARTYDATA_BATTLEMEMBER; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (_user.partys.player.division[i] != null && !_user.partys.player.division[i].DEATH)
                {
                    rtn = i;
                    break;
                }
            }

            return rtn;
        }
        /// <summary>
        /// 非戦闘メンバーで生存しているユニットを取得(HPの高いもの)
        /// </summary>
        public int GetSubMemberHP()
        {
            // Keeps the slot whose hp.now is strictly greater than the best so far, starting from
            // 0. Subs at 0 HP are never chosen, and ties keep the earlier slot. Example: HP 30,
            // 50, 50 picks the first 50.
            int rtn = DataSetDef.NONINDEX;
            int hp = 0;

            for (int i = DataSetDef.PARTYDATA_BATTLEMEMBER; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (_user.partys.player.division[i] != null && !_user.partys.player.division[i].DEATH)
                {
                    if (_user.partys.player.division[i].hp.now > hp)
                    {
                        rtn = i;
                        hp = _user.partys.player.division[i].hp.now;
                    }
                }
            }

            return rtn;
        }
        /// <summary>
        /// 非戦闘メンバーで生きていようが死んでいようが見つけたもの
        /// </summary>
        public int GetSubMember()
        {
            // First non-null sub slot regardless of DEATH, or NONINDEX when the sub range is
            // empty.
            int rtn = DataSetDef.NONINDEX;

            for (int i = DataSetDef.PARTYDATA_BATTLEMEMBER; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (_user.partys.player.division[i] != null)
                {
                    rtn = i;
                    break;
                }
            }

            return rtn;
        }
        /// <summary>
        /// モンスター追加の編成位置を取得(一体しかミスりんで)
        /// </summary>
        /// <returns></returns>
        public int GetAddPosMonster(PartyData pd, int sttLeg = 0, int endLeg = 8)
        {
            // Works only for enemy parties; a player party gets NONINDEX. The first empty slot in
            // the range wins, and a dead one is used only when none is empty. The chosen slot is
            // then cleared through RemovePartyData, which does nothing when the slot is null.
            int rtn = DataSetDef.NONINDEX;

            if(pd.EnemyPartyData != null)
            {
                rtn = GetEmptyDivs(pd, sttLeg, endLeg);
                if(rtn == DataSetDef.NONINDEX)
                {
                    rtn = GetDeathDivs(pd, sttLeg, endLeg);
                }
                if(rtn != DataSetDef.NONINDEX)
                {
                    RemovePartyData(pd, rtn);
                }
            }

            return rtn;
        }
        /// <summary>
        /// パーティデータの編成数から空き場所を取得する
        /// </summary>
        public int GetEmptyDivs(PartyData pd, int sttLeg = 0, int endLeg = 8)
        {
            // endLeg is inclusive, so the defaults scan 9 slots (0 to 8), and pd.division must
            // hold at least endLeg + 1 entries.
            int rtn = DataSetDef.NONINDEX;

            for (int i = sttLeg; i <= endLeg; i++)
            {
                if (pd.division[i] == null)
                {
                    rtn = i;
                    break;
                }
            }

            return rtn;
        }
        /// <summary>
        /// パーティデータの編成数から、死亡したユニットかけている場所を取得する
        /// </summary>
        public int GetDeathDivs(PartyData pd, int sttLeg = 0, int endLeg = 8)
        {
            // DEATH is read without a null check, so every slot in the range must hold a division;
            // GetAddPosMonster calls this only after GetEmptyDivs found no empty slot there.
            int rtn = DataSetDef.NONINDEX;

            for (int i = sttLeg; i <= endLeg; i++)
            {
                if (pd.division[i].DEATH)
                {
                    rtn = i;
                    break;
                }
            }

            return rtn;
        }
        /// <summary>
        /// 体力回復
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="per">回復させる割合</param>
        /// <param name="enemyFlg">ユニット数</param>
        public void HealHP(DivisionData dd, DOUBLE per)
        {
            // Null divisions are skipped; per is handed to hp.Heal as a ratio, while the int
            // overloads below pass an absolute amount.
            if (dd != null)
            {
                dd.hp.Heal(per);
            }
        }
        public void HealHP(PartyData pd, DOUBLE per, bool enemyFlg)
        {
            // With enemyFlg only the first ENEMYPARTYDATASET_MEMBER slots are healed, and
            // pd.division must be at least that long; otherwise every slot is. Null slots are
            // skipped by the single-division overload.
            int num = enemyFlg ? DataSetDef.ENEMYPARTYDATASET_MEMBER : pd.division.Count;
            for (int i = 0; i < num; i++)
            {
                HealHP(pd.division[i], per);
            }
        }
        public void HealHP(DivisionData dd, int add)
        {
            if (dd != null)
            {
                dd.hp.Heal(add);
            }
        }
        public void HealHP(PartyData pd, int add, bool enemyFlg)
        {
            // Same slot count rule as the ratio version, healing each division by the flat amount
            // add.
            int num = enemyFlg ? DataSetDef.ENEMYPARTYDATASET_MEMBER : pd.division.Count;
            for (int i = 0; i < num; i++)
            {
                HealHP(pd.division[i], add);
            }
        }
        /// <summary>
        /// 魔力回復
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="per">回復させる割合</param>
        /// <param name="enemyFlg">ユニット数</param>
        public void HealMP(DivisionData dd, DOUBLE per)
        {
            // Null divisions are skipped; per is handed to mp.Heal as a ratio.
            if (dd != null)
            {
                dd.mp.Heal(per);
            }
        }
        public void HealMP(PartyData pd, DOUBLE per, bool enemyFlg)
        {
            // enemyFlg limits healing to the first ENEMYPARTYDATASET_MEMBER slots; otherwise the
            // whole division list is used.
            int num = enemyFlg ? DataSetDef.ENEMYPARTYDATASET_MEMBER : pd.division.Count;
            for (int i = 0; i < num; i++)
            {
                HealMP(pd.division[i], per);
            }
        }
        public void HealMP(DivisionData dd, int add)
        {
            if (dd != null)
            {
                dd.mp.Heal(add);
            }
        }
        public void HealMP(PartyData pd, int add, bool enemyFlg)
        {
            // Same slot count rule, healing MP by the flat amount add.
            int num = enemyFlg ? DataSetDef.ENEMYPARTYDATASET_MEMBER : pd.division.Count;
            for (int i = 0; i < num; i++)
            {
                HealMP(pd.division[i], add);
            }
        }
        /// <summary>
        /// 体力減らす
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="divIndex">ユニット位置</param>
        /// <param name="dam">ダメージ</param>
        public List<int> SubHP(DivisionData dd, int dam, bool flgHP1 = false)
        {
            // Returns null for a null division, so callers must handle null as well as the list
            // produced by hp.Damage; flgHP1 is passed straight through.
            if (dd == null)
                return null;

            return dd.hp.Damage(dam, flgHP1);
        }
        public List<int> SubHP(PartyData pd, int divIndex, int dam, bool flgHP1 = false)
        {
            // Returns null when divIndex is not above NONINDEX or is past the end of pd.division;
            // an empty slot also yields null through the overload above.
            if (divIndex <= DataSetDef.NONINDEX || divIndex >= pd.division.Count)
                return null;

            return SubHP(pd.division[divIndex], dam, flgHP1);
        }
        /// <summary>
        /// ユニットの経験値取得
        /// </summary>
        /// <param name="ud">ユニットデータ</param>
        /// <param name="val">増やす数値</param>
        /// <returns>経験値</returns>
        public int AddExp(UnitData ud, int val)
        {
            // Returns -1 for a null unit; otherwise the compound assignment adds val and returns
            // the new exp total.
            if (ud == null)
                return -1;

            return ud.levelData.exp += val; 
        }
        /// <summary>
        /// 経験値からレベルを取得
        /// </summary>
        /// <param name="ud">ユニットデータ</param>
        /// <returns>レベル</returns>
        public int GetLevel(UnitData ud, int ex)
        {
            // ud is used only for the null check; the level comes from the status calculator using
            // ex alone.
            if (ud == null)
                return -1;

            return FunctionDataSet.Instance.calcStatusF.GetLevel(ex);
        }
        /// <summary>
        /// レベルデータを初期化
        /// </summary>
        /// <param name="ud">ユニットデータ</param>
        public void InitLevelData(UnitData ud)
        {
            // Both branches reset to level 1 with 0 exp. Trial builds set the third value to
            // TRIAL_MAX_LEVELDATA_GROWTH, where other builds use 0.
            if (DataSetDef.Trial == 1)
            {
                if (ud != null)
                    ud.levelData.Set(1, 0, DataSetDef.TRIAL_MAX_LEVELDATA_GROWTH, 0);
            }
            else
            {
                if (ud != null)
                    ud.levelData.Set(1, 0, 0, 0);
            }
        }
        /// <summary>
        /// 部隊を初期化
        /// </summary>
        /// <param name="dd">部隊データ</param>
        public void InitBattle(DivisionData dd)
        {
        }
        /// <summary>
        /// 戦闘開始
        /// </summary>
        /// <param name="dd">部隊データ</param>
        public void StartBattle(DivisionData dd)
        {
        }
        /// <summary>
        /// 戦闘終了
        /// </summary>
        /// <param name="dd">部隊データ</param>
        public void EndBattle(DivisionData dd)
        {
        }
        /// <summary>
        /// レベル中最大を出す
        /// </summary>
        public int GetLevelMax(PartyData pd, bool deathFlg = false)
        {
            // Scans the first ENEMYPARTYDATASET_MEMBER slots using each lead unit's LEVEL. Null
            // slots are skipped, and dead ones are skipped when deathFlg is set; 0 comes back when
            // nothing is counted.
            int rtn = 0;
            for (int i = 0; i < DataSetDef.ENEMYPARTYDATASET_MEMBER; i++)
            {
                rtn = pd.division[i] == null ? rtn :
                        deathFlg && pd.division[i].DEATH ? rtn :
                        pd.division[i].units[0].LEVEL > rtn ? pd.division[i].units[0].LEVEL : rtn;
            }
            return rtn;
        }
        /// <summary>
        /// レベル中最小を出す
        /// </summary>
        public int GetLevelMin(PartyData pd, bool deathFlg = false)
        {
            // Starts at int.MaxValue, which is returned unchanged when no slot is counted, so
            // callers must treat that value as "no members".
            int rtn = int.MaxValue;
            for (int i = 0; i < DataSetDef.ENEMYPARTYDATASET_MEMBER; i++)
            {
                rtn = pd.division[i] == null ? rtn :
                        deathFlg && pd.division[i].DEATH ? rtn :
                        pd.division[i].units[0].LEVEL < rtn ? pd.division[i].units[0].LEVEL : rtn;
            }
            return rtn;
        }
        /// <summary>
        /// レベル中平均を出す
        /// </summary>
        public int GetLevelAverage(PartyData pd, bool deathFlg = false)
        {
            // Skipped slots are marked with -1 and left out. The average is truncated by the int
            // cast, and 0 is returned when no level was collected. Example: levels 3, 4, 4 give
            // 3.67, which becomes 3.
            int level = 0;
            List<int> levels = new List<int>();
            for (int i = 0; i < DataSetDef.ENEMYPARTYDATASET_MEMBER; i++)
            {
                level = pd.division[i] == null ? -1 :
                deathFlg && pd.division[i].DEATH ? -1 : pd.division[i].units[0].LEVEL;
                if (level > -1) levels.Add(level);
            }
            return levels.Count > 0 ? (int)levels.Average() : 0;
        }
        /// <summary>
        /// ランキング(attack)に記録する
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="pos">部隊位置</param>
        /// <param name="damage">与えたダメージ</param>
        public void IncRankingAttack(PartyData pd, int pos, int damage)
        {
            IncRankingAttack(pd.division[pos], damage);
        }
        public void IncRankingAttack(DivisionData dd, int damage)
        {
        }
        /// <summary>
        /// ランキング(repair)に記録する
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="pos">部隊位置</param>
        /// <param name="heal">回復した数値</param>
        public void IncRankingRepair(PartyData pd, int pos, int heal)
        {
            IncRankingRepair(pd.division[pos], heal);
        }
        public void IncRankingRepair(DivisionData dd, int heal)
        {
        }
        /// <summary>
        /// ランキング(killKnights)に記録する
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="pos">部隊位置</param>
        public void IncRankingKill(PartyData pd, int pos)
        {
            IncRankingKill(pd.division[pos]);
        }
        public void IncRankingKill(DivisionData dd)
        {
        }
        /// <summary>
        /// ランキング(deadKnight)に記録する
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="pos">部隊位置</param>
        public void IncRankingDead(PartyData pd, int pos)
        {
            IncRankingDead(pd.division[pos]);
        }
        public void IncRankingDead(DivisionData dd)
        {
        }
        /// <summary>
        /// ランキング(Resuscitation)に記録する
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        /// <param name="pos">部隊位置</param>
        public void IncRankingResuscitation(PartyData pd, int pos)
        {
            IncRankingResuscitation(pd.division[pos]);
        }
        public void IncRankingResuscitation(DivisionData dd)
        {
        }
        /// <summary>
        /// 部隊が対象のスキルを持っているか
        /// </summary>
        /// <param name="dd">部隊データ</param>
        /// <param name="skillId">スキルid</param>
        /// <returns>持っているか</returns>
        public bool CheckSkillId(DivisionData dd, params string[] skillId)
        {
            // dd must be non-null. Only occupied unit slots are checked, rtn takes each checked
            // result, and the loop stops at the first match; false comes back when no unit
            // matches.
            bool rtn = false;

            for (int i = 0; i < dd.units.Count; i++)
            {
                if (dd.CheckUnits(i))
                {
                    if(rtn = dd.units[i].skills.skills.CheckSkillId(skillId))
                    {
                        break;
                    }
                }
            }

            return rtn;
        }
        /// <summary>
        /// ｽｷﾙﾘﾁｬｰｼﾞ計算とﾊﾟーﾃｨにあるターン経過分を減らす処理
        /// </summary>
        /// <param name="pd">パーティデータ</param>
        public void ActiveSkillTurnEnd(params PartyData[] pd)
        {
            // The recast run state is set before the recast counts of the given parties are
            // reduced.
            this._funcDS.battleCalcF.SetRunActiveSkillRecast();
            this._funcDS.battleCalcF.SubActiveSkillRecast(pd);
        }
        /// <summary>
        /// ゲージ上昇量を計算する
        /// </summary>
        /// <param name="pdatk">自軍ﾊﾟｰﾃｨ情報</param>
        /// <param name="atk">攻撃側ﾕﾆｯﾄ情報</param>
        /// <param name="asd">攻撃側使用ｽｷﾙ情報</param>
        /// <param name="hits">技の連撃数</param>
        /// <param name="hitMembers">実際に人を攻撃したﾒﾝﾊﾞｰ数</param>
        /// <returns>敵一人当たりのゲージ上昇量[0]自、[1]敵、[2]身代わり</returns>
        public List<int> CalcAddGauge(PartyData pdatk, DivisionData atk, ActiveSkillData asd, int hits, int hitMembers)
        {
            // The formula is gauge = truncate(3 × ((1 + 0.2 × hits) × √tec ÷ cate + two rolls of
            // 0–9 + item bonus)). cate is 1 for physical skills and 2 otherwise; the item bonus
            // applies to attack skills only. The result is zeroed for skill types other than
            // attack or 異常. Example: tec 16, hits 2, non-physical 異常, rolls 3 and 5 gives (1.4 × 4
            // ÷ 2 + 8) × 3 = 32.4, so 32.
            CDebug.Logx(CDEnum.DATASET, "CalcAddGauge()  " + pdatk.unique + "：" + atk.unique + "  asd = " + asd.datas.id + "(" + asd.datas.name + ")  hits = " + hits);
            // Three slots: [0] own gauge gain, [1] enemy gain, [2] substitute gain, all starting
            // at 0.
            List<int> ret = DataSetDef.SetInitialize(3, 0);
            DOUBLE val1 = (DOUBLE)atk.status.tec;
            CDebug.Logx(CDEnum.DATASET, "val1 = atk.status.tec(" + atk.status.tec + ")  = " + val1);
            DOUBLE val2 = (DOUBLE)0.2;
            CDebug.Logx(CDEnum.DATASET, "val2 = (DOUBLE)0.2  = " + val2);
            val2 *= hits;
            CDebug.Logx(CDEnum.DATASET, "val2 *= hits(" + hits + ")  = " + val2);
            val2 += (DOUBLE)1.0f;
            CDebug.Logx(CDEnum.DATASET, "val2 += (DOUBLE)1  = " + val2);
            val2 *= val1.Sqrt;
            CDebug.Logx(CDEnum.DATASET, "val2 *= val1.Sqrt(" + val1.Sqrt + ")  = " + val2);
            //物理攻撃は値が大きくなりすぎないように調整する
            int cate = asd.datas.category == (int)DataSetDef.ENUM_ACTIVESKILLDATASET_CATEGORY.物理 ? 1 : 2;
            CDebug.Logx(CDEnum.DATASET, "cate = asd.datas.category(" + asd.datas.category + ") == (int)DataSetDef.ENUM_ACTIVESKILLDATASET_CATEGORY.物理 ? 1 : 2  = " + cate);
            val2 /= cate;
            CDebug.Logx(CDEnum.DATASET, "val2 /= cate(" + cate + ")  = " + val2);
            //最もメインとなる値
            int rnd = UnityEngine.Random.Range(0, 10);
            CDebug.Logx(CDEnum.DATASET, "rnd = UnityEngine.Random.Range(0, 10)  = " + rnd);
            val2 += rnd;
            CDebug.Logx(CDEnum.DATASET, "val2 += rnd(" + rnd + ")  = " + val2);
            rnd = UnityEngine.Random.Range(0, 10);
            CDebug.Logx(CDEnum.DATASET, "rnd = UnityEngine.Random.Range(0, 10)  = " + rnd);
            val2 += rnd;
            CDebug.Logx(CDEnum.DATASET, "val2 += rnd(" + rnd + ")  = " + val2);
            val2 += asd.datas.type == (int)DataSetDef.ENUM_ACTIVESKILLDATASET_TYPE.攻撃 ? this._user.itemData.GetItemValueGauge() : 0;
            CDebug.Logx(CDEnum.DATASET, "val2 += asd.datas.type == (int)DataSetDef.ENUM_ACTIVESKILLDATASET_TYPE.攻撃 ? _user.itemData.GetItemValueGauge()(" + this._user.itemData.GetItemValueGauge() + ") : 0  = " + val2);
            val2 = asd.datas.type == (int)DataSetDef.ENUM_ACTIVESKILLDATASET_TYPE.攻撃 || asd.datas.type == (int)DataSetDef.ENUM_ACTIVESKILLDATASET_TYPE.異常 ? val2 : 0;
            CDebug.Logx(CDEnum.DATASET, "val2 = asd.datas.type == (int)DataSetDef.ENUM_ACTIVESKILLDATASET_TYPE.攻撃 || asd.datas.type == (int)DataSetDef.ENUM_ACTIVESKILLDATASET_TYPE.異常 ? val2(" + val2 + ") : 0  = " + val2);
            val2 *= 3;
            DOUBLE ene = (DOUBLE)0.0f;

            // The DOUBLE value is converted to double and then to int, which truncates toward
            // zero; [2] stays 0, and [1] is 2 per hit member plus 2, e.g. 2 members gives 6.
            ret[0] = (int)(double)val2;
            ret[2] = (int)(double)ene;
            ret[1] = (hitMembers + 1) * 2;   //戦闘に参加した敵のキャラ毎に２上乗せ

            return ret;
        }
        /// <summary>
        /// パーティを回復する(HPとMPを全回復した状態)
        /// </summary>
        public void FullHPMP(bool flgHP, bool flgMP)
        {
            // Every player slot holding a division with a real index is filled to full HP and/or
            // MP, depending on the two flags.
            for (int i = 0; i < this._user.partys.player.division.Count; i++)
            {
                if (this._user.partys.player.division[i] != null && this._user.partys.player.division[i].index != DataSetDef.NONINDEX)
                {
                    if (flgHP)
                    {
                        this._user.partys.player.division[i].hp.Full();
                    }
                    if (flgMP)
                    {
                        this._user.partys.player.division[i].mp.Full();
                    }
                }
            }
        }
        public void FullHPMP_BattleEnd()
        {
            // Covers battle slots only. Dead members go through hp.SetNow1 and get no MP. Living
            // members get full HP and guild[2] × 4 + 2 MP, e.g. guild[2] = 3 gives 14 MP.
            int n = DataSetDef.PARTYDATA_BATTLEMEMBER;

            for (int i = 0; i < n; i++)
            {
                if (this._user.partys.player.division[i] != null && this._user.partys.player.division[i].index != DataSetDef.NONINDEX)
                {
                    if (this._user.partys.player.division[i].DEATH)
                    {
                        this._user.partys.player.division[i].hp.SetNow1();
                    }
                    else
                    {
                        this._user.partys.player.division[i].hp.Full();
                        int mp = (int)(double)((DOUBLE)_user.gameData.guild[2] * 4 + 2);
                        this._user.partys.player.division[i].mp.Heal(mp);
                    }
                }
            }
        }
        public void NormalHPMP_BattleEnd()
        {
            // Covers battle slots only, and dead members get nothing. Living members get guild[2]
            // × 8 + 4 HP and guild[2] × 4 + 2 MP, e.g. guild[2] = 3 gives 28 HP and 14 MP.
            int n = DataSetDef.PARTYDATA_BATTLEMEMBER;

            for (int i = 0; i < n; i++)
            {
                if (this._user.partys.player.division[i] != null && this._user.partys.player.division[i].index != DataSetDef.NONINDEX)
                {
                    if (!this._user.partys.player.division[i].DEATH)
                    {
                        int hp = (int)(double)((DOUBLE)_user.gameData.guild[2] * 8 + 4);

                        this._user.partys.player.division[i].hp.Heal(hp);

                        int mp = (int)(double)((DOUBLE)_user.gameData.guild[2] * 4 + 2);

                        this._user.partys.player.division[i].mp.Heal(mp);
                    }
                }
            }
        }
        /// <summary>
        /// パーティを回復する(HPとMPを割合で回復した状態)
        /// </summary>
        public void AddPerHPMP(double addHP, double addMP)
        {
            // Applies the ratios to every placed player division; zero or negative amounts are
            // skipped for that stat.
            for (int i = 0; i < this._user.partys.player.division.Count; i++)
            {
                if (this._user.partys.player.division[i] != null && this._user.partys.player.division[i].index != DataSetDef.NONINDEX)
                {
                    if (addHP > 0)
                    {
                        this._user.partys.player.division[i].hp.AddPer(addHP);
                    }
                    if (addMP > 0)
                    {
                        this._user.partys.player.division[i].mp.AddPer(addMP);
                    }
                }
            }
        }
        /// <summary>
        /// パーティを回復する(HPとMPを割合で回復を減らす)(ポーションで回復したけど結局使わなかった分を減らす)
        /// </summary>
        public void SubPerHPMP(double subHP, double subMP)
        {
            // Takes back ratios through Sub1Per on every placed player division; non-positive
            // amounts are skipped.
            for (int i = 0; i < this._user.partys.player.division.Count; i++)
            {
                if (this._user.partys.player.division[i] != null && this._user.partys.player.division[i].index != DataSetDef.NONINDEX)
                {
                    if (subHP > 0)
                    {
                        this._user.partys.player.division[i].hp.Sub1Per(subHP);
                    }
                    if (subMP > 0)
                    {
                        this._user.partys.player.division[i].mp.Sub1Per(subMP);
                    }
                }
            }
        }
        /// <summary>
        /// パーティの戦闘ポイントを0クリア
        /// </summary>
        public void ClearGauge()
        {
            // Both gauge values of the player party are reset to 0.
            this._user.partys.player.SetGauge(0, 0);
        }
        /// <summary>
        /// パーティのHP|MPと戦闘ポイントを初期化(通常ならもう使わないはず)
        /// </summary>
        public void InitHPMPGauge()
        {
            // HP and MP are filled first, then the gauge is cleared.
            InitHPMP();
            ClearGauge();
        }
        /// <summary>
        /// パーティのHP|MPを初期化
        /// </summary>
        public void InitHPMP()
        {
            FullHPMP(true, true);
        }
        /// <summary>
        /// 装備されている創神と加算される経験値をログに出す
        /// </summary>
        /// <param name="pd">プレイヤー情報</param>
        public void AddExpSoushin(PartyData pd)
        {
            // Changes no state, only logs. The unique of each unit in the soushin slot range
            // (inclusive) is collected per placed division, merged with Union so a unit shared by
            // several divisions appears once, and logged with addResource[0].
            CDebug.Logx(CDEnum.DATASET, "AddExpSoushin()");
            List<string> list = new List<string>();
            foreach (DivisionData dd in pd.division)
            {
                if (dd != null && dd.index != DataSetDef.NONINDEX)
                {
                    List<string> ulist = new List<string>();
                    for(int i = DataSetDef.MIN_DIVISIONDATACONTROL_SOUSHIN; i <= DataSetDef.MAX_DIVISIONDATACONTROL_SOUSHIN; i++)
                    {
                        if (dd.CheckUnits(i))
                        {
                            ulist.Add(dd.units[i].unique);
                        }
                    }
                    CDebug.Logx(CDEnum.DATASET, dd.unique + "　に装備されている創神  " + string.Join(", ", ulist.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
                    list = list.Union(ulist).ToList<string>();
                    CDebug.Logx(CDEnum.DATASET, "全創神  " + string.Join(", ", list.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
                }
            }
            CDebug.Logx(CDEnum.DATASET, "レベルアップする創神  " + string.Join(", ", list.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
            CDebug.Logx(CDEnum.DATASET, "加算される経験値  " + pd.work.addResource[0].ToString());
        }
        /// <summary>
        /// 特定の装備を持つキャラクター一覧を取得
        /// </summary>
        /// <param name="itemUnitId">装備のユニットID</param>
        public List<DivisionData> GetCharaSetItem(string itemUnitId)
        {
            // Returns placed player divisions whose equipment check against itemUnitId passes, in
            // slot order; the list is empty when none match.
            List<DivisionData> rtn = new List<DivisionData>();

            foreach (DivisionData dd in _user.partys.player.division)
            {
                if (dd != null && dd.index != DataSetDef.NONINDEX && _funcDS.divisionDataF.CheckSetItem(dd, itemUnitId))
                {
                    rtn.Add(dd);
                }
            }

            return rtn;
        }
        /// <summary>
        /// アプリの再起動、画面遷移で障壁をはれるユニットを初期化する
        /// </summary>
        public void ClearBarrier(PartyData pd)
        {
            // Each placed division with a real index has its barrier state reset by the division
            // functions.
            foreach(DivisionData dd in pd.division)
            {
                if(dd != null && dd.index > DataSetDef.NONINDEX)
                {
                    _funcDS.divisionDataF.ClearBarrier(dd);
                }
            }
        }
        /// <summary>
        /// アプリの再起動、画面遷移で今の攻撃で死亡した人をクリアする
        /// </summary>
        public void ClearThisAttackDeath(PartyData pd)
        {
            // Each placed division with a real index has its this-attack death state reset by the
            // division functions.
            foreach (DivisionData dd in pd.division)
            {
                if (dd != null && dd.index > DataSetDef.NONINDEX)
                {
                    _funcDS.divisionDataF.ClearThisAttackDeath(dd);
                }
            }
        }
        /// <summary>
        /// プレイヤーの所持E01をクリアする.
        /// </summary>
        public void ClearSkillE()
        {
            // Clears E01 on the party work and on each non-null division's own work, not on its
            // units' work.
            this._user.partys.player.work.ClearE01();

            for(int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (this._user.partys.player.division[i] != null)
                {
                    this._user.partys.player.division[i].work.ClearE01();
                }
            }
        }
        /// <summary>
        /// プレイヤーの所持E0101をクリアする.
        /// </summary>
        public void ClearSkillE0101(DivisionData dd = null)
        {
            // Clears E0101 on the party work and on every division except dd, compared by
            // reference; a null dd clears them all.
            this._user.partys.player.work.ClearE0101();

            for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if(dd == null || this._user.partys.player.division[i] != dd)
                {
                    if (this._user.partys.player.division[i] != null)
                    {
                        this._user.partys.player.division[i].work.ClearE0101();
                    }
                }
            }
        }

        /// <summary>
        /// プレイヤーの所持E0102をクリアする.
        /// </summary>
        public void ClearSkillE0102(DivisionData dd = null)
        {
            // Same as ClearSkillE0101 but for E0102, again sparing only the division passed in.
            this._user.partys.player.work.ClearE0102();

            for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (dd == null || this._user.partys.player.division[i] != dd)
                {
                    if (this._user.partys.player.division[i] != null)
                    {
                        this._user.partys.player.division[i].work.ClearE0102();
                    }
                }
            }
        }
        /// <summary>
        /// E01を減らす処理.
        /// </summary>
        public bool DecSkillE()
        {
            // Each counter's [1] value, on party work and on each division's lead unit, drops by
            // one when above 1 and is otherwise set to 0. The result is true when at least one was
            // decremented: 3 becomes 2 and counts, while 1 becomes 0 and does not.
            bool rtn = false;

            if (this._user.partys.player.work.CalcE0101[1] > 1)
            {
                this._user.partys.player.work.CalcE0101[1]--;
                rtn = true;
            }
            else
            {
                this._user.partys.player.work.CalcE0101[1] = 0;
            }

            if (this._user.partys.player.work.CalcE0102[1] > 1)
            {
                this._user.partys.player.work.CalcE0102[1]--;
                rtn = true;
            }
            else
            {
                this._user.partys.player.work.CalcE0102[1] = 0;
            }

            for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (this._user.partys.player.division[i] != null)
                {
                    if (this._user.partys.player.division[i].units[0].work.CalcE0101[1] > 1)
                    {
                        this._user.partys.player.division[i].units[0].work.CalcE0101[1]--;
                        rtn = true;
                    }
                    else
                    {
                        this._user.partys.player.division[i].units[0].work.CalcE0101[1] = 0;
                    }

                    if (this._user.partys.player.division[i].units[0].work.CalcE0102[1] > 1)
                    {
                        this._user.partys.player.division[i].units[0].work.CalcE0102[1]--;
                        rtn = true;
                    }
                    else
                    {
                        this._user.partys.player.division[i].units[0].work.CalcE0102[1] = 0;
                    }
                }
            }

            return rtn;
        }
        /// <summary>
        /// プレイヤーの所持スキルE0101(EX1+EX2)合計数
        /// </summary>
        /// <returns>プレイヤーの所持スキルE01合計数</returns>
        public List<int> GetSkillE0101()
        {
            // Sums both entries of the party's E0101 counter and each division's lead-unit
            // counter. Example: party [1, 2] plus one unit [0, 3] gives [1, 5].
            List<int> rtn = DataSetDef.SetInitialize(2, 0);

            rtn[0] = this._user.partys.player.work.CalcE0101[0];
            rtn[1] = this._user.partys.player.work.CalcE0101[1];

            for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (this._user.partys.player.division[i] != null)
                {
                    rtn[0] += this._user.partys.player.division[i].units[0].work.CalcE0101[0];
                    rtn[1] += this._user.partys.player.division[i].units[0].work.CalcE0101[1];
                }
            }

            return rtn;
        }

        /// <summary>
        /// プレイヤーの所持スキルE0102(EX1+EX2)合計数
        /// </summary>
        /// <returns>プレイヤーの所持スキルE01合計数</returns>
        public List<int> GetSkillE0102()
        {
            // Same summing as GetSkillE0101 over the E0102 counters.
            List<int> rtn = DataSetDef.SetInitialize(2, 0);

            rtn[0] = this._user.partys.player.work.CalcE0102[0];
            rtn[1] = this._user.partys.player.work.CalcE0102[1];

            for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (this._user.partys.player.division[i] != null)
                {
                    rtn[0] += this._user.partys.player.division[i].units[0].work.CalcE0102[0];
                    rtn[1] += this._user.partys.player.division[i].units[0].work.CalcE0102[1];
                }
            }

            return rtn;
        }

        /// <summary>
        /// プレイヤーの所持スキルE0101,E0102(EX2)のみの合計数
        /// </summary>
        /// <returns>プレイヤーの所持スキルE01合計数</returns>
        public List<int> GetSkillE01010102()
        {
            // Not a sum: each entry takes the [1] value of the last division (highest slot) whose
            // lead unit has it above 0.
            List<int> rtn = DataSetDef.SetInitialize(2, 0);

            for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (this._user.partys.player.division[i] != null)
                {
                    if (this._user.partys.player.division[i].units[0].work.CalcE0101[1] > 0)
                    {
                        rtn[0] = this._user.partys.player.division[i].units[0].work.CalcE0101[1];
                    }
                    if (this._user.partys.player.division[i].units[0].work.CalcE0102[1] > 0)
                    {
                        rtn[1] = this._user.partys.player.division[i].units[0].work.CalcE0102[1];
                    }
                }
            }

            // Only when no division had a positive value does the party-level counter fill in.
            if(rtn[0] == 0 && this._user.partys.player.work.CalcE0101[1] > 0)
            {
                rtn[0] = this._user.partys.player.work.CalcE0101[1];
            }

            if (rtn[1] == 0 && this._user.partys.player.work.CalcE0102[1] > 0)
            {
                rtn[1] = this._user.partys.player.work.CalcE0102[1];
            }

            return rtn;
        }
        /// <summary>
        /// 保存データの部隊(ｽｷﾙ)にパーティデータをセット
        /// </summary>
        /// <param name="dd">部隊データ</param>
        public void GSESetPartyData(DivisionData dd, int level)
        {
            // df is the first empty slot in the player slot list (group 0). When there is none,
            // nothing changes, including the unit's exp.
            int df = this._user.partys.GetDivs(0).FindIndex(a => a == DataSetDef.NONINDEX);

            if (df > DataSetDef.NONINDEX )
            {
                // A level of 0 or below is replaced by 1 before SetExp, then the division is
                // placed at df.
                int exp = level > 0 ? level : 1;
                dd.units[0].levelData.SetExp(exp);
                SetPartyData(df, dd);
            }
        }
        /// <summary>
        /// 部隊(ｽｷﾙ)部隊のアイテムを回収する
        /// </summary>
        /// <param name="dd">部隊データ</param>
        public void GSERemovePartyData(PartyData pd, DivisionData dd, bool flgEquipRemove = false)
        {
            // The division is unlinked through its legion first. With flgEquipRemove, unit slots 1
            // up to DIVISIONDATASET_UNITS are then removed while slot 0 is kept.
            RemovePartyData(pd, dd);
            if (flgEquipRemove)
            {
                for (int i = 1; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
                {
                    UnitData ud = dd.units[i];
                    if (ud != null)
                    {
                        //DataSetFunction.DivisionDataFunctionで処理する.
                        if (this._funcDS.divisionDataF.GSERemoveUnit(dd, i) > DataSetDef.NONINDEX)
                        {
                            // ud was captured before removal, so the inbox flag lands on the
                            // removed unit object whenever GSERemoveUnit returns a position above
                            // NONINDEX.
                            ud.inbox = 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 従者パーティデータを読んでパーティデータをセット
        /// </summary>
        /// <param name="idlst">従者データIDのリスト</param>
        public void GSESetPartyData(List<string> idlst)
        {
            PartyData ppd = UserDataSet.Save.partys.player;

            // RemovePartyData ignores null divisions, so every slot can be passed without a check.
            for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
                RemovePartyData(ppd, ppd.division[i]);
            for (int i = 0; i < idlst.Count && i < DataSetDef.PARTYDATA_DIVISION; i++)
            {
                if (!idlst[i].IsEmpty())
                {
                    // Divisions are looked up in the PLYER_DOMINION group and placed at their list
                    // position only when the lead unit's release is above -1.
                    DivisionData dd = this._user.divisions.FindDivision(idlst[i], DataSetDef.PLYER_DOMINION);
                    if (dd != null && dd.units[0].release > -1)
                    {
                        SetPartyData(i, dd);
                    }
                }
            }
        }
        /// <summary>
        /// 戦闘メンバーに隊長がいるか
        /// </summary>
        public bool GSECheckLeaderFront()
        {
            // True only when the leader slot lies above NONINDEX and below PARTYDATA_BATTLEMEMBER.
            if(UserDataSet.Save.partys.player.leader <= DataSetDef.NONINDEX || UserDataSet.Save.partys.player.leader >= DataSetDef.PARTYDATA_BATTLEMEMBER)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 隊長のポジションを設定する
        /// </summary>
        /// <param name="dd">設定する部隊データ</param>
        public int GSESetLeader(DivisionData dd)
        {
            int locate = DataSetDef.NONINDEX;

            if (dd != null)
            {
                // The slot is found by matching division index among non-null slots. FindIndex
                // gives -1 when nothing matches, and a null dd keeps NONINDEX.
                locate = UserDataSet.Save.partys.player.division.FindIndex(a => a != null && a.index == dd.index);
            }

            return GSESetLeader(locate);
        }
        /// <summary>
        /// 隊長のポジションを設定する
        /// </summary>
        /// <param name="locate">部隊の位置</param>
        public int GSESetLeader(int locate)
        {
            // Returns whatever the player party's SetLeader returns for this slot.
            return UserDataSet.Save.partys.player.SetLeader(locate);
        }
    }
}
