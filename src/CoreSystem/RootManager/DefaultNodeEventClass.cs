/*
 * Hooks the node and tag events of the scenario graph and turns story progress into changes to
 * party, saves and flags. ParameterSetter and ParameterGetter move the chapter and route through a
 * name-keyed dictionary. OnNodePostEvent reads the current node from the RootManager singleton
 * and, for an ADV-name node, hands its name to EndAdv. EndAdv switches on that name to add or
 * remove party members, create equipment, open skills, change heroine scenario availability and
 * the "openIndeviScenario" entry of _Flg, and then records the node through SetLastScenario. The
 * inherited fields _userData, _savenode, _Flg, _tag and _return are shared with the global
 * UserDataSet.Save, FunctionDataSet.Instance and GameDataSaveSet.Instance objects, and most story
 * side effects are skipped while advDataControlUser.RecollectionMode is true. The remaining public
 * methods set save-slot names, run autosaves, adjust progress and grant debug items or characters.
 */
using System;
using System.Collections.Generic;
using CoreSystem.AdvSystem;
using DataSet;
using UnityEngine;
using UnityEngine.Video;

namespace CoreSystem.RootManager
{
    /// <summary>
    /// イベント小分け用クラス
    /// このイベントクラスはデフォルトのクラス
    /// 固有のフラグを扱いたい時に変更
    /// </summary>
    public class DefaultNodeEventClass : RootManagerEvent
    {
        /// <summary>
        /// Adds no state of its own; every field the methods below read or write (_userData,
        /// _savenode, _Flg, _tag, _return) is inherited from RootManagerEvent, so those fields must
        /// be ready before any hook runs.
        /// </summary>
        public DefaultNodeEventClass() : base()
        {
        }

        /// <summary>
        /// Puts the current chapter and route into the node parameter dictionary under "nowChapter"
        /// and "route", which ParameterGetter reads back. Dictionary.Add throws ArgumentException
        /// when a key already exists, so the caller must pass a dictionary that holds neither key
        /// yet, and a second call with the same dictionary fails.
        /// </summary>
        public override void ParameterSetter(Dictionary<string, object> pam)
        {
            pam.Add("nowChapter", _userData.gameData.chapter);
            pam.Add("route", _userData.gameData.route);
            // The base call comes after the two Add calls, so both keys are already in pam when
            // the base adds its own entries to the same dictionary.
            base.ParameterSetter(pam);
        }

        
        /// <summary>
        /// Called once for each name/value pair and writes the two known keys back into game data.
        /// The (int) cast is an unboxing, so the value must be a boxed int: a boxed long or a
        /// string throws InvalidCastException. Any other name changes nothing here and only passes
        /// on to the base.
        /// </summary>
        public override void ParameterGetter(string name, object value)
        {
            if (name == "nowChapter") _userData.gameData.chapter = (int)value;
            if (name == "route") _userData.gameData.route = (int)value;
            // Every pair, the two handled here included, still reaches the base implementation.
            base.ParameterGetter(name, value);
        }

        /// <summary>
        /// Takes no action and returns -1, the same value OnNodePreEvent and OnNodePostEvent
        /// return; the tag hooks below use 0 and 1 instead.
        /// </summary>
        public override int OnNodeInitEvent()
        {
            return -1;
        }

        public override int OnNodePreEvent()
        {
            return -1;
        }

        /// <summary>
        /// Runs after a node finishes. Only nodes with nodeModeType 0 are handled: an ADV-name
        /// scene sends its name to EndAdv, and a scene of type none named "MissionClear" calls
        /// MissionClear. Every other node, and every none-type node with another name, passes
        /// through with no effect, and the result is -1 on every path.
        /// </summary>
        public override int OnNodePostEvent()
        {
            CDebug.Logx("DefaultNodeEventClass.OnNodePostEvent");
            // Reads the node from the RootManager singleton instead of taking it as a parameter,
            // so the graph must already point at the finished node when this hook runs.
            var node = RootManager.Instance.GetCurrentNode();
            if (node.nodeModeType == 0 && node.sceneType == SCENETYPE.AdvName) EndAdv(node.Name); //advの終幕系イベント
            else if (node.nodeModeType == 0 && node.sceneType == SCENETYPE.none)								   //adv処理以外
            {
                if (node.Name == "MissionClear") MissionClear();							   //ミッション達成時
            }
            return -1;
        }

