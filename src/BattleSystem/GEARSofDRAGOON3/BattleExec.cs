/*
 * Turns the battle state held by BattleCalc into encoded tag strings that the battle view plays
 * back. These cover the opening register tag, unit sprite and status tags, per-skill action tags,
 * round-end damage tags, script dialogue and the result screen. Most builders fill ActionCode,
 * StatusCode, SpriteCode or ResultCode objects and return their Encode() strings. Several of them
 * also change the battle as they go, applying HP and MP damage, healing, deaths, revivals and
 * rewards to the units and the save data. The shared tags list is cleared and refilled by
 * InitBattleUnit and PreScriptEvent, while most other builders return new lists. The round-end
 * builders rely on a fixed order: dmHP and dmMP are reset, then written by the action pass, then
 * read by the status pass.
 */
using CoreSystem;
using DataSet;
using FunctionDataSets;
using SkillConfig;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static UserDataSet;

namespace BattleSystem
{
    namespace GEARSofDRAGOON3
    {
        /// <summary>
        /// Every tag builder here reads party data through calc and display settings through view,
        /// so the serialized component references must be assigned in the Unity inspector before
        /// any method runs.
        /// </summary>
        public class BattleExec : MonoBehaviour
        {
            /// <summary>
            /// Supplies the ready-made ActionCode list that the two-int CreateActionTagList
            /// overload turns into tags; no other method in this class reads it.
            /// </summary>
            [SerializeField]
            private TestMain testcode;
        
            /// <summary>
            /// Supplies the display switches read here (cut-in, particle and script-event settings,
            /// sky number, camera clear flags) and the unit script table that maps a unit name to
            /// its voice lines.
            /// </summary>
            [SerializeField]
            private BattleView view;
        
            /// <summary>
            /// Receives the battle result in VersusResult, written alongside the value stored in
            /// the save data.
            /// </summary>
            [SerializeField]
            private BattleControl ctrl;
        
            /// <summary>
            /// Holds both battle parties; battleParty index 0 is read as the player side and index
            /// 1 as the enemy side, alongside BTL_Player and BTL_Enemy and the special gauge and
            /// stock values.
            /// </summary>
            [SerializeField]
            private BattleCalc calc;
        
            [SerializeField]
            private UiHandler ui;
        
            /// <summary>
            /// Particle names for round-end effects; CreateRoundEndActionTagCode reads index 1 for
            /// every tag it builds.
            /// </summary>
            private List<string> continualFX = new List<string>()
            {
                "52S_Explode01",
                "52S_Explode01"
            };
        
            /// <summary>
            /// Shared output list. InitBattleUnit, TagDefend and PreScriptEvent clear it and the
            /// SetTag methods append to it; these methods return the same list object, so a caller
            /// holding the reference sees any later changes.
            /// </summary>
            [HideInInspector]
            public List<string> tags = new List<string>();
        
            /// <summary>
            /// Five player and five enemy command slots, each starting at -1 until a command is
            /// assigned.
            /// </summary>
            public BattleExec.CommandList InputCommandList = new BattleExec.CommandList();
        
            /// <summary>
            /// A second CommandList with the same five-slot layout, kept separate from
            /// InputCommandList.
            /// </summary>
            public BattleExec.CommandList inputUnitList = new BattleExec.CommandList();
        
            /// <summary>
            /// Read-through accessor with no caching, so each use sees the current Save.gameData,
            /// including results and script flags written during the battle.
            /// </summary>
            private DataSet.GameData gamedata
            {
                get => Save.gameData;
            }

            /// <summary>
            /// Saved unit data; CreateResultTag lists and converts its equipDrop entries after the
            /// drop check fills them.
            /// </summary>
            private DataSet.UnitDataControl unitdata
            {
                get => Save.unitData;
            }

            private DataSet.DivisionDataControl divisions
            {
                get => Save.divisions;
            }

            private DataSet.LDUnitDataSet unitDataSet
            {
                get => DataSet.LDUnitDataSet.Instance;
            }

            /// <summary>
            /// Saved item data; CreateResultTag resolves drop ids through GetItem and finishes with
            /// SetIteValue after every drop has been read.
            /// </summary>
            private DataSet.ItemDataControl itemDC
            {
                get => Save.itemData;
            }
        
            private bool isCutin;

            /// <summary>
            /// Enemy slot index of a reinforcement unit, -1 by default. CreateActionTagList copies
            /// it onto the attacker tag when an E0203 support effect lands, so it must be set
            /// before that call to carry the right slot.
            /// </summary>
            private int reinforcementsUnitIndex = -1;
        
            public int ReinforcementsUnitIndex
            {
                get => this.reinforcementsUnitIndex;
                set => this.reinforcementsUnitIndex = value;
            }

            /// <summary>
            /// Skill ids that GetAilmentSkills treats as ailment skills; the list starts empty.
            /// </summary>
            private List<string> ailmentID = new List<string>();
        
            /// <summary>
            /// Returns the ids of the unit's skills that also appear in ailmentID, each id once in
            /// order of first appearance. Example: skills X, Y, X with only X in ailmentID give
            /// [X].
            /// </summary>
            private List<string> GetAilmentSkills(DataSet.UnitData ud)
            {
                List<string> stringList = new List<string>();
                foreach (SkillBase skillBase in ud.skills.skills.skill)
                {
                    // Local copy of the current skill, captured by the two lambdas in the test
                    // below.
                    SkillBase sk = skillBase;
                    if (stringList.FindIndex((Predicate<string>) (a => a == sk.id)) == -1 && this.ailmentID.Find((Predicate<string>) (a => a == sk.id)) != null)
                        stringList.Add(sk.id);
                }
                return stringList;
            }
        
            /// <summary>
            /// Effect ids whose skill-name panels are suppressed. CheckPanelViewEffectID returns
            /// false for any id listed here, and one listed id in a hit's execId list hides the
            /// name panels for every id of that hit.
            /// </summary>
            private List<string> hideIDList = new List<string>()
            {
                "A0000",
                "A0101",
                "A0102",
                "A0201",
                "A0202",
                "A0301",
                "A0302",
                "A0303",
                "A0304",
                "A0305",
                "A0401",
                "A0402",
                "A0403",
                "A0404",
                "A0507",
                "A0508",
                "A0509",
                "A0510",
                "A0511",
                "A0511",
                "A0601",
                "A0701",
                "A0702",
                "A0801",
                "A0802",
                "A0901",
                "A0902",
                "A0903",
                "A0904",
                "A1001",
                "A1002",
                "B0000",
                "B0101",
                "B0102",
                "B0103",
                "B0104",
                "B0105",
                "B0106",
                "B0107",
                "B0108",
                "B0109",
                "B0110",
                "B0111",
                "B0201",
                "B0202",
                "B0203",
                "B0204",
                "B0205",
                "B0206",
                "B0207",
                "B0301",
                "B0302",
                "B0401",
                "B0402",
                "B0403",
                "B0404",
                "B0501",
                "B0502",
                "B0601",
                "B0602",
                "B0603",
                "B0701",
                "B0702",
                "B0801",
                "B0802",
                "B0803",
                "B0804",
                "B0805",
                "B0806",
                "B0807",
                "B0808",
                "B0901",
                "B0902",
                "B0903",
                "B0904",
                "B0905",
                "B0906",
                "B0907",
                "B0908",
                "B0909",
                "B1001",
                "B1002",
                "B1003",
                "B1004",
                "B1005",
                "B1006",
                "B1007",
                "B1008",
                "B1009",
                "B1101",
                "B1102",
                "B1201",
                "B1202",
                "B1203",
                "B1204",
                "B1205",
                "B1206",
                "C0601",
                "C0602",
                "C0603",
                "C0604",
                "C0605",
                "C0606",
                "C0701",
                "D0101",
                "D0102",
                "D0201",
                "D0202",
                "D0301",
                "D0302",
                "D0401",
                "D0402",
                "E0000",
                "E0101",
                "E0102",
                "E0201",
                "E0202",
                "E0203",
                "E0204",
                "F0101",
                "F0102",
                "F0103",
                "F0104",
                "F0105",
                "F0106",
                "F0107",
                "F0108",
                "F0109",
                "F0201",
                "F0301",
                "F0401",
                "F0402",
                "F0501",
                "F0502",
                "F0601",
                "F0602",
                "F0701",
                "F0702",
                "F0703",
                "F0704",
                "F0705",
                "F0801",
                "F0802",
                "F0901",
                "F0902",
                "F0903",
                "F0904",
                "F0905",
                "F1001",
                "F1002",
                "F1003",
                "F1004",
                "F1005",
                "F1101",
                "F1102",
                "F1201",
                "F1202",
                "F1203",
                "F1301",
                "F1302",
                "F1401",
                "F1402",
                "F1403",
                "F1404",
                "F1405"
            };
        
            /// <summary>
            /// Effect ids whose name panels depend on the attacker's flgDelSkill:
            /// CheckPanelViewEffectIDDel gives 1 or 0 for these according to that flag and 2 for
            /// every other id, and a panel is shown only for results above 0.
            /// </summary>
            private List<string> delIDList = new List<string>()
            {
                "AC008",
                "SA008"
            };
        
            /// <summary>
            /// Appends the single encoded register tag to the shared tags list; InitBattleUnit
            /// calls it right after clearing tags, so it becomes the first tag of the battle.
            /// </summary>
            public void SetTagRegister() => this.tags.AddRange((IEnumerable<string>) this.TagRegister());
        
            /// <summary>
            /// Builds the battle's opening RegisterCode from week time, field, point, music,
            /// opening voice, sound, camera framing, camera clear flags and sky number, and returns
            /// it as a one-element list.
            /// </summary>
            private List<string> TagRegister()
            {
                List<string> stringList = new List<string>();
                RegisterCode registerCode = new RegisterCode();
                registerCode.name = "";
                registerCode.time = this.gamedata.weekTime.time;
                registerCode.scene = this.gamedata.battleData.field;
                registerCode.point = this.gamedata.battleData.point;
                registerCode.music = this.GetBGM();
                registerCode.voice = this.Getvoice();
                registerCode.sound = this.GetSound();
                registerCode.camera = this.GetCameraPos();
                registerCode.flag = (int) this.view.cameraClearFlags;
                registerCode.sky = this.view.skyNo;
                // Both gauges are set to 0,0 before the gauge values below are computed, so the
                // encoded register values start from a reset gauge on each side.
                this.calc.BTL_Player.SetGauge(0, 0);
                this.calc.BTL_Enemy.SetGauge(0, 0);
                // The player gauge draws on specialGauge entries 1 and 0, the enemy gauge on entry
                // 2 only.
                registerCode.gaugeP = this.calc.BTL_Player.CalcGauge(this.calc.specialGauge[1], this.calc.specialGauge[0]);
                registerCode.gaugeE = this.calc.BTL_Enemy.CalcGauge(this.calc.specialGauge[2]);
                stringList.Add(registerCode.Encode());
                return stringList;
            }
        
            /// <summary>
            /// Returns the enemy party's music when it is non-empty, otherwise the fixed default
            /// track name; the party is looked up by the battle's enemyData key.
            /// </summary>
            private string GetBGM()
            {
                string str = "tn07_bgm12";
                DataSet.EnemyPartyDataSet enemyParty = DataSet.LDEnemyPartyDataSet.Instance[this.gamedata.battleData.enemyData];
                if (!enemyParty.music.IsEmpty())
                    str = enemyParty.music;
                CDEnum.BTL.Logx("BGM:" + str);
                return str;
            }
        
            /// <summary>
            /// Draws random player slots 0-4 until one yields a non-empty opening line. Empty or
            /// dead slots, and script entries whose chosen line is empty, simply lead to another
            /// draw, so the loop runs until a living unit with a usable line is picked.
            /// </summary>
            private string Getvoice()
            {
                string str = "";
                do
                {
                    int index = UnityEngine.Random.Range(0, 5);
                    if (!this.calc.BTL_Player.division[index].IsNull() && !this.calc.BTL_Player.division[index].DEATH)
                    {
                        // On route 2 the fourth inBattle line (index 3) is used; on any other
                        // route one of the first three is picked, since the int overload of
                        // Random.Range(0, 3) returns 0, 1 or 2.
                        if (this.gamedata.route == 2)
                        {
                            // The unit's name must have an entry in LDunitScriptDataSet; FindIndex
                            // returns -1 when none matches, and indexing the list with -1 throws.
                            str = this.view.LDunitScriptDataSet[this.view.LDunitScriptDataSet.FindIndex((Predicate<UnitScriptDataSet>) (a => a.name == this.calc.BTL_Player.division[index].units[0].unitDatas.name))].inBattle[3];
                        }
                        else
                        {
                            str = this.view.LDunitScriptDataSet[this.view.LDunitScriptDataSet.FindIndex((Predicate<UnitScriptDataSet>) (a => a.name == this.calc.BTL_Player.division[index].units[0].unitDatas.name))].inBattle[UnityEngine.Random.Range(0, 3)];
                        }
                    }
                }
                while (str.IsEmpty());
                CDEnum.BTL.Logx("開戦音声:" + str);
                return str;
            }
        
            /// <summary>
            /// The battle sound is the first entry of the battle sound table for every battle.
            /// </summary>
            private string GetSound() => DataSetDef.STR_BATTLE_SOUNDS[0];
        
            /// <summary>
            /// Returns the largest size rank among occupied enemy slots, capped at 3: the first
            /// size string ranks 0, the second 1, the third 2, and the two largest both 3. Example:
            /// a small and a large enemy give 2. Unknown size strings leave the value unchanged,
            /// and an enemy side with no occupied slot gives 0.
            /// </summary>
            public int GetCameraPos()
            {
                int cameraPos = 0;
                foreach (DataSet.DivisionData division in this.calc.BTL_Enemy.division)
                {
                    if (!division.IsNull())
                    {
                        // Each case only raises cameraPos, so slot order does not change the
                        // result; the continue statements move straight to the next division.
                        switch (division.units[0].unitDatas.size)
                        {
                            case "小":
                                if (cameraPos <= 0)
                                {
                                    cameraPos = 0;
                                    continue;
                                }
                                continue;
                            case "中":
                                if (cameraPos <= 1)
                                {
                                    cameraPos = 1;
                                    continue;
                                }
                                continue;
                            case "大":
                                if (cameraPos <= 2)
                                {
                                    cameraPos = 2;
                                    continue;
                                }
                                continue;
                            case "巨":
                                if (cameraPos <= 3)
                                {
                                    cameraPos = 3;
                                    continue;
                                }
                                continue;
                            // The largest size sets 3 without a comparison, which equals the cap,
                            // since no case goes above 3.
                            case "超":
                                cameraPos = 3;
                                continue;
                            default:
                                continue;
                        }
                    }
                }
                return cameraPos;
            }
        
            /// <summary>
            /// One encoded status tag per player slot 0-4, including disabled tags for empty slots,
            /// so the list always has exactly five entries in slot order.
            /// </summary>
            public List<string> CreateTagUnitsPlayer(string pattern, bool voice)
            {
                List<string> stringList = new List<string>();
                for (int i = 0; i < 5; ++i)
                    stringList.Add(this.CreateTagUnitPlayer(i, pattern, voice));
                return stringList;
            }
        
            /// <summary>
            /// Encodes the StatusCode built by CreateCodeUnitPlayer for slot i.
            /// </summary>
            public string CreateTagUnitPlayer(int i, string pattern, bool voice) => this.CreateCodeUnitPlayer(i, pattern, voice).Encode();
        
            /// <summary>
            /// Builds the player-side StatusCode for slot i. An empty slot yields enable=false with
            /// no stats; otherwise stats, HP, MP, LP, proficiency, barrier, marker and face come
            /// from the division in that slot.
            /// </summary>
            public StatusCode CreateCodeUnitPlayer(int i, string pattern, bool voice)
            {
                CDEnum.BTL.Logx("プレイヤー側ユニットステータスタグ生成");
                StatusCode statusCode = new StatusCode();
                statusCode.pattern = pattern;
                statusCode.num = i;
                statusCode.side = 0;
                statusCode.only = true;
                CDEnum.BTL.Logx(string.Format("//存在チェック P[{0}].D[{1}]：{2}", (object) 0, (object) i, (object) this.calc.battleParty[1].division[i].IsNull()));
                // Presence is judged on battleParty[0], the player party; an empty slot returns at
                // once with only pattern, num, side and only filled in.
                if (this.calc.battleParty[0].division[i].IsNull())
                {
                    statusCode.enable = false;
                    CDEnum.BTL.Logx(string.Format("　└─ 不在[{0}]", (object) i));
                    return statusCode;
                }
                CDEnum.BTL.Logx(string.Format("　└─ 存在[{0}]", (object) i));
                DataSet.DivisionData atk = this.calc.battleParty[0].division[i];
                // The entry voice is attached only when the caller asks for it; CreateTagUnits
                // passes false, so unit tags built there carry no voice.
                if (voice)
                    statusCode.voice = this.calc.battleParty[0].division[i].units[0].unitDatas.entryComm;
                statusCode.enable = true;
                statusCode.marker = true;
                statusCode.ailment = new List<string>();
                // GetStatus returns at least twelve values: 0-5 the six stats, 6 and 7 max HP and
                // max MP, 8 and 9 current HP and MP, 10 and 11 max and current LP, as the log
                // lines below label them.
                List<int> statusCodeList = FunctionDataSet.Instance.calcStatusF.GetStatus(atk);
                CDEnum.BTL.Logx("<b>＋＋ [" + atk.unique + "]のステータスコード作成 ＋＋</b>");
                CDEnum.BTL.Logx(string.Format("　POW：{0} / DEF：{1} / SPD：{2} / TEC：{3} / MND：{4} / SHE：{5}", (object) statusCodeList[0], (object) statusCodeList[1], (object) statusCodeList[2], (object) statusCodeList[3], (object) statusCodeList[4], (object) statusCodeList[5]));
                CDEnum.BTL.Logx(string.Format("　MaxHP：{0} - NowHP：{1} | MaxMP：{2} - NowMP：{3} | LP-Max：{4} - LP-Now：{5}", (object) statusCodeList[6], (object) statusCodeList[8], (object) statusCodeList[7], (object) statusCodeList[9], (object) statusCodeList[10], (object) statusCodeList[11]));
                CDEnum.BTL.Logx(string.Format("　MaxHP：{0} - NowHP：{1} | MaxMP：{2} - NowMP：{3} ", (object) atk.hp.max, (object) atk.hp.now, (object) atk.mp.max, (object) atk.mp.now));
                statusCode.status.Add(statusCodeList[0]);
                statusCode.status.Add(statusCodeList[1]);
                statusCode.status.Add(statusCodeList[2]);
                statusCode.status.Add(statusCodeList[3]);
                statusCode.status.Add(statusCodeList[4]);
                statusCode.status.Add(statusCodeList[5]);
                // hp, mp and lp each end up as [max, now]; the interleaved adds keep that order
                // for the tag decoder.
                statusCode.hp.Add(statusCodeList[6]);
                statusCode.mp.Add(statusCodeList[7]);
                statusCode.hp.Add(statusCodeList[8]);
                statusCode.mp.Add(statusCodeList[9]);
                statusCode.lp.Add(statusCodeList[10]);
                statusCode.lp.Add(statusCodeList[11]);
                statusCode.proficiency = atk.units[0].proficiency;
                statusCode.barrier = atk.hp.barrier;
                // The unit image name is parsed as an integer face id, so it must be numeric or
                // int.Parse throws. The second face entry is 0 here, while CreateActionTagList
                // writes 5 or 6 after a hit.
                statusCode.face.Add(int.Parse(atk.units[0].unitDatas.image));
                statusCode.face.Add(0);
                return statusCode;
            }
        
            /// <summary>
            /// Appends the player and enemy unit tags for the given pattern to the shared tags
            /// list; the difficulty and enemy party key are only logged.
            /// </summary>
            public void SetTagUnits(string pattern)
            {
                CDEnum.BTL.Logx("Tag登録：メンバーユニット作成：" + pattern);
                CDEnum.BTL.Logx(string.Format("[{0}]敵メンバー：{1}", (object) this.gamedata.difficulty, (object) this.gamedata.battleData.enemyData));
                this.tags.AddRange((IEnumerable<string>) this.CreateTagUnits(pattern));
            }
        
