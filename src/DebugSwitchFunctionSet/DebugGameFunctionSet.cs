/*
 * Provides debug-menu actions that change game state. Each public static method carries a
 * CoreDebugEventSet attribute with a menu label, and works on the shared save in UserDataSet.Save,
 * on GameDatas debug switches, or through the helper objects on FunctionDataSet.Instance. Methods
 * whose label holds a {0} placeholder are marked with true as the attribute's second argument,
 * take a bool ex and return a value; the rest are marked false and return nothing. The toggles
 * change a value only when ex is true and otherwise just report it. The experience and party
 * actions keep one order per unit: change experience, recompute status, then rebuild skill points
 * from the resulting level.
 */
using CoreSystem;
using FunctionSets;
using DataSet;
using System.Collections.Generic;

namespace DebugSwitchFunctionSet
{
    /// <summary>
    /// Has no instance state and every member is static, so the class only groups the actions. They
    /// share state only through the static save and the singletons they reach.
    /// </summary>
    public class DebugGameFunctionSet
    {
        /// <summary>
        /// バトルスキップ
        /// </summary>
        [CoreDebugEventSet("MAP内戦闘スキップ={0}", true, false)]
        public static object OnDebugBattleSkip(DebugSwitchFunction ds, bool ex)
        {
            // With ex false the switch is not touched and only read, so this path answers a query
            // about the current state without changing it.
            if (ex)
            {
                // Flips debug switch slot 20 through GameDatas before the value is read back
                // below.
                GameDatas.SetDebugSwitchReverse(20);
            }
            // Read after the reversal, so a toggle request returns the value SetDebugSwitchReverse
            // left in slot 20, not the value it had before.
            return GameDatas.debugSwitch[20];
        }

        /// <summary>
        /// Advスキップ
        /// </summary>
        [CoreDebugEventSet("MAP内ADVスキップ={0}", true, false)]
        public static object OnDebugMapAdvSkip(DebugSwitchFunction ds, bool ex)
        {
            // Same read-or-flip pattern as OnDebugBattleSkip, here on slot 21.
            if (ex)
            {
                // The slot passed here must match the slot read below, or the menu would report a
                // different switch from the one that was flipped.
                GameDatas.SetDebugSwitchReverse(21);
            }
            // Returns slot 21 whether or not it was just reversed.
            return GameDatas.debugSwitch[21];
        }

        /// <summary>
        /// 勝利スキップ
        /// </summary>
        [CoreDebugEventSet("勝利スキップ={0}", true, false)]
        public static object OnDebugWinnerSkip(DebugSwitchFunction ds, bool ex)
        {
            // Same read-or-flip pattern again, on debug switch slot 2.
            if (ex)
            {
                // Only reached when ex is true; a plain query skips the reversal.
                GameDatas.SetDebugSwitchReverse(2);
            }
            return GameDatas.debugSwitch[2];
        }

        /// <summary>
        /// 資源追加
        /// </summary>
        [CoreDebugEventSet("食料、魔力、資源、資金　+10000", false, false)]
        public static void AddResource(DebugSwitchFunction ds)
        {
            var _ = UserDataSet.Save;
            // Adds 10000 through gameData.AddResouce with 0 as the first argument; which resources
            // change is decided by how AddResouce handles that argument.
            UserDataSet.Save.gameData.AddResouce(0,  10000);
        }