        /// <summary>
        /// Decides whether the current tag is skipped before it runs: 1 only when IsTags finds
        /// "skipRMode;" in _tag and recollection mode is on, 0 in every other case, whether or not
        /// that tag is present.
        /// </summary>
        public override int OnTagEventPre()
        {
            if (IsTags(_tag, "skipRMode;")) //事前判定 
            {
                if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
                    return 1;
                else
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// Handles tags after they run, checking in a fixed order: the recollection-mode end tags
        /// first, then "startJump;", then "returnEnd;". The first match sets a jump target and
        /// returns 1. With no match the inherited _return is passed through unchanged, so another
        /// hook can still set the result.
        /// </summary>
        public override int OnTagEventPost()
        {
            // The jumps back to the "rootnode" of "Special" happen only in recollection mode. The
            // end tag depends on the extra mode: "EoS;" for ALL and H, "EoE;" for ETC. Any other
            // extra mode falls through to the normal tag checks below.
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                if (ExtraScene.ExtraControl.Extramode == ExtraScene.ExtraMode.ALL)
                {
                    // Because this block returns before the later checks, a tag that carries both
                    // "EoS;" and "startJump;" in recollection mode goes to Special and never
                    // reaches the quest jump.
                    if (IsTags(_tag, "EoS;"))
                    {
                        SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
                else if (ExtraScene.ExtraControl.Extramode == ExtraScene.ExtraMode.H)
                {
                    if (IsTags(_tag, "EoS;"))
                    {
                        SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
                else if (ExtraScene.ExtraControl.Extramode == ExtraScene.ExtraMode.ETC)
                {
                    if (IsTags(_tag, "EoE;"))
                    {
                        SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
            }

            // Jumps to the node whose name is stored in questData.display, turned into a GUID by
            // RootManager.GetNameToGuid, so the jump target comes from save data and not from the
            // tag.
            if (IsTags(_tag, "startJump;"))
            {
                SetGoNodeGuid(RootManager.GetNameToGuid(_userData.gameData.questData.display));
                return 1;
            }

            if(IsTags(_tag, "returnEnd;"))			// 序章用
            {
                // Jumps to the node named "SubEnd", also by way of its GUID.
                SetGoNodeGuid(RootManager.GetNameToGuid("SubEnd"));
                return 1;
            }

            // No handled tag matched, so the inherited return value decides whether the tag counts
            // as handled.
            return _return;
        }

        /// <summary>
        /// Has no side effects and always returns 0.
        /// </summary>
        public int OnBgmOverride()
        {
            return 0;
        }

        /// <summary>
        /// Writes "isRMode" into _savenode.over only in recollection mode; otherwise over keeps
        /// whatever it held before, because nothing clears it. The result is 0 on both paths, so
        /// callers learn the outcome from _savenode.over and not from the return value.
        /// </summary>
        public int ChkRMode()
        {
            UnityEngine.Debug.Log("ChkRMode");
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                _savenode.over = "isRMode";
            }
            return 0;
        }

        /// <summary>
        /// Writes "isAdvMode" into _savenode.over when gameMode is 1, the same mode that
        /// SetSaveName prefixes with an ADV label and that Getitemnotadv rejects. Other modes leave
        /// over as it was, and both paths return 0.
        /// </summary>
        public int ChkAdvMode()
        {
            UnityEngine.Debug.Log("isAdvMode");
            if (UserDataSet.Save.gameData.gameMode == 1)
            {
                _savenode.over = "isAdvMode";
                return 0;
            }
            return 0;
            
        }


        /// <summary>
        /// Picks the next branch from the stored route: 1 selects "law" and 2 selects "chaos", both
        /// with the "next" label. Any other route, such as 0 after SetGameOver or 3 after the s1213
        /// node, selects nothing. Recollection mode returns before the switch, so no branch is
        /// chosen there.
        /// </summary>
        public int ChkRoute()
        {
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                return 0;
            }
            switch (_userData.gameData.route)
            {
                case 1:
                    SetSelectGoNode("law","next");
                    break;
                case 2:
                    SetSelectGoNode("chaos","next");
                    break;
                default:
                    
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Resets the route to 0, so a later ChkRoute selects no branch, and writes "gameover" into
        /// the first slot of _savenode.overflag.
        /// </summary>
        public void SetGameOver()
        {
            _userData.gameData.route = 0;
            _savenode.overflag[0] = "gameover";
        }

        /// <summary>
        /// Applies the story effects tied to the name of a finished ADV node. Recollection mode
        /// returns at once, so replays neither change the party nor reach SetLastScenario. nodeName
        /// must have at least two characters, because Substring(1, 1) throws
        /// ArgumentOutOfRangeException before the switch. Names without a case still go on to
        /// SetLastScenario at the end.
        /// </summary>
        public void EndAdv(string nodeName)
        {
            CDebug.Logx("DefaultNodeEventClass.EndAdv");
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                return;
            }
            
            // For example, "s0001_1" yields "0".
            string headName = nodeName.Substring(1, 1);

            switch (nodeName)
            {
                // Starting state: recalculates the base status of unit 0, refills HP/MP for the
                // party and sets "openIndeviScenario" to true, the _Flg entry that later cases
                // switch on and off.
                case "s0000":
                    FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[0], true, true, false);
                    FunctionDataSet.Instance.partyDataF.InitHPMP();

                    _Flg["openIndeviScenario"] = true;
                    break;

                // Adds units 9 and then 3. Each join follows one pattern: it runs only when
                // CheckRelease says the unit is not yet released, so replaying the node adds no
                // one twice. The unit goes into the party and Expset raises its experience to unit
                // 0's. On a first playthrough (clear 0) it gets five new equipment items. Then its
                // status is recalculated, HP/MP are refilled and its skill points are recomputed.
                case "s0001_1":
                    if (!FunctionDataSet.Instance.unitDataF.CheckRelease(9))
                    {
                        // Party index and character id go together: index 9 is "c1009", and every
                        // join in this switch pairs index n with the id that ends in n.
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[9], 1);

                        // Equipment is created only while clear is 0, so a unit that joins on a
                        // later playthrough keeps the gear it already had.
                        if (UserDataSet.Save.gameData.clear == 0)
                        {
                            // Each GSECreateUnitDataEquip result is handed at once to GSESetUnit
                            // for the same character id; the five item ids differ from unit to
                            // unit, while the other arguments (0, null, 1, 2) are the same every
                            // time.
                            var equipID1 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4401", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1009", equipID1);
                            var equipID2 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4501", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1009", equipID2);
                            var equipID3 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4601", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1009", equipID3);
                            var equipID4 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4701", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1009", equipID4);
                            var equipID5 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4801", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1009", equipID5);
                        }

                        // The join announcement is queued only in gameMode 0. The text carries a
                        // display value of 3, an icon resource and a sound effect, and every
                        // "cut2" message in this class has that layout.
                        if(UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "グシオンが加入しました。,3,commonresource@friend_add_1009,effectaudio/ads01_comedy-sound_07", "cut2");
                        this.Expset(9);

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[9], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1009");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(9);
                        // Skill points are the level plus 2 minus the points already spent,
                        // computed after Expset and CalcStatusBase. For example, level 10 with 7
                        // points spent gives 10 + 2 - 7 = 5. The result is not clamped, so
                        // spending more than level + 2 leaves a negative value.
                        UserDataSet.Save.unitData.player[9].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    // Unit 3 joins the same way as unit 9, except that Expset runs before its
                    // equipment is created rather than after.
                    if (!FunctionDataSet.Instance.unitDataF.CheckRelease(3))
                    {
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[3], 1);
                        this.Expset(3);

                        if (UserDataSet.Save.gameData.clear == 0)
                        {
                            var equipID1 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4202", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1003", equipID1);
                            var equipID2 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4503", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1003", equipID2);
                            var equipID3 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4603", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1003", equipID3);
                            var equipID4 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4703", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1003", equipID4);
                            var equipID5 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4802", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1003", equipID5);
                        }

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "ミレイユが加入しました。,3,commonresource@friend_add_1003,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1003");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(3);
                        UserDataSet.Save.unitData.player[3].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    break;

                // Only records a BGM id in the system ADV log; the party does not change.
                case "s0003":
                    //キャラクターセレクトBGMの解放
                    SystemDataSet.Save.advDataControl.SetBgmLog("tn07_op_short");
                    
                    break;

                // Adds units 2 and 5, each with its own five items on a first playthrough, and
                // then possibly unit 13.
                case "s0004_2":

                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(2))
                    {
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[2], 1);
                        this.Expset(2);

                        if (UserDataSet.Save.gameData.clear == 0)
                        {
                            var equipID1 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4302", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1002", equipID1);
                            var equipID2 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4502", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1002", equipID2);
                            var equipID3 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4602", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1002", equipID3);
                            var equipID4 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4702", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1002", equipID4);
                            var equipID5 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4803", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1002", equipID5);
                        }

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "シャーリーが加入しました。,3,commonresource@friend_add_1002,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[2], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1002");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(2);
                        UserDataSet.Save.unitData.player[2].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if (!FunctionDataSet.Instance.unitDataF.CheckRelease(5))
                    {
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[5], 1);
                        this.Expset(5);

                        // Units 2 and 5 receive the same five item ids, so each call still creates
                        // separate equipment for its own character id.
                        if (UserDataSet.Save.gameData.clear == 0)
                        {
                            var equipID1 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4202", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1005", equipID1);
                            var equipID2 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4502", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1005", equipID2);
                            var equipID3 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4602", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1005", equipID3);
                            var equipID4 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4702", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1005", equipID4);
                            var equipID5 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4803", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1005", equipID5);
                        }

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "コリーンが加入しました。,3,commonresource@friend_add_1005,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5);
                        UserDataSet.Save.unitData.player[5].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    // Unit 13 joins only while neither unit 13 nor unit 1 is released, so once
                    // unit 1 is in, this node never adds unit 13. It gets no equipment on any
                    // playthrough.
                    if (!FunctionDataSet.Instance.unitDataF.CheckRelease(13))
                    {
                        if(!FunctionDataSet.Instance.unitDataF.CheckRelease(1))
						{
                            FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[13], 1);
                            this.Expset(13);
                            if (UserDataSet.Save.gameData.gameMode == 0) 
                                InformationCutinControl.QueueInfo(0, "Ω２が加入しました。,3,commonresource@friend_add_1013,effectaudio/ads01_comedy-sound_07", "cut2");

                            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[13], true, true, false);
                            FunctionDataSet.Instance.partyDataF.InitHPMP();
                            // スキルポイントの再計算
                            int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1013");
                            int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(13);
                            UserDataSet.Save.unitData.player[13].skillPoint = lvl + 2 - useSkillPoint;
                        }
                    }

                    break;

                // Removes unit 5 through RemoveUnit2, which keeps its equipment, and unit 13
                // through RemoveUnit, which strips it with RemoveUnitItems.
                case "s0005_1":
                    RemoveUnit2(5);
                    RemoveUnit(13);
                    break;

                // Unit 2 leaves and keeps its equipment, so a later rejoin, as at s0008_1 and
                // s1002, comes back equipped without new items.
                case "s0006":
                    RemoveUnit2(2);
                    break;

                // Replaces unit 0 with unit 14, but only on a first playthrough and only while
                // unit 14 is unreleased; with clear other than 0 this node does nothing. Unit 0
                // leaves the party before unit 14 joins. Expset then gives unit 14 at least unit
                // 0's experience before the leader is set and stats are recalculated.
                case "s0007":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(14))
					{
                        if(UserDataSet.Save.gameData.clear == 0)
						{
                            // Passes false as the last argument, whereas RemoveUnit and its
                            // variants use RemovePartyData, which takes no flag.
                            FunctionDataSet.Instance.partyDataF.GSERemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[0], false);
                            FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[14], 1);
                            this.Expset(14);
                            FunctionDataSet.Instance.partyDataF.GSESetLeader(0);
                            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[14], true, true, false);
                            FunctionDataSet.Instance.partyDataF.InitHPMP();
                        }
                    }

                    break;

                // Adds units 1, 2 and 9 in that order; only unit 1 gets new equipment, because
                // units 2 and 9 are expected to keep theirs from earlier joins. Afterwards heroine
                // scenarios "a", "b", "h" and "i" become selectable on every run, whoever joined.
                case "s0008_1":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(1))
                    {
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[1], 1);
                        this.Expset(1);

                        if (UserDataSet.Save.gameData.clear == 0)
                        {
                            var equipID1 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4103", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1001", equipID1);
                            var equipID2 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4504", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1001", equipID2);
                            var equipID3 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4601", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1001", equipID3);
                            var equipID4 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4702", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1001", equipID4);
                            var equipID5 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4803", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1001", equipID5);
                        }

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "リムが加入しました。,3,commonresource@friend_add_1001,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[1], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1001");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(1);
                        UserDataSet.Save.unitData.player[1].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if (!FunctionDataSet.Instance.unitDataF.CheckRelease(2))
                    {
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[2], 1);
                        this.Expset(2);

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "シャーリーが加入しました。,3,commonresource@friend_add_1002,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[2], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1002");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(2);
                        UserDataSet.Save.unitData.player[2].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if (!FunctionDataSet.Instance.unitDataF.CheckRelease(9))
                    {
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[9], 1);
                        this.Expset(9);

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "グシオンが加入しました。,3,commonresource@friend_add_1009,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[9], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1009");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(9);
                        UserDataSet.Save.unitData.player[9].skillPoint = lvl + 2 - useSkillPoint;

                    }

                    // SetScenarioSelectable silently ignores any id with no matching heroine
                    // entry, so these four calls never fail.
                    SetScenarioSelectable("a", true);
                    SetScenarioSelectable("b", true);
                    SetScenarioSelectable("h", true);
                    SetScenarioSelectable("i", true);
                    break;

                // Reverses s0007 when unit 0 is unreleased. On a first playthrough unit 14 leaves
                // the party and loses its equipment, unit 0 rejoins, and unit 14's experience is
                // copied to unit 0, which keeps the progress earned meanwhile. The members are
                // reorganised, leader 0 is set and stats are recalculated. Skill T0151 opens for
                // c1000 in slot 0 whatever the clear count.
                case "s0009":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(0))
					{
                        if(UserDataSet.Save.gameData.clear == 0)
						{
                            FunctionDataSet.Instance.partyDataF.GSERemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[14], false);
                            RemoveUnitItems(14);

                            FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[0], 1);
                            RemoveUnitItems(14);
                            // Copies rather than raises, so unit 0's experience becomes exactly
                            // unit 14's even if it was higher; Expset would only raise it.
                            FunctionDataSet.Instance.unitDataF.SetExpPlayer(0, FunctionDataSet.Instance.unitDataF.GetExpPlayer(14));

                            FunctionDataSet.Instance.partyDataF.InitHPMP();
                            // ReplaceMainSubMemberCheck runs before GSESetLeader, the same order
                            // RemoveUnit uses after a leader leaves.
                            FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                            FunctionDataSet.Instance.partyDataF.GSESetLeader(0);

                            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[0], true, true, false);
                            FunctionDataSet.Instance.partyDataF.InitHPMP();

                            if (UserDataSet.Save.gameData.gameMode == 0) 
                                InformationCutinControl.QueueInfo(0, "リベリオへの変身が解放されました。,3,commonresource@friend_add_1010,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1000", "T0151",true);
                        FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill2("c1000", "T0151",0);

                        // Skill points are recomputed after the skill opens, so the new skill is
                        // counted in the points spent.
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0);
                        UserDataSet.Save.unitData.player[0].skillPoint = lvl + 2 - useSkillPoint;


                    }
                    break;

                // Adds unit 8 with five new items on a first playthrough; the release check keeps
                // a replay from adding it twice.
                case "s0104":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(8))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[8], 1);
                        this.Expset(8);
                        if (UserDataSet.Save.gameData.clear == 0)
                        {
                            var equipID1 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4001", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1008", equipID1);
                            var equipID2 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4501", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1008", equipID2);
                            var equipID3 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4601", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1008", equipID3);
                            var equipID4 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4701", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1008", equipID4);
                            var equipID5 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4801", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1008", equipID5);
                        }
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "アトラが加入しました。,3,commonresource@friend_add_1008,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[8], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1008");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(8);
                        UserDataSet.Save.unitData.player[8].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    break;

                // Only sets "openIndeviScenario" to false. The many flag-only cases below switch
                // it on and off in story order, and each one overwrites the last value.
                case "s0108":
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Unit 5 rejoins without new equipment, and the flag turns on whether or not the
                // unit joined.
                case "s0108_2":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(5))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[5], 1);
                        this.Expset(5);
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "コリーンが加入しました。,3,commonresource@friend_add_1005,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5);
                        UserDataSet.Save.unitData.player[5].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    _Flg["openIndeviScenario"] = true;

                    break;

                // Unit 3 rejoins without new equipment; this reverses the RemoveUnit2 at s0207,
                // which keeps the unit's equipment.
                case "s0202":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(3))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[3], 1);
                        this.Expset(3);

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "ミレイユが加入しました。,3,commonresource@friend_add_1003,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1003");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(3);
                        UserDataSet.Save.unitData.player[3].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    break;

                // Unit 3 leaves but keeps its equipment for the rejoin at s0514, and the flag
                // turns off.
                case "s0207":
                    RemoveUnit2(3);
                    _Flg["openIndeviScenario"] = false;
                    break;
                // The announcement is limited to a first playthrough in gameMode 0, but skill
                // T0152 opens for c1000 in slot 1 on every non-recollection run, so clearing the
                // game again does not withhold the skill.
                case "s0208":
                    if(UserDataSet.Save.gameData.clear == 0)
					{
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "アーマードリベリオへの変身が解放されました。,3,commonresource@friend_add_1011,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1000", "T0152",true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill2("c1000", "T0152",1);
                    break;

                case "s0209":
                    _Flg["openIndeviScenario"] = true;
                    break;

                case "s0304":
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Unit 5 leaves through RemoveUnit, so its equipment is stripped as well.
                case "s0311":
                    RemoveUnit(5);
                    break;

                // Adds unit 6 with its equipment, makes heroine scenario "f" selectable and turns
                // the flag on; the last two steps run even when unit 6 was already released.
                case "s0312":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(6))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[6], 1);
                        this.Expset(6);

                        if (UserDataSet.Save.gameData.clear == 0)
                        {
                            var equipID1 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4402", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1006", equipID1);
                            var equipID2 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4508", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1006", equipID2);
                            var equipID3 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4606", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1006", equipID3);
                            var equipID4 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4705", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1006", equipID4);
                            var equipID5 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4803", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1006", equipID5);
                        }
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "アクエスが加入しました。,3,commonresource@friend_add_1006,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[6], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1006");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(6);
                        UserDataSet.Save.unitData.player[6].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    SetScenarioSelectable("f", true);
                    _Flg["openIndeviScenario"] = true;
                    break;

                case "s0405":
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Unit 9 leaves with its equipment stripped, and the flag turns on.
                case "s0406":
                    RemoveUnit(9);
                    _Flg["openIndeviScenario"] = true;
                    break;

                // Adds unit 7 with five new items on a first playthrough; it leaves again at s0514
                // and rejoins at s0909 and s1102 without new gear.
                case "s0502":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(7))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[7], 1);
                        this.Expset(7);

                        if (UserDataSet.Save.gameData.clear == 0)
                        {
                            var equipID1 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4005", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1007", equipID1);
                            var equipID2 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4506", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1007", equipID2);
                            var equipID3 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4607", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1007", equipID3);
                            var equipID4 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4703", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1007", equipID4);
                            var equipID5 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4804", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1007", equipID5);
                        }
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "サクヤが加入しました。,3,commonresource@friend_add_1007,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[7], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1007");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(7);
                        UserDataSet.Save.unitData.player[7].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    break;

                case "s0503":
                    _Flg["openIndeviScenario"] = false;
                    break;

                case "s0510":
                    _Flg["openIndeviScenario"] = true;
                    break;

                case "s0511":
                    _Flg["openIndeviScenario"] = false;
                    break;


                // Units 7 and 8 leave with their equipment stripped, scenario "h" stops being
                // selectable and unit 3 rejoins. The removals come first, so the leader check
                // inside RemoveUnit sees the party before unit 3 returns.
                case "s0514":
                    
                    RemoveUnit(7);
                    RemoveUnit(8);
                    SetScenarioSelectable("h", false);
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(3))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[3], 1);
                        this.Expset(3);

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "ミレイユが加入しました。,3,commonresource@friend_add_1003,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1003");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(3);
                        UserDataSet.Save.unitData.player[3].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    break;

                // Turns the flag on and makes heroine scenario "c" selectable.
                case "s0601":
                    _Flg["openIndeviScenario"] = true;
                    SetScenarioSelectable("c", true);
                    break;

                case "s0602":
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Adds unit 4 with five new items on a first playthrough, then makes scenario "d"
                // selectable and turns the flag on, both unconditionally.
                case "s0606":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(4))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[4], 1);
                        this.Expset(4);

                        if (UserDataSet.Save.gameData.clear == 0)
                        {
                            var equipID1 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4105", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1004", equipID1);
                            var equipID2 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4506", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1004", equipID2);
                            var equipID3 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4610", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1004", equipID3);
                            var equipID4 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4709", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1004", equipID4);
                            var equipID5 = FunctionDataSet.Instance.unitDataF
                                .GSECreateUnitDataEquip("w4807", 0, null, 1, 2);
                            FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1004", equipID5);
                        }
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "メルトが加入しました。,3,commonresource@friend_add_1004,effectaudio/ads01_comedy-sound_07", "cut2");
                    
                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[4], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1004");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(4);
                        UserDataSet.Save.unitData.player[4].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    SetScenarioSelectable("d", true);
                    _Flg["openIndeviScenario"] = true;
                    break;

                // Unit 5 rejoins without new equipment and the flag turns off, the opposite flag
                // value from the similar join at s0108_2.
                case "s0608":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(5))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[5], 1);
                        this.Expset(5);
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "コリーンが加入しました。,3,commonresource@friend_add_1005,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5);
                        UserDataSet.Save.unitData.player[5].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Unit 5 leaves with its equipment stripped.
                case "s0612":
                    RemoveUnit(5);
                    break;

                case "s0703":
                    _Flg["openIndeviScenario"] = true;
                    break;

                case "s0704":
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Unit 2 leaves with its equipment stripped, scenario "b" stops being selectable
                // and the flag turns on.
                case "s0712":
                    RemoveUnit(2);
                    SetScenarioSelectable("b",false);
                    _Flg["openIndeviScenario"] = true;
                    break;

                // Units 0 and 1 leave and are stripped of equipment, scenario "a" stops being
                // selectable and the flag turns off. If unit 0 was the leader, RemoveUnit picks a
                // new one through GSESetLeader(-1).
                case "s0806":
                    RemoveUnit(0);
                    RemoveUnit(1);
                    SetScenarioSelectable("a",false);
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Unit 0 rejoins without Expset. Its experience is first stored in unit 14 and
                // written back after GSESetPartyData, so any change that call makes to unit 0's
                // experience is undone. For example, 4000 is stored in unit 14 and 4000 is
                // restored afterwards. Unit 14's own experience is overwritten along the way.
                case "s0809":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(0))
					{
                        FunctionDataSet.Instance.unitDataF.SetExpPlayer(14, FunctionDataSet.Instance.unitDataF.GetExpPlayer(0));
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[0], 1);
                        FunctionDataSet.Instance.unitDataF.SetExpPlayer(0, FunctionDataSet.Instance.unitDataF.GetExpPlayer(14));

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "カイルが加入しました。,3,commonresource@friend_add_1000,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[0], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0);
                        UserDataSet.Save.unitData.player[0].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    break;

                // Unit 1 rejoins, without new equipment because RemoveUnit stripped it at s0806,
                // and scenario "a" becomes selectable again.
                case "s0813":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(1))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[1], 1);
                        this.Expset(1);
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "リムが加入しました。,3,commonresource@friend_add_1001,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[1], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1001");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(1);
                        UserDataSet.Save.unitData.player[1].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    SetScenarioSelectable("a", true);
                    break;

                case "s0903":
                    _Flg["openIndeviScenario"] = true;
                    break;

                case "s0904":
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Unit 7 rejoins without new equipment.
                case "s0909":
                    if (!FunctionDataSet.Instance.unitDataF.CheckRelease(7))
                    {
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[7], 1);
                        this.Expset(7);

                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "サクヤが加入しました。,3,commonresource@friend_add_1007,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[7], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1007");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(7);
                        UserDataSet.Save.unitData.player[7].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    break;

                // Unit 7 leaves with its equipment stripped, and the flag turns on.
                case "s0912":
                    RemoveUnit(7);
                    _Flg["openIndeviScenario"] = true;
                    break;

                // Units 2 and 5 rejoin without new equipment, and scenarios "b", "e" and "w"
                // become selectable.
                case "s1002":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(2))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[2], 1);
                        this.Expset(2);
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "シャーリーが加入しました。,3,commonresource@friend_add_1002,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[2], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1002");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(2);
                        UserDataSet.Save.unitData.player[2].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(5))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[5], 1);
                        this.Expset(5);
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "コリーンが加入しました。,3,commonresource@friend_add_1005,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5);
                        UserDataSet.Save.unitData.player[5].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    SetScenarioSelectable("b", true);
                    SetScenarioSelectable("e", true);
                    SetScenarioSelectable("w", true);
                    break;

                case "s1003":
                    _Flg["openIndeviScenario"] = false;
                    break;

                case "s1007":
                    _Flg["openIndeviScenario"] = true;
                    break;

                case "s1008":
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Unit 7 rejoins, scenario "g" becomes selectable and the flag turns on.
                case "s1102":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(7))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[7], 1);
                        this.Expset(7);
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "サクヤが加入しました。,3,commonresource@friend_add_1007,effectaudio/ads01_comedy-sound_07", "cut2");

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[7], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1007");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(7);
                        UserDataSet.Save.unitData.player[7].skillPoint = lvl + 2 - useSkillPoint;
                    }
                    SetScenarioSelectable("g", true);
                    _Flg["openIndeviScenario"] = true;
                    break;
                // Same shape as s0208: the announcement only on a first playthrough in gameMode 0,
                // while skill T0163 opens for c1000 in slot 2 on every run; the flag then turns
                // off.
                case "s1116":
                    if(UserDataSet.Save.gameData.clear == 0)
					{
                        if (UserDataSet.Save.gameData.gameMode == 0) 
                            InformationCutinControl.QueueInfo(0, "ロードリベリオへの変身が解放されました。,3,commonresource@friend_add_1012,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1000", "T0163",true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill2("c1000", "T0163",2);
                    _Flg["openIndeviScenario"] = false;
                    break;
                case "s1119":
                    _Flg["openIndeviScenario"] = true;
                    break;

                case "s1201":
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Switches the map structure and the battle background and sets slot 3 of the
                // resource array to 1; s1204 resets the resource slot and the background.
                case "s1202":
                    UserDataSet.Save.mapData.headData.structure = "TownMapObjects_DNF13";
                    UserDataSet.Save.mapData.battleBg = "btl_bg_d16_42_00";
                    UserDataSet.Save.gameData.resource[3] = 1;
                    break;

                // Clears the battle background to an empty string and resource slot 3 to 0, but
                // leaves the map structure that s1202 set.
                case "s1204":
                    UserDataSet.Save.gameData.resource[3] = 0;
                    UserDataSet.Save.mapData.battleBg = "";
                    break;

                // Removes units 1 to 7 through RemoveUnit3, which keeps their equipment and shows
                // no message for these ids, so this departure is silent. Each call reads the
                // leader again, so a leader among them is replaced before the next removal.
                case "s1210":
                    RemoveUnit3(1);
                    RemoveUnit3(2);
                    RemoveUnit3(3);
                    RemoveUnit3(4);
                    RemoveUnit3(5);
                    RemoveUnit3(6);
                    RemoveUnit3(7);
                    break;

                // Units 1 to 7 rejoin in index order, each one only if unreleased, with no
                // announcement and no new equipment, because RemoveUnit3 at s1210 left their items
                // in place.
                case "s1211":
                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(1))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[1], 1);
                        this.Expset(1);

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[1], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1001");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(1);
                        UserDataSet.Save.unitData.player[1].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(2))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[2], 1);
                        this.Expset(2);

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[2], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1002");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(2);
                        UserDataSet.Save.unitData.player[2].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(3))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[3], 1);
                        this.Expset(3);

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1003");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(3);
                        UserDataSet.Save.unitData.player[3].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(4))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[4], 1);
                        this.Expset(4);

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[4], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1004");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(4);
                        UserDataSet.Save.unitData.player[4].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(5))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[5], 1);
                        this.Expset(5);

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[5], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1005");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(5);
                        UserDataSet.Save.unitData.player[5].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(6))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[6], 1);
                        this.Expset(6);

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[6], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1006");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(6);
                        UserDataSet.Save.unitData.player[6].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    if(!FunctionDataSet.Instance.unitDataF.CheckRelease(7))
					{
                        FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[7], 1);
                        this.Expset(7);

                        FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[7], true, true, false);
                        FunctionDataSet.Instance.partyDataF.InitHPMP();
                        // スキルポイントの再計算
                        int useSkillPoint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1007");
                        int lvl = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(7);
                        UserDataSet.Save.unitData.player[7].skillPoint = lvl + 2 - useSkillPoint;
                    }

                    break;

                // Route 3 has no case in ChkRoute, so after this node no law or chaos branch is
                // selected.
                case "s1213":
                    _userData.gameData.route = 3;
                    break;


                // Marks eight scene-log entries as seen and raises units 8 and 9 to at least unit
                // 0's experience. No release check is made, so both calls run on every
                // non-recollection pass through this node.
                case "ocontinue":
                    SystemDataSet.Save.advDataControl.SetSceneLog("S_za08h");
                    SystemDataSet.Save.advDataControl.SetSceneLog("S_zb07h");
                    SystemDataSet.Save.advDataControl.SetSceneLog("S_zc07h");
                    SystemDataSet.Save.advDataControl.SetSceneLog("S_zd04h");
                    SystemDataSet.Save.advDataControl.SetSceneLog("S_ze04h");
                    SystemDataSet.Save.advDataControl.SetSceneLog("S_zf04h");
                    SystemDataSet.Save.advDataControl.SetSceneLog("S_zg04h");
                    SystemDataSet.Save.advDataControl.SetSceneLog("S_zh02h");

                    Expset(8);
                    Expset(9);
                    break;

                // Opens skill T1106 for c1010 and places it with GSESetActiveSkill, whose third
                // argument differs per skill (3 here). Unlike the c1000 skills above, it goes
                // through GSESetActiveSkill with a trailing 0 rather than GSESetActiveSkill2.
                case "zc01h":
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1106", true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1106", 3, 0);
                    if (UserDataSet.Save.gameData.gameMode == 0)
                        InformationCutinControl.QueueInfo(0, "リベリオがタロンドリルを習得しました。,3,commonresource@friend_add_1010,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                // Opens three skills at once: T1108 and T1110 for c1010 with third arguments 5 and
                // 7, and T1208 for c1011 with 5. All three messages are queued together, only in
                // gameMode 0.
                case "zg01h":
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1108", true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1108", 5, 0);
                    
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1110", true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1110", 7, 0);
                    
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1208", true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1208", 5, 0);
                    if (UserDataSet.Save.gameData.gameMode == 0)
                    {
                        InformationCutinControl.QueueInfo(0, "リベリオがソニック・ダイブを習得しました。,3,commonresource@friend_add_1010,effectaudio/ads01_comedy-sound_07", "cut2");
                        InformationCutinControl.QueueInfo(0, "リベリオがスターウイングを習得しました。,3,commonresource@friend_add_1010,effectaudio/ads01_comedy-sound_07", "cut2");
                        InformationCutinControl.QueueInfo(0, "アーマードリベリオがトリニティ・バスターを習得しました。,3,commonresource@friend_add_1011,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // Opens T1109 (third argument 6) and then T1107 (4) for c1010; the messages are
                // queued in the opposite order to the skill calls.
                case "zb01h":
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1109", true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1109", 6, 0);

                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1010", "T1107", true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1010", "T1107", 4, 0);
                    if (UserDataSet.Save.gameData.gameMode == 0)
                    {
                        InformationCutinControl.QueueInfo(0, "リベリオがライトリフレクターを習得しました。,3,commonresource@friend_add_1010,effectaudio/ads01_comedy-sound_07", "cut2");
                        InformationCutinControl.QueueInfo(0, "リベリオがドラゴン・スレイヤーを習得しました。,3,commonresource@friend_add_1010,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // Opens T1204 for c1011 with third argument 1.
                case "zf01h":
                    
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1204", true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1204", 1, 0);
                    if (UserDataSet.Save.gameData.gameMode == 0)
                        InformationCutinControl.QueueInfo(0, "アーマードリベリオがライジングクロウを習得しました。,3,commonresource@friend_add_1011,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                // Opens T1206 for c1011 with third argument 3.
                case "zd01h":
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1206", true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1206", 3, 0);
                    if (UserDataSet.Save.gameData.gameMode == 0)
                        InformationCutinControl.QueueInfo(0, "アーマードリベリオがバーストカノンを習得しました。,3,commonresource@friend_add_1011,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                // Opens T1207 for c1011 with third argument 4.
                case "ze01h":
                    FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill("c1011", "T1207", true);
                    FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill("c1011", "T1207", 4, 0);
                    if (UserDataSet.Save.gameData.gameMode == 0)
                        InformationCutinControl.QueueInfo(0, "アーマードリベリオがミサイル・ストームを習得しました。,3,commonresource@friend_add_1011,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
            }
            // Runs after the switch for every name, handled or not, so the last scenario is
            // recorded even for nodes with no case here.
            SetLastScenario(nodeName);
        }

        /// <summary>
        /// Builds a "cut2" message whose display value grows with the text length by integer
        /// division: 3 + length / 30. A 65-character text gives 3 + 2 = 5, and a 29-character one
        /// gives 3. The length is taken before each ';' is turned into a newline, which does not
        /// change it. sePattern must be 0, 1 or 2: 0 appends no sound and any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static void SetQueueInfo(int id,string word, int sePattern)
        {
            string[] seStr = new string[] {"", ",effectaudio/ads01_comedy-sound_07", ",effectaudio/ads02_human_motion_01" };
            var nct = 3 + word.Length / 30; //会話量を数えて表示時間を変更
            word = word.Replace(";", "\n"); //改行コードに変換
            InformationCutinControl.QueueInfo(0, word + "," + nct + seStr[sePattern], "cut2");
        }

        /// <summary>
        /// Calls divisionDataF.RemoveUnit on the unit's division six times, once for each last
        /// argument from 1 to 6, with 0 as the middle argument every time. RemoveUnit and the id-99
        /// branches call it right after a unit leaves the party, while RemoveUnit2 and RemoveUnit3
        /// do not.
        /// </summary>
        public void RemoveUnitItems(int id)
        {
            FunctionDataSet.Instance.divisionDataF.RemoveUnit(UserDataSet.Save.divisions.player[id], 0, 1);
            FunctionDataSet.Instance.divisionDataF.RemoveUnit(UserDataSet.Save.divisions.player[id], 0, 2);
            FunctionDataSet.Instance.divisionDataF.RemoveUnit(UserDataSet.Save.divisions.player[id], 0, 3);
            FunctionDataSet.Instance.divisionDataF.RemoveUnit(UserDataSet.Save.divisions.player[id], 0, 4);
            FunctionDataSet.Instance.divisionDataF.RemoveUnit(UserDataSet.Save.divisions.player[id], 0, 5);
            FunctionDataSet.Instance.divisionDataF.RemoveUnit(UserDataSet.Save.divisions.player[id], 0, 6);
            
        }

        /// <summary>
        /// adv中以外で特殊な強化アイテムを入手する時に使用
        /// </summary>
        /// <param name="itemId"></param>
        public void Getitemnotadv(string itemId)
        {
            // Mode 1 returns at once. Only ids p7029 to p7034 are recognised, each adding one item
            // and queuing a message with the item's own icon. Any other mode, such as 2, matches
            // the id but adds nothing and still returns, and an unknown id does nothing at all.
            if (UserDataSet.Save.gameData.gameMode == 1)
            {
                return;
            }
            if (itemId == "p7029")
            {
                if (UserDataSet.Save.gameData.gameMode == 0)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber(itemId, 1);
                    InformationCutinControl.QueueInfo(0, "始原の火のエレメントを入手しました。,3,itemresource@item_important:p7029,effectaudio/ads01_comedy-sound_07", "cut2");
                }
                return;
            }
            if (itemId == "p7030")
            {
                if (UserDataSet.Save.gameData.gameMode == 0)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber(itemId, 1);
                    InformationCutinControl.QueueInfo(0, "始原の水のエレメントを入手しました。,3,itemresource@item_important:p7030,effectaudio/ads01_comedy-sound_07", "cut2");
                }
                return;
            }
            if (itemId == "p7031")
            {
                if (UserDataSet.Save.gameData.gameMode == 0)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber(itemId, 1);
                    InformationCutinControl.QueueInfo(0, "始原の風のエレメントを入手しました。,3,itemresource@item_important:p7031,effectaudio/ads01_comedy-sound_07", "cut2");
                }
                return;
            }
            if (itemId == "p7032")
            {
                if (UserDataSet.Save.gameData.gameMode == 0)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber(itemId, 1);
                    InformationCutinControl.QueueInfo(0, "始原の土のエレメントを入手しました。,3,itemresource@item_important:p7032,effectaudio/ads01_comedy-sound_07", "cut2");
                }
                return;
            }
            if (itemId == "p7033")
            {
                if (UserDataSet.Save.gameData.gameMode == 0)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber(itemId, 1);
                    InformationCutinControl.QueueInfo(0, "始原の光のエレメントを入手しました。,3,itemresource@item_important:p7033,effectaudio/ads01_comedy-sound_07", "cut2");
                }
                return;
            }
            if (itemId == "p7034")
            {
                if (UserDataSet.Save.gameData.gameMode == 0)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber(itemId, 1);
                    InformationCutinControl.QueueInfo(0, "始原の闇のエレメントを入手しました。,3,itemresource@item_important:p7034,effectaudio/ads01_comedy-sound_07", "cut2");
                }
                return;
            }

        }

        /// <summary>
        /// Passes the value straight to calcStatusF.GetLevel and returns its result unchanged.
        /// </summary>
        public int GetLevel(int ex)
        {
            var d = FunctionDataSet.Instance.calcStatusF.GetLevel(ex);

            return d;
        }

        /// <summary>
        /// キャラクターの経験値セット
        /// </summary>
        public void Expset(int unitIndex)
        {
            // Unit 0's experience is the floor that every other unit is raised to.
            var kirielExp = FunctionDataSet.Instance.unitDataF.GetExpPlayer(0); //キリエルの経験値

            var exp = FunctionDataSet.Instance.unitDataF.GetExpPlayer(unitIndex); //ユニットの経験値

            // Only raises and never lowers: if unit 0 has 1200 and the unit 500, the unit becomes
            // 1200, and a unit at 1500 keeps 1500. Expset(0) compares unit 0 with itself and
            // changes nothing.
            if (kirielExp > exp)
            {
                FunctionDataSet.Instance.unitDataF.SetExpPlayer(unitIndex, FunctionDataSet.Instance.unitDataF.GetExpPlayer(0));
            }

        }

        /// <summary>
        /// Has no body, so calling it changes nothing.
        /// </summary>
        public void Lvset(int unitIndex)
        {
        }

        /// <summary>
        /// Has no body; the id passed in is ignored.
        /// </summary>
        public void Proficiencyset(string upid)
        {
        }


        /// <summary>
        /// Has no body.
        /// </summary>
        public void SetProficiency()
        {
        }

        /// <summary>
        /// Queues a how-to dialog only when _Flg contains "DispHowto" and that entry is true; the
        /// (bool) cast throws InvalidCastException if the stored value is not a bool. For a nonzero
        /// id, queued entries with the same index are removed first, so one id keeps at most the
        /// newest message.
        /// </summary>
        private void SetHowtoQueueInfo(int id, string bg, string icon, string name, string word, string type)
        {
            if (!_Flg.ContainsKey("DispHowto")) return;
            if (!(bool)_Flg["DispHowto"]) return;
            if (id != 0)
            {
                var removeDataQueue = new InformationCutinQueueDataQueue();
                var infoQue = GameDataSaveSet.Instance.userControlDataSet.DialogQueue;
                // Matches are collected in a separate list and removed in a second loop, because
                // removing from infoQue while indexing through it would skip the element after
                // each removal.
                for (var i = 0; i < infoQue.Count; i++)
                {
                    if (infoQue[i].index == id) removeDataQueue.Add(infoQue[i]);
                }

                for (var i = 0; i < removeDataQueue.Count; i++)
                {
                    infoQue.Remove(removeDataQueue[i]);
                }
            }

            // Only the types "cutwin" and "cutwins" are queued, both as "bg,icon,name,word"; any
            // other type queues nothing, though older entries with the same id have already been
            // removed.
            if (type == "cutwin")
            {
                InformationCutinControl.QueueInfo(id, bg + "," + icon + "," + name + "," + word, type);
            }
            else if (type == "cutwins")
            {
                InformationCutinControl.QueueInfo(id, bg + "," + icon + "," + name + "," + word, type);
            }
        }

        /// <summary>
        /// Finds the first heroine entry whose SetStatusData(0).advId equals id and sets its
        /// scenarioSelectable. SetStatusData runs for each entry tried until one matches. When none
        /// matches, nothing changes and no error is raised.
        /// </summary>
        public void SetScenarioSelectable(string id,bool value)
        {
            var data = _userData.heroineData.Find(d => d.SetStatusData(0).advId == id);
            if (data != null)
            {
                data.scenarioSelectable = value;
            }

        }

        /// <summary>
        /// Stores the finished node in a different place depending on its first character. Names
        /// shorter than two characters are ignored.
        /// </summary>
        public void SetLastScenario(string nodeName)
        {
            if (nodeName.Length < 2)
            {
                return;
            }

            var selectIdHead = nodeName.Substring(0, 1);
            // Main-scenario nodes ("s" plus more) go into _Flg["lastMainScenario"], so "s0514" is
            // stored there as is.
            if (selectIdHead == "s")
            {
                _Flg["lastMainScenario"] = nodeName;
                return;
            }

            // For "x" and "z" nodes the second character is the heroine's advId: "zc01h" finds the
            // entry with advId "c" and sets its lastScenario to "zc01h". Other first characters,
            // as in "ocontinue", and advIds with no entry change nothing.
            if (selectIdHead == "x" || selectIdHead == "z")
            {
                var idHead = nodeName.Substring(0,1);
                var unitId = nodeName.Substring(1, 1);
                var data = _userData.heroineData.Find(d => d.SetStatusData(0).advId == unitId);
                if (data != null)
                {
                    if (idHead == "x" || idHead == "z")
                    {
                        data.lastScenario = nodeName;
                    }
                }
            }
        }

        /// <summary>
        /// Takes a unit out of the party, strips its equipment and announces the departure. Nothing
        /// happens while gameData.fix is set. Ids 0 to 9 and 13 act only when the unit is released;
        /// 99 removes a fixed group. Any other id, such as 10, only refills HP/MP.
        /// </summary>
        public void RemoveUnit(int unitid)
        {
            if (UserDataSet.Save.gameData.fix)
                return;
            // The leader's unit index is read before the removal, because afterwards the leader
            // slot may already hold someone else.
            int oldLeaderIndex = UserDataSet.Save.partys.player.division[UserDataSet.Save.partys.player.leader].index;

            // HP/MP are refilled before the removal, for every call that passes the fix check,
            // including ids with no branch.
            FunctionDataSet.Instance.partyDataF.InitHPMP();
            if(unitid == 0)
			{
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(0))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    // Only when the removed unit was the leader are the members reorganised and
                    // GSESetLeader(-1) called; removing any other member leaves the leader as it
                    // was.
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "カイルが離脱しました。,3,commonresource@friend_add_1000,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 1)
			{
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(1))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "リムが離脱しました。,3,commonresource@friend_add_1001,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 2)
			{
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(2))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "シャーリーが離脱しました。,3,commonresource@friend_add_1002,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 3)
			{
            if (FunctionDataSet.Instance.unitDataF.CheckRelease(3))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "ミレイユが離脱しました。,3,commonresource@friend_add_1003,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 4)
			{
            if (FunctionDataSet.Instance.unitDataF.CheckRelease(4))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "メルトが離脱しました。,3,commonresource@friend_add_1004,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 5)
			{
            if (FunctionDataSet.Instance.unitDataF.CheckRelease(5))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "コリーンが離脱しました。,3,commonresource@friend_add_1005,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 6)
			{
            if (FunctionDataSet.Instance.unitDataF.CheckRelease(6))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "アクエスが離脱しました。,3,commonresource@friend_add_1006,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 7)
			{
            if (FunctionDataSet.Instance.unitDataF.CheckRelease(7))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "サクヤが離脱しました。,3,commonresource@friend_add_1007,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 8)
			{
            if (FunctionDataSet.Instance.unitDataF.CheckRelease(8))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "アトラが離脱しました。,3,commonresource@friend_add_1008,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 9)
			{
            if (FunctionDataSet.Instance.unitDataF.CheckRelease(9))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "グシオンが離脱しました。,3,commonresource@friend_add_1009,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 13)
			{
            if (FunctionDataSet.Instance.unitDataF.CheckRelease(13))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    RemoveUnitItems(unitid);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "Ω２が離脱しました。,3,commonresource@friend_add_1013,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            // Id 99 removes units 5, 7, 8 and 9 from the party with no release check and units 12
            // to 16 only when released. Equipment is stripped from all of them, and the group
            // message is queued in every game mode, unlike the single-unit messages. No leader
            // check is made here.
            if (unitid == 99)
			{
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[5]);
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[7]);
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[8]);
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[9]);
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(12))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[12]);
                    RemoveUnitItems(12);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(13))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[13]);
                    RemoveUnitItems(13);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(14))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[14]);
                    RemoveUnitItems(14);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(15))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[15]);
                    RemoveUnitItems(15);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(16))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[16]);
                    RemoveUnitItems(16);
                }

                RemoveUnitItems(5);
                RemoveUnitItems(7);
                RemoveUnitItems(8);
                RemoveUnitItems(9);


                InformationCutinControl.QueueInfo(0, "ソニア達４人が離脱しました。,3,commonresource@friend_add_1005,effectaudio/ads01_comedy-sound_07", "cut2");
            }

        }

        /// <summary>
        /// Same removals as RemoveUnit, except that single-unit ids keep their equipment, so a
        /// later rejoin comes back equipped. Id 99 still strips the equipment of every unit it
        /// removes.
        /// </summary>
        public void RemoveUnit2(int unitid)
        {
            if (UserDataSet.Save.gameData.fix)
                return;
            // The leader is captured before the removal, as in RemoveUnit.
            int oldLeaderIndex = UserDataSet.Save.partys.player.division[UserDataSet.Save.partys.player.leader].index;

            FunctionDataSet.Instance.partyDataF.InitHPMP();
            if (unitid == 0)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(0))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "カイルが離脱しました。,3,commonresource@friend_add_1000,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 1)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(1))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "リムが離脱しました。,3,commonresource@friend_add_1001,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 2)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(2))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "シャーリーが離脱しました。,3,commonresource@friend_add_1002,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 3)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(3))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "ミレイユが離脱しました。,3,commonresource@friend_add_1003,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 4)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(4))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "メルトが離脱しました。,3,commonresource@friend_add_1004,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 5)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(5))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "コリーンが離脱しました。,3,commonresource@friend_add_1005,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 6)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(6))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "アクエスが離脱しました。,3,commonresource@friend_add_1006,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 7)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(7))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "サクヤが離脱しました。,3,commonresource@friend_add_1007,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 8)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(8))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "アトラが離脱しました。,3,commonresource@friend_add_1008,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 9)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(9))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "グシオンが離脱しました。,3,commonresource@friend_add_1009,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            if (unitid == 13)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(13))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);

                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "Ω２が離脱しました。,3,commonresource@friend_add_1013,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            // Identical to the id-99 branch of RemoveUnit, including its equipment stripping and
            // its message in every game mode.
            if (unitid == 99)
            {
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[5]);
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[7]);
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[8]);
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[9]);
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(12))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[12]);
                    RemoveUnitItems(12);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(13))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[13]);
                    RemoveUnitItems(13);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(14))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[14]);
                    RemoveUnitItems(14);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(15))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[15]);
                    RemoveUnitItems(15);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(16))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[16]);
                    RemoveUnitItems(16);
                }

                RemoveUnitItems(5);
                RemoveUnitItems(7);
                RemoveUnitItems(8);
                RemoveUnitItems(9);
                

                InformationCutinControl.QueueInfo(0, "ソニア達４人が離脱しました。,3,commonresource@friend_add_1005,effectaudio/ads01_comedy-sound_07", "cut2");
            }
        }

        /// <summary>
        /// Like RemoveUnit2, it keeps equipment for single ids, but queues no departure message
        /// except for unit 13. This lets s1210 remove units 1 to 7 silently. The fix flag and the
        /// leader handling work as in RemoveUnit.
        /// </summary>
        public void RemoveUnit3(int unitid)
        {
            if (UserDataSet.Save.gameData.fix)
                return;
            int oldLeaderIndex = UserDataSet.Save.partys.player.division[UserDataSet.Save.partys.player.leader].index;

            FunctionDataSet.Instance.partyDataF.InitHPMP();
            if (unitid == 0)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(0))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            if (unitid == 1)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(1))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            if (unitid == 2)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(2))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            if (unitid == 3)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(3))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            if (unitid == 4)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(4))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            if (unitid == 5)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(5))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            if (unitid == 6)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(6))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            if (unitid == 7)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(7))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            if (unitid == 8)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(8))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            if (unitid == 9)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(9))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                }
            }

            // Unit 13 is the only single id here that still announces its departure, and only in
            // gameMode 0.
            if (unitid == 13)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(13))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[unitid]);
                    if (unitid == oldLeaderIndex)
                    {
                        FunctionDataSet.Instance.partyDataF.ReplaceMainSubMemberCheck();
                        FunctionDataSet.Instance.partyDataF.GSESetLeader(-1);
                    }
                    if (UserDataSet.Save.gameData.gameMode == 0) 
                        InformationCutinControl.QueueInfo(0, "Ω２が離脱しました。,3,commonresource@friend_add_1013,effectaudio/ads01_comedy-sound_07", "cut2");
                }
            }

            // Same as the id-99 branches of the other two methods, so this group is stripped of
            // equipment and announced even through RemoveUnit3.
            if (unitid == 99)
            {
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[5]);
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[7]);
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[8]);
                FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[9]);

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(12))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[12]);
                    RemoveUnitItems(12);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(13))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[13]);
                    RemoveUnitItems(13);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(14))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[14]);
                    RemoveUnitItems(14);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(15))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[15]);
                    RemoveUnitItems(15);
                }

                if (FunctionDataSet.Instance.unitDataF.CheckRelease(16))
                {
                    FunctionDataSet.Instance.partyDataF.RemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.divisions.player[16]);
                    RemoveUnitItems(16);
                }

                RemoveUnitItems(5);
                RemoveUnitItems(7);
                RemoveUnitItems(8);
                RemoveUnitItems(9);
               

                InformationCutinControl.QueueInfo(0, "ソニア達４人が離脱しました。,3,commonresource@friend_add_1005,effectaudio/ads01_comedy-sound_07", "cut2");
            }
        }

        /// <summary>
        /// Has no body.
        /// </summary>
        public void UnitIn()
        {
        }

        /// <summary>
        /// Has no body; the id passed in is ignored.
        /// </summary>
        public void AddSlgUnit(string unitAdvId)
        {
        }

        /// <summary>
        /// Has no body; the id passed in is ignored.
        /// </summary>
        public void RemoveSlgUnit(string unitAdvId)
        {
        }


        /// <summary>
        /// Static and has no body, so it changes nothing about the UnitData passed in.
        /// </summary>
        public static void RemoveUnitData(UnitData ud)
        {
        }

        /// <summary>
        /// Fills _savenode.SaveName and SaveSubName from a fixed table of chapter labels. It does
        /// nothing once GameDatas.isLoaded is true, and returns early for chapters outside 0 to 10
        /// and 99, which leaves both names unchanged.
        /// </summary>
        public void SetSaveName()
        {
            if (GameDatas.isLoaded) return;

            var nameKey = "Chapter" + _userData.gameData.chapter;
            var name = "";
            switch (_userData.gameData.chapter)
            {
                case 0: name = "序章"; break;
                case 1: name = "１章 地上編"; break;
                case 2: name = "２章 工業都市編"; break;
                case 3: name = "３章 森林階層編"; break;
                case 4: name = "４章 海溝階層編"; break;
                case 5: name = "５章 山塊階層編"; break;
                case 6: name = "６章 衛星階層編"; break;
                case 7: name = "７章 天の階梯編"; break;
                case 8: name = "８章 秘匿領域編"; break;
                case 9: name = "最終章 塔の天頂編"; break;
                case 10: name = "エピローグ"; break;
                case 99: name = "デウスモード"; break;
                default: return;
            }

            // In gameMode 1 both names get the ADV prefix; otherwise SaveName is the bare label
            // and SaveSubName gets a trailing space. For chapter 3 in mode 0, SaveName is the
            // chapter 3 label and SaveSubName is the same label plus one space.
            if (UserDataSet.Save.gameData.gameMode == 1)
            {
                _savenode.SaveSubName = "ＡＤＶモード" + name;
                _savenode.SaveName = "ＡＤＶモード" + name;
            }else
            {
                _savenode.SaveSubName = name+" ";
                _savenode.SaveName = name;
            }

        }

        /// <summary>
        /// Maps 0 to 13 onto "c" plus two digits, so 7 gives "c07" and 12 gives "c12". Any other
        /// value leaves storyLog unchanged.
        /// </summary>
        public void SetStoryLog(int No)
        {
            if (No == 0)
                UserDataSet.Save.gameData.storyLog = "c00";
            if (No == 1)
                UserDataSet.Save.gameData.storyLog = "c01";
            if (No == 2)
                UserDataSet.Save.gameData.storyLog = "c02";
            if (No == 3)
                UserDataSet.Save.gameData.storyLog = "c03";
            if (No == 4)
                UserDataSet.Save.gameData.storyLog = "c04";
            if (No == 5)
                UserDataSet.Save.gameData.storyLog = "c05";
            if (No == 6)
                UserDataSet.Save.gameData.storyLog = "c06";
            if (No == 7)
                UserDataSet.Save.gameData.storyLog = "c07";
            if (No == 8)
                UserDataSet.Save.gameData.storyLog = "c08";
            if (No == 9)
                UserDataSet.Save.gameData.storyLog = "c09";
            if (No == 10)
                UserDataSet.Save.gameData.storyLog = "c10";
            if (No == 11)
                UserDataSet.Save.gameData.storyLog = "c11";
            if (No == 12)
                UserDataSet.Save.gameData.storyLog = "c12";
            if (No == 13)
                UserDataSet.Save.gameData.storyLog = "c13";

        }

        /// <summary>
        /// Runs a chapter autosave into slot 99 + chapter: chapter 0 uses 99, chapter 4 uses 103
        /// with the image "thumsave/autosaveimage_103.jpg", and chapter 99 uses 198. The fixed
        /// slots 108, 109 and 110 that the other autosaves use fall inside this range, at chapters
        /// 9, 10 and 11. Nothing is saved while GameDatas.isLoaded is true, and the result is
        /// always 0.
        /// </summary>
        public int ActAutoSave()
        {
            if (GameDatas.isLoaded) return 0;
            // SaveSubName is cleared first, so a chapter SetSaveName does not recognise saves with
            // an empty subname and the SaveName left from before.
            _savenode.SaveSubName = "";
            SetSaveName();
            int saveFlag = 99 + _userData.gameData.chapter;
            string saveName = saveFlag.ToString();

            string saveImagePath = "thumsave/autosaveimage_" + saveName + ".jpg";
            GameDatas.Instance.SaveUserDatasCall(saveFlag, saveImagePath);


            return 0;
        }

        /// <summary>
        /// Saves into slot 109 without touching the names, so the save carries whatever SaveName
        /// and SaveSubName _savenode holds at that moment.
        /// </summary>
        public int MissionAutoSave()
        {
            if (GameDatas.isLoaded) return 0;

            string saveImagePath = "thumsave/autosaveimage_missionClear.jpg";
            GameDatas.Instance.SaveUserDatasCall(109, saveImagePath);

            return 0;
        }

        /// <summary>
        /// Saves into slot 110, again without changing the names; the isLoaded check comes after
        /// SaveSubName is read, and reading it has no effect.
        /// </summary>
        public int EventAutoSave()
        {
            var chapterSubName = _savenode.SaveSubName;
            if (GameDatas.isLoaded) return 0;
            string saveImagePath = "thumsave/autosaveimage_eventBattle.jpg";
            GameDatas.Instance.SaveUserDatasCall(110, saveImagePath);

            return 0;
        }

        /// <summary>
        /// Labels the save "Game Clear" with an empty SaveName and writes it to slot 108. Like the
        /// other autosaves it is skipped while GameDatas.isLoaded is true.
        /// </summary>
        public int endAutoSave()
        {
            if (GameDatas.isLoaded) return 0;
            _savenode.SaveSubName = "Game Clear";
            _savenode.SaveName = "";
            string saveImagePath = "thumsave/autosaveimage_gameClear.jpg";
            GameDatas.Instance.SaveUserDatasCall(108, saveImagePath);
            return 0;
        }


        /// <summary>
        /// Sets the subname shown for a quest save and clears SaveName; the ids are not contiguous
        /// and include five-digit ones such as 11142. Ids 103 and 104, and any id without a case,
        /// leave both names as they were. Nothing changes once GameDatas.isLoaded is true.
        /// </summary>
        public void rpgname(int id)
        {
            if (GameDatas.isLoaded) return;
            switch (id)
            {
                case 101:
                    _savenode.SaveSubName = "いざないの笛竿";
                    _savenode.SaveName = "";
                    break;

                case 102:
                    _savenode.SaveSubName = "防塵布の素材収集";
                    _savenode.SaveName = "";
                    break;

                case 103:
                    break;
                case 104:
                    break;
                case 105:
                    _savenode.SaveSubName = "禍神との邂逅";
                    _savenode.SaveName = "";
                    break;

                case 110:
                    _savenode.SaveSubName = "ヴェスタの種火";
                    _savenode.SaveName = "";
                    break;
                case 204:
                    _savenode.SaveSubName = "流体金属を強化せよ";
                    _savenode.SaveName = "";
                    break;

                case 314:
                    _savenode.SaveSubName = "目覚める凶星";
                    _savenode.SaveName = "";
                    break;

                case 405:
                    _savenode.SaveSubName = "エリドゥ湖探索";
                    _savenode.SaveName = "";
                    break;

                case 408:
                    _savenode.SaveSubName = "紡ぎの創神ナンム";
                    _savenode.SaveName = "";
                    break;

                case 413:
                    _savenode.SaveSubName = "聖域の番人ラハブ";
                    _savenode.SaveName = "";
                    break;

                case 509:
                    _savenode.SaveSubName = "ナムタルを追って";
                    _savenode.SaveName = "";
                    break;

                case 610:
                    _savenode.SaveSubName = "創神を救え";
                    _savenode.SaveName = "";
                    break;

                case 803:
                    _savenode.SaveSubName = "灰の流砂";
                    _savenode.SaveName = "";
                    break;

                case 912:
                    _savenode.SaveSubName = "濁水に蠢く";
                    _savenode.SaveName = "";
                    break;

                case 1002:
                    _savenode.SaveSubName = "学院急襲";
                    _savenode.SaveName = "";
                    break;

                case 1105:
                    _savenode.SaveSubName = "太陽の試練";
                    _savenode.SaveName = "";
                    break;
                case 1107:
                    _savenode.SaveSubName = "太陽神";
                    _savenode.SaveName = "";
                    break;
                case 1112:
                    _savenode.SaveSubName = "砂上の楼閣";
                    _savenode.SaveName = "";
                    break;
                case 1114:
                    _savenode.SaveSubName = "破戒者の怨念";
                    _savenode.SaveName = "";
                    break;
                case 11142:
                    _savenode.SaveSubName = "業火の憤怒";
                    _savenode.SaveName = "";
                    break;
                case 11242:
                    _savenode.SaveSubName = "大地の粛清";
                    _savenode.SaveName = "";
                    break;
                case 11342:
                    _savenode.SaveSubName = "風雷の試練";
                    _savenode.SaveName = "";
                    break;
                case 11442:
                    _savenode.SaveSubName = "霊水の激流";
                    _savenode.SaveName = "";
                    break;
                case 12042:
                    _savenode.SaveSubName = "日蝕";
                    _savenode.SaveName = "";
                    break;

                case 1203:
                    _savenode.SaveSubName = "開祖の工房";
                    _savenode.SaveName = "";
                    break;
				case 1204:
					_savenode.SaveSubName = "理界の真実";
					_savenode.SaveName = "";
					break;

				case 2000:
                    _savenode.SaveSubName = "フリークエスト学院近隣";
                    _savenode.SaveName = "";
                    break;

                case 2001:
                    _savenode.SaveSubName = "フリークエスト洞穴";
                    _savenode.SaveName = "";
                    break;

                case 2002:
                    _savenode.SaveSubName = "フリークエスト山岳";
                    _savenode.SaveName = "";
                    break;

                case 2003:
                    _savenode.SaveSubName = "フリークエスト北部森林";
                    _savenode.SaveName = "";
                    break;

                case 2004:
                    _savenode.SaveSubName = "フリークエスト渓流";
                    _savenode.SaveName = "";
                    break;

                case 2005:
                    _savenode.SaveSubName = "フリークエスト風哭きの谷";
                    _savenode.SaveName = "";
                    break;

                case 2006:
                    _savenode.SaveSubName = "フリークエスト砂漠";
                    _savenode.SaveName = "";
                    break;

                case 2007:
                    _savenode.SaveSubName = "フリークエスト開祖の工房";
                    _savenode.SaveName = "";
                    break;

                case 3000:
                    _savenode.SaveSubName = "未確認エリア";
                    _savenode.SaveName = "";
                    break;
            }
        }

        /// <summary>
        /// Marks the first four scene-log entries and the BGM as seen, then adds units 9 and 3 much
        /// as s0001_1 does in EndAdv. Unlike EndAdv, no equipment is created, no skill points are
        /// recomputed, and only unit 3 gets CalcStatusBase. The release checks keep a repeat call
        /// from adding either unit twice, and the result is always 0.
        /// </summary>
        public int SetPrologueLog()
        {
            var advDataControlUser = GameDataSaveSet.Instance.advDataControlUser;
            SystemDataSet.Save.advDataControl.SetSceneLog("S_s0001_1");
            SystemDataSet.Save.advDataControl.SetSceneLog("S_s0001_2");
            SystemDataSet.Save.advDataControl.SetSceneLog("S_s0002_1");
            SystemDataSet.Save.advDataControl.SetSceneLog("S_s0002_2");
            //キャラクターセレクトBGMの解放
            SystemDataSet.Save.advDataControl.SetBgmLog("tn07_op_short");


            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(9))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[9], 1);
                this.Expset(9);

                if (UserDataSet.Save.gameData.gameMode == 0) 
                    InformationCutinControl.QueueInfo(0, "グシオンが加入しました。,3,commonresource@friend_add_1009,effectaudio/ads01_comedy-sound_07", "cut2");
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }
            
            if (!FunctionDataSet.Instance.unitDataF.CheckRelease(3))
            {
                FunctionDataSet.Instance.partyDataF.GSESetPartyData(UserDataSet.Save.divisions.player[3], 1);
                this.Expset(3);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.divisions.player[3], true, true, false);
                FunctionDataSet.Instance.partyDataF.InitHPMP();
            }

            return 0;
        }

        /// <summary>
        /// Returns true when the ADV log holds the scene under its "S_" form or, failing that, its
        /// "H_" form. Both forms end in ";saveTagControl;", so t = "s0001_1" checks
        /// "S_s0001_1;saveTagControl;" first.
        /// </summary>
        public static bool checkSceneLog(string t)
        {
            var f = false;
            var advDataControlUser = GameDataSaveSet.Instance.advDataControlUser;
            f = advDataControlUser.CheckSceneLog("S_" + t + ";saveTagControl;");
            if (!f)
            {
                f = advDataControlUser.CheckSceneLog("H_" + t + ";saveTagControl;");
            }

            return f;
        }

        //ミッションクリア時
        public void MissionClear()
        {
            // Ends the mission with 1 before the reset, so the mission end still sees the mission
            // state; the reset uses a new MissionJunctionFunction created on the spot.
            FunctionSet.Instance.gameloop.OnMissionEnd(1);
            new FunctionSets.MissionJunctionFunction().ResetMission();
        }

        /// <summary>
        /// Stores ten times the parameter, whereas PlusProgress adds its parameter unscaled:
        /// SetProgress(3) gives 30 and a following PlusProgress(2) gives 32.
        /// </summary>
        public void SetProgress(int param)
        {
            GameDataSaveSet.Instance.userGameData.progress = param * 10;
        }

        /// <summary>
        /// Adds the raw value with no scaling and no bounds check, so a negative parameter lowers
        /// the progress.
        /// </summary>
        public void PlusProgress(int param)
        {
            GameDataSaveSet.Instance.userGameData.progress += param;
        }

        /// <summary>
        /// Has no body; the parameter is ignored.
        /// </summary>
        public void Exit(int param)
        {
            
        }

        /// <summary>
        /// Passes straight through to unitDataF.DelUnitDataUsedAll.
        /// </summary>
        public void UsedItemReset()
        {
            FunctionDataSet.Instance.unitDataF.DelUnitDataUsedAll();
        }

        /// <summary>
        /// Has no body.
        /// </summary>
        public void CheckChara()
        {
            
        }

        /// <summary>
        /// Has no body; the count is ignored.
        /// </summary>
        public void DebugEquipGet(int n)
        {
            
        }

        /// <summary>
        /// Has no body; the count is ignored.
        /// </summary>
        public void DebugGodGet(int n)
        {
            
        }
        /// <summary>
        /// Grants items in cumulative tiers: every block whose threshold n meets runs, so n = 9
        /// receives every block and n = 4 receives the blocks at 4, 3, both at 2 and 0. A negative
        /// n grants nothing.
        /// </summary>
        public void DebugItemGet(int n)
        {
            int nn = n;
            if (n >= 9)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("p7044", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7048", 1);
            }
            if (nn >= 8)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("p7000", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7001", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7002", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7003", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7004", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7005", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7006", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7007", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7008", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7009", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7010", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7011", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7012", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7013", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7014", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7015", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7016", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7017", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7018", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7019", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7020", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7021", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7022", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7023",1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7024",1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7025",1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7029", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7030", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7031", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7032", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7033", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7034", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7035", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7036", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7037", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7038", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7039", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7040", 1);
            }
            if (nn >= 7)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("s5056", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5057", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5058", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5059", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5060", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5061", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5062", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5063", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5064", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5065", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5066", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5067", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5068", 2);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5069", 2);
            }
            if (nn >= 6)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("p7046", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7047", 1);
            }

            if (nn >= 5)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("p7045", 1);
            }
            if (nn >= 4)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("p7028", 1);
                FunctionDataSet.Instance.itemDataF.AddNumber("p7041", 1);
            }
            if (nn >= 3)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("s5010", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5011", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5012", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5013", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5014", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5015", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5016", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5017", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5018", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5019", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5020", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5021", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5022", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5023", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5024", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5025", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5026", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5027", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5028", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5029", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5030", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5031", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5032", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5033", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5034", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5035", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5036", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5037", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5038", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5039", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5040", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5041", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5042", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5043", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5044", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5045", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5046", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5047", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5048", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5049", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5050", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5051", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5052", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5053", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5054", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5055", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5070", 100);
                FunctionDataSet.Instance.itemDataF.AddNumber("s5071", 100);
            }
            if (nn >= 2)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("i0009", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0010", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0011", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0012", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0013", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0014", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0015", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0016", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0017", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0018", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0019", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0020", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0021", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0022", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0023", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0024", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0025", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0026", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0027", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0028", 999);
                FunctionDataSet.Instance.itemDataF.AddNumber("i0029", 999);
            }
            // A second block on the same threshold; together with the 0-threshold block, i6000,
            // i6007 and i6010 gain 994 + 5 = 999 when n is 2 or more, but only 5 when n is 0 or 1.
            if (nn >= 2)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("i6001", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6002", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6003", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6004", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6005", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6006", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6008", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6009", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6011", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6012", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6013", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6014", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6015", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6016", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6017", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6018", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6019", 555);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6000", 994);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6007", 994);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6010", 994);
            }
            // Runs for every n of 0 or more.
            if (nn >= 0)
            {
                FunctionDataSet.Instance.itemDataF.AddNumber("i6000", 5);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6007", 5);
                FunctionDataSet.Instance.itemDataF.AddNumber("i6010", 5);
            }
        }

        /// <summary>
        /// Adds units 0 to 18 to the player party through SetPartyData, each with -1 as the last
        /// argument, whatever n is. divisions.player needs at least 19 entries, or the indexer
        /// throws on the missing one.
        /// </summary>
        public void DebugCharacterGet(int n)
        {
            int unitid = 0;
            for (int i = 0; i < 19; i++)
            {
                FunctionDataSet.Instance.partyDataF.SetPartyData(UserDataSet.Save.partys.player,
                    unitid,
                    UserDataSet.Save.divisions.player[unitid],
                    -1);
                unitid++;
            }
        }

        /// <summary>
        /// Has no body.
        /// </summary>
        public void DebugCharacterExp()
        {
            
        }
    }
}