            /// <summary>
            /// Returns five player status tags followed by tags for enemy slots 0-4, and picks an
            /// enemy to auto-target when the enemy status view has no target. For Create each live
            /// enemy gets a sprite tag then a status tag; other patterns emit only status tags for
            /// live enemies. Empty or dead slots always emit a disabled sprite and status pair.
            /// </summary>
            public List<string> CreateTagUnits(string pattern)
            {
                List<string> tagList = new List<string>();
                List<string> locations = new List<string>()
                {
                    "Ａ",
                    "Ｂ",
                    "Ｃ",
                    "Ｄ",
                    "Ｅ"
                };
                tagList.AddRange((IEnumerable<string>) this.CreateTagUnitsPlayer(pattern, false));
                // members holds each scored enemy's HP times DEF value, with -1 left for slots
                // that were not scored.
                List<int> members = DataSetDef.SetInitialize<int>(5, -1);
                int localTarget = -1;
                int minValue = int.MaxValue;
                // Update scores all five enemy slots; any other pattern scores only slots 0-2 when
                // choosing the auto target.
                int count = pattern == "Update" ? 5 : 3;
                for (int index = 0; index < count; ++index)
                {
                    DataSet.DivisionData division = this.calc.battleParty[1].division[index];
                    if (division.IsNull() || division.DEATH)
                    {
                        // A dead or empty slot that is the current view target resets the target
                        // to -1, which lets the auto-target step below choose again.
                        CDEnum.BTL.Logx(string.Format("死亡者ターゲットの場合はリセット[{0}] = {1}", (object) index, (object) this.view.statusGroupCtrlEnemy.target));
                        if (this.view.statusGroupCtrlEnemy.target == index)
                            this.view.statusGroupCtrlEnemy.target = -1;
                    }
                    else
                    {
                        // HP is capped at 200000 and DEF at 10000, so the product is at most
                        // 2,000,000,000, below int.MaxValue (2,147,483,647). Example: HP 5000 with
                        // DEF 100 scores 500000 and beats HP 3000 with DEF 200 at 600000, so slot
                        // 0 becomes localTarget; ties keep the lower slot because the test is
                        // strict.
                        int hp = division.hp.now > 200000 ? 200000 : division.hp.now;
                        int def = division.status.def > 10000 ? 10000 : division.status.def;
                        members[index] = def * hp;
                        CDEnum.BTL.Logx(string.Format("選定基準：minValue={0} > members[{1}]={2}", (object) minValue, (object) index, (object) members[index]));
                        if (minValue > members[index])
                        {
                            minValue = members[index];
                            localTarget = index;
                        }
                    }
                }
                // Outside Update, when no scored slot was alive, the target falls back to slot 4
                // if it is occupied and to 5 otherwise; 5 matches no index of the 0-4 loop below,
                // so no tag is then marked as target.
                if (pattern != "Update" && localTarget == -1)
                {
                    if (!this.calc.battleParty[1].division[4].IsNull())
                        localTarget = 4;
                    else
                        localTarget = 5;
                }
                int unitIndex;
                // spawn counts only live enemies, so they get consecutive spawn numbers with empty
                // slots skipped; live slots 0, 2 and 3 get spawn 0, 1 and 2.
                int spawn = unitIndex = 0;
                while (unitIndex < 5)
                {
                    SpriteCode spriteCode = new SpriteCode();
                    StatusCode statusCode = new StatusCode();
                    statusCode.pattern = pattern;
                    spriteCode.num = statusCode.num = unitIndex;
                    statusCode.side = 1;
                    // Disabled sprite and status tags are emitted for every pattern, unlike the
                    // live sprite tag, which only Create emits.
                    if (this.calc.battleParty[1].division[unitIndex].IsNull() || this.calc.battleParty[1].division[unitIndex].DEATH)
                    {
                        spriteCode.enable = statusCode.enable = false;
                        tagList.Add(spriteCode.Encode());
                        tagList.Add(statusCode.Encode());
                    }
                    else
                    {
                        DataSet.DivisionData division = this.calc.battleParty[1].division[unitIndex];
                        spriteCode.enable = statusCode.enable = true;
                        spriteCode.spawn = spawn++;
                        spriteCode.index = unitIndex;
                        spriteCode.name = division.unique;
                        spriteCode.image = division.units[0].unitDatas.image;
                        spriteCode.hits = 0;
                        // The marker flag is taken from the enemy party definition's member entry
                        // for this slot and shared by the sprite and status tags.
                        spriteCode.marker = statusCode.marker = this.calc.battleParty[1].EnemyPartyData.member[unitIndex].mark;
                        spriteCode.ailment = statusCode.ailment = new List<string>();
                        // Size strings map to sprite sizes 0-4 in the same order as GetCameraPos,
                        // but here the largest size gets its own value 4; an unrecognised string
                        // leaves the sprite's default size.
                        switch (division.units[0].unitDatas.size)
                        {
                            case "小":
                                spriteCode.size = 0;
                                break;
                            case "中":
                                spriteCode.size = 1;
                                break;
                            case "大":
                                spriteCode.size = 2;
                                break;
                            case "巨":
                                spriteCode.size = 3;
                                break;
                            case "超":
                                spriteCode.size = 4;
                                break;
                        }
                        List<int> statusCodeList = FunctionDataSet.Instance.calcStatusF.GetStatus(division);
                        statusCode.status.Add(statusCodeList[0]);
                        statusCode.status.Add(statusCodeList[1]);
                        statusCode.status.Add(statusCodeList[2]);
                        statusCode.status.Add(statusCodeList[3]);
                        statusCode.status.Add(statusCodeList[4]);
                        statusCode.status.Add(statusCodeList[5]);
                        statusCode.hp.Add(statusCodeList[6]);
                        statusCode.mp.Add(statusCodeList[7]);
                        statusCode.hp.Add(statusCodeList[8]);
                        statusCode.mp.Add(statusCodeList[9]);
                        statusCode.lp.Add(statusCodeList[10]);
                        statusCode.lp.Add(statusCodeList[11]);
                        statusCode.barrier = division.hp.barrier;
                        CDEnum.BTL.Logx(string.Format("ターゲットが存在しないので、自動でターゲットを設定する：{0} && {1}", (object) this.view.statusGroupCtrlEnemy.IsNull(), (object) this.view.statusGroupCtrlEnemy.target));
                        // Auto-targeting runs only while no target is set. Once the slot matching
                        // localTarget is chosen, the view target is no longer -1, so every later
                        // slot skips this branch entirely.
                        if (!this.view.statusGroupCtrlEnemy.IsNull() && this.view.statusGroupCtrlEnemy.target == -1)
                        {
                            CDEnum.BTL.Logx(string.Format("[ﾛｰｶﾙﾀｰｹﾞｯﾄ：{0}] 自動ターゲット設定[{1}]={2}", (object) localTarget, (object) unitIndex, (object) this.view.statusGroupCtrlEnemy.target));
                            statusCode.target = false;
                            if (localTarget == unitIndex)
                            {
                                statusCode.target = true;
                                this.view.statusGroupCtrlEnemy.target = unitIndex;
                                CDEnum.BTL.Logx("ターゲット決定[" + unitIndex.ToString() + "]：" + this.view.statusGroupCtrlEnemy.target.ToString());
                            }
                        }
                        statusCode.file = division.units[0].unitDatas.image;
                        statusCode.pattern = pattern;
                        statusCode.life = division.DEATH ? "Death" : "";
                        // Only the Create pattern spawns sprites; Update refreshes status tags
                        // alone.
                        if (pattern == "Create")
                            tagList.Add(spriteCode.Encode());
                        tagList.Add(statusCode.Encode());
                    }
                    ++unitIndex;
                }
                return tagList;
            }
        
            /// <summary>
            /// Starts a new battle tag list by clearing the shared tags.
            /// </summary>
            public void InitBattleField() => this.tags.Clear();
        
            public void SetTagField() => this.tags.AddRange((IEnumerable<string>) this.CreateTagField());
        
            /// <summary>
            /// The field tag list is empty, so SetTagField appends nothing to tags.
            /// </summary>
            public List<string> CreateTagField() => new List<string>();
        
            /// <summary>
            /// Clears the shared tags list and returns that same list object; the unit is read only
            /// for the log line.
            /// </summary>
            public List<string> TagDefend(
              bool se,
              DataSet.UnitData ud,
              bool cutin,
              bool friendlyFire,
              bool damagedPhase)
            {
                CDEnum.BTL.Logx("Tag生成：防御【" + ud.unique + "】");
                this.tags.Clear();
                return this.tags;
            }
        
            /// <summary>
            /// Returns the ids with duplicates removed, keeping the order of first appearance; for
            /// example [C1, C2, C1] gives [C1, C2].
            /// </summary>
            private List<string> GetAilmentID(List<string> id)
            {
                List<string> stringList = new List<string>();
                foreach (string str in id)
                {
                    string s = str;
                    if (stringList.FindIndex((Predicate<string>) (a => a == s)) == -1)
                        stringList.Add(s);
                }
                return stringList;
            }
        
            public string CreateAssaultCutinTag(List<int> loc)
            {
                CDEnum.BTL.Logx("アサルトチェインカットイン:" + string.Join("/", loc.ConvertAll<string>((Converter<int, string>) (a => a.ToString())).ToArray()));
                AssaultCutinCode assaultCutinCode = new AssaultCutinCode();
                assaultCutinCode.id = "AssaultCutin";
                for (int index = 0; index < loc.Count; ++index)
                {
                    assaultCutinCode.image.Add("bu_" + this.calc.BTL_Player.division[loc[index]].units[0].unitDatas.image);
                    int num = this.view.LDunitScriptDataSet.FindIndex((Predicate<UnitScriptDataSet>) (a => a.name == this.calc.BTL_Player.division[loc[index]].units[0].unitDatas.name));
                    if (index == 0)
                        assaultCutinCode.voice.Add(this.view.LDunitScriptDataSet[num].speciality[0]);
                    else
                        assaultCutinCode.voice.Add(this.view.LDunitScriptDataSet[num].speciality[1]);
                }
                // The encoded string is returned directly; CreateActionTagList places it at the
                // front of its tag list.
                return this.CreateCutinTag(assaultCutinCode);
            }
        
            public string CreateCutinTag(AssaultCutinCode acc) => acc.Encode();
        
            /// <summary>
            /// Returns one action tag announcing escape success or failure; n only appears in logs.
            /// Both branches share the attacker header (side, relative side, local slot, skill
            /// name, face). Success marks the tag active with canEscape false and life Escape;
            /// failure sets nonEscape and leaves active unset.
            /// </summary>
            public List<string> CreateEscapeTagList(
              int n,
              FunctionDataSets.BattleCalcFunction.BTLInitiative data,
              bool success)
            {
                CDEnum.BTL.Logx("＋＋＋逃走タグ作成[" + n.ToString() + "番]＋＋＋");
                List<string> stringList = new List<string>();
                ActionCode actionCode = new ActionCode();            
                if (success)
                {
                    CDEnum.BTL.Logx(string.Format("＋＋＋逃走成功 [{0}]＋＋＋", (object) this.calc.battleParty[1].division[n].IsNull()));
                    actionCode.index = "ATT[!Escape-Success!]";
                    // side is the acting side (0 player, 1 enemy) and relative the opposite side,
                    // the pairing every header-style tag in this class uses unless a friendly or
                    // both-sides case overrides it.
                    actionCode.side = data.atk.PLAYER ? 0 : 1;
                    actionCode.relative = data.atk.PLAYER ? 1 : 0;
                    actionCode.type = 0;
                    actionCode.active = true;
                    actionCode.local = data.atk.legion;
                    actionCode.name = data.asd.datas.name;
                    actionCode.color = -1;
                    // Player faces come from the skill cut-in file under sd/, enemy faces from the
                    // battle cut-in image named after the unit image; the same split recurs in
                    // every attacker tag below.
                    if (data.atk.PLAYER)
                    {
                        actionCode.face = "sd/" + this.GetSkillCutinFile(data.atk, data.atk.units[0].work.com.asd);
                    }
                    else
                    {
                        actionCode.face = "battlecutin/bc_" + data.atk.units[0].unitDatas.image;
                    }
                    actionCode.canEscape = false;
                    actionCode.life = "Escape";
                    actionCode.hierarchy = 0;
                    actionCode.panels = new List<string>()
                    {
                        "逃走成功!!"
                    };
                    stringList.Add(actionCode.Encode());
                }
                else
                {
                    CDEnum.BTL.Logx("＋＋＋逃走失敗＋＋＋");
                    actionCode.index = "ATT[!Escape-Failure!]";
                    actionCode.side = data.atk.PLAYER ? 0 : 1;
                    actionCode.relative = data.atk.PLAYER ? 1 : 0;
                    actionCode.type = 0;
                    actionCode.local = data.atk.legion;
                    actionCode.name = data.asd.datas.name;
                    actionCode.color = -1;
                    if (data.atk.PLAYER)
                    {
                        actionCode.face = "sd/" + this.GetSkillCutinFile(data.atk, data.atk.units[0].work.com.asd);
                    }
                    else
                    {
                        actionCode.face = "battlecutin/bc_" + data.atk.units[0].unitDatas.image;
                    }
                    actionCode.nonEscape = true;
                    actionCode.hierarchy = 0;
                    actionCode.panels = new List<string>()
                    {
                        "逃走失敗..."
                    };
                    stringList.Add(actionCode.Encode());
                }
                return stringList;
            }
        
            /// <summary>
            /// On failure returns a single action tag with unaction set and a failure panel. On
            /// success returns a sprite tag and a Create-pattern status tag for enemy slot n, which
            /// must already hold the arriving unit, or a disabled pair when that slot is empty or
            /// dead.
            /// </summary>
            public List<string> CreateReinforcementsTagList(
              int n,
              FunctionDataSets.BattleCalcFunction.BTLInitiative data,
              bool success)
            {
                CDEnum.BTL.Logx("＋＋＋増援タグ作成[" + n.ToString() + "番]＋＋＋");
                List<string> stringList = new List<string>();
                if (!success)
                {
                    CDEnum.BTL.Logx("＋＋＋増援失敗タグ作成[" + data.atk.legion.ToString() + "番]＋＋＋");
                    ActionCode actionCode = new ActionCode();
                    actionCode.index = "ATT[!Reinforcements-Failure!]";
                    actionCode.side = data.atk.PLAYER ? 0 : 1;
                    actionCode.relative = data.atk.PLAYER ? 1 : 0;
                    actionCode.type = 0;
                    actionCode.local = data.atk.legion;
                    actionCode.name = data.asd.datas.name;
                    actionCode.color = -1;

                    if (data.atk.PLAYER)
                    {
                        actionCode.face = "sd/" + this.GetSkillCutinFile(data.atk, data.atk.units[0].work.com.asd);
                    }
                    else
                    {
                        actionCode.face = "battlecutin/bc_" + data.atk.units[0].unitDatas.image;
                    }

                    actionCode.unaction = true;
                    actionCode.hierarchy = 0;
                    actionCode.panels = new List<string>()
                    {
                        "増援失敗"
                    };
                    stringList.Add(actionCode.Encode());
                    return stringList;
                }
                // Slot n is always read from the enemy party, whichever side acted.
                DataSet.DivisionData division = this.calc.battleParty[1].division[n];
                SpriteCode spriteCode = new SpriteCode();
                StatusCode statusCode = new StatusCode();
                if (division.IsNull() || division.DEATH)
                {
                    spriteCode.enable = statusCode.enable = false;
                    stringList.Add(spriteCode.Encode());
                    stringList.Add(statusCode.Encode());
                    return stringList;
                }
                spriteCode.num = statusCode.num = n;
                statusCode.side = 1;
                spriteCode.enable = statusCode.enable = true;
                // spawn is fixed at 0 here rather than a running count as in CreateTagUnits, and
                // isReinforcement marks the sprite as arriving mid-battle.
                spriteCode.spawn = 0;
                spriteCode.index = n;
                spriteCode.name = division.unique;
                spriteCode.image = division.units[0].unitDatas.image;
                spriteCode.hits = 0;
                spriteCode.marker = statusCode.marker = this.calc.battleParty[1].EnemyPartyData.member[n].mark;
                spriteCode.ailment = statusCode.ailment = new List<string>();
                // The skill's second fx2 entry is used as the arrival particle, with a fixed
                // default name when that entry is empty.
                spriteCode.particle = data.asd.datas.fx2[1].IsEmpty() ? "KYM4_barrier" : data.asd.datas.fx2[1];
                spriteCode.isReinforcement = true;
                switch (division.units[0].unitDatas.size)
                {
                    case "小":
                        spriteCode.size = 0;
                        break;
                    case "中":
                        spriteCode.size = 1;
                        break;
                    case "大":
                        spriteCode.size = 2;
                        break;
                    case "巨":
                        spriteCode.size = 3;
                        break;
                    case "超":
                        spriteCode.size = 4;
                        break;
                }
                List<int> statusCodeList = FunctionDataSet.Instance.calcStatusF.GetStatus(division);
                statusCode.status.Add(statusCodeList[0]);
                statusCode.status.Add(statusCodeList[1]);
                statusCode.status.Add(statusCodeList[2]);
                statusCode.status.Add(statusCodeList[3]);
                statusCode.status.Add(statusCodeList[4]);
                statusCode.status.Add(statusCodeList[5]);
                statusCode.hp.Add(statusCodeList[6]);
                statusCode.mp.Add(statusCodeList[7]);
                statusCode.hp.Add(statusCodeList[8]);
                statusCode.mp.Add(statusCodeList[9]);
                statusCode.lp.Add(statusCodeList[10]);
                statusCode.lp.Add(statusCodeList[11]);
                statusCode.barrier = division.hp.barrier;
                statusCode.file = division.units[0].unitDatas.image;
                statusCode.pattern = "Create";
                statusCode.life = division.DEATH ? "Death" : "";
                stringList.Add(spriteCode.Encode());
                stringList.Add(statusCode.Encode());
                return stringList;
            }
        
            /// <summary>
            /// Single action tag with lack set for a skill whose cost could not be paid; n only
            /// appears in the log, and no MP is changed here.
            /// </summary>
            public List<string> CreateLackOfMpTagList(
              int n,
              FunctionDataSets.BattleCalcFunction.BTLInitiative data)
            {
                CDEnum.BTL.Logx("＋＋＋ＭＰ不足タグ作成[" + n.ToString() + "番]＋＋＋");
                List<string> stringList = new List<string>();
                ActionCode actionCode = new ActionCode();
                actionCode.index = "ATT[!Lack of MP!]";
                actionCode.side = data.atk.PLAYER ? 0 : 1;
                actionCode.relative = data.atk.PLAYER ? 1 : 0;
                actionCode.type = 0;
                actionCode.local = data.atk.legion;
                actionCode.name = data.asd.datas.name;
                actionCode.color = -1;
                if (data.atk.PLAYER)
                {
                    actionCode.face = "sd/" + this.GetSkillCutinFile(data.atk, data.atk.units[0].work.com.asd);
                }
                else
                {
                    actionCode.face = "battlecutin/bc_" + data.atk.units[0].unitDatas.image;
                }
                actionCode.lack = true;
                actionCode.hierarchy = 0;
                stringList.Add(actionCode.Encode());
                return stringList;
            }
        
            /// <summary>
            /// Single action tag with unaction set for an actor that does not attack; n only
            /// appears in the log.
            /// </summary>
            public List<string> CreateUnatackTagList(
              int n,
              FunctionDataSets.BattleCalcFunction.BTLInitiative data)
            {
                CDEnum.BTL.Logx("＋＋＋攻撃停止タグ作成[" + n.ToString() + "番]＋＋＋");
                List<string> stringList = new List<string>();
                ActionCode actionCode = new ActionCode();
                actionCode.index = "ATT[!Unatacked!]";
                actionCode.side = data.atk.PLAYER ? 0 : 1;
                actionCode.relative = data.atk.PLAYER ? 1 : 0;
                actionCode.type = 0;
                actionCode.local = data.atk.legion;
                actionCode.name = data.asd.datas.name;
                actionCode.color = -1;
                if (data.atk.PLAYER)
                {
                    actionCode.face = "sd/" + this.GetSkillCutinFile(data.atk, data.atk.units[0].work.com.asd);
                }
                else
                {
                    actionCode.face = "battlecutin/bc_" + data.atk.units[0].unitDatas.image;
                }
                actionCode.unaction = true;
                actionCode.hierarchy = 0;
                stringList.Add(actionCode.Encode());
                return stringList;
            }
        
