/*
 * Sets up the save data for a new playthrough, and answers the yes/no and clamping questions that
 * the start options ask. The caller fills a GameSettingData and passes it to OnGameStart.
 * OnGameStart writes difficulty and mode, applies carry-over bonuses when a clear is recorded, can
 * reset every player unit to level 1, gives first-run characters their skills, equipment and
 * items, rebuilds the party, and wipes logs, story markers and heroine love. The Get... queries
 * read clear flags from the inherited _Flg and _sFlg dictionaries. The GSE methods forward to the
 * helpers on FunctionDataSet.Instance or to UserDataSet.Save, so event scripts and OnGameStart go
 * through the same helpers.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using CoreSystem;

namespace FunctionSets
{
    /// <summary>
    /// Declares no instance fields of its own. Everything it reads or writes lives in the inherited
    /// _Flg, _sFlg and _user members, in UserDataSet.Save, or in the singletons reached through
    /// FunctionDataSet.Instance and GameDataSaveSet.Instance.
    /// </summary>
    public class GameStartEvents : FunctionDataSets.FunctionDataSetBase
    {
        /// <summary>
        /// Start options gathered before a new game. OnGameStart reads mode, over, difficulty,
        /// difficulty2 and bonus entries 0 to 2 from it.
        /// </summary>
        public class GameSettingData
        {
            /// <summary>
            /// OnGameStart maps 0 to gameMode 0, and every other value, negatives included, to
            /// gameMode 1.
            /// </summary>
            public int mode;
            /// <summary>
            /// Only the value 1, and only when the save already records a clear, triggers the
            /// level-1 reset of player units 0 to 19 in OnGameStart.
            /// </summary>
            public int over;
            /// <summary>
            /// Copied without any range check into _user.gameData.difficulty. A value of 0 is also
            /// tested when the reward tiers at the end of OnGameStart are chosen.
            /// </summary>
            public int difficulty;
            /// <summary>
            /// Copied without any range check into _user.gameData.difficulty2.
            /// </summary>
            public int difficulty2;

            public int week;
            public int day;

            /// <summary>
            /// Index 0 picks the fixed ten-character party on a repeat run, index 1 adds guild
            /// experience, and index 2 adds 50000 to resource slot 0. These entries are read only
            /// when a clear is recorded, so a null or shorter array fails only on that path.
            /// </summary>
            public bool[] bonus;

            /// <summary>
            /// Starts every number at 0 and the bonus array at five false entries. In OnGameStart
            /// this means mode 0, no level reset and no carry-over bonus.
            /// </summary>
            public GameSettingData()
            {
                this.mode = 0;
                this.over = 0;
                this.difficulty = 0;
                this.difficulty2 = 0;
                this.week = 0;
                this.day = 0;
                this.bonus = new bool[5];
            }
        }
        public GameStartEvents() { }

       
        /// <summary>
        /// Returns the "unitUnchanging" entry of _Flg as a bool, or false when the key is absent.
        /// The stored object must be a boxed bool, otherwise the unboxing cast throws
        /// InvalidCastException.
        /// </summary>
        public bool GetGameSettingDeusMode()
        {
            bool flg = false;
            if (_Flg.ContainsKey("unitUnchanging"))
            {
                flg = (bool)_Flg["unitUnchanging"];
            }
            return flg;
        }


        /// <summary>
        /// True when any of the three clear flags in _sFlg is set. Each key is checked on its own,
        /// so a save holding only one of them still answers correctly, and an empty _sFlg gives
        /// false.
        /// </summary>
        public bool GetGameSettingTrueClear()
        {
            bool law = false;
            bool cha = false;
            bool tru = false;

            if (_sFlg.ContainsKey("sysClearLaw"))
            {
                law = (bool)_sFlg["sysClearLaw"];
            }
            if (_sFlg.ContainsKey("sysClearChaos"))
            {
                cha = (bool)_sFlg["sysClearChaos"];
            }
            if (_sFlg.ContainsKey("sysClearTrue"))
            {
                tru = (bool)_sFlg["sysClearTrue"];
            }

            return (law || cha || tru);
        }

        /// <summary>
        /// True once the "sysClearMaxDiff" entry of _sFlg reaches 3. A stored 2 gives false, 3 or 4
        /// gives true, and a missing key counts as 0. The entry must be a boxed int for the cast to
        /// succeed.
        /// </summary>
        public bool GetGameSettingNightMare()
        {
            int diff = 0;
            if (_sFlg.ContainsKey("sysClearMaxDiff"))
            {
                diff = (int)_sFlg["sysClearMaxDiff"];
            }

            return (diff >= 3);
        }

        /// <summary>
        /// Clamps a requested value d according to tier n. Tiers 0 to 3 lower any positive d to 0
        /// and leave zero or negative d alone. Tier 4 keeps d as it is. Because cur starts as d,
        /// any n outside 0 to 4 also returns d unchanged. For example, d = 2 with n = 1 gives 0, d
        /// = -1 with n = 0 gives -1, and d = 2 with n = 4 gives 2.
        /// </summary>
        public int GetGameSettingBerserkCheck(int d, int n)
        {
            int cur = d;
            switch (n)
            {
                case 0://初級
                    cur = (d > 0)?(0):(d);
                    break;
                case 1://中級
                    cur = (d > 0) ? (0) : (d);
                    break;
                case 2://上級
                    cur = (d > 0) ? (0) : (d);
                    break;
                case 3://凶悪
                    cur = (d > 0) ? (0) : (d);
                    break;
                case 4://暗黒
                    cur = d;
                    break;
            }

            return cur;
        }

        /// <summary>
        /// True only for n from 0 to 5 inclusive. Negative or larger n fall through the switch and
        /// keep the initial false.
        /// </summary>
        public bool GetGameSettingBerserkOpen(int n)
        {
            bool flg = false;
            switch (n)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    flg = true;
                    break;
            }
            return flg;
        }
        /// <summary>
        /// Slot n = 0 is always available, slots 1 to 5 need dif of at least 4, slots 6 to 9 need
        /// dif of at least 5, and any other n gives false. For example, n = 3 with dif = 4 gives
        /// true, while n = 7 with dif = 4 gives false.
        /// </summary>
        public bool GetGameSettingBerserk(int n, int dif)
        {
            bool flg = false;
            switch (n)
            {
                case 0:
                    flg = true;
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    flg = (dif >= 4);
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                    flg = (dif >= 5);
                    break;
            }
            return flg;
        }

        /// <summary>
        /// Caps d according to mode n. Modes 0 and 1 force 0 whatever d is. Modes 2, 3 and 4 cap d
        /// at 2, 3 and 4 and never raise it. Any other n returns d untouched. For example, d = 5
        /// with n = 3 gives 3, d = 1 with n = 4 stays 1, and d = -2 with n = 2 stays -2.
        /// </summary>
        public int GetGameSettingModeFilter(int d, int n)
        {
            int cur = d;
            switch (n)
            {
                case 0://スタンダード
                    cur = 0;
                    break;
                case 1://固定
                    cur = 0;
                    break;
                case 2:
                    cur = (d > 2) ? (2) : (d);
                    break;
                case 3:
                    cur = (d > 3) ? (3) : (d);
                    break;
                case 4:
                    cur = (d > 4) ? (4) : (d);
                    break;
            }
            return cur;
        }


        /// <summary>
        /// Applies gs to the save in a fixed order. Mode and difficulty are written first, then the
        /// mode and carry-over bonuses, the optional level reset, first-run setup, party
        /// rebuilding, and the log and story reset. The reward tiers come last. Within the level
        /// reset, levels change before statuses are recalculated, and skills are opened before
        /// skill points are computed from them.
        /// </summary>
        public void OnGameStart(GameSettingData gs)
        {
            Debug.Log("Call OnGameStart".Yellow());

            // Locals that select the reward tiers in the final region. Both start at 0 and are not
            // taken from gs.
            int phase = 0;
            int rate = 0;

            // Law, chaos and route restart at 0 and resource slot 3 is zeroed. Slot 3 is zeroed
            // once more near the end of the method.
            _user.gameData.difficulty = gs.difficulty;
            _user.gameData.difficulty2 = gs.difficulty2;
            // Collapses mode to two values: 0 stays 0 and anything else becomes 1.
            _user.gameData.gameMode = (gs.mode == 0) ? (0) : (1);
            _user.gameData.law = 0;
            _user.gameData.chaos = 0;
            _user.gameData.route = 0;
            UserDataSet.Save.gameData.resource[3] = 0;

            #region GameMode

            // This test reads UserDataSet.Save.gameData rather than _user.gameData, and any
            // gameMode other than 1 enters the branch.
            if (UserDataSet.Save.gameData.gameMode != 1)
            {
                // With no recorded clear, resource slot 0 is set (not added) to 500 through
                // GSEGoldSet.
                if (UserDataSet.Save.gameData.clear == 0)
                {
                    this.GSEGoldSet(500);
                }

                // Carry-over bonuses need both a recorded clear and gameMode 0.
                if ((UserDataSet.Save.gameData.clear > 0) && (UserDataSet.Save.gameData.gameMode == 0))
                {
                    if (gs.bonus[1])
                    {
                        // Adds 5000 guild experience and caps it at 999999. For example, 996000
                        // becomes 1001000 and is cut back to 999999.
                        UserDataSet.Save.gameData.guildExp += 5000;
                        if (UserDataSet.Save.gameData.guildExp >= 999999) { UserDataSet.Save.gameData.guildExp = 999999; }
                        // guildPoint is replaced, not increased, by the first entry of the list
                        // from ExtraConstants.GetSurvivalPoint.
                        List<int> buffBase = ExtraConstants.GetSurvivalPoint();
                        UserDataSet.Save.gameData.guildPoint = buffBase[0];
                    }
                    if (gs.bonus[2])
                    {
                        // Adds 50000 to resource slot 0 on top of what it already holds, including
                        // the 500 starting amount when that applies.
                        this.GSEGoldAdd(50000);
                    }
                }
            }
            #endregion

            #region DEUS EX MACHINA

            // Runs only with a recorded clear and gs.over exactly 1, and puts each of player units
            // 0 to 19 back to level 1 before any stats are touched.
            if ((UserDataSet.Save.gameData.clear > 0) && (gs.over == 1))
            {
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(0, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(1, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(2, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(3, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(4, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(5, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(6, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(7, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(8, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(9, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(10, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(11, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(12, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(13, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(14, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(15, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(16, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(17, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(18, 1);
                FunctionDataSet.Instance.unitDataF.SetLevelPlayer(19, 1);
                // Recalculates each unit's base status from its DIVISION after all the level
                // changes, so the calculation sees level 1. The three boolean arguments are the
                // same for all 20 units.
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[0].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[1].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[2].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[3].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[4].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[5].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[6].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[7].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[8].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[9].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[10].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[11].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[12].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[13].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[14].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[15].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[16].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[17].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[18].DIVISION, true, true, false);
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(UserDataSet.Save.unitData.player[19].DIVISION, true, true, false);
                // Called after every status recalculation, so party HP and MP are initialised
                // against the recalculated stats.
                FunctionDataSet.Instance.partyDataF.InitHPMP();
                // Skill points are the level plus 2 minus the points already used by character ids
                // c1000 to c1009, matched to player indexes 0 to 9. At level 1 with 3 points used
                // the result is 0. Nothing clamps the value, so using more than level + 2 gives a
                // negative number.
                UserDataSet.Save.unitData.player[0].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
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
            #endregion
            //Clear
            UserDataSet.Save.gameData.questData = null;
            // Together with the questData reset just above, this leaves no active quest. quest is
            // emptied again later in the method.
            UserDataSet.Save.gameData.quest = "";
            // Records a 0 or 1 for each unit slot 0 to 19 from CheckRelease. For example, a
            // released slot 4 gives unitRelease[4] = 1.
            int[] unitRelease = new int[20];
            for (int i = 0; i < 20; i++)
            {
                if (FunctionDataSet.Instance.unitDataF.CheckRelease(i))
                {
                    unitRelease[i] = 1;
                }
                else
                {
                    unitRelease[i] = 0;
                }
            }


            //初回のみ
            if (UserDataSet.Save.gameData.clear == 0)
            {
                // First-run setup, entered only when no clear is recorded. Division 0 joins the
                // party with level argument 1 and becomes leader index 0.
                this.GSESetPartyData(UserDataSet.Save.divisions.player[0], 1);
                UserDataSet.Save.partys.player.leader = 0;

                // Every character follows the same pattern: each skill is opened with point
                // setting on, and then placed. The ids ending 01 and 02 go to positions 30 and 31
                // through the Nomal setter, and the others go to numbered positions through
                // GSESetActiveSkill. Each placement comes right after the open call for the same
                // skill id.
                this.GSEOpenActiveSkill("c1000", "T0101", true);
                this.GSESetActiveSkillNomal("c1000", "T0101", 30);
                this.GSEOpenActiveSkill("c1000", "T0102", true);
                this.GSESetActiveSkillNomal("c1000", "T0102", 31);

                this.GSEOpenActiveSkill("c1000", "T0103", true);
                this.GSESetActiveSkill("c1000", "T0103", 0);

                this.GSEOpenActiveSkill("c1000", "T0115", true);
                this.GSESetActiveSkill("c1000", "T0115", 1);

                this.GSEOpenActiveSkill("c1000", "T0124", true);
                this.GSESetActiveSkill("c1000", "T0124", 2);

                // Computed right after c1000's skills are opened, so the points those skills use
                // are subtracted. For example, level 1 with 3 points used leaves 0. Inside this
                // first-run block, only c1000 gets its skill points recalculated.
                int SkillPotint = FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
                int playerlv = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0);
                UserDataSet.Save.unitData.player[0].skillPoint = playerlv + 2 - SkillPotint;

                // c1001 to c1009 repeat the same five-skill layout: two skills at positions 30 and
                // 31, and three at positions 0, 1 and 2.
                this.GSEOpenActiveSkill("c1001", "T0201", true);
                this.GSESetActiveSkillNomal("c1001", "T0201", 30);
                this.GSEOpenActiveSkill("c1001", "T0202", true);
                this.GSESetActiveSkillNomal("c1001", "T0202", 31);

                this.GSEOpenActiveSkill("c1001", "T0203", true);
                this.GSESetActiveSkill("c1001", "T0203", 0);

                this.GSEOpenActiveSkill("c1001", "T0212", true);
                this.GSESetActiveSkill("c1001", "T0212", 1);

                this.GSEOpenActiveSkill("c1001", "T0218", true);
                this.GSESetActiveSkill("c1001", "T0218", 2);

                this.GSEOpenActiveSkill("c1002", "T0301", true);
                this.GSESetActiveSkillNomal("c1002", "T0301", 30);
                this.GSEOpenActiveSkill("c1002", "T0302", true);
                this.GSESetActiveSkillNomal("c1002", "T0302", 31);

                this.GSEOpenActiveSkill("c1002", "T0311", true);
                this.GSESetActiveSkill("c1002", "T0311", 0);

                this.GSEOpenActiveSkill("c1002", "T0312", true);
                this.GSESetActiveSkill("c1002", "T0312", 1);

                this.GSEOpenActiveSkill("c1002", "T0303", true);
                this.GSESetActiveSkill("c1002", "T0303", 2);

                this.GSEOpenActiveSkill("c1003", "T0401", true);
                this.GSESetActiveSkillNomal("c1003", "T0401", 30);
                this.GSEOpenActiveSkill("c1003", "T0402", true);
                this.GSESetActiveSkillNomal("c1003", "T0402", 31);

                this.GSEOpenActiveSkill("c1003", "T0403", true);
                this.GSESetActiveSkill("c1003", "T0403", 0);

                this.GSEOpenActiveSkill("c1003", "T0406", true);
                this.GSESetActiveSkill("c1003", "T0406", 1);

                this.GSEOpenActiveSkill("c1003", "T0442", true);
                this.GSESetActiveSkill("c1003", "T0442", 2);

                this.GSEOpenActiveSkill("c1004", "T0501", true);
                this.GSESetActiveSkillNomal("c1004", "T0501", 30);
                this.GSEOpenActiveSkill("c1004", "T0502", true);
                this.GSESetActiveSkillNomal("c1004", "T0502", 31);

                this.GSEOpenActiveSkill("c1004", "T0503", true);
                this.GSESetActiveSkill("c1004", "T0503", 0);

                this.GSEOpenActiveSkill("c1004", "T0521", true);
                this.GSESetActiveSkill("c1004", "T0521", 1);

                this.GSEOpenActiveSkill("c1004", "T0525", true);
                this.GSESetActiveSkill("c1004", "T0525", 2);

                this.GSEOpenActiveSkill("c1005", "T0601", true);
                this.GSESetActiveSkillNomal("c1005", "T0601", 30);
                this.GSEOpenActiveSkill("c1005", "T0602", true);
                this.GSESetActiveSkillNomal("c1005", "T0602", 31);

                this.GSEOpenActiveSkill("c1005", "T0603", true);
                this.GSESetActiveSkill("c1005", "T0603", 0);

                this.GSEOpenActiveSkill("c1005", "T0613", true);
                this.GSESetActiveSkill("c1005", "T0613", 1);

                this.GSEOpenActiveSkill("c1005", "T0625", true);
                this.GSESetActiveSkill("c1005", "T0625", 2);

                this.GSEOpenActiveSkill("c1006", "T0701", true);
                this.GSESetActiveSkillNomal("c1006", "T0701", 30);
                this.GSEOpenActiveSkill("c1006", "T0702", true);
                this.GSESetActiveSkillNomal("c1006", "T0702", 31);

                this.GSEOpenActiveSkill("c1006", "T0711", true);
                this.GSESetActiveSkill("c1006", "T0711", 0);

                this.GSEOpenActiveSkill("c1006", "T0717", true);
                this.GSESetActiveSkill("c1006", "T0717", 1);

                this.GSEOpenActiveSkill("c1006", "T0703", true);
                this.GSESetActiveSkill("c1006", "T0703", 2);

                this.GSEOpenActiveSkill("c1007", "T0801", true);
                this.GSESetActiveSkillNomal("c1007", "T0801", 30);
                this.GSEOpenActiveSkill("c1007", "T0802", true);
                this.GSESetActiveSkillNomal("c1007", "T0802", 31);

                this.GSEOpenActiveSkill("c1007", "T0803", true);
                this.GSESetActiveSkill("c1007", "T0803", 0);

                this.GSEOpenActiveSkill("c1007", "T0807", true);
                this.GSESetActiveSkill("c1007", "T0807", 1);

                this.GSEOpenActiveSkill("c1007", "T0822", true);
                this.GSESetActiveSkill("c1007", "T0822", 2);

                this.GSEOpenActiveSkill("c1008", "T0901", true);
                this.GSESetActiveSkillNomal("c1008", "T0901", 30);
                this.GSEOpenActiveSkill("c1008", "T0902", true);
                this.GSESetActiveSkillNomal("c1008", "T0902", 31);

                this.GSEOpenActiveSkill("c1008", "T0903", true);
                this.GSESetActiveSkill("c1008", "T0903", 0);

                this.GSEOpenActiveSkill("c1008", "T0910", true);
                this.GSESetActiveSkill("c1008", "T0910", 1);

                this.GSEOpenActiveSkill("c1008", "T0916", true);
                this.GSESetActiveSkill("c1008", "T0916", 2);

                this.GSEOpenActiveSkill("c1009", "T1001", true);
                this.GSESetActiveSkillNomal("c1009", "T1001", 30);
                this.GSEOpenActiveSkill("c1009", "T1002", true);
                this.GSESetActiveSkillNomal("c1009", "T1002", 31);

                this.GSEOpenActiveSkill("c1009", "T1003", true);
                this.GSESetActiveSkill("c1009", "T1003", 0);

                this.GSEOpenActiveSkill("c1009", "T1006", true);
                this.GSESetActiveSkill("c1009", "T1006", 1);

                this.GSEOpenActiveSkill("c1009", "T1019", true);
                this.GSESetActiveSkill("c1009", "T1019", 2);

                // From c1010 on, the layouts differ. c1010 also fills position 8. c1011 uses
                // positions 0, 2, 6, 7 and 8. c1012 fills every position from 0 to 8. c1013 uses
                // only 0 and 1. c1014 uses 0, 1, 2 and 8.
                this.GSEOpenActiveSkill("c1010", "T1101", true);
                this.GSESetActiveSkillNomal("c1010", "T1101", 30);
                this.GSEOpenActiveSkill("c1010", "T1102", true);
                this.GSESetActiveSkillNomal("c1010", "T1102", 31);

                this.GSEOpenActiveSkill("c1010", "T1103", true);
                this.GSESetActiveSkill("c1010", "T1103", 0);

                this.GSEOpenActiveSkill("c1010", "T1104", true);
                this.GSESetActiveSkill("c1010", "T1104", 1);

                this.GSEOpenActiveSkill("c1010", "T1105", true);
                this.GSESetActiveSkill("c1010", "T1105", 2);

                this.GSEOpenActiveSkill("c1010", "T1146", true);
                this.GSESetActiveSkill("c1010", "T1146", 8);

                this.GSEOpenActiveSkill("c1011", "T1201", true);
                this.GSESetActiveSkillNomal("c1011", "T1201", 30);
                this.GSEOpenActiveSkill("c1011", "T1202", true);
                this.GSESetActiveSkillNomal("c1011", "T1202", 31);

                this.GSEOpenActiveSkill("c1011", "T1203", true);
                this.GSESetActiveSkill("c1011", "T1203", 0);

                this.GSEOpenActiveSkill("c1011", "T1205", true);
                this.GSESetActiveSkill("c1011", "T1205", 2);

                this.GSEOpenActiveSkill("c1011", "T1209", true);
                this.GSESetActiveSkill("c1011", "T1209", 6);

                this.GSEOpenActiveSkill("c1011", "T1210", true);
                this.GSESetActiveSkill("c1011", "T1210", 7);

                this.GSEOpenActiveSkill("c1011", "T1246", true);
                this.GSESetActiveSkill("c1011", "T1246", 8);

                this.GSEOpenActiveSkill("c1012", "T1301", true);
                this.GSESetActiveSkillNomal("c1012", "T1301", 30);
                this.GSEOpenActiveSkill("c1012", "T1302", true);
                this.GSESetActiveSkillNomal("c1012", "T1302", 31);

                this.GSEOpenActiveSkill("c1012", "T1303", true);
                this.GSESetActiveSkill("c1012", "T1303", 0);

                this.GSEOpenActiveSkill("c1012", "T1304", true);
                this.GSESetActiveSkill("c1012", "T1304", 1);

                this.GSEOpenActiveSkill("c1012", "T1305", true);
                this.GSESetActiveSkill("c1012", "T1305", 2);

                this.GSEOpenActiveSkill("c1012", "T1306", true);
                this.GSESetActiveSkill("c1012", "T1306", 3);

                this.GSEOpenActiveSkill("c1012", "T1307", true);
                this.GSESetActiveSkill("c1012", "T1307", 4);

                this.GSEOpenActiveSkill("c1012", "T1308", true);
                this.GSESetActiveSkill("c1012", "T1308", 5);

                this.GSEOpenActiveSkill("c1012", "T1309", true);
                this.GSESetActiveSkill("c1012", "T1309", 6);

                this.GSEOpenActiveSkill("c1012", "T1310", true);
                this.GSESetActiveSkill("c1012", "T1310", 7);

                this.GSEOpenActiveSkill("c1012", "T1346", true);
                this.GSESetActiveSkill("c1012", "T1346", 8);

                this.GSEOpenActiveSkill("c1013", "T1401", true);
                this.GSESetActiveSkillNomal("c1013", "T1401", 30);
                this.GSEOpenActiveSkill("c1013", "T1402", true);
                this.GSESetActiveSkillNomal("c1013", "T1402", 31);

                this.GSEOpenActiveSkill("c1013", "T1403", true);
                this.GSESetActiveSkill("c1013", "T1403", 0);

                this.GSEOpenActiveSkill("c1013", "T1412", true);
                this.GSESetActiveSkill("c1013", "T1412", 1);

                this.GSEOpenActiveSkill("c1014", "T1501", true);
                this.GSESetActiveSkillNomal("c1014", "T1501", 30);
                this.GSEOpenActiveSkill("c1014", "T1502", true);
                this.GSESetActiveSkillNomal("c1014", "T1502", 31);

                this.GSEOpenActiveSkill("c1014", "T1503", true);
                this.GSESetActiveSkill("c1014", "T1503", 0);

                this.GSEOpenActiveSkill("c1014", "T1504", true);
                this.GSESetActiveSkill("c1014", "T1504", 1);

                this.GSEOpenActiveSkill("c1014", "T1505", true);
                this.GSESetActiveSkill("c1014", "T1505", 2);

                this.GSEOpenActiveSkill("c1014", "T1546", true);
                this.GSESetActiveSkill("c1014", "T1546", 8);

                List<string> cid = new List<string>();
                cid.Add("斬");
                cid.Add("衝");
                cid.Add("竜");
                cid.Add("火");
                cid.Add("雷");
                cid.Add("水");
                cid.Add("超");
                cid.Add("樹");

                // Five equipment entries are created with prefix 0, no socket list, enchant 1 and
                // inbox 0, and each is handed straight to the c1000 division.
                FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1000", FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4003", 0, null, 1, 0));
                FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1000", FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4501", 0, null, 1, 0));
                FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1000", FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4601", 0, null, 1, 0));
                FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1000", FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4701", 0, null, 1, 0));
                FunctionDataSet.Instance.divisionDataF.GSESetUnit("c1000", FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip("w4801", 0, null, 1, 0));
                // These go through the set variant, GSEItemDataSet, so 10, 1 and 1 are target
                // counts rather than increments.
                this.GSEItemDataSet("it0000", 10);
                this.GSEItemDataSet("it0004", 1);
                this.GSEItemDataSet("it0008", 1);
            }

            // The ten character ids c1000 to c1009, in order. The fixed-party branch of a repeat
            // run uses this list as the roster.
            List<string> idContent = new List<string>(new string[] { "c1000", "c1001", "c1002", "c1003", "c1004", "c1005", "c1006", "c1007", "c1008", "c1009" });

            // Repeat runs only. bonus[0] chooses between a reset party and the fixed ten-character
            // party. Both paths end with leader index 0 and with skill points recomputed for
            // players 0 to 9.
            if (UserDataSet.Save.gameData.clear > 0)
            {
                if (!gs.bonus[0])
                {
                    // Clears fix and removes each division in the player party with the
                    // equipment-removal flag false. Division 0 is then placed alone at slot 0,
                    // with -1 as the last argument.
                    UserDataSet.Save.gameData.fix = false;
                    for (int i = 0; i < UserDataSet.Save.partys.player.division.Count; i++)
                    {
                        FunctionDataSet.Instance.partyDataF.GSERemovePartyData(UserDataSet.Save.partys.player, UserDataSet.Save.partys.player.division[i], false);
                    }


                    FunctionDataSet.Instance.partyDataF.SetPartyData(UserDataSet.Save.partys.player, 0, UserDataSet.Save.divisions.player[0], -1);
                    UserDataSet.Save.partys.player.leader = 0;

                    UserDataSet.Save.unitData.player[0].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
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
                else
                {
                    // Sets fix and fills the party from idContent in one call, instead of one
                    // division at a time.
                    UserDataSet.Save.gameData.fix = true;
                    FunctionDataSet.Instance.partyDataF.GSESetPartyData(idContent);
                    UserDataSet.Save.partys.player.leader = 0;
                    UserDataSet.Save.unitData.player[0].skillPoint = FunctionDataSet.Instance.unitDataF.GetLevelPlayer(0) + 2 - FunctionDataSet.Instance.unitDataF.GetUseSkillPoint("c1000");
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

            }
            // Session reset that runs on every path: pending cut-ins, the scene and scenario logs,
            // and the root manager's over flag, set to 0 with an empty string.
            InformationCutinControl.ClearQueue();
            GameDataSaveSet.Instance.advDataControlUser.ClearSceneLog();
            GameDataSaveSet.Instance.advDataControlUser.scenarioLog.Clear();
            CoreSystem.RootManager.RootManager.SetOverflag(0, "");

            // The total turn count and progress restart at 0. Every heroine in _user.heroineData
            // has love reset to 0.
            UserDataSet.Save.gameData.TotalTurn = 0;
            GameDataSaveSet.Instance.userGameData.progress = 0;
            foreach (HeroineData u in _user.heroineData)
            {
                u.love = 0;
            }


            // The story restarts at log marker "c00" and stage -1. quest and resource slot 3 are
            // cleared again here, after every branch above has run.
            UserDataSet.Save.gameData.storyLog = "c00";
            UserDataSet.Save.gameData.stage = -1;
            UserDataSet.Save.gameData.quest = "";
            UserDataSet.Save.gameData.resource[3] = 0;

            #region 誰にでもできるクリア特典
            // Reward tiers, granted only for gameMode 0. Each tier is a separate if, so tiers
            // accumulate downward: a rate of 7 receives the 7, 6, 5, 4, 3 and both 2 blocks. With
            // rate 3, resource slots 0 and 1 each grow by 1000000 + 100000 + 10000 = 1110000.
            if (UserDataSet.Save.gameData.gameMode == 0)
            {
                // On difficulty 0 with phase 1, rate is forced to 0, which grants none of the
                // tiers below.
                if ((_user.gameData.difficulty == 0) && (phase == 1)) { rate = 0; }
                if (rate >= 9)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7044", 1);
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7048", 1);
                }
                // One each of p7000 to p7025 and p7029 to p7040. p7026 and p7027 are not in this
                // list, and p7028 is granted in the rate 4 tier.
                if (rate >= 8)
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
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7023", 1);
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7024", 1);
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7025", 1);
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
                if (rate >= 7)
                {
                    // Two each of s5056 to s5069.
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
                if (rate >= 6)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7046", 1);
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7047", 1);
                }
                if (rate >= 5)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7045", 1);
                }
                if (rate >= 4)
                {
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7028", 1);
                    FunctionDataSet.Instance.itemDataF.AddNumber("p7041", 1);
                }
                if (rate >= 3)
                {
                    // Adds 1000000 to each of resource slots 0 and 1, then 100 each of s5010 to
                    // s5055 plus s5070 and s5071.
                    _user.gameData.resource[0] += 1000000;
                    _user.gameData.resource[1] += 1000000;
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
                if (rate >= 2)
                {
                    // Adds 100000 to each of resource slots 0 and 1, and 999 of each id from i0009
                    // to i0029.
                    _user.gameData.resource[0] += 100000;
                    _user.gameData.resource[1] += 100000;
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
                if (rate >= 2)
                {
                    // A second block on the same rate >= 2 test. It adds 10000 more to slots 0 and
                    // 1, gives 555 of most ids from i6001 to i6019, and gives 994 of i6000, i6007
                    // and i6010.
                    _user.gameData.resource[0] += 10000;
                    _user.gameData.resource[1] += 10000;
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
            }
            #endregion
        }


        // EventPackage「GSEsetUnitData」用Function
        public DataSet.UnitData GSECreateUnitDataEquip(string eid, int prefix, List<string> socketInfo, int enchant, int inbox)
        {
            // Forwards all five arguments unchanged and returns the unit helper's UnitData.
            // OnGameStart calls that helper directly rather than going through this method.
            return FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip(eid, prefix, socketInfo, enchant, inbox);
        }

        public void GSESetUnit(string ddid, UnitData ud)
        {
            // Passes ud and the division id ddid to the division helper's method of the same name,
            // which OnGameStart also uses to equip c1000.
            FunctionDataSet.Instance.divisionDataF.GSESetUnit(ddid, ud);
        }
        /// <summary>
        /// The single-division overload of GSESetPartyData: it places one division with a level
        /// argument, as OnGameStart does for division 0 with level 1.
        /// </summary>
        public void GSESetPartyData(DivisionData dd, int level)
        {
            FunctionDataSet.Instance.partyDataF.GSESetPartyData(dd, level);
        }

        /// <summary>
        /// flgEquipRemove defaults to false, the same value OnGameStart passes when it empties the
        /// party.
        /// </summary>
        public void GSERemovePartyData(PartyData pd, DivisionData dd, bool flgEquipRemove = false)
        {
            FunctionDataSet.Instance.partyDataF.GSERemovePartyData(pd, dd, flgEquipRemove);
        }

        public bool GSECheckCharacter(string id)
        {
            // Returns the unit helper's answer for the given id unchanged.
            return FunctionDataSet.Instance.unitDataF.GSECheckCharacter(id);
        }

        /// <summary>
        /// The list overload hands the whole id list to the party helper in one call, as the
        /// fixed-party branch does with c1000 to c1009.
        /// </summary>
        public void GSESetPartyData(List<string> idlst)
        {
            FunctionDataSet.Instance.partyDataF.GSESetPartyData(idlst);
        }


        // EventPackage「GSEItemData」用Function
        // アイテムの所持数を加算する
        public int GSEItemDataAdd(string itemId, int addNumber)
        {
            // Returns whatever the item helper returns for the addition.
            return FunctionDataSet.Instance.itemDataF.GSEItemDataAdd(itemId, addNumber);
        }

        // アイテムの所持数をセットする
        public int GSEItemDataSet(string itemId, int addNumber)
        {
            // The parameter is named addNumber but goes to the set variant of the item helper.
            // OnGameStart uses this method for its starting item counts.
            return FunctionDataSet.Instance.itemDataF.GSEItemDataSet(itemId, addNumber);
        }




        // EventPackage「GSSkillData」用Function
        // ユーザーが持つdivisionDataに属するUnitDataCharacterに対して新たにスキルを習得させます。
        // asid：習得させたいスキルのID
        // division：習得対象となるdivisionDataのid
        public void GSEOpenActiveSkill(string ddid, string asid, bool flgpointSet = true)
        {
            // flgpointSet defaults to true and is passed through. Every call in OnGameStart passes
            // true explicitly.
            FunctionDataSet.Instance.divisionDataF.GSEOpenActiveSkill(ddid, asid, flgpointSet);
        }


        public void GSESetActiveSkillPoint(string ddid, string asid)
        {
            // Forwards the character id and skill id unchanged to the division helper's
            // point-setting method.
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkillPoint(ddid, asid);
        }

        public void GSESetActiveSkill(string ddid, string asid, int pos)
        {
            // Fixes the helper's fourth argument at 0. OnGameStart uses this method for positions
            // 0 to 8.
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill(ddid, asid, pos, 0);
        }

        public void GSESetActiveSkill2(string ddid, string asid, int pos)
        {
            // Any pos outside 0 to 2 is ignored without an error, so pos 3 or -1 changes nothing.
            if (pos >= 0 && pos <= 2)
            {
                FunctionDataSet.Instance.divisionDataF.GSESetActiveSkill2(ddid, asid, pos);
            }
        }

        public void GSESetActiveSkillNomal(string ddid, string asid, int pos)
        {
            // Forwards with a fourth argument of 0. OnGameStart uses this method for positions 30
            // and 31.
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkillNomal(ddid, asid, pos, 0);
        }

        public void GSESetActiveSkillNomal2(string ddid, string asid, int pos)
        {
            // Calls the same helper as GSESetActiveSkillNomal, but with a fourth argument of 1
            // instead of 0; that argument is the only difference between the two methods.
            FunctionDataSet.Instance.divisionDataF.GSESetActiveSkillNomal(ddid, asid, pos, 1);
        }

        public void GSEMStoneDataSetNumber(string str, int val)
        {
            // Forwards str and val to the set method of the save's mstone data.
            UserDataSet.Save.mstoneData.GSEMStoneDataSetNumber(str, val);
        }

        public void GSEMStoneDataAddNumber(string str, int val)
        {
            // Forwards str and val to the add method of the save's mstone data.
            UserDataSet.Save.mstoneData.GSEMStoneDataAddNumber(str, val);
        }

        public void GetMStoneDataAddUseNumber(string str, int val)
        {
            // Despite the Get prefix it returns nothing. It forwards to the save's use-number
            // method with a fixed middle argument of 0.
            UserDataSet.Save.mstoneData.GetMStoneDataAddUseNumber(str, 0, val);
        }

        public int GSEGoldSet(int val)
        {
            // Works on resource slot 0, the slot set to 500 on a first run, and returns whatever
            // SetResouce returns.
            return UserDataSet.Save.gameData.SetResouce(0, val);
        }

        public int GSEGoldAdd(int val)
        {
            // Adds to the same slot 0. OnGameStart uses it for the 50000 carry-over bonus.
            return UserDataSet.Save.gameData.AddResouce(0, val);
        }

        public bool GSECheckLeaderFront()
        {
            // Returns the party helper's answer unchanged.
            return FunctionDataSet.Instance.partyDataF.GSECheckLeaderFront();
        }

        public int GSESetLeader(DataSet.DivisionData dd)
        {
            // One of two leader overloads: this one chooses by division, the other by position.
            // Both return the party helper's int result.
            return FunctionDataSet.Instance.partyDataF.GSESetLeader(dd);
        }

        public int GSESetLeader(int locate)
        {
            // The position-based overload: locate goes to the party helper unchanged.
            return FunctionDataSet.Instance.partyDataF.GSESetLeader(locate);
        }


    }
}
