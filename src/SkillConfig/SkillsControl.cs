/*
 * Manages one list of skill entries: adding entries with optional numeric overrides, deleting by
 * position, id, unit index, division or dominion, and merging or querying the list. The add
 * helpers AddSkillComp, AddSkillCompCountLow and AddSkillTotal look up entries with the same id,
 * decide whether the new entry may replace them or fold their values into it, then call
 * Del(string) and AddSkill. Every delete path calls Del() on each matched entry before removing it
 * from the list. The static UserDataSet.skillsStrDic is shared state that GetSkillBase resets for
 * a unit before it builds save records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Runtime.Serialization;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// Only the skill list carries DataMember, so it is the only state written out; SkillCount is
    /// derived from it and is marked IgnoreDataMember.
    /// </summary>
    [DataContract]
    public class SkillsControl : DataSetBase
    {

        /// <summary>
        /// Holds entries by reference and may contain several entries with the same id; most
        /// lookups and deletes match on id, index, dominion or execActive rather than on position.
        /// </summary>
        [DataMember]
        public List<SkillBase> skill;
        /// <summary>
        /// Concrete SkillBase used only by SkillIntegrate to hold merged copies; its execCalac
        /// returns null, which BattleSkillExecCalc treats as producing no output lines.
        /// </summary>
        private class SkillBaseWork : SkillBase
        {
            public override void setInfo() {
            }
            /// <summary>
            /// Returning null rather than an empty list is accepted by BattleSkillExecCalc, which
            /// checks for null before AddRange.
            /// </summary>
            public override List<string> execCalac() {
                return null;
            }
            public SkillBaseWork() { }
            /// <summary>
            /// Copies the fields of sb through SkillBase.Set, so SkillIntegrate can change the
            /// merged power without touching the source entry.
            /// </summary>
            public SkillBaseWork(SkillBase sb) {
                Set(sb);
            }
        }

        //new
        public SkillsControl() : base() {
            // A new instance starts with an empty list, so the Count-based methods work at once;
            // the copy constructor instead replaces the list through Set.
            skill = new List<SkillBase>();
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="dat"></param>
        public SkillsControl(SkillsControl dat)
        {
            Set(dat);
        }
        //set
        public void Set(SkillsControl dat)
        {
            // Replaces the current list with the result of DataSetDef.ListClassCopy on the source
            // list, so later Add or RemoveAll calls on either instance do not change the other's
            // list.
            skill = DataSetDef.ListClassCopy(dat.skill);
        }

        //dictionary
        public void DelSkillsStrDic(int idx)
        {
            // Removing only when the key is present makes this call harmless for an index that has
            // no entry.
            if (UserDataSet.skillsStrDic.ContainsKey(idx))
            {
                UserDataSet.skillsStrDic.Remove(idx);
            }
        }
        public void NewSkillsStrDic(int idx)
        {
            // Deleting first means the Add below never meets an existing key, so calling this
            // twice for the same index leaves one empty list.
            DelSkillsStrDic(idx);
            UserDataSet.skillsStrDic.Add(idx, new List<string>());
        }

        /// <summary>
        /// スキル数を取得
        /// </summary>
        [IgnoreDataMember]
        public int SkillCount
        {
            get { return skill.Count; }
        }

        /// <summary>
        /// データベース郡取得
        /// </summary>
        /// <returns></returns>
        public List<SkillSaveData> GetSkillBase()
        {
            // Builds one SkillSaveData per skill in list order; an empty list gives an empty
            // result and leaves the shared dictionary untouched.
            List<SkillSaveData> skillCon = new List<SkillSaveData>();

            if (skill.Count > 0)
            {
                // The dictionary entry is keyed by the first skill's unitFrom.index only, and it
                // is cleared before any SetDataObject call runs.
                NewSkillsStrDic(skill[0].unitFrom.index);
            }

            for (int i = 0; i < skill.Count; i++)
            {
                skillCon.Add(new SkillSaveData());
                // Each record is filled right after it is appended, so the last element is always
                // the one just added.
                skillCon[skillCon.Count - 1].SetDataObject(skill[i]);
            }

            return skillCon;
        }
        public List<string> GetSkillType()
        {
            List<string> skillType = new List<string>();

            // Result positions match skill positions, so index i of the returned list names the
            // type of skill[i].
            for (int i = 0; i < skill.Count; i++)
            {
                skillType.Add(skill[i].GetTypeName());
            }

            return skillType;
        }
        /// <summary>
        /// 古い系(引数)
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public string GetSkillType(int idx)
        {
            return skill[idx].GetTypeName();
        }

        /// <summary>
        /// 古い系(引数)
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="dat"></param>
        public void LoadSet(int idx, SkillSaveData dat)
        {
            // Forwards to the entry at idx; idx must be a valid position in the list.
            skill[idx].LoadSet(dat);
        }

        /// <summary>
        /// 加算
        /// ※シリアライズなのでnew不要
        /// argsはあえてnullのみ動作
        /// argsは重要な順にインクリメントしていく
        /// 現段階ではargs数はpower value indexで運用
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public SkillBase AddSkill(SkillBase dat, params int[] args)
        {
            // A null dat is neither stored nor overridden and is returned as null.
            if (dat != null)
            {
                //argsの値で上書き
                if (args != null)
                {
                    // Overrides are positional: power, value, index, dominion, count. An argument
                    // of -1 or lower keeps the entry's own value. For example, args (10, -1, 2)
                    // set power to 10, keep value and set index to 2.
                    switch (args.Length)
                    {
                        case 1:
                            dat.power = args[0] > -1 ? args[0] : dat.power;
                            skill.Add(dat);
                            break;
                        case 2:
                            dat.power = args[0] > -1 ? args[0] : dat.power;
                            dat.value = args[1] > -1 ? args[1] : dat.value;
                            skill.Add(dat);
                            break;
                        case 3:
                            dat.power = args[0] > -1 ? args[0] : dat.power;
                            dat.value = args[1] > -1 ? args[1] : dat.value;
                            dat.index = args[2] > -1 ? args[2] : dat.index;
                            skill.Add(dat);
                            break;
                        case 4:
                            dat.power = args[0] > -1 ? args[0] : dat.power;
                            dat.value = args[1] > -1 ? args[1] : dat.value;
                            dat.index = args[2] > -1 ? args[2] : dat.index;
                            // The test is written as >= 0 here, which for integers accepts the
                            // same values as > -1 in the other slots.
                            dat.dominion = args[3] >= 0 ? args[3] : dat.dominion;
                            skill.Add(dat);
                            break;
                        case 5:
                            dat.power = args[0] > -1 ? args[0] : dat.power;
                            dat.value = args[1] > -1 ? args[1] : dat.value;
                            dat.index = args[2] > -1 ? args[2] : dat.index;
                            dat.dominion = args[3] >= 0 ? args[3] : dat.dominion;
                            dat.count = args[4] > -1 ? args[4] : dat.count;
                            skill.Add(dat);
                            break;
                        // An empty args array, which is what params passes when the caller gives
                        // no extra arguments, or more than five values adds dat with no field
                        // changed.
                        default:
                            skill.Add(dat);
                            break;
                    }
                }
                else
                {
                    // Reached only when the caller passes null explicitly; dat is stored
                    // unchanged.
                    skill.Add(dat);
                }
            }

            // dat itself is stored and returned, so the caller's object and the list entry are the
            // same instance.
            return dat;
        }

        /// <summary>
        /// 数値チェック
        /// 同数値は削除して後で上書き
        /// </summary>
        /// <param name="dat"></param>
        /// <param name="flgChange"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public SkillBase AddSkillComp(SkillBase dat, ref bool flgChange, params int[] args)
        {
            if (dat != null)
            {
                // All existing entries with the same id are compared against the candidate before
                // anything is removed.
                List<SkillBase> sbl = GetSkill(dat.id);
                bool flgChk = true;

                //power==valueは同じ値が保証
                //同値かどうか
                if (sbl != null && sbl.Count > 0)
                {
                    // The candidate's effective power and count are read the same way AddSkill
                    // will apply them: args[0] and args[4] win when present and above -1.
                    int pow = (args != null && args.Length > 0 && args[0] > -1) ? args[0] : dat.power;
                    int cnt = (args != null && args.Length > 4 && args[4] > -1) ? args[4] : dat.count;
                    for (int i = 0; i < sbl.Count; i++)
                    {
                        // Rejects when any existing entry has higher power, or equal power with a
                        // count at least as high. Example: an existing entry with power 5 and
                        // count 3 blocks a new entry with power 5 and count 3, but a new power 5
                        // and count 4 replaces it.
                        if (sbl[i].power > pow || (sbl[i].power == pow
                                && sbl[i].count >= cnt))
                        {
                            flgChk = false;
                            // flgChange is written only when dat is non-null; for a null dat the
                            // caller's value is left as it was.
                            flgChange = false;
                            break;
                        }
                    }
                }

                // On acceptance every same-id entry is deleted with Del(string) before AddSkill,
                // so one entry for this id remains afterwards.
                if (flgChk)
                {
                    //delete
                    Del(dat.id);
                    //add
                    AddSkill(dat, args);
                    flgChange = true;
                }
            }

            return dat;
        }

        /// <summary>
        /// 最小count値が高い場合はcount値更新なし（countの効果は低回数アイテム以外に使用する想定なし
        /// </summary>
        /// <param name="dat"></param>
        /// <param name="flgChange"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public SkillBase AddSkillCompCountLow(SkillBase dat, ref bool flgChange, int count)
        {
            if (dat != null)
            {
                // Same replace-or-reject pattern as AddSkillComp, but the comparison is on count
                // alone and a lower count is preferred.
                List<SkillBase> sbl = GetSkill(dat.id);
                bool flgChk = true;

                //same check
                if (sbl != null && sbl.Count > 0)
                {
                    // A count of -1 or lower falls back to the entry's own count for the
                    // comparison.
                    int cnt = (count > -1) ? count : dat.count;
                    for (int i = 0; i < sbl.Count; i++)
                    {
                        // Any existing entry whose count is lower than or equal to the candidate's
                        // blocks it. Example: existing count 2 rejects a new count 3, while a new
                        // count 1 replaces it.
                        if (sbl[i].count <= cnt)
                        {
                            flgChk = false;
                            flgChange = false;
                            break;
                        }
                    }
                }

                // The add goes through AddSkill's five-argument case with -1 in the first four
                // slots, so only count can be overridden and only when count is above -1.
                if (flgChk)
                {
                    //delete
                    Del(dat.id);
                    //add
                    AddSkill(dat, new int[] { -1, -1, -1, -1, count });
                    flgChange = true;
                }
            }

            return dat;
        }

        /// <summary>
        /// 同じスキルを統合（未使用）
        /// </summary>
        /// <param name="dat"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public SkillBase AddSkillTotal(SkillBase dat, params int[] args)
        {
            if (dat != null)
            {
                // Values of all current same-id entries are folded into the new one before those
                // entries are deleted.
                List<SkillBase> sbl = GetSkill(dat.id);

                //加算
                int pow = (args[0] > -1) ? args[0] : dat.power;
                // args is indexed directly here, so at least two values are expected; slot 0 feeds
                // power and slot 1 feeds value.
                int val = (args[1] > -1) ? args[1] : dat.value;
                for (int i = 0; i < sbl.Count; i++)
                {
                    // Only positive existing values are added. Example: args (4, -1) with
                    // dat.value 2 and existing entries with power 3 and -1 and value 0 and 6 give
                    // power 7 and value 8.
                    pow = sbl[i].power > 0 ? pow + sbl[i].power : pow;
                    val = sbl[i].value > 0 ? val + sbl[i].value : val;
                }

                //delete
                Del(dat.id);
                //add
                AddSkill(dat, new int[] { pow, val });
            }

            return dat;
        }
        /// <summary>
        /// power値0のidxを上書き
        /// 元スキルスロットをなくしたので未使用
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="dat"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public SkillBase AddSkillTotal2(string sid, SkillBase dat, params int[] args)
        {

            // Returns dat as given, with no change to the list.
            return dat;
        }

        /// <summary>
        /// 時間管理のカウンタをリフレッシュ
        /// </summary>
        public void RefreshCount()
        {
            for (int i = 0; i < skill.Count; i++)
            {
                // Entries whose count has reached SkillBase.CHECKCOUNT are reset to
                // SkillBase.MAXCOUNT; lower counts are left alone.
                if (skill[i].count >= SkillBase.CHECKCOUNT)
                {
                    skill[i].count = SkillBase.MAXCOUNT;
                }
            }
        }

        /// <summary>
        /// 減算
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public int Dec(int idx, DataSet.UnitData ud=null)
        {
            CDebug.Logx(CDEnum.DATASET,"skill["+idx+"].id = "+skill[idx].id+"    ud = "+ (ud != null?ud.unique:"null"));

            // Ids containing "AB" take a unit-aware path when a unit is passed; other ids, or a
            // null ud, use the plain countdown below.
            if (skill[idx].id.Contains("AB") && ud != null)
            {
                CDebug.Logx(CDEnum.DATASET, "skill[idx].countIndex = " + skill[idx].countIndex + "    skill[idx].count = " + skill[idx].count);
                CDebug.Logx(CDEnum.DATASET, "skill[idx].dominion = "+ skill[idx].dominion);

                // count2 is used up before count: while it is positive, only count2 goes down.
                if (skill[idx].count2 <= 0)
                {
                    // Called before the per-unit flag check, with the unit's DIVISION value.
                    skill[idx].SetCountUseCountIndex(ud.DIVISION);
                    // count drops at most once per unit index and never below zero, because the
                    // decrement is guarded by the flag and count > 0, and the flag is set right
                    // after.
                    if (!skill[idx].CheckFlgCountDec(ud.index) && skill[idx].count > 0)
                    {
                        skill[idx].count--;
                        skill[idx].SetFlgCountDec(ud.index);
                    }
                }
                else
                {
                    // The returned value is count, which did not change on this branch.
                    skill[idx].count2--;
                }

                CDebug.Logx(CDEnum.DATASET, "Dec後  skill[idx].countIndex = " + skill[idx].countIndex + "    skill[idx].count = " + skill[idx].count);

                return skill[idx].count;
            }

            // Plain path: once count2 is used up, count is pre-decremented and that new value is
            // returned, without the zero check used on the "AB" path.
            if (skill[idx].count2 <= 0)
            {
                return --skill[idx].count;
            }
            else
            {
                skill[idx].count2--;
            }

            // Reached after a count2 decrement, so the unchanged count is returned.
            return skill[idx].count;
        }

        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public int GetCount(int idx)
        {
            return skill[idx].count;
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public bool Del(int idx)
        {
            bool ret = false;

            if (skill != null)
            {
                // Only the upper bound is checked; on success Del() is called on the entry before
                // it is removed.
                if (idx < skill.Count)
                {
                    skill[idx].Del();
                    skill.RemoveAt(idx);
                    ret = true;
                }
            }

            return ret;
        }
        #region -- original --
        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Del(string id)
        {
            bool ret = false;

            if (skill != null)
            {
                // Matches are gathered first so each can have Del() called before RemoveAll drops
                // them with the same predicate; every Del overload below uses this two-step
                // pattern.
                List<SkillBase> sf = skill.FindAll(a => a.id == id);
                if (sf != null && sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++)
                    {
                        sf[i].Del();
                    }
                    skill.RemoveAll(a => a.id == id);
                    ret = true;
                }
            }

            return ret;
        }
        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Del(params string[] id)
        {
            bool ret = false;

            if (skill != null)
            {
                // Removes entries whose id appears anywhere in the given array; a single string
                // argument still binds to Del(string).
                List<SkillBase> sf = skill.FindAll(a => id.Contains(a.id));
                if (sf != null && sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++)
                    {
                        sf[i].Del();
                    }
                    skill.RemoveAll(a => id.Contains(a.id));
                    ret = true;
                }
            }

            return ret;
        }
        public bool Del(string id, int dom)
        {
            bool ret = false;

            if (skill != null)
            {
                // Both id and dominion must match; entries with the same id under another dominion
                // stay.
                List<SkillBase> sf = skill.FindAll(a => a.id == id && a.dominion == dom);
                if (sf != null && sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++) {
                        sf[i].Del();
                    }
                    skill.RemoveAll(a => a.id == id && a.dominion == dom);
                    ret = true;
                }
            }

            return ret;
        }
        /// <summary>
        /// unitIndex compu
        /// </summary>
        /// <param name="unitIdx"></param>
        /// <param name="divIdx"></param>
        /// <returns></returns>
        public bool Del(int unitIdx,int divIdx)
        {
            bool ret = false;

            if (skill != null)
            {
                List<SkillBase> sf;

                // With a division index above -1, an entry must also have a non-null divFrom whose
                // index matches; with -1 or lower the unit index alone decides.
                if (divIdx > -1)
                {
                    sf = skill.FindAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx);
                }
                else
                {
                    sf = skill.FindAll(a => a.index == unitIdx);
                }

                if (sf != null && sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++)
                    {
                        sf[i].Del();
                    }

                    // The same branch choice is repeated so RemoveAll drops exactly the entries
                    // that had Del() called.
                    if (divIdx > -1)
                    {
                        skill.RemoveAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx);
                    }
                    else
                    {
                        skill.RemoveAll(a => a.index == unitIdx);
                    }
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// unitIndex compu
        /// </summary>
        /// <param name="id"></param>
        /// <param name="unitIdx"></param>
        /// <param name="dom"></param>
        /// <returns></returns>
        public bool Del(string id,int unitIdx, int dom)
        {
            bool ret = false;

            if (skill != null)
            {
                // A dom of -1 matches any dominion, a dom above -1 must equal the entry's
                // dominion, and other negative values match nothing.
                List<SkillBase> sf = skill.FindAll(a => a.id == id && (dom == -1 || (dom > -1 && a.dominion == dom)) && a.index == unitIdx);
                if (sf != null && sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++)
                    {
                        sf[i].Del();
                    }
                    skill.RemoveAll(a => a.id == id && (dom == -1 || (dom > -1 && a.dominion == dom)) && a.index == unitIdx);
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// dominion compu
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="dom"></param>
        /// <returns></returns>
        public bool Del2(int idx, int dom)
        {
            bool ret = false;

            if (skill != null)
            {
                // Matches on index and dominion together, ignoring id.
                List<SkillBase> sf = skill.FindAll(a => a.index == idx  && a.dominion == dom);
                if (sf != null && sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++)
                    {
                        sf[i].Del();
                    }
                    skill.RemoveAll(a => a.index == idx  && a.dominion == dom);
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// index compu
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public bool Del3(int idx)
        {
            bool ret = false;

            if (skill != null)
            {
                // Matches on index alone, which selects the same entries as Del(unitIdx, -1).
                List<SkillBase> sf = skill.FindAll(a => a.index == idx);
                if (sf != null && sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++)
                    {
                        sf[i].Del();
                    }
                    skill.RemoveAll(a => a.index == idx);
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 未処理スキルを削除
        /// </summary>
        public void DelNoExecActive()
        {
            if (skill != null && skill.Count > 0)
            {
                // Entries whose execActive is false are both given a Del() call and removed.
                List<SkillBase> sf = skill.FindAll(a => !a.execActive);
                if (sf != null && sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++)
                    {
                        sf[i].Del();
                    }
                    skill.RemoveAll(a => !a.execActive);
                }
            }
        }


        /// <summary>
        /// outputBaseChange([0])内部なので４位に高い物以外を削除
        /// </summary>
        public void DelMin()
        {
            if (skill != null)
            {
                if (skill.Count > 1)
                {
                    // Keeps one entry with the highest power. Each pass compares the current
                    // survivor at position 0 with the entry at position 1 and removes the weaker;
                    // on a tie the earlier entry survives. Example: powers 3, 7, 7, 2 leave the
                    // first 7.
                    int atk = skill[0].power;
                    while (skill.Count > 1)
                    {
                        // atk tracks the survivor's power, so it is updated just before the old
                        // survivor is removed.
                        if (skill[1].power > atk)
                        {
                            atk = skill[1].power;
                            skill.RemoveAt(0);
                        }
                        else
                        {
                            skill.RemoveAt(1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// powerバフ系消しの対象
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pow"></param>
        /// <returns></returns>
        public bool DelPower(string id, int pow)
        {
            bool ret = false;

            if (skill != null)
            {
                // Removes same-id entries whose power is at or below pow; stronger entries with
                // that id remain.
                List<SkillBase> sf = skill.FindAll(a => a.id == id && a.power <= pow);
                if (sf != null && sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++)
                    {
                        sf[i].Del();
                    }
                    skill.RemoveAll(a => a.id == id && a.power <= pow);
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 並び替え
        /// </summary>
        public void Sort()
        {
            skill.Sort(
                delegate (SkillBase a, SkillBase b) {
                    // Sorts by ascending hierarchy cast to int; List.Sort is not stable, so
                    // entries of equal hierarchy may change their relative order.
                    return (int)a.hierarchy - (int)b.hierarchy;
                }
            );
        }

        /// <summary>
        /// 統合
        /// </summary>
        public void Integrate()
        {
            // 合計
            skill = SkillIntegrate().skill;
        }

        /// <summary>
        /// 統合
        /// </summary>
        public SkillsControl SkillIntegrate()
        {
            // Builds a new SkillsControl with one merged entry per id; the current list and its
            // entries are left unchanged.
            SkillsControl temporary = new SkillsControl();

            for (int i = 0; i < skill.Count; i++)
            {
                // The first entry of each id becomes the base copy; later entries with that id are
                // merged into it or dropped.
                SkillBase skillTemp = temporary.skill.Find(a => a.id == skill[i].id);
                if (skillTemp == null)
                {
                    // A copy is stored so the power updates below act on the copy, not on the
                    // entry in this list.
                    temporary.skill.Add(new SkillBaseWork(skill[i]));
                }
                else if (skill[i].mode != SkillBase.SkillMode.Item  && skill[i].mode != SkillBase.SkillMode.ItemSkill)
                {
                    // Item and ItemSkill duplicates are skipped, so only their first occurrence
                    // counts. For other modes the type of the later entry decides whether powers
                    // add or compete.
                    if (
                        skill[i].type == SkillBase.SkillType.Passive0 ||
                        skill[i].type == SkillBase.SkillType.Passive1 ||
                        skill[i].type == SkillBase.SkillType.Passive2 ||
                        skill[i].type == SkillBase.SkillType.Passive3 ||
                        skill[i].type == SkillBase.SkillType.Passive4 ||
                        skill[i].type == SkillBase.SkillType.Passive5 ||
                        skill[i].type == SkillBase.SkillType.Passive6 ||
                        skill[i].type == SkillBase.SkillType.Passive7 ||
                        skill[i].type == SkillBase.SkillType.Passive8 ||
                        skill[i].type == SkillBase.SkillType.Passive9
                        )
                    {
                        // Passive types accumulate. Example: two Passive1 entries with power 3 and
                        // 5 merge into one entry with power 8.
                        skillTemp.power = skillTemp.power + skill[i].power;
                    }
                    else
                    {
                        // Other types keep the power with the larger magnitude, sign included.
                        // Example: -7 against 5 keeps -7; on equal magnitude the first one stays.
                        if (Math.Abs(skillTemp.power) < Math.Abs(skill[i].power))
                        {
                            skillTemp.power = skill[i].power;
                        }
                    }
                }
            }

            // The merged list is ordered by hierarchy before it is returned, matching the order
            // BattleSkillExecCalc uses.
            temporary.Sort();

            return temporary;
        }

        /// <summary>
        /// 値取得
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkill(string id)
        {
            // Returns a new list of matching entries; removing items from it does not affect the
            // stored list.
            return skill.FindAll(a => a.id == id);
        }
        /// <summary>
        /// 値取得
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkill(List<string> id)
        {
            // Keeps entries for which the id's NTCheckStr against the given list, called with
            // false, returns a non-empty string.
            return skill.FindAll(a => a.id.NTCheckStr(id, false) != "");
        }
        public List<int> GetAilment()
        {
            // Always returns a new empty list.
            return new List<int>();
        }
        public List<string> GetAilmentID()
        {
            return new List<string>();
        }

        /// <summary>
        /// スキル振り分け
        /// </summary>
        /// <param name="checkTiming"></param>
        public void ChangeSkillType(SkillBase.SkillTiming checkTiming)
        {
        }

        /// <summary>
        /// スキル実行
        /// </summary>
        public List<string> BattleSkillExecCalc(SkillsControl sc, DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit ,List<DataSet.UnitData> toUnit)
        {
            List<string> ret = new List<string>();

            CDebug.Logx(CDEnum.DATASET, "BattleSkillExecCalc()");

            // Works on the sc argument, not on this instance; a null sc or an empty list gives an
            // empty result.
            if (sc != null)
            {
                if (sc.skill.Count > 0)
                {
                    //並び替え
                    sc.Sort();

                    for (int i = 0; i < sc.skill.Count; i++)
                    {
                        // Each skill receives the battle context with -1 in both trailing
                        // arguments right before its own execCalac runs.
                        sc.skill[i].setBase(fromDiv, toDiv, fromUnit, toUnit, -1, -1);
                        List<string> tmp = sc.skill[i].execCalac();
                        CDebug.Logx(CDEnum.DATASET, "execCalac()    "+sc.skill[i].id+ "（"+ sc.skill[i].name + "）");
                        // Output lines from every skill are concatenated in execution order; null
                        // or empty results add nothing.
                        if (tmp != null && tmp.Count > 0)
                        {
                            ret.AddRange(tmp);
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// スキルID指定取得
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillId(params string[] ids)
        {
            return skill.FindAll(a => ids.Contains(a.id));
        }
        /// <summary>
        /// スキルIDかつactive指定取得
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillIdActive(params string[] ids)
        {
            // Same as GetSkillId but also requires execActive, so entries waiting for deletion are
            // skipped.
            return skill.FindAll(a => ids.Contains(a.id) && a.execActive);
        }
        /// <summary>
        /// スキル名称指定取得
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillName(params string[] names)
        {
            return skill.FindAll(a => names.Contains(a.name));
        }
        /// <summary>
        /// スキル名称かつactive指定取得
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillNameActive(params string[] names)
        {
            return skill.FindAll(a => names.Contains(a.name) && a.execActive);
        }
        /// <summary>
        /// trim
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public SkillBase GetSkillNameSingle(string names)
        {
            // Only the argument is trimmed; stored names are compared as they are, and Find
            // returns the first match or null.
            names = names.Trim();
            return skill.Find(a => a.name == names);
        }
        /// <summary>
        /// execがtrueのもの数取得
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetSkillIdActiveCount(string id)
        {
            List<SkillBase> tmpSC = GetSkillId(id);

            int count = 0;
            for (int i = 0; i < tmpSC.Count; i++)
            {
                // Counts only entries with execActive set among those whose id matches exactly.
                count = !tmpSC[i].execActive ? count : count + 1;
            }

            return count;
        }
        /// <summary>
        /// execがtrueのもの数取得
        /// </summary>
        /// <param name="nm"></param>
        /// <returns></returns>
        public int GetSkillNameActiveCount(string nm)
        {
            List<SkillBase> tmpSC = GetSkillName(nm);

            int count = 0;
            for (int i = 0; i < tmpSC.Count; i++)
            {
                count = !tmpSC[i].execActive ? count : count + 1;
            }

            return count;
        }
        /// <summary>
        /// execがtrueのもの合計取得
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<int> GetSkillIdPowerValue(string ids)
        {
            // The two slots hold summed power at [0] and summed value at [1], added onto what
            // DataSetDef.SetInitialize(2, 0) provides.
            List<int> ret = DataSetDef.SetInitialize(2, 0);

            List<SkillBase> tmpSC = GetSkillIdActive(ids);

            for (int i = 0; i < tmpSC.Count; i++)
            {
                // Only active entries contribute. Example: active entries with power 3 and 4 and
                // value 1 and 0 add 7 to slot 0 and 1 to slot 1.
                ret[0] = ret[0] + tmpSC[i].power;
                ret[1] = ret[1] + tmpSC[i].value;
            }

            return ret;
        }
        /// <summary>
        /// execがtrueのもの合計取得
        /// </summary>
        /// <param name="nm"></param>
        /// <returns></returns>
        public List<int> GetSkillNamePowerValue(string nm)
        {
            List<int> ret = DataSetDef.SetInitialize(2, 0);

            List<SkillBase> tmpSC = GetSkillNameActive(nm);

            for (int i = 0; i < tmpSC.Count; i++)
            {
                ret[0] = ret[0] + tmpSC[i].power;
                ret[1] = ret[1] + tmpSC[i].value;
            }

            return ret;
        }
        /// <summary>
        /// skillIDのチェック
        /// </summary>
        /// <param name="idlst"></param>
        /// <returns></returns>
        public bool CheckSkillId(params string[] idlst)
        {
            List<SkillBase> tmpSC = null;

            // Ids are checked in order and the loop stops at the first id that has an active
            // entry. Example: ids "A" and "B", where "A" has only inactive entries and "B" has an
            // active one, give true.
            for (int i = 0; i < idlst.Length; i++)
            {
                tmpSC = skill.FindAll(a => a.id == idlst[i]);

                //削除処理中
                if (tmpSC != null && tmpSC.Count > 0)
                {
                    // Entries with execActive false are dropped from the found copy only, so an id
                    // whose entries are all inactive counts as absent.
                    tmpSC.RemoveAll(a => !a.execActive);
                    
                    if (tmpSC.Count > 0)
                    {
                        break;
                    }
                }
            }

            // An empty idlst leaves tmpSC null, so the result is false; otherwise the list left
            // from the last id checked decides.
            if (tmpSC == null || tmpSC.Count < 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 生成スキル取得
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetSkillCreate(SkillBase.SkillTiming skillTiming)
        {
            //全部
            if (skillTiming == SkillBase.SkillTiming.オール)
            {
                // The オール timing selects every Create-type entry whatever its timing.
                return skill.FindAll(a => a.type == SkillBase.SkillType.Create);
            }
            else
            {
                return skill.FindAll(a => a.type == SkillBase.SkillType.Create && a.timing == skillTiming);
            }
        }
        /// <summary>
        /// パッシブスキル
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetPassiveSkill()
        {
            // Selects the same ten Passive types that SkillIntegrate adds together.
            return skill.FindAll(a => a.type == SkillBase.SkillType.Passive0 ||
                                      a.type == SkillBase.SkillType.Passive1 ||
                                      a.type == SkillBase.SkillType.Passive2 ||
                                      a.type == SkillBase.SkillType.Passive3 ||
                                      a.type == SkillBase.SkillType.Passive4 ||
                                      a.type == SkillBase.SkillType.Passive5 ||
                                      a.type == SkillBase.SkillType.Passive6 ||
                                      a.type == SkillBase.SkillType.Passive7 ||
                                      a.type == SkillBase.SkillType.Passive8 ||
                                      a.type == SkillBase.SkillType.Passive9);
        }
        /// <summary>
        /// アクションスキル
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetActiveSkill()
        {
            // First and Active0 through Active4 count as action skills; other types are excluded.
            return skill.FindAll(a => a.type == SkillBase.SkillType.First ||
                                      a.type == SkillBase.SkillType.Active0 ||
                                      a.type == SkillBase.SkillType.Active1 ||
                                      a.type == SkillBase.SkillType.Active2 ||
                                      a.type == SkillBase.SkillType.Active3 ||
                                      a.type == SkillBase.SkillType.Active4);
        }
        /// <summary>
        /// exeActiveをtrue
        /// </summary>
        public void SetExecActiveAll()
        {
            for (int i = 0; i < skill.Count; i++)
            {
                // Every entry gets SetExecActive, so the execActive filters in the queries and in
                // DelNoExecActive include them all afterwards.
                skill[i].SetExecActive();
            }
        }
        /// <summary>
        /// checkStringListのスキル効果を何個持っているかのcountList
        /// </summary>
        /// <param name="checkStringList"></param>
        /// <param name="countList"></param>
        public void GetCountPassive(List<string> checkStringList,ref List<int> countList)
        {
        }
        /// <summary>
        /// 異常スキル取得
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetAbnormalSkill()
        {
            // Filters by mode, unlike the Passive and Active queries, which filter by type.
            return skill.FindAll(a => a.mode == SkillBase.SkillMode.Abnormal);
        }
        /// <summary>
        /// エンハンス取得
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetEnhanceSkill()
        {
            return skill.FindAll(a => a.mode == SkillBase.SkillMode.Enhance);
        }
        /// <summary>
        /// ２Color火傷とか２回に呪文を一つ解除するだけ
        /// </summary>
        /// <returns></returns>
        public bool DelAilment2()
        {
            bool ret = false;

            // Each tag id in DataSetDef.STR_TAGAILMENT2 is deleted through Del(string); the loop
            // runs through all tags even after one succeeds.
            for (int i = 0; i < DataSetDef.STR_TAGAILMENT2.Count; i++) {
                // ret stays true once any tag removed something, so the result is true if at least
                // one entry was deleted.
                ret = Del(DataSetDef.STR_TAGAILMENT2[i]) ? true : ret;
            }

            return ret;
        }

        #endregion
    }
}
