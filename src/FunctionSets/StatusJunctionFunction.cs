/*
 * Builds display-ready StatusData records for the status, unit and skill screens from the player's
 * save data, and writes screen edits back through the shared FunctionDataSet helpers. The list
 * getters walk the main party's division slots or the owned equipment units and pass each one to
 * SetStatusDataUnit, which fills a record either from a division (character, stats, derived battle
 * values, voices, skill tree, equipment, enchant text) or from a bare unit. The skill tree is
 * built in passes: GetSkillUnitlist converts skills, CheckSkillListOpenDB links parent and
 * prerequisite objects by id, and CheckSkillListOpen then sets the open and obtainable flags, so
 * the linking pass must run first. Every placement or removal of a unit goes through SetUnit or
 * RemoveUnit, which recompute the division's stats right after the change. The ijf field is
 * created on first use and then reused by the record builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataSet;

namespace FunctionSets
{
    // ステータス画面のデータセット
    public class StatusJunctionFunction : StatusJunction
    {
        /// <summary>
        /// Item helper shared across calls; it is created on first use by the list getters and by
        /// SetStatusDataUnit, whose division branch needs it to build the equipment items.
        /// </summary>
        private ItemsJunctionFunction ijf;

        #region **** インターフェイスの実装

        /// <summary>
        /// メインパーティのステータスデータの取得
        /// </summary>
        public override StatusDataList GetCharaStatusList()
        {
            StatusDataList ret = new StatusDataList();

            // The ??= form creates the helper once and keeps the same instance for later calls and
            // for SetStatusDataUnit.
            ijf = ijf ?? new ItemsJunctionFunction();

            {
                PartyData pd = _user.partys.player;
                // Every division slot up to PARTYDATA_DIVISION adds exactly one entry, null when
                // the slot is empty or holds NONINDEX, so list position always equals slot number;
                // the leader index below depends on that.
                for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION; i++)
                {
                    StatusData sd = null;
                    if (pd.division[i] != null)
                    {
                        if (pd.division[i].index != DataSetDef.NONINDEX)
                        {
                            sd = GetCharaStatus(pd.division[i]);
                            // listidx keeps the slot number on the record so screens can map it
                            // back to the party slot.
                            sd.listidx = i;
                        }
                    }
                    // Null is added on purpose for empty slots, which keeps positions aligned with
                    // the party's division list.
                    ret.Add(sd);
                }
            }
            // leader is a slot index into the party, and because of the one-entry-per-slot rule it
            // is also the index into ret; example: leader 2 flags ret[2].
            ret[_user.partys.player.leader].leader = true;

            return ret;
        }

        /// <summary>
        /// メインパーティ『前衛』のステータスデータの取得
        /// </summary>
        public override StatusDataList GetCharaStatusListFront()
        {
            // Same walk as GetCharaStatusList but limited to the first five slots; listidx is not
            // assigned here.
            StatusDataList ret = new StatusDataList();

            ijf = ijf ?? new ItemsJunctionFunction();

            {
                PartyData pd = _user.partys.player;
                // Only slots 0 to 4 are read, so ret always has five entries, null for empty ones.
                for (int i = 0; i < 5; i++)
                {
                    StatusData sd = null;
                    if (pd.division[i] != null)
                    {
                        if (pd.division[i].index != DataSetDef.NONINDEX)
                        {
                            sd = GetCharaStatus(pd.division[i]);
                        }
                    }
                    ret.Add(sd);
                }
            }

            CDebug.Logx(CDEnum.DATA, "_user.partys.player.leader= {0}", _user.partys.player.leader);
            // Indexes the five-entry list with the party's leader slot, so the leader value must
            // be between 0 and 4 for this list.
            ret[_user.partys.player.leader].leader = true;

            return ret;
        }

        /// <summary>
        /// パーティリーダーのみ参照
        /// </summary>
        public StatusData GetCharaStatusListLeader()
        {
            PartyData pd = _user.partys.player;
            // Scans slots 0 to 4 and returns the first occupied slot whose index equals the leader
            // value; a leader outside that range or pointing at an empty slot ends at the log line
            // and returns null.
            for (int i = 0; i < 5; i++)
            {
                if (pd.division[i] != null)
                {
                    if (pd.division[i].index != DataSetDef.NONINDEX)
                    {
                        if (_user.partys.player.leader == i)
                        {
                            // Builds a full record only for the leader, so callers pay for one
                            // SetStatusDataUnit call instead of five.
                            return GetCharaStatus(pd.division[i]);
                        }
                    }
                }
            }
            CDebug.Logx(CDEnum.DATA, "_user.partys.player.leader= {0}", _user.partys.player.leader);
            return null;
        }

        /// <summary>
        /// ユニットのステータスデータの取得
        /// </summary>
        public override StatusDataList GetUnitStatusList()
        {
            // Builds one record per owned equipment unit, in the order of _user.unitData.equip.
            StatusDataList ret = new StatusDataList();

            ijf = ijf ?? new ItemsJunctionFunction();

            {
                // List position here is the contract: listidx below is later used by
                // GetUnitStatusListChara to index back into this same list.
                List<UnitData> datas = _user.unitData.equip;
                for (int i = 0; i < datas.Count; i++)
                {
                    // GetUnitStatus takes the bare-unit path, so no division data is needed for
                    // these records.
                    StatusData sd = GetUnitStatus(datas[i]);
                    sd.listidx = i;
                    ret.Add(sd);
                }
            }

            return ret;
        }

        /// <summary>
        /// ユニット一体のステータスデータ
        /// </summary>
        private StatusData GetUnitStatus(UnitData ud)
        {
            // Passing a null division makes SetStatusDataUnit take its bare-unit branch, which
            // reads everything from ud.
            StatusData sd = SetStatusDataUnit(null, ud);
            // The "@0;" tag makes every unit record match GetUnitStatusListTabFilter with tab
            // number 0.
            sd.tag = "@0;";
            // divine[0] becomes the unit's job, which is the value the job filters in
            // GetUnitStatusListJobFavorite use to index their bool array.
            sd.divine.Add(sd.job);
            // 部隊に付いていないものが使える
            sd.crest.now = ud.inbox == (int)DataSetDef.ENUM_INBOX.装備中 ? 0 : 1;
            // With max fixed at 1, now is 1 for a unit whose inbox is not 装備中 and 0 for one that
            // is, e.g. a unit in 装備中 shows 0/1.
            sd.crest.max = 1;
            return sd;
        }

        /// <summary>
        /// ユニットのステータスデータの取得(キャラ画面限定用)
        /// </summary>
        public StatusDataList GetUnitStatusListChara(string id)
        {
            StatusDataList ret = new StatusDataList();

            // Looks the character up among the player's divisions; when no division matches, the
            // method returns an empty list.
            DivisionData dd = _user.divisions.FindDivision(id, DataSetDef.PLYER_DOMINION);
            if (dd != null)
            {
                // The character is the division's first unit; its job is turned into a string
                // because the permission check below uses Contains with that string.
                string job = dd.units[0].unitDatas.job.ToString();
                // Rebuilds the full unit list and keeps only records whose source unit permits the
                // job; a.listidx indexes _user.unitData.equip, which is valid only while that list
                // is unchanged between the two steps.
                ret.AddRange(GetUnitStatusList().FindAll(a => _user.unitData.equip[a.listidx].unitDatas.permission.Contains(job)));
            }

            return ret;
        }

        #endregion

        #region **** インターフェイスの実装

        /// <summary>
        /// キャラクター & 装備アイテム情報を StatusData に入れて返す
        /// </summary>
        /// <param name="d">DivisionData</param>
        public StatusData GetCharaStatus(DivisionData d)
        {
            // Party members always take the division branch of SetStatusDataUnit.
            return SetStatusDataUnit(d);
        }

        /// <summary>
        /// キャラクター & 装備アイテム情報を StatusData に入れて返す
        /// </summary>
        /// <param name="d">DivisionData</param>
        /// <param name="ud">UnitData</param>
        public StatusData SetStatusDataUnit(DivisionData d, UnitData ud = null)
        {
            // Fills one record in one of two ways: with a division, ud is replaced by the
            // division's first unit and all values come from the division; with a null division,
            // ud must be non-null and only unit-level data is read.
            StatusData ret = new StatusData();

            if (d != null) {
                List<UnitData> datas = d.units;
                // units[0] is the character; units[1] onward are equipment slots, read further
                // down.
                ud = datas[0];

                #region *** 義装状態
                ret.index = d.index;
                ret.id = ud.unitDatas.id;
                ret.name = d.unique;
                ret.image = string.Format(@"faces@chstatus_{0}", ud.unitDatas.image);
                ret.imagest = string.Format(@"faces@ci_{0}", ud.unitDatas.image);
                // Picks the suffix for the face sprite from the HP ratio; "E00" stays only at full
                // HP, e.g. 100/100 gives ratio 1, which fails every test below.
                string ep = "E00";
                // Zero HP is checked first, so "E04" is chosen without computing a ratio.
                if (d.hp.now == 0) {
                    ep = "E04";
                } else {
                    // The float cast is needed; integer division would give 0 for any partial HP
                    // and always pick "E03".
                    float per = (float)d.hp.now / d.hp.max;
                    // Thresholds run from low to high: 20/100 gives 0.2 and "E03", 30/100 gives
                    // 0.3 and "E02", 80/100 gives 0.8 and "E01".
                    if (per < 0.25) {
                        ep = "E03";
                    } else if (per < 0.50) {
                        ep = "E02";
                    } else if (per < 1f) {
                        ep = "E01";
                    }
                }
                ret.subimage = string.Format(@"faces@bf_{0}:{1}", ud.unitDatas.image, ep);
                ret.level.now = datas[0].LEVEL;
                ret.exp.now = ud.levelData.exp;
                // Experience thresholds for the current and the next level, used as the bounds of
                // the experience gauge.
                int nowexp = FunctionDataSet.Instance.calcStatusF.GetExp(ud.levelData.level);           // 必要となる経験値
                int nextexp = FunctionDataSet.Instance.calcStatusF.GetExp(ud.levelData.level + 1);       // 必要となる経験値
                // At or above the level cap, min, max and next all equal the current threshold, so
                // the gauge has no range left to fill.
                if (datas[0].LEVEL >= ExtraConstants.MAX_CHARALEVEL) {
                    ret.exp.min = nowexp;
                    ret.exp.max = nowexp;
                    ret.exp.next = nowexp;
                } else {
                    // Below the cap, the gauge runs from the current level's threshold to the next
                    // one; example: at level 5, min is GetExp(5) and max and next are GetExp(6).
                    ret.exp.min = nowexp;
                    ret.exp.max = nextexp;
                    ret.exp.next = nextexp;
                }
                ret.exp.par = (float)ud.EXPLEVE;

                ret.hp.now = d.hp.now;
                ret.hp.max = d.hp.max;
                // Each add value is the division's current stat minus the base value in
                // statusList[0]; example: max HP 150 with base 120 gives add 30.
                ret.hp.add = d.hp.max - ud.statusList[0].hp;
                ret.mp.now = d.mp.now;
                ret.mp.max = d.mp.max;
                ret.mp.add = d.mp.max - ud.statusList[0].mp;
                ret.pow.now = d.status.pow;
                ret.pow.add = d.status.pow - ud.statusList[0].pow;
                ret.def.now = d.status.def;
                ret.def.add = d.status.def - ud.statusList[0].def;
                ret.spd.now = d.status.spd;
                ret.spd.add = d.status.spd - ud.statusList[0].spd;
                ret.tec.now = d.status.tec;
                ret.tec.add = d.status.tec - ud.statusList[0].tec;
                ret.mnd.now = d.status.mnd;
                ret.mnd.add = d.status.mnd - ud.statusList[0].mnd;
                ret.she.now = d.status.she;
                ret.she.add = d.status.she - ud.statusList[0].she;
                #endregion

                #region *** アビリティ
                // Needed before the equipment loop below, which calls ijf; the check keeps a
                // single shared instance.
                ijf = ijf ?? new ItemsJunctionFunction();   // ijf 初期化
                ret.job = ud.unitDatas.job;
                ret.rank = ud.levelData.rank;
                ret.proficiency = ud.proficiency;     // 取得する

                // These logs print the division's raw attribute and resist arrays; the same logs
                // repeat after conversion so both can be compared in debug output.
                CDebug.Logx(CDEnum.DATASET,
                    "戦時ステータス用スキル値（装備＆魔石）を取得し、表示上の属性・耐性に反映させる"
                    );
                CDebug.Logx(CDEnum.DATASET, "d.attribute" +
                    string.Join(", d.attribute", d.attribute.Select((value, index) => $"[{index}]{value}")
                        .ToArray())
                    );
                CDebug.Logx(CDEnum.DATASET, "d.resist" +
                    string.Join(", d.resist", d.resist.Select((value, index) => $"[{index}]{value}")
                        .ToArray())
                    );

                // Receive the totals computed by TotalAttributeResist through out parameters.
                List<int> l_hari;
                List<int> l_hres;
                // ToList hands the helper new lists copied from the record's current arrays, and
                // the results come back only through l_hari and l_hres.
                FunctionDataSet.Instance.divisionDataF.TotalAttributeResist(
                    d,
                    ret.attribute.ToList(),
                    ret.resist.ToList(),
                    out l_hari,
                    out l_hres,
                    true
                    );

                // The arrays are replaced with fixed sizes of 7 and 12, so l_hari must hold at
                // least 7 values and l_hres at least 12, or the indexing throws
                // ArgumentOutOfRangeException.
                ret.attribute = new int[7];
                // Each total is turned into a display rank by ExtraConstants before it is stored.
                ret.attribute[0] = ExtraConstants.ExchengeAttributeRank(l_hari[0]);
                ret.attribute[1] = ExtraConstants.ExchengeAttributeRank(l_hari[1]);
                ret.attribute[2] = ExtraConstants.ExchengeAttributeRank(l_hari[2]);
                ret.attribute[3] = ExtraConstants.ExchengeAttributeRank(l_hari[3]);
                ret.attribute[4] = ExtraConstants.ExchengeAttributeRank(l_hari[4]);
                ret.attribute[5] = ExtraConstants.ExchengeAttributeRank(l_hari[5]);
                ret.attribute[6] = ExtraConstants.ExchengeAttributeRank(l_hari[6]);
                // Resist uses its own rank conversion, separate from the attribute one.
                ret.resist = new int[12];
                ret.resist[0] = ExtraConstants.ExchengeResistRank(l_hres[0]);
                ret.resist[1] = ExtraConstants.ExchengeResistRank(l_hres[1]);
                ret.resist[2] = ExtraConstants.ExchengeResistRank(l_hres[2]);
                ret.resist[3] = ExtraConstants.ExchengeResistRank(l_hres[3]);
                ret.resist[4] = ExtraConstants.ExchengeResistRank(l_hres[4]);
                ret.resist[5] = ExtraConstants.ExchengeResistRank(l_hres[5]);
                ret.resist[6] = ExtraConstants.ExchengeResistRank(l_hres[6]);
                ret.resist[7] = ExtraConstants.ExchengeResistRank(l_hres[7]);
                ret.resist[8] = ExtraConstants.ExchengeResistRank(l_hres[8]);
                ret.resist[9] = ExtraConstants.ExchengeResistRank(l_hres[9]);
                ret.resist[10] = ExtraConstants.ExchengeResistRank(l_hres[10]);
                ret.resist[11] = ExtraConstants.ExchengeResistRank(l_hres[11]);

                CDebug.Logx(CDEnum.DATASET, "d.attribute" +
                    string.Join(", d.attribute", d.attribute.Select((value, index) => $"[{index}]{value}")
                        .ToArray())
                    );
                CDebug.Logx(CDEnum.DATASET, "d.resist" +
                    string.Join(", d.resist", d.resist.Select((value, index) => $"[{index}]{value}")
                        .ToArray())
                    );

                // Derived battle values come straight from the stat calculator for this division;
                // add is set to 0 for each one, so only now carries data.
                ret.physicalAtk[0].now = FunctionDataSet.Instance.calcStatusF.BTLNomalPow(d);
                ret.physicalAtk[0].add = 0;
                ret.physicalAtk[1].now = FunctionDataSet.Instance.calcStatusF.BTLRateTec(d);
                ret.physicalAtk[1].add = 0;
                ret.magicalAtk[0].now = FunctionDataSet.Instance.calcStatusF.BTLNomalMnd(d);
                ret.magicalAtk[0].add = 0;
                ret.magicalAtk[1].now = FunctionDataSet.Instance.calcStatusF.BTLRateMnd(d);
                ret.magicalAtk[1].add = 0;
                ret.magicalAtk[2].now = FunctionDataSet.Instance.calcStatusF.BTLAbnomalDex(d);
                ret.magicalAtk[2].add = 0;

                ret.physicalDef[0].now = FunctionDataSet.Instance.calcStatusF.BTLNomalDef(d);
                ret.physicalDef[0].add = 0;
                ret.physicalDef[1].now = FunctionDataSet.Instance.calcStatusF.BTLRateSpd(d);
                ret.physicalDef[1].add = 0;
                ret.magicalDef[0].now = FunctionDataSet.Instance.calcStatusF.BTLNomalShe(d);
                ret.magicalDef[0].add = 0;
                ret.magicalDef[1].now = FunctionDataSet.Instance.calcStatusF.BTLRateShe(d);
                ret.magicalDef[1].add = 0;
                ret.magicalDef[2].now = FunctionDataSet.Instance.calcStatusF.BTLAbnomalEva(d);
                ret.magicalDef[2].add = 0;
                ret.magicalDef[3].now = FunctionDataSet.Instance.calcStatusF.BTLHealPow(d);
                ret.magicalDef[3].add = 0;

                // Critical is one tenth of the same technique rate stored in physicalAtk[1].
                ret.critical.now = FunctionDataSet.Instance.calcStatusF.BTLRateTec(d) / 10;
                ret.critical.add = 0;

                // The initiative calculation is given the whole player party as well as this
                // division; the returned list must hold at least three values, read in the order
                // min, max, now.
                List<int> l_init = FunctionDataSet.Instance.battleCalcF.CalcInitiativeProc(_user.partys.player, d);
                ret.actionSpeed.min = l_init[0];
                ret.actionSpeed.max = l_init[1];
                ret.actionSpeed.now = l_init[2];
                ret.actionSpeed.add = 0;

                #endregion

                #region *** セリフ
                ret.comment = ud.unitDatas.comment;
                // Looks up the voice script by the unit's index; when no entry is found, the
                // voices block keeps the values StatusData was constructed with.
                UnitScriptDataSet uns = LDDataSetBase<LDUnitScriptDataSet, UnitScriptDataSet>.Instance
                    .Find(a => a.index == ud.index);

                if (uns != null) {
                    ret.voices.proficiency = ud.proficiency;
                    // Every voice line is trimmed, so every listed entry of the script must be
                    // non-null or Trim throws NullReferenceException.
                    ret.voices.inDungeon[0] = uns.inDungeon[0].Trim();
                    ret.voices.inDungeon[1] = uns.inDungeon[1].Trim();
                    ret.voices.inDungeon[2] = uns.inDungeon[2].Trim();
                    ret.voices.inDungeon[3] = uns.inDungeon[3].Trim();
                    ret.voices.inDungeon[4] = uns.inDungeon[4].Trim();
                    ret.voices.inDungeon[5] = uns.inDungeon[5].Trim();
                    ret.voices.events[0] = uns.events[0].Trim();
                    ret.voices.events[1] = uns.events[1].Trim();
                    ret.voices.treasure[0] = uns.treasure[0].Trim();
                    ret.voices.treasure[1] = uns.treasure[1].Trim();
                    ret.voices.camp[0] = uns.camp[0].Trim();
                    ret.voices.camp[1] = uns.camp[1].Trim();
                    ret.voices.goal[0] = uns.goal[0].Trim();
                    ret.voices.goal[1] = uns.goal[1].Trim();
                    ret.voices.hit[0] = uns.hit[0].Trim();
                    ret.voices.hit[1] = uns.hit[1].Trim();
                    ret.voices.hit[2] = uns.hit[2].Trim();
                    // The leader voice is copied from the script's change field without trimming.
                    ret.voices.leader = uns.change;
                }
                #endregion

                #region *** スキルツリー
                // Order matters: the tree list is built first, the palette pages and used list
                // hold references to its objects, then the two checks set flags on those same
                // objects, so the changes show through the palette too.
                ret.skillunitlist = GetSkillUnitlist(ud, 0);
                ret.skillpaletlist = GetPalletPage_skillpaletlist(d, ret.skillunitlist);
                // The used list is built before the two open checks, so it reads open as set
                // during conversion, which is true for skills whose parent text contains "root;".
                ret.usedskilllist = GetUsedskillList(ret.skillunitlist);
                // Links parent and prerequisite objects and passive flags; CheckSkillListOpen
                // needs those links, so it must come after.
                CheckSkillListOpenDB(ret.skillunitlist, ud);
                CheckSkillListOpen(ret.skillunitlist, ud.LEVEL);
                #endregion

                #region みについている装備
                ret.equipunit = new List<ItemsData>();
                // Six equipment slots are read from units[1] to units[6], so the division's unit
                // list must have at least seven entries.
                for (int i = 0; i < 6; i++) {
                    ret.equipunit.Add(ijf.GetItemDataAddItemsEquip(datas[i + 1]));
                }
                // 付いているユニット
                for (int i = DataSetDef.MIN_DIVISIONDATACONTROL_SOUSHIN; i <= DataSetDef.MAX_DIVISIONDATACONTROL_SOUSHIN; i++) {
                    // Each slot in the MIN to MAX SOUSHIN range adds one entry, a bare-unit record
                    // or null, so positions match slot numbers.
                    ret.unitlist.Add(datas[i] != null ? GetUnitStatus(datas[i]) : null);
                }
                #endregion

                #region スキルポイント
                ret.skillpoint = ud.skillPoint;
                #endregion

                #region 魔石付与
                // Enchant powers keyed by effect id; each entry must hold at least two values for
                // the loop below.
                var l_enchant = FunctionDataSet.Instance.skillsControlF
                    .GetSkillFPowerNowMax(ud);
                foreach (var effect in FunctionDataSet.Instance.divisionDataF.GetMStoneEquip(d)) {
                    // Effects that are null or have no power entry are skipped, so only effects
                    // present in both sources reach the list.
                    if (effect == null || !l_enchant.ContainsKey(effect.id)) continue;
                    if (effect.id == "F0001") continue; //隠しステータス
                    var mstone = LDDataSetBase<LDMStoneDataSet, MStoneDataSet>.Instance
                    .Find(a => a.id == effect.id);
                    StatusEnchantData pd = new StatusEnchantData();
                    pd.id = effect.id;
                    pd.name = effect.name;
                    string[] effnumtext = new string[2];
                    // Stored values are in tenths; example: 125 becomes 12.5 and is shown as
                    // "12.5", while 120 becomes 12 with remainder 0 and is shown as "12".
                    for (int i = 0; i < 2; i++) {
                        // 元の値
                        float effnum = l_enchant[effect.id][i];

                        // 10で割った値
                        float effnumtext_jyus = effnum / 10;

                        // 端数がなければ整数で表示、端数が出た場合は小数点表示
                        effnumtext[i] = (effnum % 10) != 0
                            ? effnumtext_jyus.ToString("F1")
                            : effnumtext_jyus.ToString("F0");
                    }

                    // The two formatted values fill this template, e.g. 125 and 200 give "12.5% /
                    // 20%".
                    string text = "{0}% / {1}%";

                    pd.comment = string.Format(text,
                        effnumtext[0],
                        effnumtext[1]
                        );

                    // One enchant entry is added per qualifying equipped effect, in the order
                    // GetMStoneEquip returns them.
                    ret.enchantlist.Add(pd);
                }
                #endregion
            } else {
                // Bare-unit branch: values come only from ud, and sprite names use their own
                // prefixes instead of the face sprites above.
                ret.index = ud.index;
                ret.id = ud.unitDatas.id;
                ret.name = ud.unique;
                ret.image = string.Format(@"smnb_{0}", ud.unitDatas.image);
                ret.subimage = string.Format(@"smnf_{0}", ud.unitDatas.image);
                ret.level.now = ud.LEVEL;
                ret.exp.now = ud.levelData.exp;
                int nowexp = FunctionDataSet.Instance.calcStatusF.GetExp(ud.levelData.level);       // 必要となる経験値
                int nextexp = FunctionDataSet.Instance.calcStatusF.GetExp(ud.levelData.level + 1);     // 必要となる経験値
                // Here next is the experience gained within the current level and max is the width
                // of that level; example: thresholds 100 and 250 with exp 160 give next 60 and max
                // 150.
                ret.exp.next = ud.levelData.exp - nowexp;
                ret.exp.max = nextexp - nowexp;
                ret.exp.par = (float)ud.EXPLEVE;
                ret.job = ud.unitDatas.job;
                ret.rank = ud.levelData.rank;
                // crest is replaced with a new value here; GetUnitStatus sets its own crest values
                // afterwards.
                ret.crest = new StatusValueData();
                ret.attribute = new int[7];
                // Attributes are copied as stored in the unit data, without the rank conversion
                // used for divisions.
                ret.attribute[0] = ud.unitDatas.attribute[0];
                ret.attribute[1] = ud.unitDatas.attribute[1];
                ret.attribute[2] = ud.unitDatas.attribute[2];
                ret.attribute[3] = ud.unitDatas.attribute[3];
                ret.attribute[4] = ud.unitDatas.attribute[4];
                ret.attribute[5] = ud.unitDatas.attribute[5];
                ret.attribute[6] = ud.unitDatas.attribute[6];
                // Only the text before the first ';' is kept; a comment with no ';' is kept whole.
                ret.comment = ud.unitDatas.comment.Split(';')[0];

                // セット装備しているキャラの顔アイコン
                ItemsJunctionFunction cp = new ItemsJunctionFunction();
                // For every division that GetCharaSetItem returns for this unit id, a face icon
                // name built from that division's index is added.
                List<DivisionData> setdivs = cp.GetCharaSetItem(ud.unitDatas.id);
                for (int i = 0; i < setdivs.Count; i++) {
                    string face = string.Format("icon_ch_face32:icon_ch_face32_{0}", setdivs[i].index);
                    ret.setcharas.Add(face);
                }
            }

            return ret;
        }

        /// <summary>
        /// スキルツリーサンプル
        /// </summary>
        public List<StatusSkillData> test_skillunitlist()
        {
            // Builds 20 sample skills with ids "a0000" to "a0019" from the {0:0000} format; each
            // lists "a0002" to "a0004" as prerequisites.
            List<StatusSkillData> ret = new List<StatusSkillData>();
            for (int i = 0; i < 20; i++) {
                StatusSkillData ss = new StatusSkillData();
                ss.id = string.Format("a{0:0000}", i);
                ss.name = string.Format("nametest-{0:0000}", i);
                ss.icon = "";
                ss.comment = string.Format("テストテスト-{0:0000}", i);
                ss.request[0] = "a0002";
                ss.request[1] = "a0003";
                ss.request[2] = "a0004";
                ss.obtainable = false;
                ss.isactive = true;
                ss.active = false;
                ss.skillpoint = 100;
                ss.requestskillpoint = 10;
                ret.Add(ss);
            }
            return ret;
        }

        /// <summary>
        /// スキルパレットセットサンプル
        /// </summary>
        public List<StatusSkillData>[] test_skillpaletlist(List<StatusSkillData> sd)
        {
            // Three palette pages of nine slots each, all null at first.
            List<StatusSkillData>[] ret = new List<StatusSkillData>[3];
            for (int i = 0; i < 3; i++) {
                ret[i] = new List<StatusSkillData>();
                for (int j = 0; j < 9; j++) {
                    ret[i].Add(null);
                }
            }
            // Fills page 0 slots 0 to 3 and slot 8 from the first five entries, so sd must hold at
            // least five records.
            ret[0][0] = sd[0];
            ret[0][1] = sd[1];
            ret[0][2] = sd[2];
            ret[0][3] = sd[3];
            ret[0][8] = sd[4];
            return ret;
        }

        /// <summary>
        /// オブジェクト設定
        /// </summary>
        public void CheckSkillListOpenDB(List<StatusSkillData> ret, UnitData ud)
        {
            // Index of the tree by id for the link steps below; entries with a null or empty id
            // are left out, and a duplicate id makes Dictionary.Add throw ArgumentException.
            Dictionary<string, StatusSkillData> dbret = new Dictionary<string, StatusSkillData>();
            foreach (StatusSkillData item in ret) {
                if (item != null && !string.IsNullOrEmpty(item.id)) {
                    dbret.Add(item.id, item);
                }
            }

            // Passive toggle skills and their on/off flags, read as parallel lists: position k in
            // asd matches position k in psd.
            List<ActiveSkillData> asd = FunctionDataSet.Instance.unitDataF.GetPassiveToggleSkill(ud);
            List<bool> psd = FunctionDataSet.Instance.unitDataF.GetPassiveToggle(ud);

            for (int i = 0; i < ret.Count; i++) {
                if (ret[i] == null) continue;

                // opens holds either a text containing "root;", which opens the skill at once, or
                // a ';'-separated list of parent ids that are resolved into openobj.
                if (!string.IsNullOrEmpty(ret[i].opens)) {
                    if (ret[i].opens.Contains("root;")) {
                        ret[i].open = true;
                    } else {
                        // RemoveEmptyEntries drops the empty piece after a trailing ';', e.g.
                        // "a0002;a0005;" yields two ids.
                        string[] obj = ret[i].opens.Split(';', StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < obj.Length; j++) {
                            // Every parent id must be present in the tree, or the dictionary
                            // lookup throws KeyNotFoundException.
                            ret[i].openobj.Add(dbret[obj[j]]);
                        }
                    }
                }
                // Three prerequisite slots; an empty id leaves requestobj for that slot unchanged.
                for (int j = 0; j < 3; j++) {
                    string pr = ret[i].request[j];
                    if (!string.IsNullOrEmpty(pr)) {
                        // A prerequisite id must also be in the tree, or the indexer throws
                        // KeyNotFoundException.
                        StatusSkillData ss = dbret[pr];
                        if (ss != null) {
                            ret[i].requestobj[j] = ss;
                            // The level this skill requires is written onto the shared
                            // prerequisite object, so when several skills need the same
                            // prerequisite, the last one processed sets reqlevel.
                            ret[i].requestobj[j].reqlevel = ret[i].requestlv[j];
                        }
                    }
                }

                // The position in the passive toggle list doubles as activeno, which
                // SetUnitStatusListSkillEdit later passes back to SetPassiveToggle.
                int id = asd.FindIndex(a => a.datas.id == ret[i].id);
                if (id != -1) {
                    ret[i].active = psd[id];    // bool
                    ret[i].activeno = id;
                }
            }
        }

        /// <summary>
        /// 見やすさのため別処理
        /// </summary>
        public void CheckSkillListOpen(List<StatusSkillData> ret, int lvl)
        {
            for (int i = 0; i < ret.Count; i++) {
                if (ret[i] == null) continue;
                // row starts true and turns false at the first parent that is not enabled, so a
                // skill with no parents passes; example: parents enabled and disabled give false.
                bool row = true;
                for (int j = 0; j < ret[i].openobj.Count && row != false; j++) {
                    if (!ret[i].openobj[j].enable) {
                        row = false;
                    }
                }
                // open is only raised here, never cleared, so a skill already open from "root;"
                // stays open.
                if (!ret[i].open) {
                    ret[i].open = row;
                }

                ////開放可否判定
                row = true;
                // A skill is obtainable only when the character level reaches openlevel and every
                // linked prerequisite reaches its required level.
                if (lvl < ret[i].openlevel) {       // キャラレベルが規程値を下回る
                    row = false;
                } else {
                    for (int j = 0; j < 3 && row != false; j++) {
                        // Example: requestlv 3 with a prerequisite at level 2 makes the skill not
                        // obtainable; slots without a linked object are not checked.
                        if (ret[i].requestobj[j] != null &&
                            ret[i].requestobj[j].level < ret[i].requestlv[j]) {     // 開放に必要なスキルLvを下回る
                            row = false;
                        }
                    }
                }
                ret[i].obtainable = row;
            }
        }

        /// <summary>
        /// 見やすさのため別処理
        /// </summary>
        public void CheckSkillListOpenReset(List<StatusSkillData> ret)
        {
            for (int i = 0; i < ret.Count; i++) {
                // Only raises open for skills whose opens text contains "root;"; opens must be
                // non-null on every non-null entry.
                if (ret[i] != null && ret[i].opens.Contains("root;")) {
                    ret[i].open = true;
                }
            }
        }

        /// <summary>
        /// レベルでの増減を算出する
        /// </summary>
        public AbilityBase CalcAddStatus(AbilityBase basic, AbilityBase growth, int level)
        {
            // Returns only the gain from levels, growth times (level − 1); example: growth.hp 5 at
            // level 10 gives 45, and level 1 gives 0; spd and she keep their default values.
            AbilityBase ab = new AbilityBase();
            ab.hp = growth.hp * (level - 1);
            ab.mp = growth.mp * (level - 1);
            ab.pow = growth.pow * (level - 1);
            ab.def = growth.def * (level - 1);
            ab.tec = growth.tec * (level - 1);
            ab.mnd = growth.mnd * (level - 1);
            return ab;
        }

        /// <summary>
        /// スキルを取得する
        /// </summary>
        public List<StatusSkillData> SetStatusSkillData(UnitData ud)
        {
            // Returns a new empty list each call.
            List<StatusSkillData> ret = new List<StatusSkillData>();
            return ret;
        }

        /// <summary>
        /// アクティブスキルを取得する
        /// </summary>
        public List<StatusSkillData> SetStatusSkillDataActive(UnitData ud)
        {
            // Collects the display data for a unit's active skills from two index lists, first the
            // normal set and then the EX set, in that order.
            List<StatusSkillData> ret = new List<StatusSkillData>();
            // Sprite atlas prefix that is put in front of every header and icon name.
            string commonsource = @"commonresource@card_chipset:";
            List<int> songset;
            List<int> indexs = FunctionDataSet.Instance.divisionDataF.GetActiveSkillIndex(ud.DIVISION, out songset);
            for (int i = 0; i < indexs.Count; i++) {
                // Indexes at or above NONINDEX and indexes past the end of the saved skill list
                // are skipped, so each index that is read is in range.
                if (indexs[i] >= DataSetDef.NONINDEX) continue;
                if (UserDataSet.Save.activeSkill.skills.Count <= indexs[i]) continue;
                ActiveSkillData asd = UserDataSet.Save.activeSkill.skills[indexs[i]];      // 楽曲セットのスキルがここに入っている
                StatusSkillData ss = new StatusSkillData();
                ss.header = commonsource + asd.datas.header;
                ss.icon = commonsource + asd.datas.icon;
                ss.comment = SkillInformation(asd);
                ret.Add(ss);
            }

            List<int> songsetex;
            // Same steps as above, applied to the EX index list.
            List<int> indexsex = FunctionDataSet.Instance.divisionDataF.GetActiveSkillIndexEX(ud.DIVISION, out songsetex);
            for (int i = 0; i < indexsex.Count; i++) {
                if (indexsex[i] >= DataSetDef.NONINDEX) continue;
                if (UserDataSet.Save.activeSkill.skills.Count <= indexsex[i]) continue;
                ActiveSkillData asd = UserDataSet.Save.activeSkill.skills[indexsex[i]];
                StatusSkillData ss = new StatusSkillData();
                ss.header = commonsource + asd.datas.header;
                ss.icon = commonsource + asd.datas.icon;
                ss.comment = SkillInformation(asd);
                ret.Add(ss);
            }

            return ret;
        }

        public List<StatusSkillData> SetStatusSkillDataActiveItem(UnitData ud)
        {
            // Returns a new empty list each call.
            List<StatusSkillData> ret = new List<StatusSkillData>();
            return ret;
        }

        /// <summary>
        /// アクティブスキルの説明文を加工
        /// </summary>
        private string SkillInformation(ActiveSkillData data)
        {
            // Positions 0 and 1 of the returned list fill the values after the skill_mp and
            // skill_recast labels; the result reads "name [ label value / label value ]" followed
            // by a line break and the processed description.
            ItemsJunctionFunction jfd = new ItemsJunctionFunction();
            List<int> Recast = jfd.GetActiveSkillMPRecast(data);
            string storytext = string.Format("{0} [ {1} {2} / {3} {4} ]\n{5}",
                data.datas.name,    /* {0} */
                CoreSystem.
                    TextResource.
                    Get("scene_unit", "skill_mp", false),
                Recast[0],          /* {2} */
                CoreSystem.
                    TextResource.
                    Get("scene_unit", "skill_recast", false),
                Recast[1],          /* {4} */

                ExtraConstants.ConvertSkillInformation(data)
                );
            return storytext;
        }

        /// <summary>
        /// アクティブスキルの説明文を加工
        /// </summary>
        internal static string ConvertSkillInformation(ActiveSkillData data)
        {
            // Five working values per effect kind, so an effect list longer than five entries
            // would index past the end and throw ArgumentOutOfRangeException.
            List<int> p = DataSetDef.SetInitialize<int>(
                5, 0);
            List<int> a = DataSetDef.SetInitialize<int>(
                5, 0);
            List<int> addefk = DataSetDef.SetInitialize<int>(
                5, 0);

            string ret = data.datas.comment;
            for (int i = 0; i < data.datas.effect.Count; i++) {
                if (data.datas.effect[i] != null) {
                    // Power grows with skill level; example: power 100, level 3, growth[0] 20
                    // gives 160, so "{0:P}" shows 160 and "{0:P%10}" shows 16.
                    p[i] = data.datas.effect[i].power + (data.level * data.datas.effect[i].growth[0]);
                    // Accuracy uses growth[1] in the same way.
                    a[i] = data.datas.effect[i].accuracy + (data.level * data.datas.effect[i].growth[1]);
                    // Each token is exact, "{i:P}" does not match "{i:P%10}" because the closing
                    // brace differs, so the replacement order does not change the result; each
                    // value is wrapped in a color tag.
                    ret = ret
                        .Replace("{" + i + ":P}", $"<color=#FF63A1> {p[i]} </color>")
                        .Replace("{" + i + ":A}", $"<color=#A9F1FF> {a[i]} </color>")
                        .Replace("{" + i + ":P%10}", $"<color=#FF63A1> {(p[i] / 10f).ToString()} </color>")
                        .Replace("{" + i + ":A%10}", $"<color=#A9F1FF> {(a[i] / 10f).ToString()} </color>")
                        .Replace("{" + i + ":P%100}", $"<color=#FF63A1> {(p[i] / 100f).ToString()} </color>")
                        .Replace("{" + i + ":A%100}", $"<color=#A9F1FF> {(a[i] / 100f).ToString()} </color>")
                        .Replace("{" + i + ":P%1000}", $"<color=#FF63A1> {(p[i] / 1000f).ToString()} </color>")
                        .Replace("{" + i + ":A%1000}", $"<color=#A9F1FF> {(a[i] / 1000f).ToString()} </color>")
                        ;
                }
            }
            return ret;
        }

        /// <summary>
        /// アクティブスキルの説明文を加工
        /// </summary>
        private string AddConvertSkillInformation(string a, ActiveSkillData data)
        {
            // Each resource template is formatted on its own with a single argument, so each may
            // use only {0}; the MP line starts on a new line and the cast line follows after a
            // space.
            string text1 = "\n" + CoreSystem.TextResource.Get("scene_unit", "costmp", false);    /* {0} */
            string text2 = " " + CoreSystem.TextResource.Get("scene_unit", "costcast", false);   /* {1} */

            return a + string.Format(text1, data.mp) + string.Format(text2, data.RECASTBASE);
        }

        #endregion

        #region **** DLL 方式

        // HPMPを全ユニット快癒してHPゲージを再生成する
        public void FullHPMP(bool flgHP, bool flgMP)
        {
            // Restores HP and/or MP by the two flags through the party helper.
            FunctionDataSet.Instance.partyDataF.FullHPMP(flgHP, flgMP);
        }

        // パーティ内のユニットにHPMPを割合で回復してHPゲージを再生成する
        public void AddPerHPMP(double addHP, double addMP)
        {
            // Ratio-based recovery is done by the party helper; this method only forwards the two
            // values.
            FunctionDataSet.Instance.partyDataF.AddPerHPMP(addHP, addMP);
        }

        // パーティ内のユニットにHPMPを割合で減少してHPゲージを再生成する
        public void SubPerHPMP(double subHP, double subMP)
        {
            // Ratio-based reduction is done by the party helper as well.
            FunctionDataSet.Instance.partyDataF.SubPerHPMP(subHP, subMP);
        }

        // お気に入り登録、削除 (未登録)
        public void Setfavorite(string id, bool b)
        {
        }

        // ステータスリスト画面でのソート関数
        public StatusDataList GetSort(StatusDataList dat, int mod, bool bl)
        {
            IOrderedEnumerable<StatusData> ret;
            // mod 1 sorts by name, mod 2 by rank, any other value by index; bl true gives
            // ascending order.
            switch (mod) {
                case 1:
                    ret = bl ? dat.OrderBy(a => a.name) : dat.OrderByDescending(a => a.name);
                    break;
                case 2:
                    ret = bl ? dat.OrderBy(a => a.rank) : dat.OrderByDescending(a => a.rank);
                    break;
                default:
                    ret = bl ? dat.OrderBy(a => a.index) : dat.OrderByDescending(a => a.index);
                    break;
            }
            // The sorted sequence is copied into a new list, so dat itself keeps its order.
            return new StatusDataList(ret.ToList());
        }

        // ステータスリスト画面でのフィルター設定
        public StatusDataList GetUnitStatusListJobFavorite(StatusDataList dat, bool[] jo, bool b)
        {
            // Keeps records whose bookmark equals b and whose divine[0] is true in jo; jo must be
            // long enough for every job value in dat.
            StatusDataList ret = new StatusDataList();
            for (int i = 0; i < dat.Count; i++) {
                // ブックマークしているかどうか判定
                if (dat[i].bookmark == b) {
                    // 指定職か判定
                    if (jo[dat[i].divine[0]]) {     // 単純な判定に変更する
                        ret.Add(dat[i]);
                    }
                }
            }
            return ret;
        }

        // ステータスリスト画面でのフィルター設定
        public StatusDataList GetUnitStatusListJobFavorite(StatusDataList dat, bool[] jo, int b)
        {
            // b selects the bookmark rule: 0 keeps all, 2 keeps only bookmarked records, any other
            // value keeps only records that are not bookmarked; example: b 1 with bookmark false
            // passes.
            StatusDataList ret = new StatusDataList();
            for (int i = 0; i < dat.Count; i++) {
                // ブックマークしているかどうか判定
                if (b == 0 || dat[i].bookmark == (b == 2)) {
                    // 指定職か判定
                    if (jo[dat[i].divine[0]]) {     // 単純な判定に変更する
                        ret.Add(dat[i]);
                    }
                }
            }
            return ret;
        }

        // ステータスリスト画面でのタグフィルター設定
        public StatusDataList GetUnitStatusListTabFilter(StatusDataList dat, int tn)
        {
            // Tab number 0 gives "@0;", the tag GetUnitStatus writes on every unit record; each
            // record's tag must be non-null.
            string col = "@" + tn.ToString() + ";";
            StatusDataList ret = new StatusDataList();
            for (int i = 0; i < dat.Count; i++) {
                // タグが含まれているかどうか判定
                if (dat[i].tag.Contains(col)) {
                    ret.Add(dat[i]);
                }
            }
            return ret;
        }

        /// <summary>
        /// 隊列を切り替える
        /// </summary>
        public void SetCharaToUnit(string ch, string ud, int idx)
        {
            // Finds the player's division by id and the unit by id among units whose inbox is not
            // 装備中.
            DivisionData dd = _user.divisions.FindDivision(ch, DataSetDef.PLYER_DOMINION);
            UnitData u = _user.unitData.equip.Find(a => a.unitDatas.id == ud && a.inbox != (int)DataSetDef.ENUM_INBOX.装備中);
            if (dd != null && u != null)
            {
                // idx + 1 because slot 0 of a division is the character; example: idx 0 places the
                // unit in slot 1.
                SetUnit(dd, idx + 1, u);
            }
        }

        /// <summary>
        /// 隊列を切り替える
        /// </summary>
        public void RemoveCharaToUnit(string ch, int idx)
        {
            // An empty unit id means the unit in that slot is removed whatever it is; 1 is added
            // here for the same slot offset.
            RemoveCharaToUnit(ch, "", idx + 1);
        }

        /// <summary>
        /// 宿舎で隊列から外してもらう
        /// </summary>
        public void RemoveCharaToUnit(string ch, string ud, int idx)
        {
            DivisionData dd = _user.divisions.FindDivision(ch, DataSetDef.PLYER_DOMINION);
            // CheckUnits guards the slot before units[idx] is read; && stops there when it fails.
            if (dd != null && dd.CheckUnits(idx) && (ud == "" || dd.units[idx].unitDatas.id == ud))
            {
                RemoveUnit(dd, idx);
            }
        }

        /// <summary>
        /// 装備変更
        /// </summary>
        public void SetCharaToEquip(string ch, string it)
        {
            DivisionData dd = _user.divisions.FindDivision(ch, DataSetDef.PLYER_DOMINION);
            // Only units whose inbox is バッグ can be equipped through this path.
            UnitData ud = _user.unitData.equip.Find(a => a.unitDatas.id == it && a.inbox == (int)DataSetDef.ENUM_INBOX.バッグ);
            if (dd != null && ud != null)
            {
                // 装備の部位の位置に付ける
                FunctionDataSet.Instance.divisionDataF.GSESetUnit(ch, ud);
                // Stats are recomputed after the change so the division's values match the new
                // equipment.
                FunctionDataSet.Instance.calcStatusF.CalcStatusBase(dd, false, true);
            }
        }

        /// <summary>
        /// 装備を宿舎のキャラにつけてもらう
        /// </summary>
        public void RemoveCharaToEquip(string ch)
        {
            // An empty id removes every equipment slot.
            RemoveCharaToEquip(ch, "");
        }

        /// <summary>
        /// 装備を宿舎のキャラにつけてもらう
        /// </summary>
        public void RemoveCharaToEquip(string ch, string im)
        {
            // Slots 1 to DIVISIONDATASET_UNITS − 1 are visited, never slot 0; the three-argument
            // overload is called directly, so i is not shifted by one again.
            for (int i = 1; i < DataSetDef.DIVISIONDATASET_UNITS; i++)
            {
                RemoveCharaToUnit(ch, im, i);
            }
        }

        /// <summary>
        /// 画面を開いた時の処理
        /// </summary>
        public void OnChangeCharaToUnit(int n)
        {
            // Only screen number 0 reinitializes the HP/MP gauges.
            if (n == 0)
            {
                FunctionDataSet.Instance.partyDataF.InitHPMPGauge();
            }
        }

        /// <summary>
        /// 画面を開いた時の処理
        /// </summary>
        public void OnChangeCharaToEquip(int n)
        {
            // Same rule as OnChangeCharaToUnit: only screen 0 resets the gauges.
            if (n == 0)
            {
                FunctionDataSet.Instance.partyDataF.InitHPMPGauge();
            }
        }

        #region **** 0番目編成のキャラを次の編成にずらす

        /// <summary>
        /// 隊列を切り替える
        /// </summary>
        public void ZeroPartyToMoveChara()
        {
            StatusDataList d = new StatusDataList();
            ItemsJunctionFunction ij = new ItemsJunctionFunction();
            PartyData p = _user.partys.player;
            // Counts how many groups of five slots at the front of the party have no placed
            // character.
            int no = ZeroPartyToMoveCharaCheck(a =>
                p.division[a] != null && p.division[a].index != DataSetDef.NONINDEX);
            if (no > 0) {
                // 0隊にキャラが配置されていない
                for (int i = 0 * 5; i < (3 * 5); i++) {

                    FunctionDataSet.Instance.partyDataF.SetPartyData(i, i + (5 * no));
                }
            }
        }

        /// <summary>
        /// 隊列を切り替える（ベル専用）
        /// </summary>
        public void ZeroPartyToMoveChara2()
        {
            StatusDataList d = new StatusDataList();
            ItemsJunctionFunction ij = new ItemsJunctionFunction();
            PartyData p = _user.partys.player;
            // Here a slot counts only when its character also has HP above 0, so no is the number
            // of leading groups with no living character.
            int no = ZeroPartyToMoveCharaCheck(a =>
                p.division[a] != null && p.division[a].index != DataSetDef.NONINDEX && p.division[a].hp.now > 0);
            // 4 means none of the four groups has a living character; the count is then redone by
            // presence only to find the first group that holds anyone.
            if (no == 4) {
                no = ZeroPartyToMoveCharaCheck(a =>
                    p.division[a] != null && p.division[a].index != DataSetDef.NONINDEX);
                for (int i = 0 * 5; i < (3 * 5); i++) {
                    FunctionDataSet.Instance.partyDataF.SetPartyData(i, i + (5 * no));
                }
                // After the shift, every occupied slot in the first group gets 1 HP.
                for (int i = 0; i < 5; i++) {
                    if (p.division[i] != null && p.division[i].index != DataSetDef.NONINDEX) {
                        p.division[i].hp.now = 1;
                    }
                }
            } else if (no > 0) {
                // 0隊にキャラが配置されていない
                for (int i = 0 * 5; i < (3 * 5); i++) {
                    FunctionDataSet.Instance.partyDataF.SetPartyData(i, i + (5 * no));
                }
            }
        }

        /// <summary>
        /// 0番目編成にキャラクターがいない編成をチェック
        /// </summary>
        private int ZeroPartyToMoveCharaCheck(Func<int, bool> a)
        {
            // Checks four groups of five slot indices, 0 to 19, and stops at the first group where
            // the predicate holds for any slot; the result is the number of groups before it, from
            // 0 to 4.
            StatusDataList d = new StatusDataList();
            ItemsJunctionFunction ij = new ItemsJunctionFunction();
            int no = 0;
            for (int i = 0; i < 4; i++) {
                int cnt = 0;
                for (int j = 0; j < 5; j++) {
                    int index = i * 5 + j;
                    if (a.Invoke(index)) {
                        cnt++;
                    }
                }

                // Example: predicate true only in slot 7 gives group 0 count 0, group 1 count 1,
                // so no is 1.
                if (cnt != 0) break;
                no++;
            }
            return no;
        }

        #endregion
        /// <summary>
        /// ユニット画面のリーダーを交換
        /// </summary>
        public void SetChangeCharaLeader(StatusDataList d)
        {
            // The first record flagged leader decides the new leader slot.
            StatusData ss = d.Find(a => a != null && a.leader);
            if (ss != null) {
                // Matches by the id of each division's first unit, so the slot index found is
                // stored as the party's leader.
                int i = _user.partys.player.division.FindIndex(a => a != null && a.units[0].unitDatas.id == ss.id);
                _user.partys.player.leader = i;
            }
            CDebug.Logx(CDEnum.DATA, "SetChangeCharaLeader ss={0}:{1} leader={2}", ss?.index, ss?.id, _user.partys.player.leader);
        }

        /// <summary>
        /// ユニット画面の特定の部位に装備を装着
        /// </summary>
        public void SetChangeCharaEquipHPMP(StatusData ss)
        {
            // Only reinitializes the HP/MP gauges; the record is not read.
            FunctionDataSet.Instance.partyDataF.InitHPMPGauge();
        }

        public bool SetCheckCharaEquip(StatusData d, int ix, ItemsData im)
        {
            // True only when the item's category equals the slot index and its permission contains
            // the record's jobs value.
            return im.category == ix            // カテゴリの位置にあっているか判定 0:武器 1:盾 ...
                       && im.permission.Contains(d.jobs);   // 装備できるかどうかの判定
        }

        /// <summary>
        /// ユニット画面の特定の部位に装備を装着
        /// </summary>
        public void SetChangeCharaEquip(StatusData ss, int ix, ItemsData im)
        {
            // The division is found by the record's index and the unit by the item's uid.
            DivisionData d = _user.divisions.player.Find(a => a != null && a.index == ss.index);
            UnitData ud = _user.unitData.equip.Find(a => a != null && a.uid == im.uid);
            // ix + 1 skips slot 0, the character; SetUnit also recomputes stats.
            SetUnit(d, ix + 1, ud);
        }

        /// <summary>
        /// ユニット画面の特定の部位から装備を除装
        /// </summary>
        public void SetRemoveCharaEquip(StatusData ss, int ix)
        {
            DivisionData d = _user.divisions.player.Find(a => a != null && a.index == ss.index);
            RemoveUnit(d, ix + 1);
        }

        /// <summary>
        /// ユニット画面の特定の部位から装備を除装
        /// </summary>
        public void SetRemoveCharaEquipRemove(StatusData ss, ItemsData im)
        {
            DivisionData d = _user.divisions.player.Find(a => a != null && a.index == ss.index);
            if (d != null) {
                Debug.Log("im.uid= " + im.uid);
                Debug.Log("dd.units= " + d.units);
                // Finds the slot that holds this item; index >= 1 means slot 0, the character, is
                // never removed here.
                int index = d.units.FindIndex(a => a != null && a.uid == im.uid);
                if (index >= 1) {
                    // The division helper is called directly here, so stats are recomputed on the
                    // next line instead of through RemoveUnit.
                    FunctionDataSet.Instance.divisionDataF.RemoveUnit(d, index);
                    // パラメータを計算し直す
                    FunctionDataSet.Instance.calcStatusF.CalcStatusBase(d, false, true);
                }
            }
            // 装備アイテムを破棄
            FunctionDataSet.Instance.unitDataF.DelUnitDataEquip(im.uid);
        }

        /// <summary>
        /// スキルパレットを全体取得する
        /// </summary>
        public List<ActiveSkillData> GetPallet(DivisionData dd, int sw = 0)
        {
            // Forwards to the division helper.
            return FunctionDataSet.Instance.divisionDataF.GetPallet(dd, sw);
        }

        /// <summary>
        /// DLL用
        /// ActiveSkillData をStatusSkillData に変換する
        /// </summary>
        public StatusSkillData ActiveSkillData2StatusSkillData(ActiveSkillData asd)
        {
            // A null input returns null; a skill with an empty treepos returns a record with
            // default values.
            if (asd != null) {
                ActiveSkillDataSet ads = asd.datas;
                StatusSkillData sd = new StatusSkillData();
                if (!string.IsNullOrEmpty(ads.treepos)) {
                    sd.id = ads.id;
                    sd.name = ads.name;
                    sd.icon = ads.icon;
                    sd.header = ads.header;
                    sd.comment = ConvertSkillInformation(asd);
                    // used marks skills with display 1, which GetUsedskillList filters on.
                    sd.used = ads.display == 1;
                    if (asd.mp > 0) {
                        // The cost line is added only for skills that cost MP.
                        sd.comment = AddConvertSkillInformation(sd.comment, asd);
                    }
                    sd.level = asd.level;
                    sd.limit = ads.limit;
                    sd.reqlevel = ads.point;
                    // "root;" in the parent text opens the skill at once; the same text is kept in
                    // opens for CheckSkillListOpenDB.
                    sd.open = ads.treeparent.Contains("root;");
                    sd.opens = ads.treeparent;
                    sd.openlevel = ads.openValue;
                    // treetype 0 with classification 0 gives icon 0, with classification 1 gives
                    // 1, treetype 1 gives 2; other combinations keep the default.
                    if (ads.treetype == 0 && ads.classification == 0) {
                        sd.iconType = 0;
                    } else if (ads.treetype == 0 && ads.classification == 1) {
                        sd.iconType = 1;
                    } else if (ads.treetype == 1) {
                        sd.iconType = 2;
                    }
                    // premise must hold at least three entries.
                    sd.request[0] = ads.premise[0].id;
                    sd.request[1] = ads.premise[1].id;
                    sd.request[2] = ads.premise[2].id;
                    sd.requestlv[0] = ads.premise[0].lv;
                    sd.requestlv[1] = ads.premise[1].lv;
                    sd.requestlv[2] = ads.premise[2].lv;
                    sd.obtainable = false;
                    sd.isactive = ads.treetype == 1;
                    sd.active = false;
                    sd.requestskillpoint = ads.point;
                    sd.skillpoint = asd.points;
                    // treepos is split on "x" into two integers, e.g. "3x5" gives pos 3 and 5;
                    // int.Parse throws FormatException on non-numeric parts.
                    string[] spc = ads.treepos.Split("x", StringSplitOptions.None);
                    sd.pos[0] = int.Parse(spc[0]);
                    sd.pos[1] = int.Parse(spc[1]);
                }
                return sd;
            }
            return null;
        }

        /// <summary>
        /// DLL用
        /// ActiveSkillData をStatusSkillData に変換する
        /// </summary>
        public StatusSkillData SkillData2StatusSkillData(SkillData asd)
        {
            if (asd != null) {
                // Minimal record: only id and name are copied, with empty prerequisites and no
                // skill point cost.
                StatusSkillData sd = new StatusSkillData();
                sd.id = asd.id;
                sd.name = asd.name;
                sd.comment = "";
                sd.request[0] = "";
                sd.request[1] = "";
                sd.request[2] = "";
                sd.obtainable = false;
                sd.isactive = true;
                sd.active = false;
                sd.requestskillpoint = 0;
                return sd;
            }
            return null;
        }

        /// <summary>
        /// キャラ一人分のスキルツリー情報を StatusSkillData バージョンにして返す
        /// </summary>
        /// <param name="ud">対象キャラ UnitData</param>
        /// <param name="sw">未使用</param>
        public List<StatusSkillData> GetSkillUnitlist(UnitData ud, int sw = 0)
        {
            List<StatusSkillData> ret = new List<StatusSkillData>();

            // Active skills for this character; only those with both an id and a tree position
            // become tree records.
            List<ActiveSkillData> asd = FunctionDataSet.Instance.skillsControlF.GetActiveSkillDataChara(ud);
            for (int i = 0; i < asd.Count; i++) {
                if (!string.IsNullOrEmpty(asd[i].datas.id)
                    && !string.IsNullOrEmpty(asd[i].datas.treepos)) {
                    ret.Add(ActiveSkillData2StatusSkillData(asd[i]));
                }
            }

            return ret;
        }

        /// <summary>
        /// 特定番号のスキルパレットを2DLL用の形式で取得する
        /// </summary>
        public List<ActiveSkillData> GetPalletPage(DivisionData dd, int currentNo, int sw = 0)
        {
            return FunctionDataSet.Instance.divisionDataF.GetPalletPage(dd, currentNo, sw);
        }

        /// <summary>
        /// スキルパレットを取得
        /// </summary>
        /// <param name="dd">対象のユニット編成 DivisionData</param>
        public List<StatusSkillData>[] GetPalletPage_skillpaletlist(DivisionData dd, List<StatusSkillData> db)
        {
            // Three palette pages; each slot is mapped to the tree record with the same id.
            List<StatusSkillData>[] ret = new List<StatusSkillData>[3];
            for (int ix = 0; ix < 3; ix++) {
                List<ActiveSkillData> asd = GetPalletPage(dd, ix);

                ret[ix] = new List<StatusSkillData>();
                for (int i = 0; i < asd.Count; i++) {
                    // A null slot or an id not in the tree gives null, so each page keeps its slot
                    // positions.
                    StatusSkillData s = db.Find(a => asd[i] != null && a.id == asd[i].datas.id);
                    ret[ix].Add(s);
                }
            }
            return ret;
        }

        /// <summary>
        /// 発動スキルを取得
        /// </summary>
        public List<StatusSkillData> GetUsedskillList(List<StatusSkillData> db)
        {
            List<StatusSkillData> ret = new List<StatusSkillData>();
            for (int ix = 0; ix < db.Count; ix++) {
                StatusSkillData d = db[ix];
                // Keeps skills that are marked used, open and learned; every entry in db must be
                // non-null.
                if (d.used && d.open && d.level > 0) {
                    ret.Add(d);
                }
            }
            return ret;
        }

        /// <summary>
        /// スキルパレットを全体取得する
        /// </summary>
        public List<ActiveSkillData> GetPalletNomal(DivisionData dd, int sw = 0)
        {
            return FunctionDataSet.Instance.divisionDataF.GetPalletNomal(dd, sw);
        }

        /// <summary>
        /// UserDataSet.Save.activeskillから、SIDで指定してActiveSkillDataを取得する
        /// </summary>

        public ActiveSkillData GetPalletActiveSkillData(int sidx)
        {
            return FunctionDataSet.Instance.divisionDataF.GetPalletActiveSkillData(sidx);
        }

        /// <summary>
        /// spdにアクティブスキルを登録する
        /// ddの配置キャラが別キャラなら無視
        /// </summary>
        public void DelPallet(DivisionData dd, int pageno, int pageidx, int sw = 0)
        {
            FunctionDataSet.Instance.divisionDataF.DelPallet(dd, pageno, pageidx, sw);
        }

        /// <summary>
        /// spdにアクティブスキルを登録する
        /// ddの前衛キャラにスキル情報が見つかったらそこに登録、見つからなかったら後衛キャラに登録
        /// ページと位置を指定して登録する場合は、SetPallet2を使用する
        /// </summary>
        public void SetPallet(DivisionData dd, ActiveSkillData asd, int sw = 0)
        {
            FunctionDataSet.Instance.divisionDataF.SetPallet(dd, asd, sw);
        }

        /// <summary>
        /// spdにアクティブスキルを登録する
        /// ddの前衛キャラにスキル情報が見つかったらそこに登録、見つからなかったら後衛キャラに登録
        /// ページと位置を指定して登録する場合は、SetPallet2を使用する
        /// </summary>
        public void SetPallet(DivisionData dd, int sidx, int sw = 0)
        {
            FunctionDataSet.Instance.divisionDataF.SetPallet(dd, sidx, sw);
        }

        /// <summary>
        /// spdにアクティブスキルを登録する
        /// </summary>
        public void SetPallet(DivisionData dd, int pageno, int pageidx, ActiveSkillData asd, int sw = 0)
        {
            FunctionDataSet.Instance.divisionDataF.SetPallet(dd, pageno, pageidx, asd, sw);
        }

        /// <summary>
        /// spdにアクティブスキルを登録する
        /// </summary>
        public void SetPallet(DivisionData dd, int pageno, int pageidx, int sidx, int sw = 0)
        {
            FunctionDataSet.Instance.divisionDataF.SetPallet(dd, pageno, pageidx, sidx, sw);
        }

        /// <summary>
        /// 探して引き出せるか調べる
        /// </summary>
        public int CheckPallet(DivisionData dd, int sidx, int sw = 0)
        {
            return FunctionDataSet.Instance.divisionDataF.CheckPallet(dd, sidx, sw);
        }

        public int CheckPalletSpace(DivisionData dd, int sw = 0)
        {
            return FunctionDataSet.Instance.divisionDataF.CheckPalletSpace(dd, sw);
        }

        /// <summary>
        /// スキルを再配置する
        /// </summary>
        public void SetUnitStatusListSkillEdit(StatusData st)
        {
            // Writes an edited record back: the unit is found by id among player units and its
            // division is found from that unit.
            UnitData ud = _user.unitData.player.Find(a => a.unitDatas.id == st.id);
            DivisionData dd = _user.divisions.GetDivisionData(ud);
            List<ActiveSkillData> asds = FunctionDataSet.Instance.skillsControlF.GetActiveSkillDataChara(ud);
            Dictionary<string, ActiveSkillData> db = new Dictionary<string, ActiveSkillData>();
            foreach (ActiveSkillData item in asds) {
                // Skill ids must be unique, or Dictionary.Add throws ArgumentException.
                db.Add(item.datas.id, item);
            }
            // Writes all three pages of nine slots, so st.skillpaletlist must hold three lists of
            // at least nine entries; each id must be in db.
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < 9; j++) {
                    CDebug.Logx(CDEnum.DATA, "{0},{1}= {2}", i, j, st.skillpaletlist[i][j]);
                    if (st.skillpaletlist[i][j] != null) {
                        ActiveSkillData asd = db[st.skillpaletlist[i][j].id];
                        SetPallet(dd, i, j, asd);
                    } else {
                        DelPallet(dd, i, j);
                    }
                }
            }

            // The single-argument toggle call runs before the loop, and each skill marked active
            // is then switched by its activeno.
            FunctionDataSet.Instance.unitDataF.SetPassiveToggle(ud);
            for (int i = 0; i < st.skillunitlist.Count; i++) {
                StatusSkillData ssd = st.skillunitlist[i];
                ActiveSkillData asd = db[ssd.id];
                asd.level = ssd.level;
                if (!string.IsNullOrEmpty(asd.datas.treeparent)) {
                    // open is copied only for skills that have a parent text, so skills without
                    // one keep their stored state.
                    asd.open = ssd.open;
                }
                // Points follow level times cost; example: level 3 with point 2 gives 6.
                asd.points = asd.level * asd.datas.point;

                // パッシブの判断
                if (ssd.active) {
                    FunctionDataSet.Instance.unitDataF.SetPassiveToggle(ud, ssd.activeno);
                }
            }
            // The remaining points from the edited record are stored on the unit.
            ud.skillPoint = st.skillpoint;
        }

        /// <summary>
        /// スキルを再配置する
        /// </summary>
        public void SetUnitStatusListSkillEditReset(StatusData st)
        {
            UnitData ud = _user.unitData.player.Find(a => a.unitDatas.id == st.id);
            // A reset costs 20 proficiency; with less, nothing changes. Example: 35 becomes 15.
            if (ud.proficiency >= 20) {
                DivisionData dd = _user.divisions.GetDivisionData(ud);

                ud.proficiency -= 20;
                List<ActiveSkillData> asds = FunctionDataSet.Instance.skillsControlF.GetActiveSkillDataChara(ud);
                Dictionary<string, ActiveSkillData> db = new Dictionary<string, ActiveSkillData>();
                foreach (ActiveSkillData item in asds) {
                    db.Add(item.datas.id, item);
                }

                FunctionDataSet.Instance.unitDataF.SetPassiveToggle(ud);
                for (int i = 0; i < st.skillunitlist.Count; i++) {
                    StatusSkillData ssd = st.skillunitlist[i];
                    // Every skill in the record's list is set to level 0; each id must be in db.
                    db[ssd.id].level = 0;
                }
                // Skill points are set to character level plus 2, e.g. level 10 gives 12.
                ud.skillPoint = ud.LEVEL + 2;

                // パッシブの初期化
                FunctionDataSet.Instance.unitDataF.SetPassiveToggle(ud);
            }
        }

        #region **** バックアップとリストア

        /// <summary>
        /// 使用パーティ情報をバックアップにコピー
        /// </summary>
        public void BackUpDivsSet(int ddidx)
        {
            // Backup and RestorDivsSet form a pair over the same index.
            _user.divisions.BackUpDivsSet(ddidx);
        }

        /// <summary>
        /// 使用パーティの位置とキャラを登録する
        /// </summary>
        public void SetUnit(DivisionData dd, int pos, UnitData ud)
        {
            // Each placement is followed by a stat recompute so the division never keeps values
            // from before the change.
            FunctionDataSet.Instance.divisionDataF.SetUnit(dd, pos, ud);
            // パラメータを計算し直す
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(dd, false, true);
        }

        /// <summary>
        /// 使用パーティの位置のキャラを解除する
        /// </summary>
        public void RemoveUnit(DivisionData dd, int pos)
        {
            // Same rule as SetUnit: removal is followed by a stat recompute.
            FunctionDataSet.Instance.divisionDataF.RemoveUnit(dd, pos);
            // パラメータを計算し直す
            FunctionDataSet.Instance.calcStatusF.CalcStatusBase(dd, false, true);
        }

        /// <summary>
        /// バックアップから使用パーティ情報を復旧する
        /// </summary>
        public void RestorDivsSet(int ddidx)
        {
            // Restores the copy made by BackUpDivsSet for the same index.
            _user.divisions.RestorDivsSet(ddidx);
        }

        /// <summary>
        /// メイン編成中に、2つの隊列を入れ替え（9to0未使用）
        /// </summary>
        public void SetPartyData(int pos, int pos2)
        {
            // Forwards both slot positions to the party helper.
            FunctionDataSet.Instance.partyDataF.SetPartyData(pos, pos2);
        }

        /// <summary>
        /// キャラクター空欄を開始する
        /// </summary>
        public void SetPartyDataIndex(int pos, int ddidx, int pos2 = -1)
        {
            // pos2 defaults to −1 when only one position is given.
            FunctionDataSet.Instance.partyDataF.SetPartyDataIndex(pos, ddidx, pos2);
        }

        /// <summary>
        /// メイン編成中に、指定した隊列内の特定キャラを入れ替え
        /// </summary>
        public void SetPartyData(int pos, DivisionData dd, int pos2 = -1)
        {
            // pos2 defaults to −1 as in the index overload.
            FunctionDataSet.Instance.partyDataF.SetPartyData(pos, dd, pos2);
        }

        #endregion

        /// <summary>
        /// ユニットのアクティブスキルデータ DLLから呼び出せる関数
        /// 内部の関数の名称はGetActiveSkillData2 に追加で2を入れている
        /// </summary>
        public List<ActiveSkillData> GetActiveSkillData(UnitData ud)
        {
            // Same source as GetSkillUnitlist, without the tree filter.
            return FunctionDataSet.Instance.skillsControlF.GetActiveSkillDataChara(ud);
        }

        /// <summary>
        /// ユニットのパッシブスキルデータ DLLから呼び出せる関数
        /// 内部の関数の名称はGetSkillDataPassiveに追加で2を入れている
        /// </summary>
        public List<SkillData> GetSkillDataPassiveAll(UnitData ud)
        {
            // Forwards to the skills helper.
            return FunctionDataSet.Instance.skillsControlF.GetSkillDataPassiveAll(ud);
        }

        /// <summary>
        /// ユニットのパッシブスキルデータ DLLから呼び出せる関数
        /// 内部の関数の名称はGetSkillDataPassiveに追加で2を入れている
        /// </summary>
        public List<SkillData> GetSkillDataPassive(UnitData ud)
        {
            // Forwards to the skills helper.
            return FunctionDataSet.Instance.skillsControlF.GetSkillDataPassive(ud);
        }

        /// <summary>
        /// ユニットのMスキルデータ DLLから呼び出せる関数
        /// </summary>
        public List<SkillData> GetSkillDataMStone(UnitData ud)
        {
            // Forwards to the skills helper.
            return FunctionDataSet.Instance.skillsControlF.GetSkillDataMStone(ud);
        }

        #endregion
    }
}
