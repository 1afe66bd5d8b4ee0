/*
 * Builds and maintains the save data's unit records from the unit master list LDUnitDataSet:
 * player characters with their divisions and skill pallets, enemy monsters placed into party
 * slots, and equipment items with status, price and stone sockets. Most creation goes through the
 * list-based CreateUnitData overload, which appends the new UnitData to the given list before
 * branching on the master type string. Callers that need the new unit therefore read the last list
 * element right after the call. The battle section swaps the unit behind a division and carries
 * over HP/MP ratio, experience, skills, pallet and command. The remaining members are getters,
 * setters and cost formulas over UserDataSet.Save, _user and _funcDS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataSet;
using BattleSystem.GEARSofDRAGOON3;
using SkillConfig;

/// <summary>データ補間定義</summary>
namespace FunctionDataSets
{
    /// <summary>ユニットデータ補間定義</summary>
    public class UnitDataFunction : FunctionDataSetBase
    {
        //===========================================================================
        /// <summary>{#共通定義 CLASS}コンストラクタ</summary>
        //===========================================================================
        public UnitDataFunction()
        {
        }

        //###########################################################################
        // ユニットデータマスター
        //###########################################################################
        /// <summary>{#OR ユニットデータ作成}</summary>
        public void CreateUnitData()
        {
            // When the master list is null nothing is rebuilt, and the existing player lists are
            // left as they were.
            if (LDUnitDataSet.Instance != null)
            {
                List<UnitDataSet> datas = LDUnitDataSet.Instance;

                // Only the player unit and player division lists are cleared before the rebuild;
                // equipment created below is appended to whatever the equip list already holds.
                UserDataSet.Save.unitData.player.Clear();
                UserDataSet.Save.divisions.player.Clear();
                for (int i = 0; i < datas.Count; i++)
                {
                    // Entries of the first type string take the character path in CreateUnitData,
                    // which also appends a DivisionData to the player divisions cleared above.
                    if (datas[i].type == DataSetDef.STR_UNITDATASET_TYPE[0])
                    {
                        CreateUnitData(datas[i],
                            UserDataSet.Save.unitData.player,
                            UserDataSet.Save.divisions.player);
                    }
                    else if (datas[i].type == DataSetDef.STR_UNITDATASET_TYPE[2] &&
                        datas[i].buy &&
                        datas[i].recipe.IsEmpty())
                    {
                        // Only third-type entries flagged buy and with an empty recipe are created
                        // here. The post-incremented equipIndex counter supplies the index, so the
                        // current counter value is used and the counter advances for the next
                        // item, independent of the list length.
                        CreateUnitData(datas[i],
                            UserDataSet.Save.unitData.equip,
                            null,
                            0,
                            0,
                            false,
                            null,
                            UserDataSet.Save.unitData.equipIndex++);
                        // CreateUnitData appends the new unit to the equip list, so the last
                        // element is the item just made; its inbox is then set to 2.
                        UserDataSet.Save.unitData.equip[UserDataSet.Save.unitData.equip.Count - 1].inbox = 2;
                    }
                }
            }
        }

        /// <summary>
        /// {#OR ユニットデータ-装備作成}
        /// </summary>
        /// <param name="index">指定装備インデックス</param>
        public UnitData CreateUnitDataEquip(int index)
        {
            UnitData ud = null;
            List<UnitDataSet> datas = LDUnitDataSet.Instance;

            // The index goes straight into the master list with no range check; an entry of any
            // other type yields null.
            if (datas[index].type == DataSetDef.STR_UNITDATASET_TYPE[2])
            {
                ud = CreateUnitDataEquipProc(datas[index]);
            }

            return ud;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備作成}
        /// </summary>
        /// <param name="eid">指定装備id(装備defines)</param>
        /// <param name="flgUp">ステータス追加フラグ true:行う false:行わない</param>
        /// <param name="limitIndex">制限設定インデックス
        /// 　{#OR1514_5一部ドロップ品除外 一部ドロップ限定制限}
        /// 　　　　BIT FLAG
        /// 　　　　1 << 0(同一ドロップ品)
        /// 　　　　1 << 1(同一装備品)
        /// 　　　　1 << 2(同一宝箱内)
        /// 　　　　1 << 3(同一PT内)
        /// 　　　　2 << 0(ボス・レアモンスター単体)
        /// 　　　　2 << 1(ボス・レアモンスター単体・同一ドロップ品含む)
        /// 　　　　2 << 2(ボス・レアモンスター単体・同一装備品含む)
        /// 　　　　4 << 0(抽選（敵戦闘）)
        /// 　　　　4 << 1(抽選（宝箱）)
        /// 　　　　4 << 2(抽選（ボス所持品）)
        ///</param>
        public UnitData CreateUnitDataEquip(string eid, bool flgUp = true, int limitIndex = 129)
        {
            UnitData ud = null;
            // Lookup is by master id and the first match is used; an unknown id or a non-equipment
            // type returns null without touching the equip list.
            UnitDataSet uds = LDUnitDataSet.Instance.Find(a => a.id == eid);
            if (uds != null && uds.type == DataSetDef.STR_UNITDATASET_TYPE[2])
            {
                ud = CreateUnitDataEquipProc(uds, flgUp, limitIndex);
            }

            return ud;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備作成}
        /// </summary>
        /// <param name="eid">指定装備id(装備defines)</param>
        /// <param name="flgUp">ステータス追加フラグ true:行う false:行わない</param>
        public UnitData CreateUnitDataEquipDrop(string eid, bool flgUp = true)
        {
            UnitData ud = null;
            // Same lookup as the limitIndex overload, but the drop variant builds the item and
            // stores it in equipDrop instead of equip.
            UnitDataSet uds = LDUnitDataSet.Instance.Find(a => a.id == eid);
            if (uds != null && uds.type == DataSetDef.STR_UNITDATASET_TYPE[2])
            {
                ud = CreateUnitDataEquipProcDrop(uds, flgUp);
            }

            return ud;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備作成{処理}}
        /// </summary>
        /// <param name="uds">ユニットデータマスタ補間</param>
        /// <param name="flgUp">ステータス追加フラグ true:行う false:行わない</param>
        /// <param name="limitIndex">制限設定インデックス
        /// 　{#OR1514_5一部ドロップ品除外 一部ドロップ限定制限}
        /// 　　　　BIT FLAG
        /// 　　　　1 << 0(同一ドロップ品)
        /// 　　　　1 << 1(同一装備品)
        /// 　　　　1 << 2(同一宝箱内)
        /// 　　　　1 << 3(同一PT内)
        /// 　　　　2 << 0(ボス・レアモンスター単体)
        /// 　　　　2 << 1(ボス・レアモンスター単体・同一ドロップ品含む)
        /// 　　　　2 << 2(ボス・レアモンスター単体・同一装備品含む)
        /// 　　　　4 << 0(抽選（敵戦闘）)
        /// 　　　　4 << 1(抽選（宝箱）)
        /// 　　　　4 << 2(抽選（ボス所持品）)
        /// </param>
        public UnitData CreateUnitDataEquipProc(UnitDataSet uds, bool flgUp = true, int limitIndex = 129)
        {
            UnitData ud = null;
            if (uds != null)
            {
                // No division list and the default party values are passed; for an equipment type
                // CreateUnitData only assigns a fresh Guid uid and refreshes base status.
                CreateUnitData(uds,
                               UserDataSet.Save.unitData.equip,
                               null,
                               0,
                               0,
                               false,
                               null,
                               UserDataSet.Save.unitData.equipIndex++);
                // Reading the last element depends on CreateUnitData having appended the new unit
                // to the equip list.
                ud = UserDataSet.Save.unitData.equip[UserDataSet.Save.unitData.equip.Count - 1];
                if (flgUp)
                {
                    // With flgUp false these four steps are skipped, and the item keeps only the
                    // base status set by RefreshStatusBaseUnit.
                    ud.addStatus.Set(_funcDS.battleCalcF.DropEquipStatusUp(ud));
                    _funcDS.battleCalcF.SetStatusUp(ud, limitIndex);
                    _funcDS.battleCalcF.SetPrice(ud);
                    EffectData.SetEquipmentSuffix(ud);
                }
            }
            return ud;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備作成{処理}}
        /// </summary>
        /// <param name="uds">ユニットデータマスタ補間</param>
        /// <param name="flgUp">ステータス追加フラグ true:行う false:行わない</param>
        public UnitData CreateUnitDataEquipProcDrop(UnitDataSet uds, bool flgUp = true)
        {
            // A placeholder unit with index -1 is built first and is returned only when uds is
            // null; otherwise the list entry below replaces it.
            UnitData ud = new UnitData(uds, -1, null);
            if (uds != null)
            {
                // Only three arguments are passed, so equipIndex stays -1 and the index becomes
                // the current length of equipDrop, for example 4 when four drops already exist.
                CreateUnitData(uds,
                               UserDataSet.Save.unitData.equipDrop,
                               null);
                ud = UserDataSet.Save.unitData.equipDrop[UserDataSet.Save.unitData.equipDrop.Count - 1];
                if (flgUp)
                {
                    ud.addStatus.Set(_funcDS.battleCalcF.DropEquipStatusUp(ud));
                    // The limit index is fixed at 129 here, the same value as the default of
                    // CreateUnitDataEquipProc.
                    _funcDS.battleCalcF.SetStatusUp(ud, 129);
                    _funcDS.battleCalcF.SetPrice(ud);
                    EffectData.SetEquipmentSuffix(ud);
                }
            }
            return ud;
        }

        /// <summary>
        /// {#OR ユニットデータ-キャラ作成}
        /// </summary>
        /// <param name="index">指定装備インデックス</param>
        public UnitData CreateUnitDataChara(int index)
        {
            UnitData ud = null;
            List<UnitDataSet> datas = LDUnitDataSet.Instance;

            // Only first-type entries are created; the new unit and its division are appended to
            // the player lists, and the unit is read back as the last element.
            if (datas[index].type == DataSetDef.STR_UNITDATASET_TYPE[0])
            {
                CreateUnitData(datas[index],
                               UserDataSet.Save.unitData.player,
                               UserDataSet.Save.divisions.player);
                ud = UserDataSet.Save.unitData.player[UserDataSet.Save.unitData.player.Count - 1];
            }

            return ud;
        }

        /// <summary>
        /// {#OR ユニットデータ-モンスター作成}
        /// </summary>
        /// <param name="index">指定装備インデックス</param>
        public UnitData CreateUnitDataMonster(int index)
        {
            UnitData ud = null;
            List<UnitDataSet> datas = LDUnitDataSet.Instance;

            if (datas[index].type == DataSetDef.STR_UNITDATASET_TYPE[1])
            {
                // The index is the current monster count, so with three monsters present the new
                // one gets index 3; unlike the enemy path of CreateUnitData, no division is
                // created here.
                ud = new UnitData(datas[index], _user.unitData.monster.Count, datas[index].id);
                _user.unitData.monster.Add(ud);
                ud.release = 0;
            }

            return ud;
        }

        public void CreateUnitData(UnitDataSet uds, List<UnitData> udl, List<DivisionData> ddl, int partyIndex = 0, int leg = 0, bool mark = false, EnemyPartyDataSet e = null,
            int equipIndex = -1,string uid=null)
        {
            // With equipIndex -1 the index is the list length before adding, so it matches the new
            // unit's position. Equipment callers pass their counter value instead, which need not
            // match the position.
            int index = (equipIndex == -1) ? udl.Count : equipIndex;
            UnitData nud = new UnitData(uds, index, uid);

            // The new unit is appended before any branching, and callers rely on it being the last
            // element of udl.
            udl.Add(nud);
            nud.release = 0;
            if (uds.type == DataSetDef.STR_UNITDATASET_TYPE[0])
            {
                // First-type units get a DivisionData sharing the unit's index, and that division
                // is added to UserDataSet.Save.divisions.player.
                DivisionData nd = new DivisionData(nud, index);

                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(nd, true, true, false);
                UserDataSet.Save.divisions.player.Add(nd);
                //パレット：通常攻撃・防御(30,31)とA面、スキルはマスターのレベルで
                for (int i = 0; i < uds.active.Count; i++)
                {
                    // Each master active skill is matched by id in the user's skill list; skills
                    // the user does not have are skipped and leave their pallet slot unchanged.
                    ActiveSkillData asd = _user.activeSkill.skills.Find((a) => a.datas.id == uds.active[i].id);
                    if (asd != null)
                    {
                        // The first two skills map to slots 30 and 31 and the rest shift down by
                        // two: i = 0 gives 30, i = 1 gives 31, i = 2 gives 0 and i = 5 gives 3.
                        nd.pallet[i < 2 ? 30 + i : i - 2] = asd.index;
                        // A level already above zero is kept, so creating the character again does
                        // not overwrite an existing skill level; only a zero level takes the
                        // master level.
                        asd.level = asd.level == 0 ? uds.active[i].level : asd.level;
                    }
                }
            }
            else if (uds.type == DataSetDef.STR_UNITDATASET_TYPE[2])
            {
                // Equipment always gets a new Guid string as uid, which replaces the uid argument.
                nud.uid = System.Guid.NewGuid().ToString();
                FunctionDataSet.Instance.calcStatusF.RefreshStatusBaseUnit(nud, false, false);
            }
            else
            {
                //敵難易度
                int lvl = _funcDS.calcStatusF.CalcEnemyDifficultyLevel(e.member[leg].level);
                // The enemy level comes from e.member[leg], so any type reaching this branch needs
                // a non-null e and a valid leg. The difficulty-adjusted level is then written as
                // experience through SetExp.
                nud.levelData.SetExp(lvl);
                DivisionData nd = new DivisionData(nud, index);

                // Dominion is set to 1 before SetDivs below reads it from nd.dominion.
                nd.dominion = 1;
                nd.mark = mark;
                // Battle status is calculated before the division is registered and placed, so the
                // stored division already carries its stats.
                FunctionDataSet.Instance.calcStatusF.CalcStatusBattleEnemy(nd, true);
                UserDataSet.Save.divisions.enemy.Add(nd);

                // SetDivs places nd.index, which equals the unit index chosen above, at leg after
                // SetEnemyPartyPos has been called with partyIndex.
                UserDataSet.Save.partys.SetEnemyPartyPos(partyIndex);
                UserDataSet.Save.partys.SetDivs(nd.dominion, leg, nd.index);
                nd.partyIndex = partyIndex;
                nd.legion = leg;
                // The pallet is filled last because PalletSetEnemy appends nd.legion to the skill
                // ids, so legion must already be set.
                PalletSetEnemy(nd);
            }
        }

        /// <summary>
        /// {#OR ユニットデータ-モンスター作成{処理}}
        /// </summary>
        /// <param name="uds">ユニットデータマスタ補間</param>
        /// <param name="udl">敵ユニットデータを格納するリスト</param>
        /// <param name="ddl">敵ディビジョンデータを格納するリスト</param>
        /// <param name="partyIndex">partyデータのインデックス</param>
        /// <param name="leg">分隊のインデックス(0分隊整列時)</param>
        /// <param name="mark">マークの有無{#OR パーティ画面にて追加装備したモンスター管理}</param>
        /// <param name="level">追加モンスター生成時のレベルをindexで渡す</param>
        public void AddUnitDataMonster(UnitDataSet uds, List<UnitData> udl, List<DivisionData> ddl, int partyIndex = 0,
            int leg = 0, bool mark =false , int level = 1, int equipIndex = -1, string uid = null)
        {
            // Index and append rules match CreateUnitData; a type other than the second is still
            // added to udl but gets no division.
            int index = (equipIndex == -1) ? udl.Count : equipIndex;
            UnitData nud = new UnitData(uds, index, uid);

            udl.Add(nud);
            nud.release = 0;
            if (uds.type == DataSetDef.STR_UNITDATASET_TYPE[1])
            {
                //敵難易度
                int lvl = _funcDS.calcStatusF.CalcEnemyDifficultyLevel(level);
                // Unlike CreateUnitData, the level comes from the level parameter rather than an
                // enemy party entry, so no EnemyPartyDataSet is needed.
                nud.levelData.SetExp(lvl);
                DivisionData nd = new DivisionData(nud, index);

                nd.dominion = 1;
                nd.mark = mark;
                FunctionDataSet.Instance.calcStatusF.CalcStatusBattleEnemy(nd, true);
                UserDataSet.Save.divisions.enemy.Add(nd);

                UserDataSet.Save.partys.SetEnemyPartyPos(partyIndex);
                UserDataSet.Save.partys.SetDivs(nd.dominion, leg, nd.index);
                nd.partyIndex = partyIndex;
                nd.legion = leg;
                // Called after legion is assigned, since the pallet skill ids depend on it.
                PalletSetEnemy(nd);
            }
        }

        public void PalletSetEnemy(DivisionData dd)
        {
            // Slots are filled from 0 in order, and only for skills found in the user's list, so a
            // missing skill leaves no gap: with actives A, NULL, B where only B is found, B goes
            // to slot 0. Slots past the last filled one keep their previous values.
            int palletNum = 0;
            foreach (TacticsData msd in dd.units[0].unitDatas.active)
            {
                if (!(msd.id == DataSetDef.NULL))
                {
                    // The enemy form of the skill id carries the legion, so id X in legion 2
                    // becomes X@2.
                    string asdid = GetActiveSkillIdEnemyProc(msd.id, dd.legion);
                    if (!(asdid == DataSetDef.NULL))
                    {
                        ActiveSkillData asd = _user.activeSkill.skills.Find((a) => a.datas.id == asdid);
                        if (asd != null)
                        {
                            dd.pallet[palletNum++] = asd.index;
                        }
                    }
                }
            }
        }

        public string GetActiveSkillIdEnemy(UnitData ud, int partyLocate, int activeIndex)
        {
            string asdid = DataSetDef.NULL;

            // Indexes outside the open range between NONINDEX and UNITDATASET_ACTIVE return
            // DataSetDef.NULL without reading the active list.
            if ((activeIndex > DataSetDef.NONINDEX) &&
                (activeIndex < DataSetDef.UNITDATASET_ACTIVE))
            {
                asdid = GetActiveSkillIdEnemyProc(ud.unitDatas.active[activeIndex].id, partyLocate);
            }
            return asdid;
        }

        /// <summary>
        /// {#OR ユニットデータ-モンスター作成{アクティブスキルごと}}
        /// </summary>
        /// <param name="asdid">アクティブスキルid </param>
        /// <param name="partyLocate">設置場所</param>
        public string GetActiveSkillIdEnemyProc( string asdid, int partyLocate)
        {
            // NULL ids come back unchanged, so callers can keep comparing the result against
            // DataSetDef.NULL.
            if (asdid != DataSetDef.NULL)
            {
                asdid = asdid + "@" + partyLocate;
            }
            return asdid;
        }

        /// <summary>
        /// {#OR ユニットデータ-モンスター作成}
        /// </summary>
        /// <param name="e">敵パーティ設定補間</param>
        /// <param name="partyIndex">partyデータのインデックス</param>
        /// <param name="legion">分隊のインデックス(0分隊整列時)</param>
        /// <param name="enemyUnitIndex">追加モンスター指定インデックス</param>
        public void CreateUnitData(EnemyPartyDataSet e, int partyIndex,
            int legion = -1, int enemyUnitIndex = -1, int level = 1)
        {
            // When legion equals NONINDEX the whole party is built, one unit per member, with each
            // member's list position as its leg; otherwise a single monster is added to the given
            // legion.
            if (legion == DataSetDef.NONINDEX)
            {
                List<UnitDataSet> datas = LDUnitDataSet.Instance;
                for (int i = 0; i < e.member.Count; i++)
                {
                    // Members whose id is missing from the master, or whose type is not the
                    // second, are skipped, but their position still counts as a leg, so later
                    // members keep their slots.
                    UnitDataSet uds = datas.Find(a => a.id == e.member[i].id);
                    if (uds != null && uds.type == DataSetDef.STR_UNITDATASET_TYPE[1])
                    {
                        CreateUnitData(uds,
                                       UserDataSet.Save.unitData.monster,
                                       UserDataSet.Save.divisions.enemy,
                                       partyIndex,
                                       i, 
                                       e.member[i].mark,
                                       e);
                    }
                }
            }
            else
            {
                // A single add needs enemyUnitIndex; with NONINDEX the call does nothing.
                if (enemyUnitIndex != DataSetDef.NONINDEX)
                {
                    List<UnitDataSet> datas = LDUnitDataSet.Instance;
                    // This lookup matches the master entry's index field, not its position in the
                    // list or its id.
                    UnitDataSet uds = datas.Find(a => a.index == enemyUnitIndex);
                    if (uds != null && uds.type == DataSetDef.STR_UNITDATASET_TYPE[1])
                    {
                        // Added monsters are always marked and use the master id as uid.
                        AddUnitDataMonster(uds,
                                           UserDataSet.Save.unitData.monster,
                                           UserDataSet.Save.divisions.enemy,
                                           partyIndex,
                                           legion,
                                           true,
                                           level,
                                           equipIndex: -1,
                                           uid: uds.id);
                    }
                }
            }
        }

        /// <summary>
        /// {#OR ユニットデータ-装備削除}
        /// </summary>
        /// <param name="unitDataEquipIndex">装備インデックス</param>
        public void DelUnitDataEquip(int unitDataEquipIndex)
        {
            UserDataSet.Save.unitData.DelEquip(unitDataEquipIndex);
        }
        public void DelUnitDataEquip(string equipUid)
        {
            // The uid is resolved to an index first, and that index is handed to the index
            // overload.
            DelUnitDataEquip(UserDataSet.Save.unitData.GetEquipUid(equipUid));
        }
        /// <summary>
        /// {#OR ユニットデータ-装備削除}
        /// </summary>
        /// <param name="equipud">装備データ</param>
        public void DelUnitDataEquip(UnitData equipud)
        {
            UserDataSet.Save.unitData.DelEquip(equipud);
        }

        /// <summary>
        /// {#OR ユニットデータ使用済み装備全削除}
        /// </summary>
        public void DelUnitDataUsedAll()
        {
            UserDataSet.Save.unitData.DelUsed();
        }

        /// <summary>
        /// {#OR ユニットデータ-装備素材取得}
        /// </summary>
        /// <param name="equipud">装備</param>
        public List<MaterialData> GetRecipeMaterial(UnitData equipud)
        {
            return GetRecipeMaterial(equipud.unitDatas.recipe);
        }
        /// <summary>
        /// {#OR ユニットデータ-装備素材取得}
        /// </summary>
        /// <param name="recipeId">レシピid</param>
        public List<MaterialData> GetRecipeMaterial(string recipeId)
        {
            // Returns null, not an empty list, when the recipe id is unknown or every material has
            // an empty id, so callers must check for null.
            List<MaterialData> rmd = null;
            RecipeDataSet recipe = LDRecipeDataSet.Instance.Find(a => a.id == recipeId);
            if (recipe != null)
            {
                foreach (MaterialData md in recipe.material)
                {
                    // Materials with an empty id are skipped.
                    if (!md.id.IsEmpty())
                    {
                        if (rmd == null)
                        {
                            rmd = new List<MaterialData>();
                        }
                        rmd.Add(md);
                    }
                }
            }

            return rmd;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備素材取得}
        /// </summary>
        /// <param name="equipud">装備</param>
        public int GetRecipeResource(UnitData equipud)
        {
            return GetRecipeResource(equipud.unitDatas.recipe);
        }
        /// <summary>
        /// {#OR ユニットデータ-装備素材取得}
        /// </summary>
        /// <param name="recipeId">レシピid</param>
        public int GetRecipeResource(string recipeId)
        {
            int rmd = 0;
            RecipeDataSet recipe = LDRecipeDataSet.Instance.Find(a => a.id == recipeId);
            if (recipe != null)
            {
                // Only the first resource entry is used; an unknown recipe gives 0.
                rmd = recipe.resource[0];
            }

            return rmd;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備強化幅費用取得}
        /// </summary>
        /// <param name="unitDataEquipIndex">装備インデックス</param>
        public int GetPrefixCost(int unitDataEquipIndex)
        {
            // The index and uid overloads resolve the item and defer to the UnitData overload,
            // which returns 0 for a missing item.
            return GetPrefixCost(UserDataSet.Save.unitData.GetEquip(unitDataEquipIndex));
        }
        public int GetPrefixCost(string equipUid)
        {
            return GetPrefixCost(UserDataSet.Save.unitData.GetEquipUid(equipUid));
        }
        /// <summary>
        /// {#OR ユニットデータ-装備強化幅費用取得}
        /// </summary>
        /// <param name="equipud">装備</param>
        public int GetPrefixCost(UnitData equipud)
        {
            if (equipud == null)
            {
                return 0;
            }

            return equipud.PREFIXCOST;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備強化幅費用取得}
        /// </summary>
        /// <param name="rarity">装備のレアリティ</param>
        /// <param name="prefix">現在の強化幅</param>
        /// <param name="cnt">強化する回数</param>
        public int GetPrefixCost(int rarity, int prefix, int cnt = 1)
        {
            int cost = 0;
            // Each step from prefix to prefix + cnt - 1 costs (rarity + 1)^2 * (step + 1) * 5. For
            // rarity 2, prefix 3 and cnt 2, step 3 costs 9 * 4 * 5 = 180 and step 4 costs 9 * 5 *
            // 5 = 225, for a total of 405. A cnt of 0 or less gives 0.
            for (int i = prefix; i < prefix + cnt; i++)
            {
                cost += (rarity + 1) * (rarity + 1) * (i + 1) * 5;
            }
            return cost;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備スロット増設の費用取得}
        /// </summary>
        /// <param name="unitDataEquipIndex">装備インデックス</param>
        public int GetSocketCost(int unitDataEquipIndex)
        {
            return GetSocketCost(UserDataSet.Save.unitData.GetEquip(unitDataEquipIndex));
        }
        public int GetSocketCost(string equipUid)
        {
            return GetSocketCost(UserDataSet.Save.unitData.GetEquipUid(equipUid));
        }
        /// <summary>
        /// {#OR ユニットデータ-装備スロット増設の費用取得}
        /// </summary>
        /// <param name="equipud">装備</param>
        public int GetSocketCost(UnitData equipud)
        {
            if (equipud == null)
            {
                return 0;
            }

            return equipud.SOCKETCOST;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備スロット増設の費用取得}
        /// </summary>
        /// <param name="rarity">装備のレアリティ</param>
        /// <remarks>1スロットあたりの費用 (rarity + 1) * 200</remarks>
        /// <param name="cnt">増設するの回数</param>
        public int GetSocketCost(int rarity, int cnt = 1)
        {
            // The cost is linear in both values: rarity 1 and cnt 3 give 200 * 2 * 3 = 1200.
            return 200 * (rarity + 1) * cnt;
        }
        /// <summary>
        /// {#OR ユニットデータ-装備スロット増設の費用取得}
        /// </summary>
        /// <param name="rarity">装備のレアリティ</param>
        /// <remarks>装備した先に増設可能費用:(rarity + 1) * 100</remarks>
        public int GetSocketAddCost(int rarity)
        {
            // Rarity 0 gives 100 and rarity 4 gives 500.
            return (rarity + 1) * 100;
        }

        //#############################################################################################
        // バトル用
        //#############################################################################################
        /// <summary>
        /// {#OR1830_872 ユニットデータ-補間処理-キャラクター交換(詳細は{#OR1724_11})}
        /// {#OR埋もれ姫_交換位置}
        /// </summary>
        /// <param name="dd">入れ替わるディビジョンデータ</param>
        /// <param name="ud">出るユニット</param>
        /// <param name="udIndex">本拠キャラデータの指定インデックス</param>
        public UnitData ExchangeUnitData(DivisionData dd, UnitData ud, int udIndex, bool reverseFlg = false)
        {
            // The division's HP and MP ratios are captured before the swap. The same scaled values
            // go to SetMaxPer after the status recalculation, so the incoming unit starts at the
            // outgoing unit's ratio rather than at its raw values.
            FLOAT hp = dd.hp.PER * 10f;
            FLOAT mp = dd.mp.PER * 10f;
            // The outgoing unit's experience is copied onto the incoming unit further down.
            int exp = ud.levelData.exp;

            // The incoming unit is looked up by player base index and, if absent, created from the
            // master list at that index. A non-character entry leaves nud null, and the method
            // then returns null without changing anything.
            UnitData nud = UserDataSet.Save.unitData.GetPlayerBaseIndex(udIndex);
            if (nud == null)
            {
                nud = CreateUnitDataChara(udIndex);
            }

            if (nud != null)
            {
                //Aスキル・交換スキルコマンドを引継ぎ
                SkillMoveB1205(nud, ud);

                //交換前の結論決定バックアップ
                if (!reverseFlg)
                {
                    // On a forward swap the division's current pallet is saved onto the outgoing
                    // unit, unless the division's flgB1205 flag is already set, in which case the
                    // existing backup is kept.
                    if (!dd.work.flgB1205)
                    {
                        ud.work.PalletBefor = ud.work.PalletBefor.SetList2List(dd.pallet, DataSetDef.ENUM_SETPOWVAL.代入);
                    }
                    // The incoming unit's own division is taken from divisions.player at
                    // nud.index, so that list must be indexed by unit index; its pallet is copied
                    // into the swapped division.
                    DivisionData ndd = UserDataSet.Save.divisions.player[nud.index];
                    dd.pallet = dd.pallet.SetList2List(ndd.pallet, DataSetDef.ENUM_SETPOWVAL.代入);
                }
                else
                {
                    // On reverse the pallet comes from nud's PalletBefor, the backup that a
                    // forward swap writes onto the outgoing unit.
                    dd.pallet = dd.pallet.SetList2List(nud.work.PalletBefor, DataSetDef.ENUM_SETPOWVAL.代入);
                }

                UserDataSet.Save.divisions.SetDivs(nud.dominion,
                                                   dd.index,
                                                   (int)DataSetDef.ENUM_DIVISIONS.本拠,
                                                   nud.index);
                //コマンドの引継ぎ
                nud.work.com = new BattleSkillWork.BTLCommand(ud.work.com, dd, dd, dd);
                //経験値引継ぎ
                nud.levelData.exp = exp;

                // Status is recalculated on the division only after the pallet, slot, command and
                // experience have been set.
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(dd, true, true, true);

                dd.hp.SetMaxPer(hp);
                dd.mp.SetMaxPer(mp);
            }

            return nud;
        }

        //###########################################################################
        /// <summary>
        /// {#OR 交換コマンド引継ぎ処理}
        /// </summary>
        private void SkillMoveB1205(UnitData dud, UnitData sud)
        {
            //丸ごと交換だからコマンドは先頭の非表示交換コマンドだけ残して削除
            dud.skills.skills.skill.RemoveAll(a => a.id != "B1205");

            // {#OR スキルの再登録}
            foreach (var ss in sud.skills.skills.skill)
            {
                //相性2種スキルは省く
                if (!ss.id.Contains("F"))
                {
                    // Only skills whose id contains no F are moved. A skill cast by the outgoing
                    // unit is rebound to the incoming unit, matched by index rather than by
                    // reference.
                    if (ss.from.index == sud.index)
                    {
                        ss.from = dud;
                        ss.index = dud.index;
                    }

                    // Each target equal to the outgoing unit by index is replaced; other targets
                    // stay as they were.
                    if (ss.to != null && ss.to.Count > 0)
                    {
                        for (int i = 0; i < ss.to.Count; i++)
                        {
                            if (ss.to[i].index == sud.index)
                            {
                                ss.to[i] = dud;
                            }
                        }
                    }

                    // The same skill object is added to the incoming unit, and the outgoing unit's
                    // list is then trimmed to entries with id B1205, so each moved skill with
                    // another id ends up only on the incoming unit.
                    dud.skills.skills.skill.Add(ss);
                }
            }

            //skillsから交換コマンド以外を削除
            sud.skills.skills.skill.RemoveAll(a => a.id != "B1205");
        }

        /// <summary>
        /// {#OR1830_872 ユニットデータ-補間処理-技コマンドMPサブ 交換}
        /// </summary>
        /// <remarks>
        /// 交換消費したMP
        /// 交換コマンド使用回数を減算　※Ｗ交換、Ｗ戻す禁止
        /// </remarks>
        /// <param name="dd">処理をかけるディビジョンテータ</param>
        /// <returns>
        /// true：交換パートナーMP不足で操作キャラに戻った時
        /// false：通常
        /// </returns>
        public bool SubB1205MP(DivisionData dd)
        {
            // Returns true only when the swap was reverted; when CheckF1301 reports true, nothing
            // is charged or reverted and false is returned.
            bool rtcdF = false;

            //{#OR バトル画面_交換F 変更有無を結論後に切り替える}
            //変更に変更はしない
            if (!_funcDS.skillsControlF.CheckF1301(_user.partys.player, dd))
            {
                // CalcB1205 holds the MP cost at [0] and the remaining use count at [1].
                int useMP = dd.units[0].work.CalcB1205[0];
                // The swap is undone when MP is short or no uses remain, but only if
                // CalcB1205Befor has an entry to return to. With cost 20 and 15 MP left it
                // reverts; with cost 20, 30 MP and one use left it pays, leaving 10 MP and 0 uses.
                if ((dd.mp.now < useMP ||
                    dd.units[0].work.CalcB1205[1] <= 0) &&
                    dd.units[0].work.CalcB1205Befor.Count > 0)
                {
                    //交換前のキャラに戻す
                    EndExchangeUnitData(dd, true);
                    rtcdF = true;
                }
                else
                {
                    dd.mp.now -= useMP;
                    dd.units[0].work.CalcB1205[1]--;
                }
            }

            return rtcdF;
        }

        /// <summary>
        /// {#OR ユニットデータ-補間処理-キャラクター交換終了}
        /// {#OR同じスキルを連続で使われると次のキャラクターに作用しなくなる問題の修正}
        /// </summary>
        /// <param name="dd">処理をかけるディビジョンテータ</param>
        /// <param name="reverseFlg">backup用bool</param>
        public void EndExchangeUnitData(DivisionData dd, bool reverseFlg = false)
        {
            // The player index of the unit now in the division is read before the swap, and the
            // unit at that index has its series cleared afterwards; dd.units[0] is cleared as well
            // once the swap is done.
            int udIndex = dd.units[0].index;
            // The first entry of CalcB1205Befor is the player index to return to, and reverseFlg
            // is passed on so that true restores the backed-up pallet.
            ExchangeUnitData(dd, dd.units[0], dd.units[0].work.CalcB1205Befor[0], reverseFlg);
            _user.unitData.player[udIndex].work.ClearB1205Series();
            //{#OR 交換スキル効果を丸ごと管理}
            dd.units[0].work.ClearB1205Series();
        }
        //###########################################################################
        /// <summary>
        /// {#OR ユニットデータ-補間処理-キャラクター敵交換}
        /// </summary>
        /// <param name="dd">入れ替わるディビジョンデータ</param>
        /// <param name="udIndex">指定ユニットデータインデックス</param>
        public UnitData ExchangeUnitDataEnemy(DivisionData dd, int udIndex)
        {
            UnitData ud = null;
            List<UnitDataSet> datas = LDUnitDataSet.Instance;
            // The replacement monster is chosen by the master index field and must be of the
            // second type; otherwise null is returned and the division is untouched.
            UnitDataSet uds = datas.Find(a => a.index == udIndex);

            if (uds != null && uds.type == DataSetDef.STR_UNITDATASET_TYPE[1])
            {
                UnitData dud = dd.units[0];
                List<SkillBase> sds = new List<SkillBase>();

                FLOAT hp = dd.hp.PER * 10f;
                FLOAT mp = dd.mp.PER * 10f;
                int exp = dud.levelData.exp;

                int legion = dd.legion;
                int partyNo = dd.partyIndex;
                // Skills are copied into a separate list before the new unit is created, and the
                // copy stops at the first null entry.
                foreach (var sd in dud.skills.skills.skill)
                {
                    if (sd == null)
                    {
                        break;
                    }
                    sds.Add(sd);
                }

                // The new monster goes into the same party and legion, marked, at the current
                // unit's level.
                AddUnitDataMonster(uds,
                                    UserDataSet.Save.unitData.monster,
                                    UserDataSet.Save.divisions.enemy,
                                    partyIndex: partyNo,
                                    leg: legion,
                                    mark: true,
                                    level: dd.units[0].levelData.level,
                                    equipIndex: -1,
                                    uid: uds.id);

                // The new division is read back from the enemy party slot that AddUnitDataMonster
                // fills through SetDivs, and its first unit is taken as the new monster.
                DivisionData ndd = _user.partys.enemy[partyNo].division[legion];
                ud = ndd.units[0];

                ud.levelData.exp = exp;

                //スキルを移植してfromとtoをつけ替える
                foreach (var sd in sds)
                {
                    // The caster, every target unit and every target division that refer to the
                    // old unit or old division are switched, by reference, to the replacement.
                    if (sd.from == dud)
                    {
                        sd.from = ud;
                    }

                    for (int q = 0; q < sd.to.Count; q++)
                    {
                        if (sd.to[q] == dud)
                        {
                            sd.to[q] = ud;
                        }
                    }

                    if (sd.fromDiv == dd)
                    {
                        sd.fromDiv = ndd;
                    }

                    for (int q = 0; q < sd.toDiv.Count; q++)
                    {
                        if (sd.toDiv[q] == dd)
                        {
                            sd.toDiv[q] = ndd;
                        }
                    }

                    ud.skills.skills.skill.Add(sd);
                }

                //work初期化から再登録するので旧データを転写
                ud.work = new BattleSkillWork(dud.work);
                // ProcE0204 runs on the work copied from the old unit, before base status is
                // computed on the new division.
                _funcDS.skillsControlF.ProcE0204(ud);
                // The HP and MP ratios captured from the old division are applied only after this
                // recalculation.
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(ndd, false, false, true);
                ud.work.com = new BattleSkillWork.BTLCommand(dud.work.com, ndd, ndd, ndd);
                ndd.hp.SetMaxPer(hp);
                ndd.mp.SetMaxPer(mp);
            }
            return ud;
        }
        //###########################################################################

        /// <summary>
        /// {#OR ユニットデータ-【本拠】最大装備数取得}
        /// </summary>
        public int GetEquipCount(int sw)
        {
            int ret;
            // Any value other than 1 or 2, including 0 or negatives, falls through to the bag
            // count.
            switch (sw)
            {
                case 1: //倉庫
                    ret = _user.unitData.EQUIPCOUNTSTORAGE;
                    break;
                case 2: //使用中
                    ret = _user.unitData.EQUIPCOUNTUSED;
                    break;
                default: //所持品
                    ret = _user.unitData.EQUIPCOUNTBAG;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// {#OR ユニットデータ-【本拠】最大装備数取得}
        /// </summary>
        public bool CheckEquipCountMax(int sw)
        {
            bool bl;
            // Returns true once the count reaches or passes its ExtraConstants maximum: with a bag
            // maximum of 100, a bag count of 100 gives true and 99 gives false. Unmatched sw
            // values check the bag.
            switch (sw)
            {
                case 1: //倉庫
                    bl = (_user.unitData.EQUIPCOUNTSTORAGE < ExtraConstants.MAX_EQUIP_COUNT_STORAGE) ? false : true;
                    break;
                case 2: //使用中
                    bl = (_user.unitData.EQUIPCOUNTUSED < ExtraConstants.MAX_EQUIP_COUNT_USED) ? false : true;
                    break;
                default: //所持品
                    bl = (_user.unitData.EQUIPCOUNTBAG < ExtraConstants.MAX_EQUIP_COUNT_BAG) ? false : true;
                    break;
            }
            return bl;
        }

        /// <summary>
        /// {#OR ユニットデータ-【本拠】レベル取得}
        /// </summary>
        /// <param name="unitIndex">キャラクター指定インデックス</param>
        public int GetLevelPlayer(int unitIndex)
        {
            // An index not above NONINDEX and a player missing from GetPlayerDic both return
            // NONINDEX, so the return value cannot tell those cases apart.
            if (unitIndex > DataSetDef.NONINDEX)
            {
                UnitData ud = _user.unitData.GetPlayerDic(unitIndex);

                if (ud != null)
                {
                    return ud.levelData.level;
                }
            }

            return DataSetDef.NONINDEX;
        }
        /// <summary>
        /// {#OR ユニットデータ-【本拠】経験値取得}
        /// </summary>
        /// <param name="unitIndex">キャラクター指定インデックス</param>
        public int GetExpPlayer(int unitIndex)
        {
            if (unitIndex > DataSetDef.NONINDEX)
            {
                UnitData ud = _user.unitData.GetPlayerDic(unitIndex);

                if (ud != null)
                {
                    return ud.levelData.exp;
                }
            }

            return DataSetDef.NONINDEX;
        }

        /// <summary>
        /// {#OR ユニットデータ-【本拠】マスト指定キャラの{#OR ランダム入手に伴う技ポイント管理変更}}
        /// </summary>
        /// <param name="ud">ユニットデータ</param>
        /// <param name="lvl">レベル</param>
        public void GetSkillPoint(UnitData ud, int lvl)
        {
            // The +2 offsets cancel, so the change equals lvl - LEVEL: going from level 5 to 8
            // adds 3 points, and going from 8 to 5 removes 3.
            int beforeLevel = ud.LEVEL + 2;
            int afterLevel = lvl + 2;

            ud.skillPoint += afterLevel - beforeLevel;
        }

        /// <summary>
        /// {#OR ユニットデータ-【本拠】現在使用中の技ポイント取得}
        /// </summary>
        /// <param name="udid">キャラクターのid</param>
        public int GetUseSkillPoint(string udid)
        {
            // The character's division is searched by id on the player dominion; 0 is returned
            // when the division or its first unit is missing.
            DivisionData dd = _user.divisions.FindDivision(udid, DataSetDef.PLYER_DOMINION);

            if (dd != null && dd.units[0] != null)
            {
                return GetUseSkillPoint(dd.units[0]);
            }

            return 0;
        }
        /// <summary>
        /// {#OR ユニットデータ-【本拠】現在使用中の技ポイント取得}
        /// </summary>
        /// <param name="ud">キャラクター</param>
        public int GetUseSkillPoint(UnitData ud)
        {
            int rtcd = 0;
            List<ActiveSkillData> status = _user.activeSkill.GetActiveSkillData(ud);
            if (status != null && status.Count > 0)
            {
                for (int i = 0; i < status.Count; i++)
                {
                    // Only open skills with a level above zero count, each as level times point
                    // cost: level 3 at cost 2 plus level 1 at cost 5 gives 11.
                    if (status[i].open && status[i].level > 0)
                    {
                        rtcd += status[i].level * status[i].datas.point;
                    }
                }
            }

            return rtcd;
        }

        /// <summary>
        /// {#OR ユニットデータ-【本拠】レベル設定}
        /// </summary>
        /// <param name="unitIndex">キャラクター指定インデックス</param>
        /// <param name="lvl">レベル</param>
        public void SetLevelPlayer(int unitIndex, int lvl)
        {
            if (unitIndex > DataSetDef.NONINDEX)
            {
                UnitData ud = _user.unitData.GetPlayerDic(unitIndex);

                if (ud != null)
                {
                    // Skill points are adjusted before SetExp because GetSkillPoint reads the
                    // unit's current LEVEL as the old level.
                    GetSkillPoint(ud, lvl);
                    _funcDS.calcStatusF.SetExp(ud.levelData, lvl);
                }
            }
        }
        /// <summary>
        /// {#OR ユニットデータ-【本拠】経験値設定}
        /// </summary>
        /// <param name="unitIndex">キャラクター指定インデックス</param>
        /// <param name="exp">経験値</param>
        public void SetExpPlayer(int unitIndex, int exp)
        {
            if (unitIndex > DataSetDef.NONINDEX)
            {
                UnitData ud = _user.unitData.GetPlayerDic(unitIndex);

                if (ud != null)
                {
                    // The target level is derived from exp, and skill points are adjusted while
                    // the old exp is still in place.
                    GetSkillPoint(ud, _funcDS.calcStatusF.GetLevel(exp));
                    ud.levelData.exp = exp;
                }
            }
        }
        /// <summary>
        /// {#OR ユニットデータ-【本拠】レベル加算}
        /// </summary>
        /// <param name="unitIndex">キャラクター指定インデックス</param>
        /// <param name="addLevel">加算レベル</param>
        public void AddLevelPlayer(int unitIndex, int addLevel)
        {
            if (unitIndex > DataSetDef.NONINDEX)
            {
                UnitData ud = _user.unitData.GetPlayerDic(unitIndex);

                if (ud != null)
                {
                    // The target level is the current level plus addLevel, written through SetExp;
                    // skill points are not adjusted on this path.
                    _funcDS.calcStatusF.SetExp(ud.levelData, ud.levelData.level + addLevel);
                }
            }
        }
        /// <summary>
        /// {#OR ユニットデータ-【本拠】経験値加算}
        /// </summary>
        /// <param name="unitIndex">キャラクター指定インデックス</param>
        /// <param name="addExp">加算経験値</param>
        public void AddExpPlayer(int unitIndex, int addExp)
        {
            if (unitIndex > DataSetDef.NONINDEX)
            {
                UnitData ud = _user.unitData.GetPlayerDic(unitIndex);

                if (ud != null)
                {
                    // Experience is added as given, with no skill point adjustment.
                    ud.levelData.exp += addExp;
                }
            }
        }

        public int GetLeveExp(int lvl)
        {
            return _funcDS.calcStatusF.GetExp(lvl);
        }

        /// <summary>
        /// {#OR ユニットデータ-【本拠】熟練度取得}
        /// </summary>
        /// <param name="unitIndex">キャラクター指定インデックス</param>
        public int GetProficiencyPlayer(int unitIndex)
        {
            if (unitIndex > DataSetDef.NONINDEX)
            {
                UnitData ud = _user.unitData.GetPlayerDic(unitIndex);

                if (ud != null)
                {
                    return ud.proficiency;
                }
            }

            return DataSetDef.NONINDEX;
        }
        /// <summary>
        /// {#OR ユニットデータ-【本拠】熟練度設定}
        /// </summary>
        /// <param name="unitIndex">キャラクター指定インデックス</param>
        /// <param name="val">値</param>
        public void SetProficiencyPlayer(int unitIndex, int val)
        {
            if (unitIndex > DataSetDef.NONINDEX)
            {
                UnitData ud = _user.unitData.GetPlayerDic(unitIndex);

                if (ud != null)
                {
                    ud.proficiency = val;
                }
            }
        }

        //#########################################################################################################
        // 外部から呼び出し用
        //#########################################################################################################
        /// <summary>
        /// {#OR ユニットデータ-解放済みチェック}
        /// </summary>
        public bool CheckRelease(DivisionData dd)
        {
            return CheckRelease(dd.units[0].index);
        }
        /// <summary>
        /// {#OR ユニットデータ-解放済みチェック}
        /// </summary>
        public bool CheckRelease(int unitIndex)
        {
            // A player missing at that index reaches the UnitData overload as null and yields
            // false.
            return CheckRelease(_user.unitData.GetPlayer(unitIndex));
        }
        /// <summary>
        /// {#OR ユニットデータ-解放済みチェック}
        /// </summary>
        public bool CheckRelease(UnitData ud)
        {
            // A null unit counts as not released, and release must equal the ON flag exactly.
            if (ud == null || ud.release != (int)ENUM_USERFLAG_ON_OFF.ON)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// {#OR ユニットデータ-編成済みチェック}
        /// </summary>
        /// <param name="unitIndex">キャラクター指定インデックス</param>
        public bool CheckNotSet(int unitIndex)
        {
            // True only for a released character whose division legion is NONINDEX; the unit must
            // exist in GetPlayerDic.
            UnitData ud = _user.unitData.GetPlayerDic(unitIndex);
            if (ud.DIVISION.legion == DataSetDef.NONINDEX &&
                ud.release == (int)ENUM_USERFLAG_ON_OFF.ON)
            {
                return true;
            }

            return false;
        }

        public List<SkillBase> GetPassiveEquip(UnitData ud)
        {
            return _funcDS.skillsControlF.MStoneGetPassiveSkillAll(ud);
        }

        public int GetStoneType(UnitData ud)
        {
            // Stone type strings map to MS, DS or RS by their position in
            // STR_UNITDATASET_STONETYPE; any other value leaves NONINDEX.
            int basemstone = DataSetDef.NONINDEX;

            if (ud.unitDatas.stoneType == DataSetDef.STR_UNITDATASET_STONETYPE[0])
            {
                basemstone = (int)DataSetDef.ENUM_STONE.MS;
            }
            else if (ud.unitDatas.stoneType == DataSetDef.STR_UNITDATASET_STONETYPE[1])
            {
                basemstone = (int)DataSetDef.ENUM_STONE.DS;
            }
            else if (ud.unitDatas.stoneType == DataSetDef.STR_UNITDATASET_STONETYPE[2])
            {
                basemstone = (int)DataSetDef.ENUM_STONE.RS;
            }

            return basemstone;
        }

        public List<MStoneDataSet> GetMStone(UnitData ud)
        {
            List<MStoneDataSet> msds = new List<MStoneDataSet>();
            // Only the first ud.socket slots are read, so ids beyond the open socket count are
            // ignored; empty slots and ids with no data set are skipped.
            for (int i = 0; i < ud.socket; i++)
            {
                if (!ud.socketInfo[i].IsEmpty())
                {
                    MStoneDataSet msd = _funcDS.skillsControlF.GetMStoneDataSet(ud.socketInfo[i]);
                    if (msd != null)
                    {
                        msds.Add(msd);
                    }
                }
            }

            return msds;
        }

        public List<MStoneEffect> GetActiveSkillPassive(DivisionData dd)
        {
            List<MStoneEffect> mse = new List<MStoneEffect>();

            foreach (var ss in _funcDS.battleCalcF.GetUnit0ActiveSkillDataPassiveSkill(dd))
            {
                for (int e = 0; e < ss.datas.effect.Count; e++)
                {
                    // Only effects with a non-empty id containing F are collected, with id, name
                    // and power copied into new MStoneEffect objects.
                    if (!ss.datas.effect[e].id.IsEmpty() &&
                        ss.datas.effect[e].id.Contains("F"))
                    {
                        //アクティブスキル
                        MStoneEffect mke = new MStoneEffect();
                        mke.id = ss.datas.effect[e].id;
                        mke.name = ss.datas.effect[e].name;
                        mke.power = ss.datas.effect[e].power;

                        mse.Add(mke);
                    }
                }
            }

            return mse;
        }


        public List<MStoneEffect> GetMStoneEffect(UnitData ud)
        {
            List<MStoneEffect> mse = new List<MStoneEffect>();

            // The stone type selects which effect column of each stone is used; a unit with no
            // recognised stone type returns an empty list.
            int bastms = GetStoneType(ud);

            if (bastms > DataSetDef.NONINDEX)
            {
                for (int i = 0; i < ud.socket; i++)
                {
                    if (!ud.socketInfo[i].IsEmpty())
                    {
                        MStoneDataSet msd = _funcDS.skillsControlF.GetMStoneDataSet(ud.socketInfo[i]);
                        if (msd != null)
                        {
                            // If the stone has no effect for this type (empty id), the RM column
                            // is used instead.
                            mse.Add(new MStoneEffect(!msd.effect[bastms].id.IsEmpty() ? msd.effect[bastms] : msd.effect[(int)DataSetDef.ENUM_STONE.RM]));
                        }
                    }
                }
            }

            return mse;
        }
        public List<MStoneEffect> GetEquipEffect(UnitData ud)
        {
            List<MStoneEffect> mse = new List<MStoneEffect>();

            //スキルスロットのパッシブ表記用
            foreach (var s in ud.unitDatas.passive)
            {
                // Null entries and passives with an empty id are skipped.
                if (s!=null && !s.id.IsEmpty())
                {
                    MStoneEffect mk = new MStoneEffect(s);
                    mse.Add(mk);
                }
            }

            return mse;
        }

        /// <summary>
        /// {#OR ユニットデータ-可能スキル名称全取得}
        /// </summary>
        /// <param name="ud">ユニットデータ</param>
        public string GetSkillNames(UnitData ud)
        {
            return "";
        }

        //##########################################################################
        /// <summary>
        /// {#OR ユニットデータ-装備作成}
        /// </summary>
        /// <param name="eid">指定装備id(装備defines)</param>
        /// <param name="prefix">{#OR GameStageEditor装備生成用コード}強化値</param>
        /// <param name="socketInfo">素材情報</param>
        /// <param name="enchant">強化可能回数</param>
        /// <param name="inbox">配置boxの指定</param>
        public UnitData GSECreateUnitDataEquip(string eid, int prefix, List<string> socketInfo, int enchant, int inbox)
        {
            UnitData ud = null;
            UnitDataSet uds = LDUnitDataSet.Instance.Find(a => a.id == eid);
            if (uds != null && uds.type == DataSetDef.STR_UNITDATASET_TYPE[2])
            {
                ud = GSECreateUnitDataEquipProc(uds, prefix, socketInfo, enchant, inbox);
            }

            return ud;
        }

        /// <summary>
        /// {#OR ユニットデータ-装備作成{処理}}
        /// {#OR GameStageEditor装備生成用コード}
        /// </summary>
        /// <param name="uds">ユニットデータマスタ補間</param>
        /// <param name="prefix">{#OR GameStageEditor装備生成用コード}強化値</param>
        /// <param name="socketInfo">素材情報</param>
        /// <param name="enchant">強化可能回数</param>
        /// <param name="inbox">配置boxの指定</param>
        public UnitData GSECreateUnitDataEquipProc(UnitDataSet uds, int prefix, List<string> socketInfo, int enchant, int inbox)
        {
            UnitData ud = null;
            if (uds != null)
            {
                // Same creation path as CreateUnitDataEquipProc but without the status bonus,
                // limit and price steps; the given prefix, stones, enchant count and box are
                // written directly.
                CreateUnitData(uds, UserDataSet.Save.unitData.equip, null, 0, 0, false, null,UserDataSet.Save.unitData.equipIndex++);
                ud = UserDataSet.Save.unitData.equip[UserDataSet.Save.unitData.equip.Count - 1];
                ud.prefix = prefix;
                // The socket count is whatever GSESetMStone returns for the given stone list.
                ud.socket = _funcDS.battleCalcF.GSESetMStone(ud, socketInfo);
                ud.enchant = enchant;
                ud.inbox = inbox;
            }
            return ud;
        }

        /// <summary>
        /// キャラクター解放済みチェック
        /// </summary>
        /// <param name="id"> 他キャラを判別する用のid</param>
        /// <returns>trueで解放済み</returns>
        public bool GSECheckCharacter(string id)
        {
            bool judge = false;

            if (!id.IsEmpty())
            {
                UnitData ud = _user.unitData.GetPlayer(id);

                // Released means release equals 1 here; an empty id or an unknown character gives
                // false.
                if (ud != null && ud.release == 1)
                {
                    judge = true;
                }
            }

            return judge;
        }

        //------------------------------
        //装備画面関係
        //-------------------------------

        public int AddSocket(int index, int addVal)
        {
            return AddSocket(_user.unitData.GetEquip(index), addVal);
        }
        public int AddSocket(string uid, int addVal)
        {
            return AddSocket(_user.unitData.GetEquipUid(uid), addVal);
        }
        /// <summary>
        /// {#OR 装備画面用スロット追加関数}
        /// </summary>
        public int AddSocket(UnitData ud , int addVal)
        {
            if (addVal > 0)
            {
                for (int i = 0; i < addVal; i++)
                {
                    // Each added socket costs 2 enchant, and the loop stops when fewer than 2
                    // remain or the socket cap is reached. With enchant 5, socket 1 and addVal 3,
                    // and the cap not reached, the steps give socket 2 and enchant 3, then socket
                    // 3 and enchant 1, then stop.
                    if (ud.enchant < 2 ||
                        ud.socket >= DataSetDef.MAX_UNITDATA_SOCKET)
                    {
                        break;
                    }
                    ud.socket++;
                    ud.enchant -= 2;
                }
            }

            // This runs even when addVal is zero or negative, clearing stone ids in slots at or
            // past the current socket count.
            CheckSocket(ud);

            return ud.socket;
        }

        public int CheckSocket(UnitData ud, int socket)
        {
            // Only equipment of the third type accepts the new count, and negative counts are
            // ignored; either way the unit's socket count is returned.
            if (ud.TYPE == DataSetDef.STR_UNITDATASET_TYPE[2] && socket >= 0)
            {
                ud.socket = socket;
                CheckSocket(ud);
            }

            return ud.socket;
        }

        /// <summary>
        /// {#OR スロット追加引き継ぎ処理}
        /// </summary>
        public void CheckSocket(UnitData ud)
        {
            for (int i = 0; i < DataSetDef.MAX_UNITDATA_SOCKET; i++)
            {
                // Slots from socket up to MAX_UNITDATA_SOCKET - 1 are set to NULL, so socket 2
                // clears slots 2 and above.
                if (i >= ud.socket)
                {
                    ud.socketInfo[i] = DataSetDef.NULL;
                }
            }
        }

        public void SetMstone(int index, List<string> mstoneIdList)
        {
            SetMstone(_user.unitData.GetEquip(index), mstoneIdList);
        }
        public void SetMstone(string uid, List<string> mstoneIdList)
        {
            SetMstone(_user.unitData.GetEquipUid(uid), mstoneIdList);
        }
        public void SetMstone(UnitData ud, List<string> mstoneIdList)
        {
            // All current stones are removed first, which returns their use counts, so the list
            // replaces the fitted stones rather than adding to them; ids that cannot be placed are
            // skipped without notice.
            RemoveMstone(ud);
            foreach (string msid in mstoneIdList)
            {
                SetMstone(ud, msid);
            }
        }

        public bool SetMstone(UnitData ud, string mstoneId)
        {
            bool judge = false;

            if (!mstoneId.IsEmpty())
            {
                // Only ids listed in STR_MSTONE_RANGE are accepted, and the stored id is taken
                // from that array.
                int index = ExtraConstants.STR_MSTONE_RANGE.ToList().FindIndex(a => a == mstoneId);
                if (index > DataSetDef.NONINDEX)
                {
                    // The first empty slot is used, and it must lie below the open socket count.
                    int socketIndex = ud.socketInfo.FindIndex(a => StringExtensions.IsEmpty(a));
                    if (socketIndex > DataSetDef.NONINDEX && socketIndex < ud.socket)
                    {
                        MStoneData mstone = UserDataSet.Save.mstoneData.GetMStoneData(ExtraConstants.STR_MSTONE_RANGE[index], 1);

                        // The slot is written only when IncUseNumber returns true; otherwise the
                        // slot stays empty and false is returned.
                        if (mstone.IncUseNumber())
                        {
                            ud.socketInfo[socketIndex] = ExtraConstants.STR_MSTONE_RANGE[index];
                            judge = true;
                        }
                    }
                }
            }

            return judge;
        }

        /// <summary>
        /// {#OR スロット使用マスト、交換時操作}
        /// </summary>
        public void RemoveMstone(UnitData ud , bool decAllFlg = false)
        {
            // Every slot up to UNITDATA_SOCKETINFO is released, including slots past the open
            // socket count; the socket list is then replaced and the suffix cleared.
            for (int i = 0; i < DataSetDef.UNITDATA_SOCKETINFO; i++)
            {
                RemoveMstone(ud.socketInfo[i] , decAllFlg);
            }
            ClearSocketInfo(ud);
        }

        /// <summary>
        /// {#OR スロット使用マスト、交換時操作}
        /// <param name="mstoneId">stone識別用id</param>
        /// <param name="decAllFlg"> マスト全削除</param>
        /// </summary>
        public void RemoveMstone(string mstoneId, bool decAllFlg = false)
        {
            if (!mstoneId.IsEmpty())
            {
                int index = ExtraConstants.STR_MSTONE_RANGE.ToList().FindIndex(a => a == mstoneId);
                if (index > DataSetDef.NONINDEX)
                {
                    MStoneData mstone = UserDataSet.Save.mstoneData.GetMStoneData(ExtraConstants.STR_MSTONE_RANGE[index], 1);

                    if (mstone != null)
                    {
                        // Normally only the use count drops; with decAllFlg the owned count is
                        // reduced as well.
                        if (!decAllFlg)
                        {
                            mstone.DecUseNumber();
                        }
                        else
                        {
                            mstone.DecNumber();
                            mstone.DecUseNumber();
                        }
                    }
                }
            }
        }

        public void ClearSocketInfo(UnitData ud)
        {
            // A new list of UNITDATA_SOCKETINFO NULL entries replaces the old one, and the suffix
            // is reset along with it.
            ud.socketInfo = DataSetDef.SetInitialize(DataSetDef.UNITDATA_SOCKETINFO, DataSetDef.NULL);
            ud.suffix = DataSetDef.NULL;
        }

        public void EnhanceEquip(int index,int cnt)
        {
            EnhanceEquip(_user.unitData.GetEquip(index), cnt);
        }
        public void EnhanceEquip(string uid, int cnt)
        {
            EnhanceEquip(_user.unitData.GetEquipUid(uid), cnt);
        }
        public void EnhanceEquip(UnitData ud , int cnt)
        {
            for (int i = 0; i < cnt; i++)
            {
                // Each step spends one enchant for one prefix: with enchant 2 and cnt 5, the
                // prefix rises by 2 and enchant ends at 0.
                if (ud.enchant <= 0)
                {
                    break;
                }
                ud.enchant--;
                ud.prefix++;
            }
            // addStatus is recomputed from the resulting prefix even when no step ran.
            ud.addStatus.Set(_funcDS.battleCalcF.EquipStatusUp(ud));
        }

        //##########################
        // パッシブ関係
        //##########################
        /// <summary>
        /// {#OR 装備パッシブ設定用}
        /// </summary>
        public void SetPassiveToggle(UnitData ud , int toggleIndex = -1)
        {
            ud.SetPassiveToggle(toggleIndex);
        }
        /// <summary>
        /// {#OR 装備パッシブ取得用}
        /// </summary>
        public List<bool> GetPassiveToggle(UnitData ud)
        {
            return ud.GetPassiveToggle();
        }
        /// <summary>
        /// {#OR 装備パッシブ取得用}
        /// </summary>
        public List<ActiveSkillData> GetPassiveToggleSkill(UnitData ud)
        {
            return ud.GetPassiveToggleSkill();
        }
    }
}