        /// <summary>
        /// 所持アイテム追加
        /// </summary>
        [CoreDebugEventSet("全アイテム+100", false, false)]
        public static void AddAllItem100(DebugSwitchFunction ds)
        {
            // 消費アイテム
            var saveitem = new ItemsJunctionFunction();
            // First pass: every itemData entry, whatever its flags, gets 100 through the one
            // ItemsJunctionFunction created above. An empty itemData list makes both passes do
            // nothing.
            for (var c = 0; c < UserDataSet.Save.itemData.Count; ++c)
            {
                // Keyed by the entry's datas.id, so the amount goes to the item with that id in
                // the item store.
                saveitem.AddItem(UserDataSet.Save.itemData[c].datas.id, 100);
            }
            // 魔石
            for (var c = 0; c < UserDataSet.Save.itemData.Count; ++c)
            {
                // Second pass over the same list. Entries whose datas.flags equals 3 get a further
                // 100 in mstoneData under the same id, so they are raised in both stores. Example:
                // for three entries flagged 0, 1 and 3, all three get +100 from the first pass,
                // and only the third also gets +100 in mstoneData.
                if (UserDataSet.Save.itemData[c].datas.flags == 3)
                {
                    // Goes through GSEMStoneDataAddNumber on mstoneData rather than through
                    // ItemsJunctionFunction.
                    UserDataSet.Save.mstoneData.GSEMStoneDataAddNumber(UserDataSet.Save.itemData[c].datas.id, 100);
                }
            }
        }

        /// <summary>
        /// 所持アイテム追加
        /// </summary>
        [CoreDebugEventSet("素材アイテム+50", false, false)]
        public static void AddResItem50(DebugSwitchFunction ds)
        {
            // 消費アイテム
            var saveitem = new ItemsJunctionFunction();
            // Single filtered pass: only entries whose datas.flags equals 1 get 50. Every other
            // flag value, including 3, is skipped, and mstoneData is not touched.
            for (var c = 0; c < UserDataSet.Save.itemData.Count; ++c)
            {
                if (UserDataSet.Save.itemData[c].datas.flags == 1)
                {  // 素材
                    // Uses the same ItemsJunctionFunction path as AddAllItem100, with 50 in place
                    // of 100.
                    saveitem.AddItem(UserDataSet.Save.itemData[c].datas.id, 50);
                }
            }
        }

        /// <summary>
        /// 所持アイテム追加
        /// </summary>
        [CoreDebugEventSet("魔石アイテム+10", false, false)]
        public static void AddResStone10(DebugSwitchFunction ds)
        {
            var saveitem = new ItemsJunctionFunction();
            // Works on mstoneData.mstonedata directly rather than on itemData, so every stored
            // stone entry gets 10 whether or not itemData has a matching entry. An empty
            // collection changes nothing.
            foreach (var data in UserDataSet.Save.mstoneData.mstonedata)
            {
                // The amount is added on each entry itself, so repeated use stacks: three calls
                // give +30.
                data.AddNumber(10);
            }
        }

        /// <summary>
        /// スキルポイント追加
        /// </summary>
        [CoreDebugEventSet("スキルポイント+1", false, false)]
        public static void AddResSkillPoint1(DebugSwitchFunction ds)
        {
            // キャラ個別のスキルポイントUP
            var unitdata = UserDataSet.Save.unitData.player;
            int c;
            // Walks every slot of unitData.player by index.
            for (c = 0; c < unitdata.Count; c++)
            {
                // Null slots are skipped, so a list with empty positions does not stop the loop.
                if (unitdata[c] != null)
                {
                    // Adds exactly one point per call. AddResourceTestLV, its variants and
                    // AddCharaIn overwrite skillPoint for the indices they handle with a value
                    // built from level, so points added here do not survive those actions on those
                    // units.
                    unitdata[c].skillPoint += 1;
                }
            }
        }

        /// <summary>
        /// ADVモードをON/OFFできるデバックセット
        /// </summary>
        [CoreDebugEventSet("ADVモード={0}", true, false)]
        public static object OnDebugAdvMode(DebugSwitchFunction ds, bool ex)
        {
            // When there is no save or no gameData, nothing changes and null is returned in place
            // of a bool.
            if (UserDataSet.Save != null && UserDataSet.Save.gameData != null)
            {
                // Two-entry lookup table that maps mode 0 to 1 and mode 1 to 0. It expects
                // gameMode to be 0 or 1, since those are its only indices.
                int[] mode = { 1, 0 };

                if (ex)
                {
                    // Example: gameMode 0 reads mode[0] and becomes 1; the next toggle reads
                    // mode[1] and goes back to 0.
                    UserDataSet.Save.gameData.gameMode = mode[UserDataSet.Save.gameData.gameMode];
                }

                // Reports true only for mode 1, whether or not the value was just flipped.
                return UserDataSet.Save.gameData.gameMode == 1;
            }
            // Callers of this toggle must handle a null result as well as true and false.
            return null;
        }