            /// <summary>
            /// Turns one resolved skill use into tags and applies its results to the units. For
            /// each effect it builds an attacker ActionCode, then per target and per hit a defender
            /// ActionCode and StatusCode, applying HP, MP, counter, self-destruct, death and revive
            /// results as it goes. Codes are grouped by hierarchy (0 attack, 1 ailment, 2 support,
            /// 3 recovery), emitted bucket by bucket, and followed by the two special-gauge tags.
            /// The target data must already be in the attacker's defDataList.
            /// </summary>
            public List<string> CreateActionTagList(
              int n,
              FunctionDataSets.BattleCalcFunction.BTLInitiative data)
            {
                // Effect ids treated as recovery; they land in hierarchy 3 whatever letters they
                // contain.
                List<string> recoveryIds = new List<string>()
                {
                    "D0101",
                    "D0102",
                    "D0201",
                    "D0202"
                };
                // Effect ids treated as support in addition to every id containing B.
                List<string> supportIds = new List<string>()
                {
                    "D0301",
                    "SB005",
                    "D0302",
                    "D0401",
                    "D0402",
                    "E0000",
                    "E0201",
                    "E0203",
                    "E0204"
                };
                List<string> tagList = new List<string>();
                // Four buckets per kind of code, indexed by hierarchy; bucket contents are emitted
                // in order 0 to 3 at the end, attacker codes before defender codes before
                // statuses.
                List<ActionCode> atkActions0 = new List<ActionCode>();
                List<ActionCode> atkActions1 = new List<ActionCode>();
                List<ActionCode> atkActions2 = new List<ActionCode>();
                List<ActionCode> atkActions3 = new List<ActionCode>();
                List<ActionCode> defActions0 = new List<ActionCode>();
                List<ActionCode> defActions1 = new List<ActionCode>();
                List<ActionCode> defActions2 = new List<ActionCode>();
                List<ActionCode> defActions3 = new List<ActionCode>();
                List<StatusCode> statuses0 = new List<StatusCode>();
                List<StatusCode> statuses1 = new List<StatusCode>();
                List<StatusCode> statuses2 = new List<StatusCode>();
                List<StatusCode> statuses3 = new List<StatusCode>();
                SpecialCode atkSpecial = new SpecialCode();
                SpecialCode defSpecial = new SpecialCode();
                // maxParticles[h] records the particle count of the last attacker code put in
                // bucket h; defender and status codes of that bucket copy it when emitted.
                List<int> maxParticles = DataSetDef.SetInitialize<int>(4, 0);
                // counterDamage tracks damage dealt back to the attacker by counters and
                // self-destructs and gates the attacker's auto-heal check after each effect.
                int counterDamage = 0;
                // flgA0101 mirrors the attacker's flgB1205 work flag; it adds a metamorphosis
                // image to B1205 effects and a face pair to the attacker status tag.
                bool flgA0101 = data.atk.units[0].work.flgB1205;
                CDEnum.BTL.Logx(string.Format("<b>＋＋＋[{0}/{1}]アクティブスキル実行[{2}番]＋＋＋</b> <{3}>", (object) data.asd.datas.id, (object) data.asd.datas.name, (object) n, (object) data.atk.unique));
                CDEnum.BTL.Logx(string.Format("\u3000攻撃者：{0}\u3000(PT内位置:{1})\u3000[スキル名：{2}]", (object) data.atk.unique, (object) data.index, (object) data.asd.datas.name));
                CDEnum.BTL.Logx("    ├ 攻撃対象：" + data.def.unique);
                CDEnum.BTL.Logx("    └ 支援対象：" + (data.atkdef.IsNull() ? "None.." : data.atkdef.unique));
                CDEnum.BTL.Logx("アサルトチェインタグ作成の成否:" + this.view.viewCutin.ToString());
                // The assault-chain cut-in is emitted first, and only when cut-ins are on, a chain
                // is active and this actor's index is the first in the chain list.
                if (this.view.viewCutin)
                {
                    CDEnum.BTL.Logx("  アサルトチェインフラグ：" + FunctionDataSet.Instance.battleCalcF.flgAssaultchain.ToString());
                    if (FunctionDataSet.Instance.battleCalcF.flgAssaultchain)
                        CDEnum.BTL.Logx("  アサルトチェインリスト" + FunctionDataSet.Instance.battleCalcF.assaultChainList[0].ToString() + "/" + data.index.ToString());
                    if (FunctionDataSet.Instance.battleCalcF.flgAssaultchain && FunctionDataSet.Instance.battleCalcF.assaultChainList[0] == data.index)
                        tagList.Add(this.CreateAssaultCutinTag(FunctionDataSet.Instance.battleCalcF.assaultChainList));
                }
                // MP cost is paid only when sw is below 2, so sw 2 or higher skips the charge.
                // Paying before any tag is built means the status tags below already show MP after
                // the cost.
                data.atk.mp.now -= data.sw < 2 ? data.asd.mp : 0;
                CDEnum.BTL.Logx("\u3000消費ＭＰ：" + data.asd.mp.ToString() + "\u3000現在値：" + data.atk.mp.now.ToString());
                ActionCode atkCode = new ActionCode();
                ActionCode defCode = new ActionCode();
                // tribes, weaknessText, sizeText and criticalText live for the whole call, so a
                // tribe or size name found on one target also appears in panels built for later
                // targets, hits and effects.
                List<string> tribes = DataSetDef.SetInitialize<string>(2, "");
                string weaknessText = "";
                string sizeText = "";
                string criticalText = "";
                atkSpecial.side = data.atk.PLAYER ? 0 : 1;
                defSpecial.side = data.atk.PLAYER ? 1 : 0;
                // A non-player actor (dominion not 0) using a classification-1 skill spends gauge:
                // CalcGauge(-1000) seeds atkSpecial.sp and limit is set; the attacker gauge scale
                // is appended after the loop.
                if (data.atk.dominion != 0 && data.asd.datas.classification == 1)
                {
                    CDEnum.BTL.Logx(string.Format("奥義ゲージ使用[{0} : {1} {2}]", (object) data.atk.unique, (object) data.asd.datas.name, (object) data.asd.datas.classification));
                    atkSpecial.sp = this.calc.BTL_Enemy.CalcGauge(-1000);
                    atkSpecial.limit = true;
                }
                // panelCount numbers the attacker's panels in order of addition; panelCounts
                // numbers each target slot's panels separately.
                int panelCount = 0;
                List<int> panelCounts = DataSetDef.SetInitialize<int>(5, 0);
                // flgA0000 records that an attacker voice line was already chosen, so later
                // support or recovery effects do not pick another one.
                bool flgA0000 = false;
                // attSound, defVoice and defSound keep each sound or voice from repeating:
                // attSound for the attacker across all effects, the two lists per target slot
                // across the whole call.
                bool attSound = false;
                List<bool> defVoice = DataSetDef.SetInitialize<bool>(5, false);
                List<bool> defSound = DataSetDef.SetInitialize<bool>(5, false);
                // delayCount counts processed effects; each effect's codes get a delay of
                // delayCount times 0.25, giving 0, 0.25 and 0.5 for the first three.
                int delayCount = 0;
                // One pass per effect slot; defDataList is indexed in step with the skill's effect
                // list, so both must have matching entries.
                for (int effectIndex = 0; effectIndex < data.atk.units[0].work.com.defDataList.Count; ++effectIndex)
                {
                    // Effects without target data and the E0000 effect are skipped entirely; they
                    // add no code and do not advance delayCount.
                    if (!data.atk.units[0].work.com.defDataList[effectIndex].IsNull() && !data.atk.units[0].work.com.defDataList[effectIndex].defData.IsNull() && !(data.atk.units[0].work.com.asd.datas.effect[effectIndex].id == "E0000"))
                    {
                        CDEnum.BTL.Logx("アクティブスキルエフェクト：" + data.atk.units[0].work.com.asd.datas.effect[effectIndex].name);
                        atkCode = new ActionCode();
                        // index is a readable identifier built from the skill id, the effect slot
                        // and the effect id.
                        atkCode.index = string.Format("{0};ATTACK-No[{1}]-EFFECT-ID:{2}", (object) data.asd.datas.id, (object) effectIndex, (object) data.atk.units[0].work.com.asd.datas.effect[effectIndex].id);
                        atkCode.side = data.atk.PLAYER ? 0 : 1;
                        atkCode.type = 0;
                        atkCode.attack = data.asd.datas.category;
                        atkCode.local = data.atk.legion;
                        atkCode.name = data.asd.datas.name;
                        // The tag colour comes from the skill icon through ATTRIBUTE_NUMBER.
                        atkCode.color = ExtraConstants.ATTRIBUTE_NUMBER[data.asd.datas.icon];
                        if (data.atk.PLAYER)
                        {
                            atkCode.face = "sd/" + this.GetSkillCutinFile(data.atk, data.atk.units[0].work.com.asd);
                        }
                        else
                        {
                            atkCode.face = "battlecutin/bc_" + data.atk.units[0].unitDatas.image;
                        }
                        // For B1205 effects with flgA0101 set, metamorphosis shows the SD image of
                        // the unit recorded in CalcB1205Befor[0].
                        if (flgA0101 && data.atk.units[0].work.com.asd.datas.effect[effectIndex].id == "B1205")
                            atkCode.metamorphosis = "sd/" + DataSet.LDUnitDataSet.Instance[data.atk.work.CalcB1205Befor[0]].sd[0];
                        atkCode.effect.Add(data.atk.units[0].work.com.asd.datas.effect[effectIndex].id);
                        // Only the first effect can be the A0000 opener; it picks one of the
                        // skill's three voices and falls back to one of the unit's three attack
                        // lines when the chosen voice is empty.
                        if (effectIndex == 0 && data.atk.units[0].work.com.asd.datas.effect[effectIndex].id == "A0000")
                        {
                            flgA0000 = true;
                            atkCode.voice = data.asd.datas.voice[UnityEngine.Random.Range(0, 3)];
                            if (atkCode.voice.IsEmpty())
                            {
                                int scriptIndex = this.view.LDunitScriptDataSet.FindIndex((Predicate<UnitScriptDataSet>) (a => a.name == data.atk.units[0].unitDatas.name));
                                if (scriptIndex > -1)
                                    atkCode.voice = this.view.LDunitScriptDataSet[scriptIndex].attack[UnityEngine.Random.Range(0, 3)];
                            }
                        }
                        // Only the chain leader's first effect is marked cutin; every other effect
                        // of the same skill gets false.
                        if (this.view.viewCutin && FunctionDataSet.Instance.battleCalcF.flgAssaultchain && FunctionDataSet.Instance.battleCalcF.assaultChainList[0] == data.index)
                            atkCode.cutin = effectIndex == 0;
                        // The target side for every effect comes from the first target of the
                        // first effect: friendly attacks face the attacker's own side, all others
                        // the opposite side.
                        if (data.atk.units[0].work.com.defDataList[0].defData[0].friendlyAttack)
                            atkCode.relative = data.atk.PLAYER ? 0 : 1;
                        else
                            atkCode.relative = data.atk.PLAYER ? 1 : 0;
                        // Category tests run in sequence and each match overwrites category and
                        // hierarchy, so an id matching several tests ends with the last one:
                        // attack for ids containing A, ailment for C, support for listed ids or B,
                        // recovery for listed ids.
                        if (data.atk.units[0].work.com.asd.datas.effect[effectIndex].id.IndexOf("A") != -1)
                        {
                            CDEnum.BTL.Logx(string.Format(" \u3000＋攻撃[{0}/{1}]：{2}", (object) attSound, (object) atkCode.sound, (object) data.atk.units[0].work.com.asd.datas.effect[effectIndex].id));
                            atkCode.category = "攻撃";
                            atkCode.hierarchy = 0;
                            Debug.Log((object) string.Format("攻撃のattSound = {0}", (object) attSound));
                            // Only the first effect that supplies a non-empty sound gets the
                            // attacker particle and sound; later effects keep neither.
                            if (!attSound)
                            {
                                atkCode.particle = data.asd.datas.fx1[0];
                                atkCode.sound = data.asd.datas.sound1[0];
                                if (!atkCode.sound.IsEmpty())
                                    attSound = true;
                            }
                        }
                        if (data.atk.units[0].work.com.asd.datas.effect[effectIndex].id.IndexOf("C") != -1)
                        {
                            CDEnum.BTL.Logx(string.Format(" \u3000＋異常[{0}/{1}]：{2}", (object) attSound, (object) atkCode.sound, (object) data.atk.units[0].work.com.asd.datas.effect[effectIndex].id));
                            atkCode.category = "異常";
                            atkCode.hierarchy = 1;
                            Debug.Log((object) string.Format("異常のattSound = {0}", (object) attSound));
                            if (!attSound)
                            {
                                atkCode.particle = data.asd.datas.fx1[0];
                                atkCode.sound = data.asd.datas.sound1[0];
                                if (!atkCode.sound.IsEmpty())
                                    attSound = true;
                            }
                            // An ailment effect is flagged off when the main defender is already
                            // dead.
                            if (data.def.DEATH)
                                atkCode.off = true;
                        }
                        if (supportIds.Contains(data.atk.units[0].work.com.asd.datas.effect[effectIndex].id) || data.atk.units[0].work.com.asd.datas.effect[effectIndex].id.IndexOf("B") != -1)
                        {
                            CDEnum.BTL.Logx(string.Format(" \u3000＋支援[{0}/{1}]：{2}", (object) attSound, (object) atkCode.sound, (object) data.atk.units[0].work.com.asd.datas.effect[effectIndex].id));
                            atkCode.category = "支援";
                            atkCode.hierarchy = 2;
                            Debug.Log((object) string.Format("支援のattSound = {0}", (object) attSound));
                            if (!attSound)
                            {
                                atkCode.particle = data.asd.datas.fx2[0];
                                atkCode.sound = data.asd.datas.sound2[0];
                                Debug.Log((object) ("支援のattSound = " + atkCode.sound));
                                if (!atkCode.sound.IsEmpty())
                                    attSound = true;
                            }
                            if (!flgA0000)
                            {
                                flgA0000 = true;
                                atkCode.voice = data.asd.datas.voice[UnityEngine.Random.Range(0, 3)];
                            }
                        }
                        if (recoveryIds.Contains(data.atk.units[0].work.com.asd.datas.effect[effectIndex].id))
                        {
                            CDEnum.BTL.Logx(string.Format(" \u3000＋回復[{0}/{1}]：{2}", (object) attSound, (object) atkCode.sound, (object) data.atk.units[0].work.com.asd.datas.effect[effectIndex].id));
                            atkCode.category = "回復";
                            atkCode.hierarchy = 3;
                            Debug.Log((object) string.Format("回復のattSound = {0}", (object) attSound));
                            if (!attSound)
                            {
                                // The recovery branch claims attSound before reading the sound, so
                                // a recovery effect blocks later attacker sounds even when its own
                                // sound is empty.
                                attSound = true;
                                atkCode.particle = data.asd.datas.fx2[0];
                                atkCode.sound = data.asd.datas.sound2[0];
                                if (!atkCode.sound.IsEmpty())
                                    attSound = true;
                            }
                            if (!flgA0000)
                            {
                                flgA0000 = true;
                                atkCode.voice = data.asd.datas.voice[UnityEngine.Random.Range(0, 3)];
                            }
                        }
                        // With particles switched off in the view settings, the attacker particle
                        // is cleared whatever the category.
                        if (!this.view.particle)
                            atkCode.particle = "";
                        // The assault-chain bonus panel goes only on the first effect of a
                        // player-side actor that is in the chain. RATE_ASSAULTCHAIN is divided by
                        // 10 with integer division, so 150 shows Bonus+15% and 155 also shows 15%.
                        if (effectIndex == 0 && data.atk.dominion == 0 && FunctionDataSet.Instance.battleCalcF.RATE_ASSAULTCHAIN > 0 && FunctionDataSet.Instance.battleCalcF.assaultChainList.Contains(data.atk.legion))
                        {
                            atkCode.panels.Add("Bonus+" + (FunctionDataSet.Instance.battleCalcF.RATE_ASSAULTCHAIN / 10).ToString() + "%");
                            atkCode.panelNumber = panelCount++;
                        }
                        // Ten positions per effect: 0-4 for slots, with enemy slots moved to 5-9
                        // when a skill hits both sides. damageTotals sums the shown amount per
                        // position and comboCounts counts hits there; both restart for each
                        // effect.
                        List<int> damageTotals = DataSetDef.SetInitialize<int>(10, 0);
                        List<int> comboCounts = DataSetDef.SetInitialize<int>(10, 0);
                        if (atkCode.category == "攻撃")
                            this.CheckPanelViewEffectID(data.atk.units[0].work.com.asd.datas.effect[effectIndex].id);
                        bool active = false;
                        int hitCount = 0;
                        // Party-wide targets: when a defData entry carries tarParty,
                        // SetAttackTarget expands it into that party's members, and overall counts
                        // how many parties were expanded.
                        List<DataSet.DivisionData> primaryMembers = (List<DataSet.DivisionData>) null;
                        List<DataSet.DivisionData> secondaryMembers = (List<DataSet.DivisionData>) null;
                        int targetCount = 0;
                        int overall = 0;
                        if (!data.atk.units[0].work.com.defDataList[effectIndex].defData[0].tarParty.IsNull())
                        {
                            FunctionDataSets.BattleCalcFunction battleCalcF = FunctionDataSet.Instance.battleCalcF;
                            List<PartyData> partyDataList = new List<PartyData>();
                            partyDataList.Add(data.atk.units[0].work.com.defDataList[effectIndex].defData[0].tarParty);
                            battleCalcF.SetAttackTarget(partyDataList, out primaryMembers, true);
                            CDEnum.BTL.Logx("攻撃陣営：" + string.Join("/", primaryMembers.ConvertAll<string>((Converter<DataSet.DivisionData, string>) (a => a.unique)).ToArray()));
                            targetCount += primaryMembers.Count;
                            ++overall;
                        }
                        // A second party is read only when there are exactly two defData entries
                        // and the second carries a party.
                        if (data.atk.units[0].work.com.defDataList[effectIndex].defData.Count == 2 && !data.atk.units[0].work.com.defDataList[effectIndex].defData[1].tarParty.IsNull())
                        {
                            FunctionDataSets.BattleCalcFunction battleCalcF = FunctionDataSet.Instance.battleCalcF;
                            List<PartyData> partyDataList = new List<PartyData>();
                            partyDataList.Add(data.atk.units[0].work.com.defDataList[effectIndex].defData[1].tarParty);
                            battleCalcF.SetAttackTarget(partyDataList, out secondaryMembers, true);
                            CDEnum.BTL.Logx("攻撃陣営：" + string.Join("/", secondaryMembers.ConvertAll<string>((Converter<DataSet.DivisionData, string>) (a => a.unique)).ToArray()));
                            targetCount += secondaryMembers.Count;
                            ++overall;
                        }
                        // Without party targets each defData entry is one target; overall becomes
                        // 2 only when those targets include both a player-dominion and an
                        // enemy-dominion unit, which moves enemy positions to 5-9.
                        if (primaryMembers.IsNull() && secondaryMembers.IsNull())
                        {
                            targetCount = data.atk.units[0].work.com.defDataList[effectIndex].defData.Count;
                            bool hasPlayer = false;
                            bool hasEnemy = false;
                            for (int defIndex = 0; defIndex < data.atk.units[0].work.com.defDataList[effectIndex].defData.Count; ++defIndex)
                            {
                                if (data.atk.units[0].work.com.defDataList[effectIndex].defData[defIndex].def.dominion == 0)
                                    hasPlayer = true;
                                else
                                    hasEnemy = true;
                                if (hasPlayer & hasEnemy)
                                    overall = 2;
                            }
                        }
                        CDEnum.BTL.Logx("攻撃対象数(元値)：" + data.atk.units[0].work.com.defDataList[effectIndex].defData.Count.ToString());
                        CDEnum.BTL.Logx("攻撃対象数(count)：" + targetCount.ToString());
                        for (int targetIndex = 0; targetIndex < targetCount; ++targetIndex)
                        {
                            DataSet.BattleSkillWork.BTLDefData btlDefData;
                            DataSet.DivisionData divisionData;
                            // Party targets are concatenated primary then secondary; targetIndex
                            // below the primary count uses defData[0], the rest defData[1].
                            // Example: 3 primary and 2 secondary members give targets 0-2 on
                            // defData[0] and 3-4 on defData[1].
                            if (!primaryMembers.IsNull() && primaryMembers.Count > 0 || !secondaryMembers.IsNull() && secondaryMembers.Count > 0)
                            {
                                List<DataSet.DivisionData> allMembers = new List<DataSet.DivisionData>();
                                if (!primaryMembers.IsNull() && primaryMembers.Count > 0)
                                    allMembers.AddRange((IEnumerable<DataSet.DivisionData>) primaryMembers);
                                if (!secondaryMembers.IsNull() && secondaryMembers.Count > 0)
                                    allMembers.AddRange((IEnumerable<DataSet.DivisionData>) secondaryMembers);
                                CDEnum.BTL.Logx("環境＋＋");
                                divisionData = allMembers[targetIndex];
                                btlDefData = data.atk.units[0].work.com.defDataList[effectIndex].defData[!primaryMembers.IsNull() && targetIndex < primaryMembers.Count ? 0 : 1];
                            }
                            else
                            {
                                CDEnum.BTL.Logx("通常＋＋");
                                // Otherwise target i uses defData[i], and def2, when set, replaces
                                // that entry's unit as the division shown and damaged.
                                btlDefData = data.atk.units[0].work.com.defDataList[effectIndex].defData[targetIndex];
                                divisionData = data.atk.units[0].work.com.def2 != null ? data.atk.units[0].work.com.def2 : btlDefData.def;
                            }
                            if (!btlDefData.IsNull())
                            {
                                // The log lines that follow only record the target's computed data
                                // and change no state.
                                CDEnum.BTL.Logx("└スキルエフェクト DefData [defDataList:" + effectIndex.ToString() + "][defData:" + targetIndex.ToString() + "]");
                                CDEnum.BTL.Logx("\u3000実行スキルID：" + string.Join("/", btlDefData.execId.ConvertAll<string>((Converter<string, string>) (a => a)).ToArray()));
                                CDEnum.BTL.Logx("\u3000属性：" + btlDefData.attri.ToString());
                                CDEnum.BTL.Logx("\u3000属性相性値：" + btlDefData.attriVal.ToString());
                                if (btlDefData.tarParty != null)
                                    CDEnum.BTL.Logx("\u3000対象ユニット（パーティ）：" + btlDefData.tarParty.unique);
                                else
                                    CDEnum.BTL.Logx("\u3000対象ユニット：" + divisionData.unique);
                                CDEnum.BTL.Logx(string.Format("\u3000対象の状態[{0}] ->  [00]幻視:{1}/[01]毒気:{2}/[02]裂傷:{3}/[03]燃焼:{4}/[04]麻痺:{5}/[05]凍結:{6}/[06]沈黙:{7}/[07]混乱:{8}/[08]停止:{9}/[09]即死:{10}/[10]呪縛:{11}/[11]弱体:{12}", (object) btlDefData.condFlg.Count, (object) btlDefData.condFlg[0], (object) btlDefData.condFlg[1], (object) btlDefData.condFlg[2], (object) btlDefData.condFlg[3], (object) btlDefData.condFlg[4], (object) btlDefData.condFlg[5], (object) btlDefData.condFlg[6], (object) btlDefData.condFlg[7], (object) btlDefData.condFlg[8], (object) btlDefData.condFlg[9], (object) btlDefData.condFlg[10], (object) btlDefData.condFlg[11]));
                                CDEnum.BTL.Logx("\u3000必殺値：" + btlDefData.deadlyVal.ToString());
                                CDEnum.BTL.Logx("\u3000ヒット値：" + btlDefData.hit.ToString());
                                CDEnum.BTL.Logx("\u3000ｸﾘﾃｨｶﾙ権：" + btlDefData.critical.ToString());
                                CDEnum.BTL.Logx(string.Format("\u3000ｸﾘﾃｨｶﾙ数[{0}]：", (object) btlDefData.ListCri.Count) + string.Join('/', btlDefData.ListCri.ConvertAll<string>((Converter<bool, string>) (a => a.ToString())).ToArray()));
                                CDEnum.BTL.Logx("\u3000ブロック：" + btlDefData.block.ToString());
                                CDEnum.BTL.Logx("\u3000レジスト：" + btlDefData.resist.ToString());
                                CDEnum.BTL.Logx(string.Format("\u3000ダメージ[{0}] [HP：{1}]", (object) btlDefData.damageHP.Count, (object) string.Join('/', btlDefData.damageHP.ConvertAll<string>((Converter<int, string>) (a => a.ToString())).ToArray())));
                                CDEnum.BTL.Logx(string.Format("\u3000ダメージ[{0}] [MP：{1}]", (object) btlDefData.damageMP.Count, (object) string.Join('/', btlDefData.damageMP.ConvertAll<string>((Converter<int, string>) (a => a.ToString())).ToArray())));
                                CDEnum.BTL.Logx("\u3000PartyData：" + (btlDefData.tarParty.IsNull() ? "Null" : btlDefData.tarParty.unique));
                                CDEnum.BTL.Logx("NegateSkill状態");
                                string targetName = btlDefData.tarParty != null && btlDefData.tarParty.index > DataSetDef.NONINDEX ? btlDefData.tarParty.unique : divisionData.unique;
                                CDEnum.BTL.Logx("対象：" + targetName + "  無敵/予防/予防無視系スキル  CheckRun   " + string.Join(", ", btlDefData.negateSkill.Select<DataSet.BattleSkillWork.NegateSkill, string>((Func<DataSet.BattleSkillWork.NegateSkill, int, string>) ((value, index) => string.Format("[{0}]{1} ", (object) index, (object) value.CheckRun))).ToArray<string>()));
                                CDEnum.BTL.Logx("対象：" + targetName + "  無敵/予防/予防無視系スキル  flgEnable  " + string.Join(", ", btlDefData.negateSkill.Select<DataSet.BattleSkillWork.NegateSkill, string>((Func<DataSet.BattleSkillWork.NegateSkill, int, string>) ((value, index) => string.Format("[{0}]{1}", (object) index, (object) value.flgEnable))).ToArray<string>()));
                                // Counter results are read per target when the hit executed A0000:
                                // -3 adds the negate and counter panels once, -1 is ignored, -2
                                // adds the counter-evade panel once, and any other value is damage
                                // summed into counterTotal.
                                if (btlDefData.execId.IndexOf("A0000") != -1)
                                {
                                    int counterTotal = 0;
                                    CDEnum.BTL.Logx("反撃効果：" + btlDefData.damageCounter.Count.ToString());
                                    for (int counterIndex = 0; counterIndex < btlDefData.damageCounter.Count; ++counterIndex)
                                    {
                                        CDEnum.BTL.Logx("反撃ダメージ[" + counterIndex.ToString() + "]：" + btlDefData.damageCounter[counterIndex].ToString());
                                        switch (btlDefData.damageCounter[counterIndex])
                                        {
                                            case -3:
                                                if (atkCode.panels.Contains(DataSetDef.STR_BATTLECALCF_NEGATE[1]))
                                                    continue;
                                                atkCode.panels.Add(DataSetDef.STR_BATTLECALCF_NEGATE[1]);
                                                atkCode.panelNumber = panelCount++;
                                                atkCode.panels.Add("カウンター");
                                                atkCode.panelNumber = panelCount++;
                                                CDEnum.BTL.Logx("(0)無敵パネル追加[" + data.atk.unique + "]：" + string.Join("/", atkCode.panels.ConvertAll<string>((Converter<string, string>) (a => a)).ToArray()));
                                                continue;
                                            case -1:
                                                continue;
                                            case -2:
                                                if (atkCode.panels.Contains("反撃回避"))
                                                    continue;
                                                atkCode.panels.Add("反撃回避");
                                                continue;
                                            default:
                                                counterTotal += btlDefData.damageCounter[counterIndex];
                                                continue;
                                        }
                                    }
                                    // Counter damage accumulates in the attacker's main numbers
                                    // across targets; 40 from one target then 30 from another
                                    // gives main [70, 70].
                                    if (counterTotal > 0)
                                    {
                                        if (atkCode.main.Count == 0)
                                        {
                                            atkCode.main.Add(counterTotal.ToString());
                                            atkCode.main.Add(counterTotal.ToString());
                                        }
                                        else
                                        {
                                            atkCode.main[0] = (int.Parse(atkCode.main[0]) + counterTotal).ToString();
                                            atkCode.main[1] = (int.Parse(atkCode.main[1]) + counterTotal).ToString();
                                        }
                                        atkCode.viewMode = 0;
                                        int damage = counterTotal;
                                        // DecB0106 may reduce the counter damage before it reaches
                                        // the attacker; the attacker's barrier skills are then
                                        // removed, and counterDamage takes this target's adjusted
                                        // amount.
                                        FunctionDataSet.Instance.battleCalcF.DecB0106(
                                            data.atk.units[0].work.com.pdatk, data.atk, damage,
                                            true, out damage);
                                        data.atk.hp.Damage(damage);
                                        FunctionDataSet.Instance.skillsControlF.DelBarrierSkillAll(data.atk);
                                        counterDamage = damage;
                                    }
                                }
                                // b0106Applied carries across the hits on one target so DecB0106
                                // is told whether it already applied; negatedMiss marks drain-type
                                // effects blocked by a full negate.
                                bool b0106Applied = false;
                                bool negatedMiss = false;
                                CDEnum.BTL.Logx(string.Format("[{0}] 攻撃施行回数：{1} / 反撃効果： {2} / Crフラグ数： {3}      [ATK：{4}:{5}] VS [DEF：{6}]", (object) data.atk.units[0].work.com.asd.datas.effect[effectIndex].id, (object) btlDefData.damageHP.Count, (object) btlDefData.damageCounter.Count, (object) btlDefData.ListCri.Count, (object) data.atk.unique, (object) data.asd.datas.name, (object) btlDefData.def.unique));
                                // One defender code per hit in damageHP; hits after the first are
                                // skipped once the target is dead.
                                for (int hitIndex = 0; hitIndex < btlDefData.damageHP.Count; ++hitIndex)
                                {
                                    if (hitIndex <= 0 || !divisionData.DEATH)
                                    {
                                        defCode = new ActionCode();
                                        // Same leader test as the attacker's cut-in flag, so
                                        // defender codes are marked cutin only during the chain
                                        // leader's action.
                                        defCode.cutin = !this.view.viewCutin || !FunctionDataSet.Instance.battleCalcF.flgAssaultchain || FunctionDataSet.Instance.battleCalcF.assaultChainList[0] != data.index ? false : true;
                                        defCode.index = string.Format("DEFENCE-No[{0}, {1}]-EFFECT-ID:{2}", (object) effectIndex, (object) targetIndex, (object) data.atk.units[0].work.com.asd.datas.effect[effectIndex].id);
                                        defCode.type = 1;
                                        defCode.local = divisionData.legion;
                                        defCode.effect.AddRange((IEnumerable<string>) btlDefData.execId);
                                        defCode.side = divisionData.PLAYER ? 0 : 1;
                                        // relative picks the target's own side when both sides are
                                        // hit, the attacker's side for friendly attacks, and the
                                        // opposite side otherwise.
                                        if (overall == 2)
                                            defCode.relative = defCode.side;
                                        else if (btlDefData.friendlyAttack)
                                            defCode.relative = data.atk.PLAYER ? 0 : 1;
                                        else
                                            defCode.relative = data.atk.PLAYER ? 1 : 0;
                                        string effectId = data.atk.units[0].work.com.asd.datas.effect[effectIndex].id;
                                        if (effectId.IndexOf("A") != -1)
                                        {
                                            CDEnum.BTL.Logx(string.Format("A [{0}]攻撃グループ：{1} / 音声：{2}", (object) divisionData.legion, (object) effectId, (object) defVoice[divisionData.legion]));
                                            defCode.category = "攻撃";
                                            // displayTarget 2 limits defender particles and sounds
                                            // to the first target, so a multi-target skill plays
                                            // them once.
                                            if (data.asd.datas.displayTarget != 2 || targetIndex == 0)
                                            {
                                                Debug.Log((object) string.Format("攻撃のdefSound[{0}] = {1}", (object) divisionData.legion, (object) defSound[divisionData.legion]));
                                                defCode.particle = data.asd.datas.fx1[1];
                                                defCode.sound = data.asd.datas.sound1[1];
                                                if (!defCode.sound.IsEmpty())
                                                    defSound[divisionData.legion] = true;
                                                Debug.Log((object) string.Format("[No.{0}:{1}]攻撃演出[particle:{2}], [sound:{3}]", (object) divisionData.legion, (object) defSound[divisionData.legion], (object) defCode.particle, (object) defCode.sound));
                                            }
                                            defCode.hierarchy = 0;
                                            if (btlDefData.RUNNegateSkill != 1)
                                            {
                                                // A player target hit by A0000 says a hit line with
                                                // a 25% chance, since Random.Range(0, 100) returns
                                                // 0-99, and at most once per slot during this call.
                                                if (effectId == "A0000" && divisionData.PLAYER && UnityEngine.Random.Range(0, 100) < 25 && !defVoice[divisionData.legion])
                                                {
                                                    int hitVoice = UnityEngine.Random.Range(0, 3);
                                                    int hitScript = this.view.LDunitScriptDataSet.FindIndex((Predicate<UnitScriptDataSet>) (a => a.name == divisionData.units[0].unitDatas.name));
                                                    if (hitScript > -1)
                                                    {
                                                        defCode.voice = this.view.LDunitScriptDataSet[hitScript].hit[hitVoice];
                                                        defVoice[divisionData.legion] = true;
                                                        CDEnum.BTL.Logx(string.Format(" [{0}] (攻撃[{1})被弾音声設定：{2}/{3}", (object) divisionData.legion, (object) effectId, (object) defCode.voice, (object) defVoice[divisionData.legion]));
                                                    }
                                                }
                                            }
                                            else if (effectId == "A0401" || effectId == "A0402" || effectId == "A0403" || effectId == "A0404")
                                            {
                                                // Under a full negate the drain-type ids A0401-A0404
                                                // are recorded as a negated miss, so the later miss
                                                // branch leaves the code inactive.
                                                negatedMiss = true;
                                                CDEnum.BTL.Logx("[" + hitIndex.ToString() + "]無敵中(HP吸収||MP吸収||MP攻撃||HM攻撃)[" + effectId + "]");
                                            }
                                        }
                                        if (effectId.IndexOf("C") != -1)
                                        {
                                            CDEnum.BTL.Logx(string.Format("C [{0}]異常グループ：{1} / 音声：{2}", (object) divisionData.legion, (object) effectId, (object) defVoice[divisionData.legion]));
                                            defCode.category = "異常";
                                            if (data.asd.datas.displayTarget != 2 || targetIndex == 0)
                                            {
                                                // Ailment, support and recovery take the particle
                                                // and sound only while the slot has had no sound
                                                // yet; the attack branch above assigns them on each
                                                // qualifying hit and only marks the slot.
                                                if (!defSound[divisionData.legion])
                                                {
                                                    Debug.Log((object) string.Format("異常のdefSound[{0}] = {1}", (object) divisionData.legion, (object) defSound[divisionData.legion]));
                                                    defCode.particle = data.asd.datas.fx1[1];
                                                    defCode.sound = data.asd.datas.sound1[1];
                                                    if (!defCode.sound.IsEmpty())
                                                        defSound[divisionData.legion] = true;
                                                    Debug.Log((object) string.Format("[No.{0}:{1}]異常演出[particle:{2}], [sound:{3}]", (object) divisionData.legion, (object) defSound[divisionData.legion], (object) defCode.particle, (object) defCode.sound));
                                                }
                                            }
                                            defCode.hierarchy = 1;
                                            active = true;
                                            // The ailment is marked off when the main defender is
                                            // dead, or when the attacker's flgA0000 is set and
                                            // this unit is not in divA0000, matched by dominion
                                            // and index.
                                            if (data.def.DEATH || data.atk.units[0].work.com.flgA0000 && data.atk.units[0].work.com.divA0000.Find((Predicate<DataSet.DivisionData>) (a => a.dominion == divisionData.dominion && a.index == divisionData.index)) == null)
                                                defCode.off = true;
                                            // Ailment hit lines also require that no voice is set
                                            // yet; Random.Range(0, 99) returns 0-98, so the chance
                                            // is 25 in 99.
                                            if (btlDefData.RUNNegateSkill != 1 && divisionData.PLAYER && defCode.voice.IsEmpty() && UnityEngine.Random.Range(0, 99) < 25 && !defVoice[divisionData.legion])
                                            {
                                                int ailmentVoice = UnityEngine.Random.Range(0, 3);
                                                int ailmentScript = this.view.LDunitScriptDataSet.FindIndex((Predicate<UnitScriptDataSet>) (a => a.name == divisionData.units[0].unitDatas.name));
                                                if (ailmentScript > -1)
                                                {
                                                    defCode.voice = this.view.LDunitScriptDataSet[ailmentScript].hit[ailmentVoice];
                                                    defVoice[divisionData.legion] = true;
                                                    CDEnum.BTL.Logx(string.Format(" [{0}] (異常[{1}])被弾音声設定：{2}/{3}", (object) divisionData.legion, (object) effectId, (object) defCode.voice, (object) defVoice[divisionData.legion]));
                                                }
                                            }
                                        }
                                        if (supportIds.Contains(effectId) || effectId.IndexOf("B") != -1)
                                        {
                                            CDEnum.BTL.Logx(string.Format("B [{0}]支援グループ：{1}", (object) divisionData.legion, (object) effectId));
                                            defCode.category = "支援";
                                            if (data.asd.datas.displayTarget != 2 || targetIndex == 0)
                                            {
                                                if (!defSound[divisionData.legion])
                                                {
                                                    Debug.Log((object) string.Format("支援のdefSound[{0}] = {1}", (object) divisionData.legion, (object) defSound[divisionData.legion]));
                                                    defCode.particle = data.asd.datas.fx2[1];
                                                    defCode.sound = data.asd.datas.sound2[1];
                                                    if (!defCode.sound.IsEmpty())
                                                        defSound[divisionData.legion] = true;
                                                    Debug.Log((object) string.Format("[No.{0}:{1}]支援演出[particle:{2}], [sound:{3}]", (object) divisionData.legion, (object) defSound[divisionData.legion], (object) defCode.particle, (object) defCode.sound));
                                                }
                                            }
                                            defCode.hierarchy = 2;
                                            // Support always points relative to the receiving
                                            // unit's own side, overriding the side chosen above.
                                            defCode.relative = divisionData.PLAYER ? 0 : 1;
                                            active = true;
                                            // E0203 copies reinforcementsUnitIndex onto the
                                            // attacker code, so that property must hold the new
                                            // unit's slot before this call.
                                            if (effectId == "E0203")
                                            {
                                                atkCode.reinforcementsUnitIndex = this.reinforcementsUnitIndex;
                                                CDEnum.BTL.Logx(string.Format("増援行動：{0}", (object) atkCode.reinforcementsUnitIndex));
                                            }
                                        }
                                        if (recoveryIds.Contains(effectId))
                                        {
                                            CDEnum.BTL.Logx(string.Format("D [{0}]回復グループ：{1}", (object) divisionData.legion, (object) effectId));
                                            defCode.category = "回復";
                                            if (data.asd.datas.displayTarget != 2 || targetIndex == 0)
                                            {
                                                if (!defSound[divisionData.legion])
                                                {
                                                    Debug.Log((object) string.Format("回復のdefSound[{0}] = {1}", (object) divisionData.legion, (object) defSound[divisionData.legion]));
                                                    defCode.particle = data.asd.datas.fx2[1];
                                                    defCode.sound = data.asd.datas.sound2[1];
                                                    if (!defCode.sound.IsEmpty())
                                                        defSound[divisionData.legion] = true;
                                                    Debug.Log((object) string.Format("[No.{0}:{1}]回復演出[particle:{2}], [sound:{3}]", (object) divisionData.legion, (object) defSound[divisionData.legion], (object) defCode.particle, (object) defCode.sound));
                                                }
                                            }
                                            defCode.hierarchy = 3;
                                        }
                                        // Per-hit working values start empty; viewMode -1 means no
                                        // number is shown unless a branch below sets a mode.
                                        List<int> attributes = new List<int>();
                                        List<int> subDamages = new List<int>();
                                        int mainHp = 0;
                                        int mainMp = 0;
                                        int mpDamage = 0;
                                        int addDamage = 0;
                                        bool hasDamage = false;
                                        int viewMode = -1;
                                        // A0000 reads HP damage from damageHP for this hit. A full
                                        // negate (RUNNegateSkill 1) zeroes it and adds a negate
                                        // panel; otherwise MP damage and the positive
                                        // per-attribute sub damages are collected.
                                        if (btlDefData.execId.IndexOf("A0000") != -1)
                                        {
                                            CDEnum.BTL.Logx("＋＋攻撃[ダメージ値取得]＋＋");
                                            viewMode = 0;
                                            mainHp = btlDefData.damageHP[hitIndex];
                                            hasDamage = true;
                                            active = true;
                                            if (btlDefData.RUNNegateSkill == 1)
                                            {
                                                defCode.panels.Add(DataSetDef.STR_BATTLECALCF_NEGATE[1]);
                                                mainHp = 0;
                                                defCode.panelNumber = panelCounts[divisionData.legion]++;
                                                CDEnum.BTL.Logx("(1)無敵パネル追加[" + btlDefData.def.unique + "]：" + string.Join("/", defCode.panels.ConvertAll<string>((Converter<string, string>) (a => a)).ToArray()));
                                            }
                                            else
                                            {
                                                CDEnum.BTL.Logx(string.Format(" CalcA0401[ＨＰ吸収]：{0}", (object) data.atk.units[0].work.CalcA0401[0]));
                                                CDEnum.BTL.Logx(string.Format(" CalcA0402[ＭＰ吸収]：{0}", (object) data.atk.units[0].work.CalcA0402[0]));
                                                CDEnum.BTL.Logx(string.Format(" CalcA0403[ＭＰ攻撃]：{0}", (object) data.atk.units[0].work.CalcA0403[0]));
                                                CDEnum.BTL.Logx(string.Format(" CalcA0404[ＨＭ攻撃]：{0}", (object) data.atk.units[0].work.CalcA0404[0]));
                                                if (btlDefData.damageMP[hitIndex] != 0)
                                                    mpDamage = btlDefData.damageMP[hitIndex];
                                                // attributes holds the attribute index of each
                                                // positive sub damage, in step with subDamages, so
                                                // both lists line up in the tag.
                                                for (int subIndex = 0; subIndex < btlDefData.damageSub[hitIndex].val.Count; ++subIndex)
                                                {
                                                    if (btlDefData.damageSub[hitIndex].val[subIndex] > 0)
                                                    {
                                                        CDEnum.BTL.Logx(string.Format("【{0}】[攻撃回数：{1}]\u3000帯属性ダメージ種[{2}] ： {3}", (object) data.atk.unique, (object) (hitIndex + 1), (object) EffectData.AttributeDamage[subIndex], (object) btlDefData.damageSub[hitIndex].val[subIndex]));
                                                        subDamages.Add(btlDefData.damageSub[hitIndex].val[subIndex]);
                                                        attributes.Add(subIndex);
                                                        hasDamage = active = true;
                                                    }
                                                }
                                            }
                                        }
                                        // Revival effects are shown as recovery (viewMode 2) and
                                        // mark a dead target as resuscitated.
                                        if (btlDefData.execId.IndexOf("D0201") != -1 || btlDefData.execId.IndexOf("D0202") != -1)
                                        {
                                            CDEnum.BTL.Logx("＋＋蘇生＋＋");
                                            viewMode = 2;
                                            mainHp = btlDefData.damageHP[hitIndex];
                                            hasDamage = active = true;
                                            if (divisionData.DEATH)
                                                defCode.life = "Resuscitation";
                                        }
                                        if (btlDefData.execId.IndexOf("D0101") != -1)
                                        {
                                            CDEnum.BTL.Logx("＋＋ＨＰ回復＋＋");
                                            viewMode = 2;
                                            mainHp = btlDefData.damageHP[hitIndex];
                                            hasDamage = active = true;
                                            // An HP heal on a dead target drops this hit: continue
                                            // skips the rest of the body, so no defender or status
                                            // code is recorded for it.
                                            if (divisionData.DEATH)
                                                continue;
                                        }
                                        // MP recovery is read only on the first hit and shown with
                                        // viewMode 3.
                                        if (hitIndex == 0 && btlDefData.execId.IndexOf("D0102") != -1)
                                        {
                                            CDEnum.BTL.Logx("＋＋ＭＰ回復＋＋：" + btlDefData.damageMP[hitIndex].ToString());
                                            viewMode = 3;
                                            mainMp = btlDefData.damageMP[hitIndex];
                                            hasDamage = active = true;
                                            if (divisionData.DEATH && btlDefData.execId.IndexOf("D0201") != -1 || btlDefData.execId.IndexOf("D0202") != -1)
                                                continue;
                                        }
                                        // A hit with no executed ids, or an A0000 hit for zero HP,
                                        // is a miss (viewMode -1); it still counts as active
                                        // unless it was a negated drain, and any hit voice is
                                        // dropped.
                                        if (btlDefData.execId.IsNull() || btlDefData.execId.Count == 0 || btlDefData.execId.IndexOf("A0000") != -1 && btlDefData.damageHP[hitIndex] == 0)
                                        {
                                            CDEnum.BTL.Logx("＋＋ミス＋＋ 【" + string.Join("/", btlDefData.execId.ConvertAll<string>((Converter<string, string>) (a => a)).ToArray()) + "】");
                                            viewMode = -1;
                                            mainHp = btlDefData.damageHP[hitIndex];
                                            CDEnum.BTL.Logx("無敵中のミス(HP吸収/MP吸収/MP攻撃/HM攻撃)：" + negatedMiss.ToString());
                                            if (!negatedMiss)
                                                hasDamage = active = true;
                                            defCode.voice = "";
                                        }
                                        CDEnum.BTL.Logx("\u3000\u3000※メインHPダメージ値：" + mainHp.ToString());
                                        // The first effect is always treated as active, so its
                                        // hits are always recorded.
                                        if (effectIndex == 0)
                                            active = true;
                                        if (active)
                                        {
                                            defCode.active = active;
                                            defCode.damageMode = data.asd.datas.category == 0 ? "物理" : "術式";
                                            defCode.target.Add(data.atk.legion);
                                            defCode.hit = hitCount;
                                            // When both sides are hit, enemy slots move to
                                            // positions 5-9; enemy legion 2 becomes 7 while player
                                            // legion 2 stays 2.
                                            int position = overall == 2 && defCode.side == 1 ? divisionData.legion + 5 : divisionData.legion;
                                            CDEnum.BTL.Logx(string.Format("【表示ダメージの位置調整】\u3000overall={0}  基本位置：{1}\u3000陣営：{2}\u3000最終位置：{3}", (object) overall, (object) divisionData.legion, (object) defCode.side, (object) position));
                                            if (hasDamage)
                                            {
                                                CDEnum.BTL.Logx(string.Format("  追加ダメージ[{0}]： {1}", (object) hitIndex, (object) btlDefData.damageAdd[hitIndex]));
                                                // Positive follow-up damage is shown on its own and
                                                // adds a follow-up panel.
                                                if (btlDefData.damageAdd[hitIndex] > 0)
                                                {
                                                    addDamage = btlDefData.damageAdd[hitIndex];
                                                    defCode.additional = btlDefData.damageAdd[hitIndex].ToString();
                                                    defCode.panels.Add("追撃");
                                                    defCode.panelNumber = panelCounts[divisionData.legion]++;
                                                }
                                                CDEnum.BTL.Logx("ダメージ表示(viewMode):" + viewMode.ToString());
                                                // A negate level 1 or 2 adds its negate text.
                                                // Otherwise a living target gets resist or block
                                                // panels when flgA0000 is clear and no id executed,
                                                // or a miss panel when flgA0000 is set and an id
                                                // executed or an attack did no HP damage.
                                                if (viewMode == -1)
                                                {
                                                    CDEnum.BTL.Logx("RUNNegateSkill=" + btlDefData.RUNNegateSkill.ToString());
                                                    if (btlDefData.RUNNegateSkill == 1)
                                                    {
                                                        defCode.panels.Add(DataSetDef.STR_BATTLECALCF_NEGATE[1]);
                                                        defCode.panelNumber = panelCounts[divisionData.legion]++;
                                                        CDEnum.BTL.Logx("(2)無敵パネル追加[" + btlDefData.def.unique + "]：" + string.Join("/", defCode.panels.ConvertAll<string>((Converter<string, string>) (a => a)).ToArray()));
                                                    }
                                                    else if (btlDefData.RUNNegateSkill == 2)
                                                    {
                                                        defCode.panels.Add(DataSetDef.STR_BATTLECALCF_NEGATE[2]);
                                                        defCode.panelNumber = panelCounts[divisionData.legion]++;
                                                    }
                                                    else
                                                    {
                                                        CDEnum.BTL.Logx("cmdDef=" + divisionData.unique);
                                                        if (!divisionData.DEATH)
                                                        {
                                                            CDEnum.BTL.Logx("data.atk.units[0].work.com.flgSA001=" + data.atk.units[0].work.com.flgA0000.ToString());
                                                            if (!data.atk.units[0].work.com.flgA0000)
                                                            {
                                                                CDEnum.BTL.Logx("レジスト＆ブロック");
                                                                if (btlDefData.execId.IsNull() || btlDefData.execId.Count == 0)
                                                                {
                                                                    if (btlDefData.ListRes[hitIndex])
                                                                        defCode.panels.Add("レジスト");
                                                                    if (btlDefData.ListBlo[hitIndex])
                                                                        defCode.panels.Add("ブロック");
                                                                    defCode.panelNumber = panelCounts[divisionData.legion]++;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                CDEnum.BTL.Logx("ミス判定(" + defCode.category + ")：" + string.Join("/", btlDefData.execId.ConvertAll<string>((Converter<string, string>) (a => a)).ToArray()) + " &&  mainHp=" + mainHp.ToString());
                                                                if (!btlDefData.execId.IsNull() && btlDefData.execId.Count > 0 || defCode.category == "攻撃" && mainHp == 0)
                                                                {
                                                                    CDEnum.BTL.Logx("ミス");
                                                                    defCode.panels.Add("ミス");
                                                                    defCode.panelNumber = panelCounts[divisionData.legion]++;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The running total per position depends on the view
                                                    // mode: HP for revival and heal, MP for MP recovery,
                                                    // and HP plus sub and follow-up damage otherwise.
                                                    // Example: hits of 100 and 120 on one position give
                                                    // totals 100 then 220.
                                                    if (viewMode == 2)
                                                        damageTotals[position] += mainHp;
                                                    else if (viewMode == 3)
                                                        damageTotals[position] += mainMp;
                                                    else
                                                    {
                                                        damageTotals[position] += mainHp + subDamages.Sum() + addDamage;
                                                        CDEnum.BTL.Logx(string.Format("累計ダメ算出[HP:{0}](+Sub[{1}] & +Add[{2}])\u3000[{3}]：{4}", (object) mainHp, (object) subDamages.Sum(), (object) addDamage, (object) position, (object) damageTotals[position]));
                                                    }
                                                }
                                                // combo numbers the hits landing on this position
                                                // within the effect, starting at 1.
                                                comboCounts[position]++;
                                                defCode.combo = comboCounts[position];
                                                if (attributes.Count > 0)
                                                {
                                                    defCode.attribute = attributes;
                                                    defCode.sub = subDamages.ConvertAll<string>((Converter<int, string>) (a => a.ToString()));
                                                }
                                                // main is [running total, this hit] and is shown
                                                // only when both are non-zero. A negative mainHp is
                                                // shown instead as a positive heal amount, so -300
                                                // becomes heal 300.
                                                if (viewMode > -1 && damageTotals[position] != 0 && mainHp != 0)
                                                {
                                                    if (viewMode == 3)
                                                    {
                                                        defCode.main.Add(damageTotals[position].ToString());
                                                        defCode.main.Add(mainMp.ToString());
                                                    }
                                                    else if (mainHp < 0)
                                                        defCode.heal = (-mainHp).ToString();
                                                    else
                                                    {
                                                        defCode.main.Add(damageTotals[position].ToString());
                                                        defCode.main.Add(mainHp.ToString());
                                                    }
                                                }
                                                // MP damage switches the display to viewMode 1
                                                // whatever mode was chosen above, with the amount in
                                                // extra.
                                                if (mpDamage > 0)
                                                {
                                                    defCode.extra = mpDamage.ToString();
                                                    viewMode = 1;
                                                }
                                                defCode.viewMode = viewMode;
                                                // Tribe and size bonus flags are checked only for
                                                // hits that show a main number. tribeFlg indexes 0-6
                                                // are tribe names, 7 is an empty entry and 8-11 are
                                                // size names; a size match sets sizeStrike and
                                                // sizeText, a tribe match sets tribeStrike and fills
                                                // tribes with up to two distinct names.
                                                if (defCode.main.Count > 1)
                                                {
                                                    string[] tribeNames = new string[12]
                                                    {
                                                        "自然",
                                                        "水棲",
                                                        "不死",
                                                        "変異",
                                                        "器物",
                                                        "竜族",
                                                        "無機",
                                                        "",
                                                        "小型",
                                                        "中型",
                                                        "大型",
                                                        "巨大"
                                                    };
                                                    for (int tribeIndex = 0; tribeIndex < tribeNames.Length; ++tribeIndex)
                                                    {
                                                        CDEnum.BTL.Logx(string.Format("[EFF-ID:{0}][DEF-Unit:{1}][{2}] ({3})特攻パネル表示チェック[{4}]：{5}", (object) effectIndex, (object) targetIndex, (object) btlDefData.def.unique, (object) tribeIndex, (object) tribeNames[tribeIndex], (object) btlDefData.tribeFlg[tribeIndex]));
                                                        if (btlDefData.tribeFlg[tribeIndex])
                                                        {
                                                            CDEnum.BTL.Logx("！！種族特攻 発生[main-DM:" + defCode.main[1] + "]！！\u3000[" + btlDefData.def.unique + "]-[スキル:" + effectId + "]-[ユニット:" + targetIndex.ToString() + "]-[回数:" + hitIndex.ToString() + "]：" + btlDefData.tribeFlg[tribeIndex].ToString());
                                                            CDEnum.BTL.Logx(string.Format("[{0}]特攻パネル表示：{1}", (object) tribeIndex, (object) tribeNames[tribeIndex]));
                                                            if (tribeIndex >= 8)
                                                            {
                                                                defCode.sizeStrike = true;
                                                                sizeText = tribeNames[tribeIndex];
                                                            }
                                                            else
                                                            {
                                                                defCode.tribeStrike = true;
                                                                if (tribes[0].IsEmpty() || tribes[0] == tribeNames[tribeIndex])
                                                                    tribes[0] = tribeNames[tribeIndex];
                                                                else if (tribes[1].IsEmpty())
                                                                    tribes[1] = tribeNames[tribeIndex];
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            CDEnum.BTL.Logx(string.Format("HP計算： HP<{0}> - ﾒｲﾝDM<{1}> + ｻﾌﾞDM<{2}> + 追加<{3}>", (object) divisionData.hp.now, (object) mainHp, (object) subDamages.Sum(), (object) addDamage));
                                            List<int> damageLog = new List<int>();
                                            // totalDamage is main plus sub plus follow-up damage.
                                            // A positive total is applied after an optional B0106
                                            // reduction and then removes the target's barrier
                                            // skills; otherwise -mainHp is passed to Heal.
                                            int totalDamage = mainHp + subDamages.Sum() + addDamage;
                                            int mpChange = mainMp;
                                            CDEnum.BTL.Logx("dam = " + totalDamage.ToString() + "    予防無視実行状態 = " + btlDefData.RUNNegateSkill.ToString() + "(" + divisionData.units[0].unique + ")");
                                            if (btlDefData.RUNNegateSkill == 3)
                                            {
                                                defCode.panels.Add(DataSetDef.STR_BATTLECALCF_NEGATE[3]);
                                                defCode.panelNumber = panelCounts[divisionData.legion]++;
                                            }
                                            if (totalDamage > 0)
                                            {
                                                if (divisionData.work.flgB0106)
                                                    b0106Applied = FunctionDataSet.Instance.battleCalcF.DecB0106(data.atk.units[0].work.com.pddef, divisionData, totalDamage, !b0106Applied, out totalDamage);
                                                damageLog = divisionData.hp.Damage(totalDamage);
                                                FunctionDataSet.Instance.skillsControlF.DelBarrierSkillAll(divisionData);
                                            }
                                            else
                                                divisionData.hp.Heal(-mainHp);
                                            // A positive mainMp is subtracted from the target's
                                            // MP; zero or a negative value is passed negated to
                                            // Heal.
                                            if (mpChange > 0)
                                                divisionData.mp.now -= mainMp;
                                            else
                                                divisionData.mp.Heal(-mainMp);
                                            CDEnum.BTL.Logx("計算後:" + string.Join("/", damageLog.ConvertAll<string>((Converter<int, string>) (a => a.ToString())).ToArray()));
                                            // The C0117/C0118 switch sets HP to 0 unless this hit
                                            // removed a negate skill; value 1 shows one panel
                                            // text, any other positive value the other.
                                            if (!btlDefData.CHECKDELNegateSkill && divisionData.work.switchC0117C0118 > 0)
                                            {
                                                CDEnum.BTL.Logx("告死と即死：" + divisionData.work.switchC0117C0118.ToString());
                                                divisionData.hp.now = 0;
                                                if (divisionData.work.switchC0117C0118 == 1)
                                                    defCode.panels.Add("告死");
                                                else
                                                    defCode.panels.Add("即死");
                                                defCode.panelNumber = panelCounts[divisionData.legion]++;
                                            }
                                            // Critical and weakness flags apply only to hits that
                                            // did positive HP damage.
                                            if (btlDefData.ListCri[hitIndex] && mainHp > 0)
                                            {
                                                CDEnum.BTL.Logx("！！クリティカル 発生[main-DM:" + defCode.main[1] + "]！！\u3000[" + btlDefData.def.unique + "]-[スキル:" + effectId + "]-[ユニット:" + targetIndex.ToString() + "]-[回数:" + hitIndex.ToString() + "]：" + btlDefData.ListCri[hitIndex].ToString());
                                                defCode.critical = true;
                                                criticalText = "クリティカル！";
                                            }
                                            if (btlDefData.weaknessFlg && mainHp > 0)
                                            {
                                                CDEnum.BTL.Logx("！！弱点攻撃 発生[main-DM:" + defCode.main[1] + "]！！\u3000[" + btlDefData.def.unique + "]-[スキル:" + effectId + "]-[ユニット:" + targetIndex.ToString() + "]-[回数:" + hitIndex.ToString() + "]：" + btlDefData.weaknessFlg.ToString());
                                                defCode.weakness = true;
                                                weaknessText = "弱点";
                                            }
                                            // One combined panel is chosen and the first matching
                                            // branch wins. Example: a critical weakness hit with
                                            // no tribe or size builds sizeText + weaknessText +
                                            // criticalText, which is the weakness text followed by
                                            // the critical text.
                                            if (defCode.critical && (defCode.weakness || defCode.sizeStrike && !tribes[0].IsEmpty()))
                                            {
                                                defCode.panels.Add(sizeText + tribes[0] + tribes[1] + weaknessText + criticalText);
                                                CDEnum.BTL.Logx("[パネル表示]　体型+種族+弱点+クリティカル");
                                            }
                                            else if (defCode.weakness && defCode.sizeStrike && !tribes[0].IsEmpty())
                                            {
                                                defCode.panels.Add(sizeText + tribes[0] + tribes[1] + weaknessText + "攻撃！");
                                                CDEnum.BTL.Logx("[パネル表示]　体型種族弱点攻撃");
                                            }
                                            else if (defCode.sizeStrike && !tribes[0].IsEmpty())
                                            {
                                                defCode.panels.Add(sizeText + tribes[0] + tribes[1] + "特攻！");
                                                CDEnum.BTL.Logx("[パネル表示]　体型種族攻撃");
                                            }
                                            else if (defCode.weakness && !tribes[0].IsEmpty())
                                            {
                                                defCode.panels.Add(tribes[0] + tribes[1] + weaknessText + "攻撃！");
                                                CDEnum.BTL.Logx("[パネル表示]　種族弱点攻撃");
                                            }
                                            else if (defCode.sizeStrike)
                                            {
                                                defCode.panels.Add(sizeText + "特攻！");
                                                CDEnum.BTL.Logx("[パネル表示]　体型特攻");
                                            }
                                            else if (defCode.weakness)
                                            {
                                                defCode.panels.Add("弱点攻撃!!");
                                                CDEnum.BTL.Logx("[パネル表示]　弱点攻撃");
                                            }
                                            else if (!tribes[0].IsEmpty())
                                            {
                                                defCode.panels.Add(tribes[0] + tribes[1] + "特攻！");
                                                CDEnum.BTL.Logx("[パネル表示]　種族特攻");
                                            }
                                            else if (defCode.critical)
                                            {
                                                defCode.panels.Add(criticalText);
                                                CDEnum.BTL.Logx("[パネル表示]　クリティカル");
                                            }
                                            CDEnum.BTL.Logx("防御側-死亡チェック[" + divisionData.unique + "]：" + divisionData.DEATH.ToString());
                                            // A target at zero HP either revives through DelB1206,
                                            // gaining an auto-revive panel and its new HP as
                                            // recovery, or is finalised by DeathUnitProc with the
                                            // attacker as killer. Player targets also pick one of
                                            // two death lines, since Random.Range(0, 2) returns 0
                                            // or 1.
                                            if (divisionData.DEATH)
                                            {
                                                if (!FunctionDataSet.Instance.battleCalcF.DelB1206(divisionData.PLAYER ? this.calc.BTL_Player : this.calc.BTL_Enemy, divisionData))
                                                {
                                                    FunctionDataSet.Instance.battleCalcF.DeathUnitProc(divisionData, data.atk);
                                                    CDEnum.BTL.Logx(string.Format("[{0}]【自動蘇生】死亡確定[{1}]：HP={2}  死亡判定[{3}]", (object) effectId, (object) divisionData.unique, (object) divisionData.hp.now, (object) divisionData.DEATH));
                                                }
                                                else
                                                {
                                                    defCode.panels.Add("自動蘇生");
                                                    if (defCode.recovery.Count > 0)
                                                        defCode.recovery[0] = divisionData.hp.now.ToString();
                                                    else
                                                        defCode.recovery.Add(divisionData.hp.now.ToString());
                                                    CDEnum.BTL.Logx(string.Format("[{0}]【自動蘇生】蘇生発動[{1}]：HP={2}  死亡判定[{3}]", (object) effectId, (object) divisionData.unique, (object) divisionData.hp.now, (object) divisionData.DEATH));
                                                }
                                                if (divisionData.PLAYER)
                                                {
                                                    int deadVoice = UnityEngine.Random.Range(0, 2);
                                                    CDEnum.BTL.Logx("死亡音声： ユニット[" + divisionData.units[0].unitDatas.name + "]");
                                                    int deadScript = this.view.LDunitScriptDataSet.FindIndex((Predicate<UnitScriptDataSet>) (a => a.name == divisionData.units[0].unitDatas.name));
                                                    CDEnum.BTL.Logx(string.Format("死亡音声： ユニット[{0}] 乱数[{1}]", (object) deadScript, (object) deadVoice));
                                                    if (deadScript > -1)
                                                        defCode.voice = this.view.LDunitScriptDataSet[deadScript].dead[deadVoice];
                                                }
                                            }
                                            // Auto-heal is checked only after positive damage and
                                            // is added to any heal amount already on the code.
                                            int autoHeal = totalDamage > 0 ? FunctionDataSet.Instance.battleCalcF.CheckF07030704(divisionData.PLAYER ? this.calc.BTL_Player : this.calc.BTL_Enemy, divisionData) : 0;
                                            if (autoHeal > 0)
                                            {
                                                CDEnum.BTL.Logx(string.Format("[{0}]防御側自動回復【{1}】：{2}", (object) divisionData.legion, (object) divisionData.unique, (object) autoHeal));
                                                defCode.panels.Add("自動回復");
                                                int result;
                                                defCode.heal = ((int.TryParse(defCode.heal, out result) ? result : 0) + autoHeal).ToString();
                                            }
                                            // Self-destruct: when the target died and its own
                                            // command has a suicide value above -1, that value is
                                            // dealt to the attacker and added to the attacker's
                                            // main numbers, unless the attacker's flgSB002 is set.
                                            if (!divisionData.work.com.IsNull() && !divisionData.work.com.defDataList[0].defData.IsNull() && !data.atk.units[0].work.com.flgSB002)
                                            {
                                                int suicide = divisionData.work.com.defDataList[0].defData[0].damageSuicide[0];
                                                if (divisionData.DEATH && suicide > -1)
                                                {
                                                    if (atkCode.main.Count == 0)
                                                    {
                                                        atkCode.main.Add(suicide.ToString());
                                                        atkCode.main.Add(suicide.ToString());
                                                        atkCode.viewMode = 0;
                                                    }
                                                    else
                                                    {
                                                        atkCode.main[0] = (int.Parse(atkCode.main[0]) + suicide).ToString();
                                                        atkCode.main[1] = (int.Parse(atkCode.main[1]) + suicide).ToString();
                                                    }
                                                    atkCode.delay = (float) delayCount * 0.25f;
                                                    data.atk.hp.Damage(suicide);
                                                    defCode.panels.Add("自爆");
                                                    defCode.panelNumber = panelCounts[divisionData.legion]++;
                                                    defCode.selfExp = true;
                                                    counterDamage += suicide;
                                                    CDEnum.BTL.Logx("自爆ダメージ = " + suicide.ToString());
                                                }
                                            }
                                            CDEnum.BTL.Logx("MPダメージ:" + divisionData.mp.now.ToString() + " - " + mpDamage.ToString());
                                            // Target MP drops by this hit's MP damage and by the
                                            // effect's MP drain in recovery[1]; the drain is taken
                                            // on every hit and target, while the attacker gains it
                                            // once per effect after the loop.
                                            divisionData.mp.now -= mpDamage;
                                            CDEnum.BTL.Logx("ダメージ減計算:" + divisionData.mp.now.ToString());
                                            CDEnum.BTL.Logx("MP吸収:" + divisionData.mp.now.ToString() + " - " + data.atk.units[0].work.com.defDataList[effectIndex].recovery[1].ToString());
                                            divisionData.mp.now -= data.atk.units[0].work.com.defDataList[effectIndex].recovery[1];
                                            CDEnum.BTL.Logx("吸収減計算:" + divisionData.mp.now.ToString());
                                            CDEnum.BTL.Logx("  防御側ダメージ値：" + string.Join("/", defCode.main.ConvertAll<string>((Converter<string, string>) (a => ((object) a).ToString())).ToArray()));
                                            defCode.life = divisionData.DEATH ? "Death" : defCode.life;
                                            CDEnum.BTL.Logx(divisionData.unique + "    " + defCode.life);
                                            // Skill-name panels appear only when none of the hit's
                                            // executed ids is in hideIDList, and each id also
                                            // needs a matching effect, a positive
                                            // CheckPanelViewEffectIDDel result and no C0117/C0118
                                            // switch.
                                            if (this.CheckPanelViewEffectID(btlDefData.execId))
                                            {
                                                foreach (string id in btlDefData.execId)
                                                {
                                                    DataSet.SkillData skillData = data.asd.datas.effect.Find((Predicate<DataSet.SkillData>) (a => a.id == id));
                                                    if (!skillData.IsNull() && this.CheckPanelViewEffectIDDel(id, data.atk.units[0].work.flgDelSkill) > 0 && divisionData.work.switchC0117C0118 == 0)
                                                    {
                                                        defCode.panels.Add(skillData.name);
                                                        defCode.panelNumber = panelCounts[divisionData.legion]++;
                                                    }
                                                }
                                            }
                                            defCode.delay = (float) delayCount * 0.25f;
                                            CDEnum.BTL.Logx(string.Format("防御側ディレイ設定[{0}]：{1}", (object) effectIndex, (object) defCode.delay));
                                            if (!this.view.particle)
                                                defCode.particle = "";
                                            CDEnum.BTL.Logx(string.Format("防御側パーティクル設定[{0}]：{1}", (object) effectIndex, (object) defCode.particle));
                                            // The status tag mirrors the defender code;
                                            // absoluteHierarchy keeps the bucket number before the
                                            // emit step renumbers hierarchy.
                                            StatusCode statusCode = new StatusCode()
                                            {
                                                enable = true,
                                                side = defCode.side,
                                                num = defCode.local,
                                                hierarchy = defCode.absoluteHierarchy = defCode.hierarchy,
                                                combo = defCode.combo,
                                                barrier = divisionData.hp.barrier,
                                                hit = defCode.hit
                                            };
                                            // A player target with a non-zero HP change gets a
                                            // face pair: its image id, then 6 for a heal or 5 for
                                            // damage.
                                            if (mainHp != 0 && statusCode.side == 0)
                                            {
                                                statusCode.face.Add(int.Parse(divisionData.units[0].unitDatas.image));
                                                if (mainHp <= 0)
                                                    statusCode.face.Add(6);
                                                else
                                                    statusCode.face.Add(5);
                                            }
                                            List<int> status = FunctionDataSet.Instance.calcStatusF.GetStatus(divisionData);
                                            statusCode.status.Add(status[0]);
                                            statusCode.status.Add(status[1]);
                                            statusCode.status.Add(status[2]);
                                            statusCode.status.Add(status[3]);
                                            statusCode.status.Add(status[4]);
                                            statusCode.status.Add(status[5]);
                                            // hp, mp and lp are each [max, now], from GetStatus
                                            // indexes 6/8, 7/9 and 10/11.
                                            statusCode.hp.Add(status[6]);
                                            statusCode.hp.Add(status[8]);
                                            statusCode.mp.Add(status[7]);
                                            statusCode.mp.Add(status[9]);
                                            statusCode.lp.Add(status[10]);
                                            statusCode.lp.Add(status[11]);
                                            statusCode.pattern = "Update";
                                            statusCode.life = defCode.life;
                                            statusCode.ailment = defCode.ailment;
                                            // Status and defender codes go into the bucket
                                            // matching their hierarchy; a hierarchy outside 0-3 is
                                            // put in no bucket and never emitted.
                                            switch (statusCode.hierarchy)
                                            {
                                                case 0:
                                                    statuses0.Add(statusCode);
                                                    break;
                                                case 1:
                                                    statuses1.Add(statusCode);
                                                    break;
                                                case 2:
                                                    statuses2.Add(statusCode);
                                                    break;
                                                case 3:
                                                    statuses3.Add(statusCode);
                                                    break;
                                            }
                                            switch (defCode.hierarchy)
                                            {
                                                case 0:
                                                    defActions0.Add(defCode);
                                                    break;
                                                case 1:
                                                    defActions1.Add(defCode);
                                                    break;
                                                case 2:
                                                    defActions2.Add(defCode);
                                                    break;
                                                case 3:
                                                    defActions3.Add(defCode);
                                                    break;
                                            }
                                            CDEnum.BTL.Logx("攻撃側ターゲット設定：" + overall.ToString());
                                            // The attacker lists each recorded target; when both
                                            // sides are hit, enemy targets are offset by 5 and the
                                            // code is marked overall.
                                            if (overall == 2)
                                            {
                                                CDEnum.BTL.Logx("攻撃側ターゲット(overall)：" + defCode.side.ToString() + "." + defCode.local.ToString());
                                                atkCode.target.Add(defCode.side == 1 ? defCode.local + 5 : defCode.local);
                                                atkCode.overall = true;
                                            }
                                            else
                                            {
                                                CDEnum.BTL.Logx("攻撃側ターゲット：" + defCode.local.ToString());
                                                atkCode.target.Add(defCode.local);
                                            }
                                            ++hitCount;
                                        }
                                        else
                                        {
                                            // An inactive hit records a target on the attacker
                                            // code only if the attacker already has panels, such
                                            // as a counter panel; otherwise the hit leaves nothing
                                            // behind.
                                            if (atkCode.panels.Count <= 0)
                                                continue;
                                            CDEnum.BTL.Logx("攻撃側ターゲット設定：" + overall.ToString());
                                            if (overall == 2)
                                            {
                                                CDEnum.BTL.Logx("攻撃側ターゲット(overall)：" + defCode.side.ToString() + "." + defCode.local.ToString());
                                                atkCode.target.Add(defCode.side == 1 ? defCode.local + 5 : defCode.local);
                                                atkCode.overall = true;
                                            }
                                            else
                                            {
                                                CDEnum.BTL.Logx("攻撃側ターゲット：" + defCode.local.ToString());
                                                atkCode.target.Add(defCode.local);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        CDEnum.BTL.Logx("攻撃側吸収値[" + data.atk.units[0].work.com.asd.datas.effect[effectIndex].id + "]：" + data.atk.units[0].work.com.asd.datas.effect[effectIndex].name);
                        CDEnum.BTL.Logx("\u3000recoveryHP：" + data.atk.units[0].work.com.defDataList[effectIndex].recovery[0].ToString());
                        CDEnum.BTL.Logx("\u3000recoveryMP：" + data.atk.units[0].work.com.defDataList[effectIndex].recovery[1].ToString());
                        CDEnum.BTL.Logx("\u3000HP計算：" + data.atk.hp.now.ToString() + " + " + data.atk.units[0].work.com.defDataList[effectIndex].recovery[0].ToString());
                        // After all targets the attacker receives the effect's HP and MP drain
                        // once; any non-zero drain switches the attacker display to viewMode 10
                        // with recovery [HP, MP].
                        data.atk.hp.Heal(data.atk.units[0].work.com.defDataList[effectIndex].recovery[0]);
                        CDEnum.BTL.Logx("\u3000MP計算：" + data.atk.mp.now.ToString() + " + " + data.atk.units[0].work.com.defDataList[effectIndex].recovery[1].ToString());
                        data.atk.mp.now += data.atk.units[0].work.com.defDataList[effectIndex].recovery[1];
                        if (data.atk.units[0].work.com.defDataList[effectIndex].recovery[0] != 0 || data.atk.units[0].work.com.defDataList[effectIndex].recovery[1] != 0)
                        {
                            atkCode.viewMode = 10;
                            atkCode.recovery.Add(data.atk.units[0].work.com.defDataList[effectIndex].recovery[0].ToString());
                            atkCode.recovery.Add(data.atk.units[0].work.com.defDataList[effectIndex].recovery[1].ToString());
                        }
                        CDEnum.BTL.Logx("攻撃側-死亡チェック[" + data.atk.unique + "]：" + data.atk.DEATH.ToString());
                        // The attacker can die from counters or self-destruct; it then revives
                        // through DelB1206 or is finalised with itself as the killer.
                        if (data.atk.DEATH)
                        {
                            if (!FunctionDataSet.Instance.battleCalcF.DelB1206(data.atk.PLAYER ? this.calc.BTL_Player : this.calc.BTL_Enemy, data.atk))
                            {
                                FunctionDataSet.Instance.battleCalcF.DeathUnitProc(data.atk, data.atk);
                            }
                            else
                            {
                                atkCode.panels.Add("自動蘇生");
                                if (atkCode.recovery.Count > 0)
                                    atkCode.recovery[0] = data.atk.hp.now.ToString();
                                else
                                    atkCode.recovery.Add(data.atk.hp.now.ToString());
                                CDEnum.BTL.Logx("自動蘇生発動[" + data.atk.unique + "]：" + data.atk.DEATH.ToString());
                            }
                        }
                        // Attacker auto-heal is checked only when counter or self-destruct damage
                        // has been dealt during this call.
                        int atkAutoHeal = counterDamage > 0 ? FunctionDataSet.Instance.battleCalcF.CheckF07030704(data.atk.PLAYER ? this.calc.BTL_Player : this.calc.BTL_Enemy, data.atk) : 0;
                        if (atkAutoHeal > 0)
                        {
                            CDEnum.BTL.Logx(string.Format("[{0}]攻撃側自動回復【{1}】：{2}", (object) data.atk.legion, (object) data.atk.unique, (object) atkAutoHeal));
                            atkCode.panels.Add("自動回復");
                            int result;
                            atkCode.heal = ((int.TryParse(atkCode.heal, out result) ? result : 0) + atkAutoHeal).ToString();
                        }
                        atkCode.life = data.atk.DEATH ? "Death" : atkCode.life;
                        atkCode.delay = (float) delayCount * 0.25f;
                        CDEnum.BTL.Logx(string.Format("攻撃側ディレイ設定[{0}]：{1}", (object) effectIndex, (object) atkCode.delay));
                        CDEnum.BTL.Logx("[" + atkCode.index + "]【タグ作成中[" + effectIndex.ToString() + "]】active=" + active.ToString() + "\u3000att.category=" + atkCode.category);
                        // Only the first effect, or an attack effect, that was active gets a
                        // particle count, the active flag and a status tag; any other effect loses
                        // its particle.
                        if ((effectIndex == 0 || atkCode.category == "攻撃") & active)
                        {
                            // maxParticle is the attacker's target count when a particle is set,
                            // so 3 targets give 3, and 0 when there is no particle.
                            atkCode.maxParticle = atkCode.particle.IsEmpty() ? 0 : atkCode.target.Count;
                            maxParticles[atkCode.hierarchy] = atkCode.maxParticle;
                            atkCode.active = true;
                            StatusCode statusCode = new StatusCode()
                            {
                                enable = true,
                                hit = atkCode.hit,
                                side = atkCode.side,
                                num = atkCode.local,
                                hierarchy = atkCode.absoluteHierarchy = atkCode.hierarchy,
                                barrier = data.atk.hp.barrier
                            };
                            if (statusCode.side == 0 && flgA0101)
                            {
                                statusCode.face.Add(int.Parse(data.atk.units[0].unitDatas.image));
                                statusCode.face.Add(5);
                            }
                            List<int> status = FunctionDataSet.Instance.calcStatusF.GetStatus(data.atk);
                            statusCode.status.Add(status[0]);
                            statusCode.status.Add(status[1]);
                            statusCode.status.Add(status[2]);
                            statusCode.status.Add(status[3]);
                            statusCode.status.Add(status[4]);
                            statusCode.status.Add(status[5]);
                            statusCode.hp.Add(status[6]);
                            statusCode.hp.Add(status[8]);
                            statusCode.mp.Add(status[7]);
                            statusCode.mp.Add(status[9]);
                            statusCode.lp.Add(status[10]);
                            statusCode.lp.Add(status[11]);
                            statusCode.pattern = "Update";
                            statusCode.life = atkCode.life;
                            statusCode.ailment = atkCode.ailment;
                            switch (statusCode.hierarchy)
                            {
                                case 0:
                                    statuses0.Add(statusCode);
                                    break;
                                case 1:
                                    statuses1.Add(statusCode);
                                    break;
                                case 2:
                                    statuses2.Add(statusCode);
                                    break;
                                case 3:
                                    statuses3.Add(statusCode);
                                    break;
                            }
                        }
                        else
                            atkCode.particle = "";
                        // Records this attacker code's particle count for its bucket; a later
                        // effect in the same bucket replaces the value.
                        maxParticles[atkCode.hierarchy] = atkCode.maxParticle;
                        switch (atkCode.hierarchy)
                        {
                            case 0:
                                atkActions0.Add(atkCode);
                                break;
                            case 1:
                                atkActions1.Add(atkCode);
                                break;
                            case 2:
                                atkActions2.Add(atkCode);
                                break;
                            case 3:
                                atkActions3.Add(atkCode);
                                break;
                        }
                        ++delayCount;
                    }
                }
                // The gauge scales computed with the command are appended after any seed value:
                // per the log legend, the first entry is the value before the addition, then the
                // values after it, ending with the final percentage.
                atkSpecial.sp.AddRange((IEnumerable<float>) data.atk.units[0].work.com.atkGaugeScale);
                defSpecial.sp.AddRange((IEnumerable<float>) data.atk.units[0].work.com.defGaugeScale);
                CDEnum.BTL.Logx("[0]攻撃者側、[1]防御者側");
                CDEnum.BTL.Logx("data.atk.work.com.addGauge  " + string.Join(", ", data.atk.units[0].work.com.addGauge.Select<int, string>((Func<int, int, string>) ((value, index) => string.Format("[{0}]{1}", (object) index, (object) value))).ToArray<string>()));
                CDEnum.BTL.Logx("[0]加算前現在の％、[1]～加算後％、[n]終了時％");
                CDEnum.BTL.Logx("data.atk.work.com.atkGaugeScale  " + string.Join(", ", data.atk.units[0].work.com.atkGaugeScale.Select<float, string>((Func<float, int, string>) ((value, index) => string.Format("[{0}]{1}", (object) index, (object) value))).ToArray<string>()));
                CDEnum.BTL.Logx("data.atk.work.com.defGaugeScale  " + string.Join(", ", data.atk.units[0].work.com.defGaugeScale.Select<float, string>((Func<float, int, string>) ((value, index) => string.Format("[{0}]{1}", (object) index, (object) value))).ToArray<string>()));
                // Each non-empty bucket takes the next level from 0, so with only buckets 1 and 3
                // filled they become levels 0 and 1. Within a level attacker codes come first,
                // then defender codes, then statuses.
                List<bool> hierarchyUsed = DataSetDef.SetInitialize<bool>(4, false);
                int level = -1;
                CDEnum.BTL.Logx(string.Format("ヒエラルキ０の処理 [攻：{0}/防：{1}/ｽﾃ：{2}]", (object) atkActions0.Count, (object) defActions0.Count, (object) statuses0.Count));
                if (atkActions0.Count > 0 || defActions0.Count > 0 || statuses0.Count > 0)
                {
                    ++level;
                    for (int index = 0; index < atkActions0.Count; ++index)
                    {
                        atkActions0[index].hierarchy = level;
                        // Only codes placed on the first emitted level have off cleared; later
                        // levels keep their off flags.
                        if (level == 0)
                            atkActions0[index].off = false;
                        tagList.Add(atkActions0[index].Encode());
                    }
                    for (int index = 0; index < defActions0.Count; ++index)
                    {
                        defActions0[index].hierarchy = level;
                        if (level == 0)
                            defActions0[index].off = false;
                        // Defender and status codes take the particle count recorded for their
                        // original bucket, not for the renumbered level.
                        defActions0[index].maxParticle = maxParticles[0];
                        tagList.Add(defActions0[index].Encode());
                    }
                    for (int index = 0; index < statuses0.Count; ++index)
                    {
                        statuses0[index].hierarchy = level;
                        statuses0[index].maxParticle = maxParticles[0];
                        tagList.Add(statuses0[index].Encode());
                    }
                    hierarchyUsed[0] = true;
                }
                CDEnum.BTL.Logx(string.Format("ヒエラルキ１の処理 [攻：{0}/防：{1}/ｽﾃ：{2}]", (object) atkActions1.Count, (object) defActions1.Count, (object) statuses1.Count));
                if (atkActions1.Count > 0 || defActions1.Count > 0 || statuses1.Count > 0)
                {
                    ++level;
                    for (int index = 0; index < atkActions1.Count; ++index)
                    {
                        atkActions1[index].hierarchy = level;
                        if (level == 0)
                            atkActions1[index].off = false;
                        tagList.Add(atkActions1[index].Encode());
                    }
                    for (int index = 0; index < defActions1.Count; ++index)
                    {
                        defActions1[index].hierarchy = level;
                        if (level == 0)
                            defActions1[index].off = false;
                        defActions1[index].maxParticle = maxParticles[1];
                        tagList.Add(defActions1[index].Encode());
                    }
                    for (int index = 0; index < statuses1.Count; ++index)
                    {
                        statuses1[index].hierarchy = level;
                        statuses1[index].maxParticle = maxParticles[1];
                        tagList.Add(statuses1[index].Encode());
                    }
                    hierarchyUsed[1] = true;
                }
                CDEnum.BTL.Logx(string.Format("ヒエラルキ２の処理 {0}/{1}/{2}", (object) atkActions2.Count, (object) defActions2.Count, (object) statuses2.Count));
                if (atkActions2.Count > 0 || defActions2.Count > 0 || statuses2.Count > 0)
                {
                    ++level;
                    for (int index = 0; index < atkActions2.Count; ++index)
                    {
                        atkActions2[index].hierarchy = level;
                        if (level == 0)
                            atkActions2[index].off = false;
                        tagList.Add(atkActions2[index].Encode());
                    }
                    for (int index = 0; index < defActions2.Count; ++index)
                    {
                        defActions2[index].hierarchy = level;
                        if (level == 0)
                            defActions2[index].off = false;
                        defActions2[index].maxParticle = maxParticles[2];
                        tagList.Add(defActions2[index].Encode());
                    }
                    for (int index = 0; index < statuses2.Count; ++index)
                    {
                        statuses2[index].hierarchy = level;
                        statuses2[index].maxParticle = maxParticles[2];
                        tagList.Add(statuses2[index].Encode());
                    }
                }
                CDEnum.BTL.Logx(string.Format("ヒエラルキ３の処理 {0}/{1}/{2}", (object) atkActions3.Count, (object) defActions3.Count, (object) statuses3.Count));
                if (atkActions3.Count > 0 || defActions3.Count > 0 || statuses3.Count > 0)
                {
                    ++level;
                    for (int index = 0; index < atkActions3.Count; ++index)
                    {
                        atkActions3[index].hierarchy = level;
                        if (level == 0)
                            atkActions3[index].off = false;
                        tagList.Add(atkActions3[index].Encode());
                    }
                    for (int index = 0; index < defActions3.Count; ++index)
                    {
                        defActions3[index].hierarchy = level;
                        if (level == 0)
                            defActions3[index].off = false;
                        defActions3[index].maxParticle = maxParticles[3];
                        tagList.Add(defActions3[index].Encode());
                    }
                    for (int index = 0; index < statuses3.Count; ++index)
                    {
                        statuses3[index].hierarchy = level;
                        statuses3[index].maxParticle = maxParticles[3];
                        tagList.Add(statuses3[index].Encode());
                    }
                }
                // The two special-gauge tags always close the list, even when no effect was
                // processed.
                tagList.Add(atkSpecial.Encode());
                tagList.Add(defSpecial.Encode());
                return tagList;
            }
        
            /// <summary>
            /// True unless the id appears in hideIDList, found by a linear scan.
            /// </summary>
            private bool CheckPanelViewEffectID(string id)
            {
                foreach (string hideId in this.hideIDList)
                {
                    if (hideId == id)
                        return false;
                }
                return true;
            }
        
            /// <summary>
            /// Returns 2 for ids outside delIDList; for listed ids it returns 1 when flgRun is true
            /// and 0 when false. Callers show a name panel only for results above 0.
            /// </summary>
            private int CheckPanelViewEffectIDDel(string id, bool flgRun)
            {
                CDEnum.BTL.Logx("CheckPanelViewEffectIDDel()    id = " + id + "    flgRun = " + flgRun.ToString());
                bool flag = this.delIDList.Contains(id);
                CDEnum.BTL.Logx("return = " + (flag ? (flgRun ? 1 : 0) : 2).ToString());
                if (!flag)
                    return 2;
                return flgRun ? 1 : 0;
            }
        
            /// <summary>
            /// Picks the SD image for a skill cut-in: the skill's own cut-in name when set, else
            /// sd[0] for type -1, else sd[type], which may be an empty string. Example: type 2
            /// returns sd[2].
            /// </summary>
            private string GetSkillCutinFile(DataSet.DivisionData dd, DataSet.ActiveSkillData asd)
            {
                if (!asd.datas.skillCutin.IsEmpty())
                {
                    return asd.datas.skillCutin;
                }
                if (asd.datas.type == -1)
                {
                    return dd.units[0].unitDatas.sd[0];
                }
                if (dd.units[0].unitDatas.sd[asd.datas.type].IsEmpty())
                {
                    return "";
                }
                return dd.units[0].unitDatas.sd[asd.datas.type];
            }
        
            /// <summary>
            /// True only when no id in the list is hidden; an empty list gives true.
            /// </summary>
            private bool CheckPanelViewEffectID(List<string> list)
            {
                foreach (string str in list)
                {
                    if (!this.CheckPanelViewEffectID(str))
                        return false;
                }
                return true;
            }

            /// <summary>
            /// Builds tags from the ActionCode list supplied by testcode: every action tag comes
            /// first, then one Update status tag for each defender action (type 1), in the same
            /// order.
            /// </summary>
            public List<string> CreateActionTagList(int c, int s)
            {
                List<string> stringList = new List<string>();
                List<ActionCode> actionCodeList = this.testcode.CreateActionTagCode(c, s);
                List<StatusCode> statusCodeList = new List<StatusCode>();
                for (int i = 0; i < actionCodeList.Count; ++i)
                {
                    if (actionCodeList[i].type == 1)
                        statusCodeList.Add(this.UpdateTagUnits(actionCodeList[i], "Update"));
                }
                for (int i = 0; i < actionCodeList.Count; ++i)
                    stringList.Add(actionCodeList[i].Encode());
                for (int i = 0; i < statusCodeList.Count; ++i)
                    stringList.Add(statusCodeList[i].Encode());
                return stringList;
            }
        
            /// <summary>
            /// Builds a status tag copying slot, side, hierarchy, hit, particle count, life and
            /// ailments from the action code, with random HP, MP and stats. Random.Range on ints
            /// excludes the upper bound, so max HP is 49-198 and current HP 1 to max minus 1; the
            /// four stats are 9-99.
            /// </summary>
            public StatusCode UpdateTagUnits(ActionCode ac, string p)
            {
                StatusCode statusCode = new StatusCode()
                {
                    enable = true,
                    side = ac.side,
                    num = ac.local,
                    hierarchy = ac.hierarchy,
                    marker = true,
                    ailment = new List<string>()
                };
                statusCode.hp.Add(UnityEngine.Random.Range(49, 199));
                statusCode.hp.Add(UnityEngine.Random.Range(1, statusCode.hp[0]));
                statusCode.mp.Add(UnityEngine.Random.Range(49, 199));
                statusCode.mp.Add(UnityEngine.Random.Range(1, statusCode.mp[0]));
                statusCode.hit = ac.hit;
                statusCode.maxParticle = ac.maxParticle;
                for (int index = 0; index < 4; ++index)
                    statusCode.status.Add(UnityEngine.Random.Range(9, 100));
                statusCode.pattern = p;
                statusCode.life = ac.life;
                statusCode.ailment = ac.ailment;
                return statusCode;
            }
        
            /// <summary>
            /// Per-slot round-end HP and MP amounts, indexed side*5+slot over ten entries; written
            /// by CreateRoundEndActionTagCode and read by CreateRoundEndStatusTagCode, so
            /// RestDMBackup must run before both.
            /// </summary>
            private List<int> dmHP;
            private List<int> dmMP;

            /// <summary>
            /// Resets both lists to ten zeros, so the status pass cannot read amounts left from an
            /// earlier phase.
            /// </summary>
            private void RestDMBackup()
            {
                this.dmHP = DataSetDef.SetInitialize<int>(10, 0);
                this.dmMP = DataSetDef.SetInitialize<int>(10, 0);
            }
        
            /// <summary>
            /// Builds Update status tags for every occupied slot whose dmHP or dmMP entry is
            /// non-zero, reading status after the action pass has applied the damage. Each tag
            /// copies hit, particle count, hierarchy, life and ailments from the action for the
            /// same side and slot; a slot without a matching action gets no tag.
            /// </summary>
            public List<StatusCode> CreateRoundEndStatusTagCode(string mode, List<ActionCode> ac)
            {
                List<StatusCode> statusCodeList = new List<StatusCode>();
                for (int side = 0; side < 2; ++side)
                {
                    List<int> totals = DataSetDef.SetInitialize<int>(5, 0);
                    List<int> counts = DataSetDef.SetInitialize<int>(5, 0);
                    for (int local = 0; local < 5; ++local)
                    {
                        if (!this.calc.battleParty[side].division[local].IsNull())
                        {
                            CDEnum.BTL.Logx("[" + local.ToString() + "]継続処理ステータス[" + mode + "]：" + this.calc.battleParty[side].division[local].unique);
                            DataSet.DivisionData division = this.calc.battleParty[side].division[local];
                            int hpDamage = this.dmHP[side * 5 + local];
                            int mpDamage = this.dmMP[side * 5 + local];
                            CDEnum.BTL.Logx("DMHP=" + hpDamage.ToString() + " DMMP=" + mpDamage.ToString());
                            if (hpDamage != 0 || mpDamage != 0)
                            {
                                totals[local] += hpDamage;
                                counts[local]++;
                                StatusCode statusCode = new StatusCode();
                                // Find runs at once, so the lambda sees the current side and local
                                // of the loops.
                                ActionCode actionCode = ac.Find((Predicate<ActionCode>) (a => a.side == side && a.local == local));
                                if (!actionCode.IsNull())
                                {
                                    statusCode.enable = true;
                                    statusCode.hit = actionCode.hit;
                                    statusCode.maxParticle = actionCode.maxParticle;
                                    statusCode.side = actionCode.side;
                                    statusCode.num = local;
                                    statusCode.hierarchy = actionCode.hierarchy;
                                    List<int> status = FunctionDataSet.Instance.calcStatusF.GetStatus(division);
                                    statusCode.status.Add(status[0]);
                                    statusCode.status.Add(status[1]);
                                    statusCode.status.Add(status[2]);
                                    statusCode.status.Add(status[3]);
                                    statusCode.status.Add(status[4]);
                                    statusCode.status.Add(status[5]);
                                    statusCode.hp.Add(status[6]);
                                    statusCode.hp.Add(status[8]);
                                    statusCode.mp.Add(status[7]);
                                    statusCode.mp.Add(status[9]);
                                    statusCode.lp.Add(status[10]);
                                    statusCode.lp.Add(status[11]);
                                    statusCode.pattern = "Update";
                                    statusCode.life = actionCode.life;
                                    statusCode.ailment = actionCode.ailment;
                                    statusCodeList.Add(statusCode);
                                }
                            }
                        }
                    }
                }
                return statusCodeList;
            }
        
            /// <summary>
            /// Applies one round-end phase to every occupied slot of both sides and returns an
            /// action tag for each slot with a non-zero HP or MP amount. mode picks the source:
            /// Preemptive uses preDamage, Pursuit postDamage1, any other mode postDamage2 minus
            /// postRecovery2. Each amount is also stored in dmHP and dmMP for the status pass.
            /// </summary>
            public List<ActionCode> CreateRoundEndActionTagCode(string mode)
            {
                List<ActionCode> actionCodeList = new List<ActionCode>();
                for (int index1 = 0; index1 < 2; ++index1)
                {
                    List<int> totals = DataSetDef.SetInitialize<int>(5, 0);
                    List<int> counts = DataSetDef.SetInitialize<int>(5, 0);
                    int hitCount = 0;
                    for (int index2 = 0; index2 < 5; ++index2)
                    {
                        if (!this.calc.battleParty[index1].division[index2].IsNull())
                        {
                            CDEnum.BTL.Logx("[" + index2.ToString() + "]継続処理アクション[" + mode + "]：" + this.calc.battleParty[index1].division[index2].unique);
                            ActionCode actionCode = new ActionCode();
                            DataSet.DivisionData division = this.calc.battleParty[index1].division[index2];
                            int hpDamage = 0;
                            int mpDamage = 0;
                            if (mode == "Preemptive")
                            {
                                CDEnum.BTL.Logx(" ＋＋先制");
                                CDEnum.BTL.Logx(string.Format(" -> preDamage.HP:{0}", (object) division.units[0].work.preDamage[0]));
                                CDEnum.BTL.Logx(string.Format(" -> preDamage.MP:{0}", (object) division.units[0].work.preDamage[1]));
                                hpDamage = this.dmHP[index1 * 5 + index2] = division.units[0].work.preDamage[0];
                                mpDamage = this.dmMP[index1 * 5 + index2] = division.units[0].work.preDamage[1];
                                actionCode.index = string.Format("＋＋先制[{0}]：DMHP={1}/DMMP={2}", (object) index2, (object) hpDamage, (object) mpDamage);
                            }
                            else if (mode == "Pursuit")
                            {
                                CDEnum.BTL.Logx(" ＋＋追討");
                                CDEnum.BTL.Logx(string.Format(" -> postDamage1.HP:{0}", (object) division.units[0].work.postDamage1[0]));
                                CDEnum.BTL.Logx(string.Format(" -> postDamage1.MP:{0}", (object) division.units[0].work.postDamage1[1]));
                                hpDamage = this.dmHP[index1 * 5 + index2] = division.units[0].work.postDamage1[0];
                                mpDamage = this.dmMP[index1 * 5 + index2] = division.units[0].work.postDamage1[1];
                                actionCode.index = string.Format("＋＋追討[{0}]：DMHP={1}/DMMP={2}", (object) index2, (object) hpDamage, (object) mpDamage);
                            }
                            else
                            {
                                CDEnum.BTL.Logx(" ＋＋継続");
                                CDEnum.BTL.Logx(string.Format(" -> postDamage2.HP:{0} - postRecovery2.HP:{1}", (object) division.units[0].work.postDamage2[0], (object) division.units[0].work.postRecovery2[0]));
                                CDEnum.BTL.Logx(string.Format(" -> postDamage2.MP:{0} - postRecovery2.MP:{1}", (object) division.units[0].work.postDamage2[1], (object) division.units[0].work.postRecovery2[1]));
                                // Example: postDamage2 HP 50 with postRecovery2 HP 80 gives -30,
                                // shown and applied as a 30 HP heal.
                                hpDamage = this.dmHP[index1 * 5 + index2] = division.units[0].work.postDamage2[0] - division.units[0].work.postRecovery2[0];
                                mpDamage = this.dmMP[index1 * 5 + index2] = division.units[0].work.postDamage2[1] - division.units[0].work.postRecovery2[1];
                                actionCode.index = string.Format("＋＋継続[{0}]：DMHP={1}/DMMP={2}", (object) index2, (object) hpDamage, (object) mpDamage);
                            }
                            if (hpDamage != 0 || mpDamage != 0)
                            {
                                totals[index2] += hpDamage;
                                counts[index2]++;
                                // Positive HP is applied as damage after the B0106 reduction, with
                                // barrier skills removed; negative HP heals. category joins an HP
                                // part and an MP part, so HP damage with an MP heal carries both
                                // texts.
                                if (hpDamage > 0)
                                {
                                    int damage = hpDamage;
                                    FunctionDataSet.Instance.battleCalcF.DecB0106(this.calc.battleParty[index1], division, damage, true, out damage);
                                    division.hp.Damage(damage);
                                    FunctionDataSet.Instance.skillsControlF.DelBarrierSkillAll(division);
                                    actionCode.category = "継続HPダメージ";
                                }
                                else if (hpDamage < 0)
                                {
                                    division.hp.Heal(-hpDamage);
                                    actionCode.category = "継続HPヒール";
                                }
                                if (mpDamage > 0)
                                {
                                    division.mp.now -= mpDamage;
                                    actionCode.category = actionCode.category + "継続MPダメージ";
                                }
                                else if (mpDamage < 0)
                                {
                                    division.mp.now += -mpDamage;
                                    actionCode.category = actionCode.category + "継続MPヒール";
                                }
                                // Switch value 1 forces HP to 0 before the death check, so the
                                // unit dies unless DelB1206 revives it.
                                if (division.work.switchC0117C0118 == 1)
                                    division.hp.now = 0;
                                // A dead unit either auto-revives through DelB1206 or is finalised
                                // by DeathUnitProc with no killer.
                                if (division.DEATH)
                                {
                                    if (FunctionDataSet.Instance.battleCalcF.DelB1206(this.calc.battleParty[index1], division))
                                        actionCode.panels.Add("自動蘇生");
                                    else
                                    {
                                        FunctionDataSet.Instance.battleCalcF.DeathUnitProc(division, (DataSet.DivisionData) null);
                                        actionCode.life = "Death";
                                    }
                                }
                                CDEnum.BTL.Logx("dd.units[0].work.preDamage[0]=" + division.units[0].work.preDamage[0].ToString() + " dd.units[0].work.preDamage[1]=" + division.units[0].work.preDamage[1].ToString());
                                actionCode.side = division.PLAYER ? 0 : 1;
                                actionCode.relative = division.PLAYER ? 1 : 0;
                                actionCode.hierarchy = 0;
                                actionCode.type = 1;
                                actionCode.active = true;
                                actionCode.local = index2;
                                actionCode.color = -1;
                                actionCode.damageMode = "継続";
                                // hit numbers the acting slots of each side from 0; target is
                                // always [0].
                                actionCode.hit = hitCount++;
                                actionCode.combo = 0;
                                actionCode.target.Add(0);
                                // The viewMode checks run in order and the last match wins: HP
                                // damage 0, MP damage 1, HP heal 2, MP heal 3. Example: HP damage
                                // together with MP damage ends at 1, with the MP amount in extra.
                                actionCode.viewMode = hpDamage < 0 ? 2 : 0;
                                if (actionCode.category.Contains("HPダメージ"))
                                {
                                    actionCode.main.Add(totals[index2].ToString());
                                    actionCode.main.Add(hpDamage.ToString());
                                    actionCode.viewMode = 0;
                                }
                                if (actionCode.category.Contains("MPダメージ"))
                                {
                                    actionCode.extra = mpDamage.ToString();
                                    actionCode.viewMode = 1;
                                }
                                if (actionCode.category.Contains("HPヒール"))
                                {
                                    actionCode.heal = (-hpDamage).ToString();
                                    actionCode.viewMode = 2;
                                }
                                if (actionCode.category.Contains("MPヒール"))
                                {
                                    actionCode.extra = (-mpDamage).ToString();
                                    actionCode.viewMode = 3;
                                }
                                if (division.work.switchC0117C0118 == 1)
                                {
                                    actionCode.panels.Add("告死");
                                    actionCode.life = division.DEATH ? "Death" : "";
                                }
                                // Every round-end tag uses continualFX[1]; the sound is an
                                // explosion for HP damage and a holy sound for HP or MP heals,
                                // with later assignments winning.
                                actionCode.particle = this.continualFX[1];
                                if (hpDamage > 0)
                                    actionCode.sound = "ads19_magic_explosion_01";
                                if (hpDamage < 0)
                                    actionCode.sound = "ads20_magic_holy_01";
                                if (mpDamage < 0)
                                    actionCode.sound = "ads20_magic_holy_01";
                                actionCode.maxParticle = 0;
                                actionCodeList.Add(actionCode);
                            }
                        }
                    }
                }
                return actionCodeList;
            }
        
            /// <summary>
            /// Runs the preemptive phase: reset the dm lists, apply damage and build actions, then
            /// build statuses from the updated units; actions precede statuses in the returned
            /// list.
            /// </summary>
            public List<string> CreatePreemptiveTagList()
            {
                this.RestDMBackup();
                List<ActionCode> acts = this.CreateRoundEndActionTagCode("Preemptive");
                List<StatusCode> statusCodeList = this.CreateRoundEndStatusTagCode("Preemptive", acts);
                List<string> stringList = new List<string>();
                CDEnum.BTL.Logx("ACT=" + acts.Count.ToString());
                for (int index = 0; index < acts.Count; ++index)
                    stringList.Add(acts[index].Encode());
                CDEnum.BTL.Logx("STA=" + statusCodeList.Count.ToString());
                for (int index = 0; index < statusCodeList.Count; ++index)
                    stringList.Add(statusCodeList[index].Encode());
                return stringList;
            }
        
            /// <summary>
            /// Same sequence as CreatePreemptiveTagList for the pursuit phase, which reads
            /// postDamage1.
            /// </summary>
            public List<string> CreatePursuitTagList()
            {
                this.RestDMBackup();
                List<ActionCode> acts = this.CreateRoundEndActionTagCode("Pursuit");
                List<StatusCode> statusCodeList = this.CreateRoundEndStatusTagCode("Pursuit", acts);
                List<string> stringList = new List<string>();
                for (int index = 0; index < acts.Count; ++index)
                    stringList.Add(acts[index].Encode());
                for (int index = 0; index < statusCodeList.Count; ++index)
                    stringList.Add(statusCodeList[index].Encode());
                return stringList;
            }
        
            /// <summary>
            /// Same sequence for continuing effects, which use postDamage2 minus postRecovery2, so
            /// a unit can be damaged or healed.
            /// </summary>
            public List<string> CreateContinuedTagList()
            {
                CDEnum.BTL.Logx("Tag生成：継続効果タグ作成[ActionCode]");
                this.RestDMBackup();
                List<ActionCode> acts = this.CreateRoundEndActionTagCode("Continued");
                List<StatusCode> statusCodeList = this.CreateRoundEndStatusTagCode("Continued", acts);
                List<string> stringList = new List<string>();
                for (int index = 0; index < acts.Count; ++index)
                    stringList.Add(acts[index].Encode());
                for (int index = 0; index < statusCodeList.Count; ++index)
                    stringList.Add(statusCodeList[index].Encode());
                return stringList;
            }
        
            /// <summary>
            /// Returns one encoded script line; an empty name, image or voice becomes
            /// DataSetDef.NULL, and end marks the last line of the event.
            /// </summary>
            public List<string> TagScriptEvent(
              int side,
              string name,
              string image,
              string voice,
              string line,
              bool end = false)
            {
                return new List<string>()
                {
                    new ScriptCode()
                    {
                        side = side,
                        name = name == "" ? DataSetDef.NULL : name,
                        image = image == "" ? DataSetDef.NULL : image,
                        voice = voice == "" ? DataSetDef.NULL : voice,
                        lines = line,
                        end = end
                    }.Encode()
                };
            }
        
            /// <summary>
            /// Fills the shared tags list with the pre-battle dialogue (type 0) for event n and
            /// returns it. Nothing is added when scriptEvent is 2, or when it is 1 and the first
            /// entry's script id is already marked seen; this method does not mark anything seen.
            /// </summary>
            public List<string> PreScriptEvent(int n)
            {
                CDEnum.BTL.Logx("戦闘前会話(表示設定：" + this.view.scriptEvent.ToString() + ")");
                List<DataSet.ScriptEventDataSet> scriptEventDataSetList = new List<DataSet.ScriptEventDataSet>();
                this.tags.Clear();
                scriptEventDataSetList.AddRange((IEnumerable<DataSet.ScriptEventDataSet>) DataSet.LDScriptEventDataSet.Instance.FindAll((Predicate<DataSet.ScriptEventDataSet>) (a => a.id == n && a.type == 0)));
                if (this.view.scriptEvent == 2 || this.view.scriptEvent == 1 && scriptEventDataSetList.Count > 0 && this.gamedata.scripts[scriptEventDataSetList[0].id])
                    return this.tags;
                CDEnum.BTL.Logx("SED.Count=" + scriptEventDataSetList.Count.ToString());
                for (int index = 0; index < scriptEventDataSetList.Count; ++index)
                {
                    // Each line is followed by a pause tag and a script-end tag; only the last
                    // line carries end=true.
                    this.tags.AddRange((IEnumerable<string>) this.TagScriptEvent(scriptEventDataSetList[index].side, scriptEventDataSetList[index].name, scriptEventDataSetList[index].image, scriptEventDataSetList[index].voice, scriptEventDataSetList[index].text, index == scriptEventDataSetList.Count - 1));
                    this.tags.Add("waitunlock pause");
                    this.tags.Add("scriptEnd");
                }
                CDEnum.BTL.Logx("tags=" + this.tags.Count.ToString());
                return this.tags;
            }
        
            /// <summary>
            /// Returns the post-battle dialogue for event n in a new list: type 1 after a win
            /// (result true), type 2 otherwise. The same skip rules as PreScriptEvent apply, and an
            /// event with no lines returns an empty list.
            /// </summary>
            public List<string> PostScriptEvent(int n, bool result)
            {
                CDEnum.BTL.Logx("戦闘後会話(表示設定：" + this.view.scriptEvent.ToString() + ")");
                List<DataSet.ScriptEventDataSet> scriptEventDataSetList = new List<DataSet.ScriptEventDataSet>();
                List<string> stringList = new List<string>();
                scriptEventDataSetList.AddRange((IEnumerable<DataSet.ScriptEventDataSet>) DataSet.LDScriptEventDataSet.Instance.FindAll((Predicate<DataSet.ScriptEventDataSet>) (a => a.id == n && a.type == (result ? 1 : 2))));
                CDEnum.BTL.Logx("SED.Count=" + scriptEventDataSetList.Count.ToString() + " view.scriptEvent=" + this.view.scriptEvent.ToString());
                if (scriptEventDataSetList.Count == 0 || this.view.scriptEvent == 2 || this.view.scriptEvent == 1 && this.gamedata.scripts[scriptEventDataSetList[0].id])
                    return stringList;
                for (int index = 0; index < scriptEventDataSetList.Count; ++index)
                {
                    stringList.AddRange((IEnumerable<string>) this.TagScriptEvent(scriptEventDataSetList[index].side, scriptEventDataSetList[index].name, scriptEventDataSetList[index].image, scriptEventDataSetList[index].voice, scriptEventDataSetList[index].text, index == scriptEventDataSetList.Count - 1));
                    stringList.Add("waitunlock pause");
                    stringList.Add("scriptEnd");
                }
                // Only a win marks the event seen, so with scriptEvent 1 a loss dialogue can play
                // again after a later loss.
                if (result)
                    this.gamedata.scripts[scriptEventDataSetList[0].id] = true;
                return stringList;
            }
        
            /// <summary>
            /// Returns one tag encoded from a default StatusCode.
            /// </summary>
            public List<string> TagUpdate(
              int battledivisionNumber,
              DataSet.UnitData unit,
              bool cutin)
            {
                List<string> stringList = new List<string>();
                stringList.Add(new StatusCode().Encode());
                return stringList;
            }
        
            /// <summary>
            /// Decides the result only while it is still 0: a dead enemy party gives -1 and a dead
            /// player party gives 1; when both are dead the player check runs second, so 1 is
            /// stored. The value goes to both the save data and ctrl and is returned.
            /// </summary>
            public int VersusResult()
            {
                if (this.gamedata.battleData.result == 0)
                {
                    if (this.calc.BTL_Enemy.DEATH)
                        this.gamedata.battleData.result = this.ctrl.battleResult = -1;
                    if (this.calc.BTL_Player.DEATH)
                        this.gamedata.battleData.result = this.ctrl.battleResult = 1;
                }
                CDEnum.BTL.Logx("勝敗判定：" + this.gamedata.battleData.result.ToString());
                return this.gamedata.battleData.result;
            }
        
            /// <summary>
            /// Builds a ResultCode from random values for the current player units: image,
            /// experience, proficiency pair, level-up progress, gold, ether and item drops.
            /// </summary>
            public List<string> TestCreateResultTag()
            {
                CDEnum.BTL.Logx("戦闘結果テストタグ作成開始");
                ResultCode resultCode = new ResultCode();
                List<string> stringList = new List<string>();
                List<string> images = new List<string>();
                for (int index = 0; index < this.calc.BTL_Player.division.Count; ++index)
                {
                    if (!this.calc.BTL_Player.division[index].IsNull())
                        images.Add(this.calc.BTL_Player.division[index].units[0].unitDatas.image);
                }
                resultCode.image = "resultch_" + images[UnityEngine.Random.Range(0, images.Count)];
                resultCode.voice = "";
                List<ResultCode.ResultUnitDatas> collection = new List<ResultCode.ResultUnitDatas>();
                for (int index = 0; index < images.Count; ++index)
                {
                    ResultCode.ResultUnitDatas resultUnitDatas = new ResultCode.ResultUnitDatas();
                    int Exp = UnityEngine.Random.Range(0, 999) + UnityEngine.Random.Range(0, 999);
                    List<int> intList = new List<int>()
                    {
                        UnityEngine.Random.Range(0, 100),
                        UnityEngine.Random.Range(0, 100)
                    };
                    List<float> per = new List<float>();
                    float firstPer = UnityEngine.Random.Range(0.0f, 0.99f);
                    per.Add(firstPer);
                    // per starts with a random progress fraction, then one 1.0 per level gained
                    // except the last step, which is random. Example: levelUps 3 gives [f, 1, 1,
                    // r]; levelUps 1 gives [f, r] with r at least f, so there is no 1.0 entry and
                    // the level-up flag is false.
                    int levelUps = UnityEngine.Random.Range(1, 5);
                    for (int step = 0; step < levelUps; ++step)
                    {
                        if (step < levelUps - 1)
                            per.Add(1f);
                        else
                            per.Add(UnityEngine.Random.Range(levelUps == 1 ? firstPer : 0.001f, 0.999f));
                    }
                    resultUnitDatas.Set(index, images[index], 1, Exp, intList, per, per.Contains(1f));
                    collection.Add(resultUnitDatas);
                }
                resultCode.units.AddRange((IEnumerable<ResultCode.ResultUnitDatas>) collection);
                resultCode.gold = UnityEngine.Random.Range(0, 99999) + UnityEngine.Random.Range(0, 99999);
                resultCode.ether = UnityEngine.Random.Range(0, 999) + UnityEngine.Random.Range(0, 999);
                DataSet.LDItemDataSet items = DataSet.LDItemDataSet.Instance;
                DataSet.LDUnitDataSet units = DataSet.LDUnitDataSet.Instance;
                // The loop bound calls Random.Range(6, 12) on every check, so the drop count is
                // not fixed before the loop starts.
                for (int index = 0; index < UnityEngine.Random.Range(6, 12); ++index)
                {
                    // Random.Range(9, 43) reads item entries 9 to 42.
                    DataSet.ItemDataSet itemDataSet = items[UnityEngine.Random.Range(9, 43)];
                    List<string> prefixes = new List<string>()
                    {
                        "",
                        "test's",
                        "sample_of",
                        "virtual"
                    };
                    int plus = UnityEngine.Random.Range(-25, 99);
                    string plusText = plus < 0 ? "" : "+" + plus.ToString();
                    int Quantity = UnityEngine.Random.Range(1, 5);
                    int Rarelity = itemDataSet.rare + UnityEngine.Random.Range(0, 10);
                    string id = itemDataSet.id;
                    string Image = itemDataSet.image;
                    string name = itemDataSet.name;
                    string Category = "";
                    // Flags 0 items are equipment: they get a random prefix and plus value,
                    // quantity 1, and their category from the unit data entry with the same id; a
                    // negative plus draw leaves the plus text empty.
                    if (itemDataSet.flags == 0)
                    {
                        name = string.Format("{0}_{1}_{2}", (object) prefixes[UnityEngine.Random.Range(0, prefixes.Count)], (object) name, (object) plusText);
                        Quantity = 1;
                        Category = units.Find((Predicate<DataSet.UnitDataSet>) (a => a.id == id)).category;
                    }
                    else
                    {
                        switch (itemDataSet.flags)
                        {
                            case 1:
                                Category = "素材";
                                break;
                            case 2:
                                Category = "設備";
                                break;
                            case 3:
                                Category = "魔石";
                                break;
                            case 4:
                                Category = "消耗";
                                break;
                            case 5:
                                Category = "キー";
                                break;
                            default:
                                Category = "他";
                                break;
                        }
                    }
                    ResultCode.ResultTreasureDatas treasure = new ResultCode.ResultTreasureDatas(index, id, Image, name, Quantity, Rarelity, Category);
                    CDEnum.BTL.Logx("ドロップアイテム名：" + treasure.name);
                    resultCode.treasure.Add(treasure);
                }
                stringList.Add(resultCode.Encode());
                return stringList;
            }
        
            /// <summary>
            /// Builds the result screen and commits rewards: drops, experience, proficiency, guild
            /// experience and gold are computed through battleCalcF and written into the player
            /// units and save data. The order matters: add values are cleared first, proficiency is
            /// recorded before CalcBTLProficiency so the gain can be shown, and each unit's
            /// level-up count is measured before its experience is added.
            /// </summary>
            public List<string> CreateResultTag()
            {
                CDEnum.BTL.Logx("戦闘結果タグ作成");
                ResultCode resultCode = new ResultCode();
                List<string> stringList = new List<string>();
                this.calc.BTL_Player.work.ClearAddVal();
                DataSet.UnitData ud = (DataSet.UnitData) null;
                // Draws random player slots until a living unit with a valid index is found; that
                // unit provides the result image and win voice.
                do
                {
                    DataSet.DivisionData division = this.calc.BTL_Player.division[UnityEngine.Random.Range(0, 5)];
                    if (!division.IsNull() && !division.DEATH)
                    {
                        ud = division.units[0];
                        if (ud.index == -1)
                            ud = (DataSet.UnitData) null;
                    }
                }
                while (ud.IsNull());
                CDEnum.BTL.Logx("キャラ選択：" + ud.unitDatas.name);
                resultCode.image = "resultch_" + ud.unitDatas.image;
                bool flag = false;
                foreach (DataSet.DivisionData division in this.calc.BTL_Player.division)
                {
                    if (!division.IsNull() && division.DEATH)
                        flag = true;
                }
                int index = this.view.LDunitScriptDataSet.FindIndex((Predicate<UnitScriptDataSet>) (a => a.name == ud.unitDatas.name));
                // If any player unit died, the third win line is used; otherwise one of the first
                // two at random.
                resultCode.voice = flag ? this.view.LDunitScriptDataSet[index].winner[2] : this.view.LDunitScriptDataSet[index].winner[UnityEngine.Random.Range(0, 2)];
                CDEnum.BTL.Logx("ボイスファイル：" + resultCode.voice);
                CDEnum.BTL.Logx("＋＋ドロップアイテム＋＋");
                FunctionDataSet.Instance.battleCalcF.CheckDropItem(this.calc.BTL_Player, this.calc.BTL_Enemy);
                CDEnum.BTL.Logx(string.Format("\u3000[ドロップ]消耗品数：{0}", (object) this.calc.BTL_Player.work.com.drop.Count));
                for (int i = 0; i < this.calc.BTL_Player.work.com.drop.Count; i++)
                {
                    DataSet.DropItem drop = this.calc.BTL_Player.work.com.drop[i];
                    CDEnum.BTL.Logx(string.Format("\u3000->消耗品[{0}]【{1}：{2}】個数：{3}", (object) i, (object) drop.id, (object) drop.name, (object) drop.number));
                }
                CDEnum.BTL.Logx(string.Format("\u3000[ドロップ]装備品数：{0}】", (object) this.unitdata.equipDrop.Count));
                for (int i = 0; i < this.unitdata.equipDrop.Count; i++)
                {
                    DataSet.UnitData unitData = this.unitdata.equipDrop[i];
                    CDEnum.BTL.Logx(string.Format("\u3000->装備品[{0}]【{1}：{2}】[接頭：{3}\u3000接尾：{4}] [強化：{5}] [ソケ：{6}] -> [魔石：{7}]", (object) i, (object) unitData.unitDatas.id, (object) unitData.unique, (object) unitData.suffix, (object) unitData.prefix, (object) unitData.enchant, (object) unitData.socket, (object) string.Join(",", unitData.socketInfo.ConvertAll<string>((Converter<string, string>) (a => a)))));
                }
                FunctionDataSet.Instance.battleCalcF.CalcBTLExp(this.calc.BTL_Player, this.calc.BTL_Enemy);
                // Proficiency before the battle's gain, per slot; sized 20, so it holds up to 20
                // player divisions.
                List<int> oldProficiency = DataSetDef.SetInitialize<int>(20, 0);
                for (int n = 0; n < this.calc.BTL_Player.division.Count; ++n)
                {
                    if (!this.calc.BTL_Player.division[n].IsNull())
                        oldProficiency[n] = this.calc.BTL_Player.division[n].units[0].proficiency;
                }
                FunctionDataSet.Instance.battleCalcF.CalcBTLProficiency(this.calc.BTL_Player);
                resultCode.guildExp = FunctionDataSet.Instance.battleCalcF.CalcBTLGuildExp(this.calc.BTL_Player);
                FunctionDataSet.Instance.battleCalcF.CalcBTLGold(this.calc.BTL_Player, this.calc.BTL_Enemy);
                List<int> resource = this.gamedata.resource;
                // The earned gold is stored in the result and added to resource[0] of the save
                // data in one step.
                resource[0] = resource[0] + (resultCode.gold = this.calc.BTL_Player.work.addGold);
                List<ResultCode.ResultUnitDatas> resultUnits = new List<ResultCode.ResultUnitDatas>();
                for (int n = 0; n < this.calc.BTL_Player.division.Count; ++n)
                {
                    if (!this.calc.BTL_Player.division[n].IsNull())
                    {
                        ResultCode.ResultUnitDatas resultUnitDatas = new ResultCode.ResultUnitDatas();
                        CDEnum.BTL.Logx("取得経験値[" + this.calc.BTL_Player.division[n].unique + "]：" + this.calc.BTL_Player.work.addExp[n].ToString());
                        int exp = this.calc.BTL_Player.work.addExp[n];
                        CDEnum.BTL.Logx("取得習熟度[" + this.calc.BTL_Player.division[n].unique + "(" + oldProficiency[n].ToString() + ")]：" + this.calc.BTL_Player.division[n].units[0].proficiency.ToString());
                        List<int> prof = new List<int>()
                        {
                            this.calc.BTL_Player.division[n].units[0].proficiency,
                            this.calc.BTL_Player.division[n].units[0].proficiency - oldProficiency[n]
                        };
                        List<float> per = new List<float>();
                        // Progress fractions are NowExpPer() divided by 1000.
                        float val = this.calc.BTL_Player.division[n].units[0].levelData.NowExpPer() / 1000f;
                        CDEnum.BTL.Logx("現在の経験率[" + this.calc.BTL_Player.division[n].unique + "]：" + val.ToString());
                        per.Add(val);
                        int level = this.calc.BTL_Player.division[n].units[0].levelData.level;
                        int Exp = this.calc.BTL_Player.division[n].units[0].levelData.exp + exp;
                        // levelUps is measured from the level before the experience is added.
                        // Example: level 5 with a new total reaching level 7 gives 2, so per
                        // becomes [start, 1, 1, end] and the unit gains 2 skill points.
                        int levelUps = this.calc.BTL_Player.division[n].units[0].levelData.GetLevel(Exp) - level;
                        this.calc.BTL_Player.division[n].units[0].levelData.exp += exp;
                        float lastPer = this.calc.BTL_Player.division[n].units[0].levelData.NowExpPer() / 1000f;
                        CDEnum.BTL.Logx("\u3000レベルアップ情報 => (newExp:" + Exp.ToString() + ")(oldlv:" + level.ToString() + " -> newlv " + this.calc.BTL_Player.division[n].units[0].levelData.level.ToString() + ")(lvup:" + levelUps.ToString() + ")(lastpp:" + lastPer.ToString() + ")");
                        for (int step = 0; step < levelUps + 1; ++step)
                        {
                            if (step < levelUps)
                            {
                                per.Add(1f);
                                ++this.calc.BTL_Player.division[n].units[0].skillPoint;
                            }
                            else
                                per.Add(lastPer);
                        }
                        CDEnum.BTL.Logx("per=" + string.Join("/", per.ConvertAll<string>((Converter<float, string>) (a => a.ToString())).ToArray()));
                        // prof is [new proficiency, gain since the snapshot], and the level passed
                        // is the one read before this battle's experience was added.
                        resultUnitDatas.Set(n, this.calc.BTL_Player.division[n].units[0].unitDatas.image, level, exp, prof, per, per.Contains(1f));
                        resultUnits.Add(resultUnitDatas);
                    }
                }
                resultCode.units.AddRange((IEnumerable<ResultCode.ResultUnitDatas>) resultUnits);
                // Item drops are resolved through item data; flags 1-5 map to fixed category
                // labels and any other value keeps the default label.
                for (int i = 0; i < this.calc.BTL_Player.work.com.drop.Count; i++)
                {
                    DataSet.ItemData item = this.itemDC.GetItem(this.calc.BTL_Player.work.com.drop[i].id);
                    int Quantity = this.calc.BTL_Player.work.com.drop[i].number;
                    string Name = item.name;
                    int Rarelity = item.datas.rare;
                    string Image = string.Format(item.datas.image);
                    string Category = "他";
                    switch (item.datas.flags)
                    {
                        case 1:
                            Category = "素材";
                            break;
                        case 2:
                            Category = "設備";
                            break;
                        case 3:
                            Category = "魔石";
                            break;
                        case 4:
                            Category = "消耗";
                            break;
                        case 5:
                            Category = "キー";
                            break;
                    }
                    ResultCode.ResultTreasureDatas resultTreasureDatas = new ResultCode.ResultTreasureDatas(i, item.datas.id, Image, Name, Quantity, Rarelity, Category);
                    resultCode.treasure.Add(resultTreasureDatas);
                }
                // Equipment drops always have quantity 1 and are named suffix_unique_prefix from
                // the dropped unit data.
                for (int i = 0; i < this.unitdata.equipDrop.Count; i++)
                {
                    DataSet.UnitData unitData = this.unitdata.equipDrop[i];
                    DataSet.UnitDataSet unitDatas = unitData.unitDatas;
                    string Name = string.Format("{0}_{1}_{2}", (object) unitData.suffix, (object) unitData.unique, (object) unitData.prefix);
                    int Quantity = 1;
                    int rarity = unitDatas.rarity;
                    string image = unitDatas.image;
                    ResultCode.ResultTreasureDatas resultTreasureDatas = new ResultCode.ResultTreasureDatas(i, unitDatas.id, image, Name, Quantity, rarity, unitDatas.category);
                    resultCode.treasure.Add(resultTreasureDatas);
                }
                // SetIteValue runs last, after every item and equipment drop has been read into
                // the result.
                this.itemDC.SetIteValue();
                stringList.Add(resultCode.Encode());
                return stringList;
            }
        
            /// <summary>
            /// Prepares a new battle and returns the opening tags. Recast charges and initial skill
            /// calculations run first; then tags is cleared and filled with the register tag, the
            /// Create-pattern unit tags, the empty field tags and makeStart. The second Clear drops
            /// anything placed in tags during the skill setup, and both party stocks are copied
            /// into specialStock at the end.
            /// </summary>
            public List<string> InitBattleUnit()
            {
                this.tags.Clear();
                FunctionDataSet.Instance.battleCalcF.InitRecastCharge(Save.partys.player);
                this.calc.ExecCalcBattleInitSkillCalcAll();
                this.tags.Clear();
                this.SetTagRegister();
                this.SetTagUnits("Create");
                this.SetTagField();
                this.tags.Add("makeStart");
                this.calc.specialStock[0] = this.calc.battleParty[0].stock;
                this.calc.specialStock[1] = this.calc.battleParty[1].stock;
                return this.tags;
            }
        
            /// <summary>
            /// Five player and five enemy entries, each -1 until assigned.
            /// </summary>
            public class CommandList
            {
                public List<int> player = DataSetDef.SetInitialize<int>(5, -1);
                public List<int> enemy = DataSetDef.SetInitialize<int>(5, -1);
            }
        }
    }
}