        /// <summary>
        /// 資金追加
        /// </summary>
        [CoreDebugEventSet("資金　+9999999", false, false)]
        public static void AddResourceGold(DebugSwitchFunction ds)
        {
            // Adds to resource slot 0 first and clamps afterwards, so the cap applies to the sum.
            UserDataSet.Save.gameData.resource[0] += 9999999;

            // Example: 1200 + 9999999 = 10001199, which is at or above the cap and is set to
            // 9999999. From any starting value of zero or more, the result lands exactly on
            // 9999999.
            if (UserDataSet.Save.gameData.resource[0] >= 9999999)
            {
                UserDataSet.Save.gameData.resource[0] = 9999999;
            }
        }

        /// <summary>
        /// ギルドEXP追加
        /// </summary>
        [CoreDebugEventSet("ギルドEXP　+999999", false, false)]
        public static void AddResourceGuildExp(DebugSwitchFunction ds)
        {
            // Same add-then-clamp as AddResourceGold, with a cap of 999999 on guildExp.
            UserDataSet.Save.gameData.guildExp += 999999;

            if (UserDataSet.Save.gameData.guildExp >= 999999)
            {
                // Example: 250 + 999999 = 1000249, which is clamped back to 999999.
                UserDataSet.Save.gameData.guildExp = 999999;
            }

            // Fetched after the EXP change. Only the first element is used, so the returned list
            // needs at least one entry or the indexer throws.
            List<int> get = ExtraConstants.GetSurvivalPoint();
            // guildPoint is replaced with that first element, not added to.
            UserDataSet.Save.gameData.guildPoint = get[0];
        }

        /// <summary>
        /// 装備品を全種類ストレージに配布
        /// </summary>
        [CoreDebugEventSet("装備品全部　+1 ストレージ内", false, false)]
        public static void AddResourceWeapon(DebugSwitchFunction ds)
        {
            // Does nothing when the LDUnitDataSet loader instance is null, so no equipment is
            // created before unit data is loaded.
            if (LDDataSetBase<LDUnitDataSet, UnitDataSet>.Instance != null)
            {
                // The loader instance is used directly as a List of UnitDataSet and walked by
                // index.
                List<UnitDataSet> loadUnitData = LDDataSetBase<LDUnitDataSet, UnitDataSet>.Instance;
                for (var c = 0; c < loadUnitData.Count; c++)
                {
                    // Keeps entries whose type string equals entry 2 of
                    // DataSetDef.STR_UNITDATASET_TYPE; every other type is passed over.
                    if(loadUnitData[c].type == DataSetDef.STR_UNITDATASET_TYPE[2])
                    {   // 装備品タイプなら
                        var unitId = loadUnitData[c].id;
                        // Calls GSECreateUnitDataEquip once per matching id with the fixed
                        // arguments 0, null, 1, 1. Running the action twice makes this call twice
                        // for every such id.
                        FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip(unitId, 0, null, 1, 1);
                    }
                }
            }

        }

        /// <summary>
        /// テスト用で武器とスカーフ配布
        /// </summary>
        [CoreDebugEventSet("テスト用スロット９個装備", false, false)]
        public static void AddResourceTestWeapon(DebugSwitchFunction ds)
        {
            //スロット９
            FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4003", 0, null,9,0);
            // Same call as the line above with a different fixed id. These five calls all pass 0,
            // null, 9, 0 for the remaining arguments, unlike the 0, null, 1, 1 used by
            // AddResourceWeapon.
            FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4501", 0, null, 9, 0);
            FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4601", 0, null, 9, 0);
            FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4701", 0, null, 9, 0);
            // The call after this one differs from the five before it both in its id and in
            // passing 90 as the second argument.
            FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4801", 0, null, 9, 0);
            //宿星装備
            FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4135", 90, null, 9, 0);
        }

        /// <summary>
        /// Adds 900 to each of three fixed item ids through itemDataF.AddNumber, a different path
        /// from the ItemsJunctionFunction used by the all-item actions.
        /// </summary>
        [CoreDebugEventSet("エンカウントアイテムとハートストーン900個追加", false, false)]
        public static void AddResourceTestItem(DebugSwitchFunction ds)
        {
            // Each call adds on top of the current count, so repeated use stacks.
            FunctionDataSet.Instance.itemDataF.AddNumber("it0043", 900);
            FunctionDataSet.Instance.itemDataF.AddNumber("it0044", 900);
            FunctionDataSet.Instance.itemDataF.AddNumber("it0045", 900);
        }

        /// <summary>
        /// Raises experience by 5000 for player indices 0 to 9, then recomputes status and skill
        /// points for the same ten. Indices above 9 are left as they are.
        /// </summary>
        [CoreDebugEventSet("全員の経験値＋5000", false, false)]
        public static void AddResourceTestLV(DebugSwitchFunction ds)
        {
            // Each line reads the current experience, adds the amount and writes it back, so
            // repeated use stacks. All ten writes come before the status and skill-point steps
            // below, which depend on the new experience.
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(0, FunctionDataSet.Instance.unitDataF.GetExpPlayer(0) + 5000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(1, FunctionDataSet.Instance.unitDataF.GetExpPlayer(1) + 5000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(2, FunctionDataSet.Instance.unitDataF.GetExpPlayer(2) + 5000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(3, FunctionDataSet.Instance.unitDataF.GetExpPlayer(3) + 5000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(4, FunctionDataSet.Instance.unitDataF.GetExpPlayer(4) + 5000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(5, FunctionDataSet.Instance.unitDataF.GetExpPlayer(5) + 5000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(6, FunctionDataSet.Instance.unitDataF.GetExpPlayer(6) + 5000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(7, FunctionDataSet.Instance.unitDataF.GetExpPlayer(7) + 5000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(8, FunctionDataSet.Instance.unitDataF.GetExpPlayer(8) + 5000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(9, FunctionDataSet.Instance.unitDataF.GetExpPlayer(9) + 5000);

            // ステータス計算
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[0], true, true, false);
            // The CalcStatusBase calls for divisions.player[0] through [9], all with true, true,
            // false, run only after every experience write, so each status is computed from the
            // raised experience.
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[1], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[2], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[4], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[6], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[7], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[8], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[9], true, true, false);

            // スキルポイントセット
            UserDataSet.Save.unitData.player[0].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
            // Skill points are overwritten as level + 2 minus the points already used by the id
            // paired with each index, c1000 for 0 through c1009 for 9. The level is read after the
            // status step. Example: level 30 with 12 used gives 30 + 2 - 12 = 20.
            UserDataSet.Save.unitData.player[1].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(1) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1001");

            // Each index must stay paired with its own id; a mismatch would give a unit skill
            // points computed from another unit's used total.
            UserDataSet.Save.unitData.player[2].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(2) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1002");
            UserDataSet.Save.unitData.player[3].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(3) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1003");
            UserDataSet.Save.unitData.player[4].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(4) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1004");
            
            UserDataSet.Save.unitData.player[5].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
            UserDataSet.Save.unitData.player[6].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(6) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1006");
            UserDataSet.Save.unitData.player[7].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(7) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1007");

            UserDataSet.Save.unitData.player[8].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(8) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1008");
            UserDataSet.Save.unitData.player[9].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(9) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1009");
        }

        /// <summary>
        /// Same three-step sequence as AddResourceTestLV, with 200000 experience per unit.
        /// </summary>
        [CoreDebugEventSet("全員の経験値＋20万", false, false)]
        public static void AddResourceTestLV2(DebugSwitchFunction ds)
        {
            // As before, experience for all ten units is written before any status is
            // recalculated.
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(0, FunctionDataSet.Instance.unitDataF.GetExpPlayer(0) + 200000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(1, FunctionDataSet.Instance.unitDataF.GetExpPlayer(1) + 200000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(2, FunctionDataSet.Instance.unitDataF.GetExpPlayer(2) + 200000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(3, FunctionDataSet.Instance.unitDataF.GetExpPlayer(3) + 200000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(4, FunctionDataSet.Instance.unitDataF.GetExpPlayer(4) + 200000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(5, FunctionDataSet.Instance.unitDataF.GetExpPlayer(5) + 200000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(6, FunctionDataSet.Instance.unitDataF.GetExpPlayer(6) + 200000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(7, FunctionDataSet.Instance.unitDataF.GetExpPlayer(7) + 200000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(8, FunctionDataSet.Instance.unitDataF.GetExpPlayer(8) + 200000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(9, FunctionDataSet.Instance.unitDataF.GetExpPlayer(9) + 200000);

            // ステータス計算
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[0], true, true, false);
            // Status is recomputed for indices 0 to 9 only after the ten experience writes above.
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[1], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[2], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[4], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[6], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[7], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[8], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[9], true, true, false);

            // スキルポイントセット
            UserDataSet.Save.unitData.player[0].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
            // Same level + 2 minus used formula. Example: level 55 with 40 used gives 17.
            UserDataSet.Save.unitData.player[1].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(1) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1001");

            UserDataSet.Save.unitData.player[2].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(2) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1002");
            UserDataSet.Save.unitData.player[3].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(3) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1003");
            UserDataSet.Save.unitData.player[4].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(4) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1004");
            
            UserDataSet.Save.unitData.player[5].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
            UserDataSet.Save.unitData.player[6].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(6) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1006");
            UserDataSet.Save.unitData.player[7].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(7) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1007");

            UserDataSet.Save.unitData.player[8].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(8) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1008");
            UserDataSet.Save.unitData.player[9].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(9) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1009");
        }

        /// <summary>
        /// Same sequence again, with 20000000 experience per unit.
        /// </summary>
        [CoreDebugEventSet("全員の経験値＋2000万", false, false)]
        public static void AddResourceTestLV3(DebugSwitchFunction ds)
        {
            // Read, add and write back, so the increase stacks on whatever each unit already has.
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(0, FunctionDataSet.Instance.unitDataF.GetExpPlayer(0) + 20000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(1, FunctionDataSet.Instance.unitDataF.GetExpPlayer(1) + 20000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(2, FunctionDataSet.Instance.unitDataF.GetExpPlayer(2) + 20000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(3, FunctionDataSet.Instance.unitDataF.GetExpPlayer(3) + 20000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(4, FunctionDataSet.Instance.unitDataF.GetExpPlayer(4) + 20000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(5, FunctionDataSet.Instance.unitDataF.GetExpPlayer(5) + 20000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(6, FunctionDataSet.Instance.unitDataF.GetExpPlayer(6) + 20000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(7, FunctionDataSet.Instance.unitDataF.GetExpPlayer(7) + 20000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(8, FunctionDataSet.Instance.unitDataF.GetExpPlayer(8) + 20000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(9, FunctionDataSet.Instance.unitDataF.GetExpPlayer(9) + 20000000);

            // ステータス計算
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[0], true, true, false);
            // Status recalculation follows every experience write, in the same order as the other
            // variants.
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[1], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[2], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[4], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[6], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[7], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[8], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[9], true, true, false);

            // スキルポイントセット
            UserDataSet.Save.unitData.player[0].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
            // Skill points are rebuilt from the level that results from the new experience, not
            // incremented.
            UserDataSet.Save.unitData.player[1].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(1) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1001");

            UserDataSet.Save.unitData.player[2].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(2) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1002");
            UserDataSet.Save.unitData.player[3].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(3) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1003");
            UserDataSet.Save.unitData.player[4].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(4) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1004");
            UserDataSet.Save.unitData.player[5].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
            UserDataSet.Save.unitData.player[6].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(6) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1006");
            UserDataSet.Save.unitData.player[7].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(7) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1007");
            UserDataSet.Save.unitData.player[8].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(8) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1008");
            UserDataSet.Save.unitData.player[9].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(9) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1009");
        }

        /// <summary>
        /// Same sequence with 1000000000 experience per unit.
        /// </summary>
        [CoreDebugEventSet("全員の経験値＋10億万", false, false)]
        public static void AddResourceTestLV4(DebugSwitchFunction ds)
        {
            // Experience is written for indices 0 to 9 only, as in the other variants.
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(0, FunctionDataSet.Instance.unitDataF.GetExpPlayer(0) + 1000000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(1, FunctionDataSet.Instance.unitDataF.GetExpPlayer(1) + 1000000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(2, FunctionDataSet.Instance.unitDataF.GetExpPlayer(2) + 1000000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(3, FunctionDataSet.Instance.unitDataF.GetExpPlayer(3) + 1000000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(4, FunctionDataSet.Instance.unitDataF.GetExpPlayer(4) + 1000000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(5, FunctionDataSet.Instance.unitDataF.GetExpPlayer(5) + 1000000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(6, FunctionDataSet.Instance.unitDataF.GetExpPlayer(6) + 1000000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(7, FunctionDataSet.Instance.unitDataF.GetExpPlayer(7) + 1000000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(8, FunctionDataSet.Instance.unitDataF.GetExpPlayer(8) + 1000000000);
            FunctionDataSet.Instance.unitDataF.SetExpPlayer(9, FunctionDataSet.Instance.unitDataF.GetExpPlayer(9) + 1000000000);

            // ステータス計算
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[0], true, true, false);
            // Recomputed after all ten writes so each status uses the new experience.
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[1], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[2], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[4], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[6], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[7], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[8], true, true, false);
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[9], true, true, false);

            // スキルポイントセット
            UserDataSet.Save.unitData.player[0].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
            // Same overwrite formula: level + 2 minus the points used by the paired id.
            UserDataSet.Save.unitData.player[1].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(1) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1001");

            UserDataSet.Save.unitData.player[2].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(2) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1002");
            UserDataSet.Save.unitData.player[3].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(3) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1003");
            UserDataSet.Save.unitData.player[4].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(4) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1004");
            UserDataSet.Save.unitData.player[5].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
            UserDataSet.Save.unitData.player[6].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(6) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1006");
            UserDataSet.Save.unitData.player[7].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(7) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1007");
            UserDataSet.Save.unitData.player[8].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(8) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1008");
            UserDataSet.Save.unitData.player[9].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(9) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1009");
        }

        /// <summary>
        /// Adds 900 to each of two fixed item ids through itemDataF.AddNumber; repeated use stacks.
        /// </summary>
        [CoreDebugEventSet("テスト用ダイナマイトII、奥義チャージャー 900個追加", false, false)]
        public static void AddResourceTestItemD(DebugSwitchFunction ds)
        {
            FunctionDataSet.Instance.itemDataF.AddNumber("it0020", 900);
            FunctionDataSet.Instance.itemDataF.AddNumber("it0017", 900);
        }

        /// <summary>
        /// 所持アイテム999追加
        /// </summary>
        [CoreDebugEventSet("消費アイテム 999個追加", false, false)]
        public static void AddResourceTestItemMAX(DebugSwitchFunction ds)
        {
            // 消費アイテム
            var saveitem = new ItemsJunctionFunction();
            // Same two-pass shape as AddAllItem100 but with 999 and foreach loops. First, every
            // itemData entry gets 999 through one ItemsJunctionFunction.
            foreach (var data in UserDataSet.Save.itemData)
            {
               saveitem.AddItem(data.datas.id, 999);
            }

            // Second pass: entries with flags equal to 3 get another 999 in mstoneData under the
            // same id, so they rise in both stores.
            foreach (var data in UserDataSet.Save.itemData)
            {
                // 魔石
                if (data.datas.flags == 3)
                {
                    UserDataSet.Save.mstoneData.GSEMStoneDataAddNumber(data.datas.id, 999);
                }
            }
        }

        /// <summary>
        /// 難易度+1
        /// </summary>
        [CoreDebugEventSet("難易度＋1", false, false)]
        public static void AddResourcedifficultyPlus(DebugSwitchFunction ds)
        {
            // Increments with no upper bound in this method, so each use raises difficulty by one
            // more.
            UserDataSet.Save.gameData.difficulty++;
        }

        /// <summary>
        /// 難易度Easy
        /// </summary>
        [CoreDebugEventSet("難易度Easy", false, false)]
        public static void AddResourcedifficultyEasy(DebugSwitchFunction ds)
        {
            // Resets difficulty to 0 whatever its current value; difficulty2 is untouched.
            UserDataSet.Save.gameData.difficulty = 0;
        }

        /// <summary>
        /// バーサク難易度+1
        /// </summary>
        [CoreDebugEventSet("バーサク＋1", false, false)]
        public static void AddResourcedifficulty2Plus(DebugSwitchFunction ds)
        {
            // Same unbounded increment, applied to difficulty2 and kept separate from difficulty.
            UserDataSet.Save.gameData.difficulty2++;
        }

        /// <summary>
        /// バーサク難易度Easy
        /// </summary>
        [CoreDebugEventSet("バーサク0", false, false)]
        public static void AddResourcedifficulty2Easy(DebugSwitchFunction ds)
        {
            // Resets only difficulty2; difficulty keeps its value.
            UserDataSet.Save.gameData.difficulty2 = 0;
        }
        #region  キャラ関連セット

        /// <summary>
        /// Opens and assigns active skills for units c1010, c1011 and c1012. Every skill is first
        /// opened with GSEOpenActiveSkill(unit, skill, true) and then placed with
        /// GSESetActiveSkill(unit, skill, slot, 0). Each unit ends with one skill in each slot
        /// number from 0 to 8: nine pairs per unit and 27 in all.
        /// </summary>
        [CoreDebugEventSet("リベリオのスキルを変更する", false, false)]
        public static void AddResourcesikll(DebugSwitchFunction ds)
        {
            // Calls for c1010 and c1011 are interleaved, but each pair names its unit, skill and
            // slot itself; for example, T1106 goes to slot 3 of c1010.
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1106", true);//左
            // In every pair the open call comes first and the set call follows with the same unit
            // and skill.
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1106", 3, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1108", true);//右
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1108", 5, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1110", true);//X
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1110", 7, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1208", true);//防御バフ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1208", 5, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1109", true);//下
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1109", 6, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1107", true);//Y
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1107", 4, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1204", true);//ヒール
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1204", 1, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1206", true);//攻撃バフ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1206", 3, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1207", true);//リフレッシャー
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1207", 4, 0);
            // From here c1010 also fills slots 0, 1, 2 and 8, completing 0 to 8 together with
            // slots 3 to 7 set above.
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1103", true);//左スキル
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1103", 0, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1104", true);//右スキル
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1104", 1, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1105", true);//下スキル
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1105", 2, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1146", true);//ワンキル
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1146", 8, 0);
            // c1011 fills slots 0, 2, 6, 7 and 8 here, joining slots 1, 3, 4 and 5 set above.
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1203", true);//セージ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1203", 0, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1205", true);//クリア
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1205", 2, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1209", true);//デバフ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1209", 6, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1210", true);//リバイブ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1210", 7, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1246", true);//ギガインフェルノ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1246", 8, 0);
            // c1012 is handled in one unbroken block, in slot order 0 to 8.
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1012", "T1303", true);//左スキル
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1012", "T1303", 0, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1012", "T1304", true);//右スキル
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1012", "T1304", 1, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1012", "T1305", true);//下スキル
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1012", "T1305", 2, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1012", "T1306", true);//セージ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1012", "T1306", 3, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1012", "T1307", true);//クリア
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1012", "T1307", 4, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1012", "T1308", true);//攻撃バフ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1012", "T1308", 5, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1012", "T1309", true);//デバフ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1012", "T1309", 6, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1012", "T1310", true);//防御バフ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1012", "T1310", 7, 0);
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1012", "T1346", true);//ギガクロノ
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1012", "T1346", 8, 0);
        }
        /// <summary>
        /// Adds every unit among indices 0 to 9, 13 and 14 for which CheckRelease returns false to
        /// the party. It lifts that unit's experience to at least index 0's, recomputes its status
        /// and rebuilds its skill points. Units that already pass CheckRelease are skipped
        /// entirely, and indices 10 to 12 are never checked.
        /// </summary>
        [CoreDebugEventSet("全キャラｉｎ", false, false)]
        public static void AddCharaIn(DebugSwitchFunction ds)
        {
            // Local helper that raises unitIndex's experience to index 0's when it is lower and
            // never lowers it. Example: with index 0 at 5000, index 3 at 1200 becomes 5000, while
            // index 3 at 8000 stays at 8000. For index 0 it compares the unit with itself and
            // changes nothing.
            void Expset(int unitIndex)
            {
                var base1 = FunctionDataSet.Instance.unitDataF.GetExpPlayer(0);
                var base2 = FunctionDataSet.Instance.unitDataF.GetExpPlayer(unitIndex);
                if (base1 > base2)
                {
                    // Reads index 0 again rather than using base1; both give the same value
                    // because nothing between the two reads writes experience.
                    FunctionDataSet.Instance.unitDataF.SetExpPlayer(unitIndex, FunctionDataSet.Instance.unitDataF.GetExpPlayer(0));
                }
            }

            // Every block keeps the same order: join the party with GSESetPartyData(..., 1), sync
            // experience, recompute status, call InitHPMP, then set skill points. Status follows
            // the experience change so it uses the new value, and the level is read after both.
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(0))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[0], 1);
                // Index 0's experience is not changed anywhere in this method, so every unit added
                // below is compared against the same target.
                Expset(0);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[0], true, true, false);
                // Takes no unit argument and is called once per added unit, after that unit's
                // status has been recomputed.
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0);
                // Level + 2 minus used points, as in the experience actions. Example: level 20
                // with 5 used gives 17.
                UserDataSet.Save.unitData.player[0].skillPoint = level + 2 - usePoint;
            }
            // Same block for index 1 with id c1001; each block pairs its index with the id ending
            // in the same number.
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(1))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[1], 1);
                // Raises index 1 to index 0's experience only if it is currently lower.
                Expset(1);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[1], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1001");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(1);
                UserDataSet.Save.unitData.player[1].skillPoint = level + 2 - usePoint;
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(2))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[2], 1);
                Expset(2);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[2], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1002");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(2);
                UserDataSet.Save.unitData.player[2].skillPoint = level + 2 - usePoint;
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(3))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[3], 1);
                Expset(3);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1003");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(3);
                UserDataSet.Save.unitData.player[3].skillPoint = level + 2 - usePoint;
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(4))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[4], 1);
                Expset(4);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[4], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1004");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(4);
                UserDataSet.Save.unitData.player[4].skillPoint = level + 2 - usePoint;
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(5))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[5], 1);
                Expset(5);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5);
                UserDataSet.Save.unitData.player[5].skillPoint = level + 2 - usePoint;
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(6))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[6], 1);
                Expset(6);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[6], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1006");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(6);
                UserDataSet.Save.unitData.player[6].skillPoint = level + 2 - usePoint;
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(7))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[7], 1);
                Expset(7);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[7], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1007");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(7);
                UserDataSet.Save.unitData.player[7].skillPoint = level + 2 - usePoint;
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(8))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[8], 1);
                Expset(8);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[8], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1008");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(8);
                UserDataSet.Save.unitData.player[8].skillPoint = level + 2 - usePoint;
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(9))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[9], 1);
                Expset(9);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[9], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1009");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(9);
                UserDataSet.Save.unitData.player[9].skillPoint = level + 2 - usePoint;
            }
            // Index 13 with id c1013, and index 14 below with c1014, use the same block; indices
            // 10 to 12 are not handled.
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(13))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[13], 1);
                Expset(13);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[13], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1013");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(13);
                UserDataSet.Save.unitData.player[13].skillPoint = level + 2 - usePoint;
            }
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(14))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[14], 1);
                Expset(14);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[14], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                var usePoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1014");
                var level = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(14);
                // Last block: when neither index 13 nor 14 needs release, the method ends with no
                // change to them.
                UserDataSet.Save.unitData.player[14].skillPoint = level + 2 - usePoint;
            }
        }
        #endregion

    }
}
