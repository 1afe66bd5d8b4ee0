/*
 * Keeps a unit's skills in two forms: a live SkillsControl set used in play, and serializable save
 * lists holding one SkillSaveData string and one type string per skill, rebuilt from the live set.
 * Add, decrement and delete methods change the live set first and then call SetSkillBaseAll and
 * SetSkillTypeAll so the save lists follow, except the short Add overloads, which leave them as
 * they are. After loading, SetSkillsFromType has to run to rebuild the live set from the saved
 * types and strings. SkillSaveData packs one skill into a semicolon-separated string and parses it
 * back by field position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using UnityEngine;

using DataSet;

namespace SkillConfig
{
    //***********************************************************************************
    //! スキル全般が入ったクラス
    //***********************************************************************************
    [DataContract]
    public class SkillDataControl : DataSetBase
    {
        #region //[Data member] --------------------------------------------

        //! スキルクラス保存リスト
        [DataMember]
        public List<SkillSaveData> sv_skillBase;

        //! スキルID保存リスト
        [DataMember]
        public List<string> sv_skillType;

        //! スキルデータ
        [IgnoreDataMember]
        public SkillsControl skills;
        #endregion

        #region //Public method --------------------------------------------
        /// <summary>
        /// Starts with empty save lists and an empty live skill set.
        /// </summary>
        public SkillDataControl()
        {
            sv_skillBase = new List<SkillSaveData>();
            sv_skillType = new List<string>();
            this.skills = new SkillsControl();
        }

        /// <summary>
        /// Copies through Set: both save lists become new lists with new SkillSaveData entries, so
        /// later edits to one object's lists do not reach the other; the live set is a new
        /// SkillsControl built from dat.skills.
        /// </summary>
        public SkillDataControl(SkillDataControl dat)
        {
            this.Set(dat);
        }

        //***********************************************************************************
        //! [概  要]    データセット                       
        //!             
        //! [引  数1]   スキルデータ
        //! [戻り値]    無し
        //***********************************************************************************
        public void Set(SkillDataControl dat)
        {
            sv_skillType = new List<string>();
            foreach (var item in dat.sv_skillType)
            {
                sv_skillType.Add(item);
            }

            this.skills = new SkillsControl(dat.skills);

            sv_skillBase = new List<SkillSaveData>();
            foreach (var item in dat.sv_skillBase)
            {
                sv_skillBase.Add(new SkillSaveData(item));

            }
        }
        /// <summary>
        /// Replaces all three members with new empty instances rather than emptying them in place,
        /// so a list obtained earlier from the save fields keeps its contents.
        /// </summary>
        public void Clear()
        {
            this.skills = new SkillsControl();
            sv_skillBase = new List<SkillSaveData>();
            sv_skillType = new List<string>();
        }

        //-----------------------------------------------------------------------------------
        //【 スキル削除 】 ※複数削除の場合もあるので1スキルでもListに残しておく
        //
        //-----------------------------------------------------------------------------------
        public bool DelSkill(string sid,params int[] args)
        {
            int idx = -1;

            if (string.IsNullOrEmpty(sid))
                return false;

            if (this.skills == null || this.skills.skill == null)
                return false;

            // The number of extra arguments picks the match: 1 = index; 2 = index and mode; 3 =
            // index, mode and power; none or more than three = id only. Only the first matching
            // skill is removed, since FindIndex stops at the first hit.
            switch (args.Length)
            {
                case 1:
                    idx = skills.skill.FindIndex(a => (a.id == sid && a.index == args[0]));
                    break;
                case 2:
                    // A negative second argument drops the mode test, e.g. DelSkill("X", 2, -1, 5)
                    // removes the first skill with id X, index 2 and power 5 in any mode.
                    if (args[1] > -1)
                        idx = skills.skill.FindIndex(a => (a.id == sid && a.index == args[0] && (int)a.mode == args[1]));
                    else
                        idx = skills.skill.FindIndex(a => (a.id == sid && a.index == args[0] ));
                    break;
                case 3:
                    if (args[1] > -1)
                        idx = skills.skill.FindIndex(a => (a.id == sid && a.index == args[0] && (int)a.mode == args[1] && a.power == args[2]));
                    else
                        idx = skills.skill.FindIndex(a => (a.id == sid && a.index == args[0] && a.power == args[2]));
                    break;
                default:
                    idx = skills.skill.FindIndex(a => (a.id == sid));
                    break;
            }

            // The save lists are rebuilt only when something was removed, so a failed search
            // leaves them as they are.
            if (idx > -1)
            {
                skills.skill.RemoveAt(idx);
                
                SetSkillBaseAll();
                SetSkillTypeAll();
            }

            // FindIndex returns either -1 or a valid index, so this is true exactly when a skill
            // was removed.
            if (idx != -1)
                return true;

            return false;
        }

        //***********************************************************************************
        //! [概  要]   スキル削除を取り消しする                     
        //! [引  数2]  削除するスキル配列 (※可変)
        //!            cnt == 0時はラベルが存在しているものを削除しない (ラベルで調査の為)
        //!            cnt >  0時は先頭から"cnt"分を抽出して存在しているものを削除しない
        //!            この時のラベルは数字は無視しますので4桁等適時調整してください
        //! [戻り値]   無し
        //***********************************************************************************
        public void UndelSkill(int cnt, params string[] args)
        {
            List<string> wk = new List<string>();
            wk.AddRange(args);

            // Keeps skills whose id appears in args and removes all others. With cnt > 0 only the
            // first cnt characters of each id are compared, e.g. cnt 4 with args {"AB12"} keeps
            // "AB12x" and "AB1299" but removes "AB13x"; each id must then be at least cnt long or
            // Substring throws. With cnt 0 or less the whole id must match.
            skills.skill.RemoveAll(a => cnt > 0 ? (
                                        !wk.Contains(a.id.Substring(0, cnt))) 
                                                :
                                        !wk.Contains(a.id));

            SetSkillBaseAll();
            SetSkillTypeAll();
        }

        /// <summary>
        /// Replaces the save list with what the live set returns; together with SetSkillTypeAll it
        /// has to run after the live set changes, or a save made in between holds stale entries and
        /// Dec writes counts into slots that no longer line up.
        /// </summary>
        public void SetSkillBaseAll()
        {
            sv_skillBase = skills.GetSkillBase();
        }
        public void SetSkillTypeAll()
        {
            sv_skillType = skills.GetSkillType();
        }

        /// <summary>
        /// Short form: no unit binding and SetFlg false, so the skill is added but neither save
        /// list includes it until SetSkillBaseAll and SetSkillTypeAll run.
        /// </summary>
        public SkillBase AddSkills(string s,params int[] args)
            => AddSkills(s, false, null, null, args);

        /// <summary>
        /// Looks up the skill template by type string in skillListC and adds it with args. The
        /// template is returned even when skills is null and nothing was added, so a non-null
        /// result does not prove the add; null means no match.
        /// </summary>
        public SkillBase AddSkills(string s,bool SetFlg,DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo,params int[] args)
        {
            SkillBase wk = skillListC.getClassFindType(s);
            if (this.skills != null && wk != null)
            {
                skills.AddSkill(wk, args);
                SetSkillBase(wk,SetFlg,unitFrom, unitTo);
            }

            return wk;
        }

        public SkillBase AddSkillsId(string s, params int[] args)
            => AddSkillsId(s, false, null, null, args);
        /// <summary>
        /// Same flow as AddSkills, but the template is looked up by id.
        /// </summary>
        public SkillBase AddSkillsId(string s, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, params int[] args)
        {
            SkillBase wk = skillListC.getClassFindId(s);
            if (this.skills != null && wk != null)
            {
                skills.AddSkill(wk, args);
                SetSkillBase(wk, SetFlg, unitFrom, unitTo);
            }

            return wk;
        }

        public SkillBase AddSkillsName(string s, params int[] args)
            => AddSkillsName(s, false, null, null, args);
        /// <summary>
        /// Same flow as AddSkills, but the template is looked up by name.
        /// </summary>
        public SkillBase AddSkillsName(string s, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, params int[] args)
        {
            SkillBase wk = skillListC.getClassFindName(s);
            if (this.skills != null && wk != null)
            {
                skills.AddSkill(wk, args);
                SetSkillBase(wk, SetFlg, unitFrom, unitTo);
            }

            return wk;
        }

        public SkillBase AddSkillsIdComp(string s, ref bool flgChange, params int[] args)
            => AddSkillsIdComp(s, false, null, null,ref flgChange, args);
        /// <summary>
        /// AddSkillComp may return null, in which case nothing is bound or saved, or a SkillBase
        /// other than the template, which is then the one bound and returned; flgChange is passed
        /// straight through for it to set.
        /// </summary>
        public SkillBase AddSkillsIdComp(string s, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, ref bool flgChange, params int[] args)
        {
            SkillBase wk = skillListC.getClassFindId(s);
            if (this.skills != null && wk != null)
            {
                wk = skills.AddSkillComp(wk, ref flgChange, args);
                if (wk != null)
                    SetSkillBase(wk, SetFlg, unitFrom, unitTo);
            }
            return wk;
        }

        public SkillBase AddSkillCompCountLow(string s, ref bool flgChange, params int[] args)
            => AddSkillCompCountLow(s, false, null, null, ref flgChange, args);
        public SkillBase AddSkillCompCountLow(string s, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, ref bool flgChange, params int[] args)
        {
            SkillBase wk = skillListC.getClassFindId(s);
            if (this.skills != null && wk != null)
            {
                // Only args[4] is used; with fewer than five args -1 is passed instead, e.g.
                // (1,2,3,4,7) passes 7 and (1,2) passes -1.
                wk = skills.AddSkillCompCountLow(wk, ref flgChange, (args != null && args.Length >= 5) ? args[4] : -1);
                if (wk != null)
                    SetSkillBase(wk, SetFlg, unitFrom, unitTo);
            }
            return wk;
        }

        public SkillBase AddSkillsIdTotal(string s, params int[] args)
            => AddSkillsIdTotal(s, false, null, null, args);
        public SkillBase AddSkillsIdTotal(string s, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo, params int[] args)
        {
            SkillBase wk = skillListC.getClassFindId(s);
            if (this.skills != null && wk != null)
            {
                // Returns whatever AddSkillTotal returns, which is bound and returned in place of
                // the template.
                wk = skills.AddSkillTotal(wk, args);
                if (wk != null)
                    SetSkillBase(wk, SetFlg, unitFrom, unitTo);
            }
            return wk;
        }


        private void SetSkillBase(SkillBase sb, bool SetFlg, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo)
        {
            // div and divs stay null, so setBase always receives null division data from this
            // path.
            DataSet.DivisionData div = null;
            List<DataSet.DivisionData> divs = null;
            if (sb == null)
                return;

            // Binding is skipped when there is no source unit or its index is not above
            // DataSetDef.NONINDEX; the skill stays added and the lists may still be rebuilt below.
            if(unitFrom != null && unitFrom.index > DataSetDef.NONINDEX)
                sb.setBase(div, divs,
                            unitFrom, unitTo, -1,-1);

            if (SetFlg)
            {
                SetSkillBaseAll();
                SetSkillTypeAll();
            }
        }

        /// <summary>
        /// Counts every skill down once with ud passed on, then sweeps out expired skills with
        /// Del(work, -1), which also clears them from work. The save lists are rebuilt by that
        /// sweep, not by the loop.
        /// </summary>
        public void DecTurn(BattleSkillWork work,DataSet.UnitData ud = null)
        {
            for (int i = 0; i < skills.SkillCount; i++)
            {
                skills.Dec(i, ud);
            }

            Del(work,-1);
        }

        /// <summary>
        /// Counts every skill down and writes each new count into the matching save string, then
        /// Del(-1) removes those at zero or below and rebuilds both lists. sv_skillBase needs at
        /// least as many entries as the live set, in the same order.
        /// </summary>
        public void Dec()
        {
            for (int i = 0; i < skills.SkillCount; i++)
            {
                sv_skillBase[i].ExchangeStr(SkillSaveData.ENUM_Locate.id, SkillSaveData.ENUM_Locate.count, skills.Dec(i, null).ToString());
            }

            Del(-1);
        }

        /// <summary>
        /// Counts one skill down and patches its save string; e.g. a count of 1 becomes 0, the
        /// string is updated, and Del(idx) then removes the skill and rebuilds the lists. Above
        /// zero only that one save string changes.
        /// </summary>
        public void Dec(int idx)
        {
            int val;
            val = skills.Dec(idx, null);

            sv_skillBase[idx].ExchangeStr(SkillSaveData.ENUM_Locate.id, SkillSaveData.ENUM_Locate.count, val.ToString());

            if (val <= 0)
            {
                Del(idx);
            }
        }
        /// <summary>
        /// idx -1 sweeps the whole list and removes only skills whose count is zero or less; any
        /// other idx removes that skill unconditionally.
        /// </summary>
        public void Del(int idx)
        {
            int top = (idx == -1) ? 0 : idx;
            int end = (idx == -1) ? skills.SkillCount - 1: idx;

            // Walks from the end so that removing an entry does not shift the indexes still to be
            // visited. With an empty list end is -1 and the loop does not run.
            for (int i = end; i >= top; i--)
            {
                if(idx > -1 || (skills.GetCount(i) <= 0))
                    skills.Del(i);
            }
            SetSkillBaseAll();
            SetSkillTypeAll();
        }
        /// <summary>
        /// Same sweep as Del(int), but each removed skill's id is first cleared from work's
        /// selection.
        /// </summary>
        public void Del(BattleSkillWork work, int idx)
        {
            int top = (idx == -1) ? 0 : idx;
            int end = (idx == -1) ? skills.SkillCount - 1 : idx;

            for (int i = end; i >= top; i--)
            {
                // Expiry test for the sweep: a skill with dominion 0 and a countList expires when
                // the list's sum is zero or less (e.g. {2, -2} sums to 0 and is removed); dominion
                // 0 without a countList, or any nonzero dominion, uses GetCount instead.
                if (idx > -1 || (skills.skill[i].dominion == 0 && ((skills.skill[i].countList != null && skills.skill[i].countList.Sum() <= 0 )
                                    ||(skills.skill[i].countList == null && skills.GetCount(i) <= 0)))
                                ||(skills.skill[i].dominion != 0 && skills.GetCount(i) <= 0))
                {
                    // The id is read before Del, since afterwards index i holds a different skill
                    // or none.
                    work.ClearSelect(skills.skill[i].id);
                    skills.Del(i);
                }
            } 

            SetSkillBaseAll();
            SetSkillTypeAll();

        }
        public void Del(string sid, int idx,int dom)
        {
            // The removal rule lives in SkillsControl.Del; this wrapper only adds the list
            // rebuild.
            skills.Del(sid,idx,dom);

            SetSkillBaseAll();
            SetSkillTypeAll();
        }
        public void Del2(int idx, int dom)
        {
            // Delegates to SkillsControl.Del2 and then rebuilds both save lists.
            skills.Del2(idx, dom);

            SetSkillBaseAll();
            SetSkillTypeAll();
        }
        public void Del3(int idx, int dtype)
        {
            // Delegates to SkillsControl.Del3 with idx only and then rebuilds both save lists.
            skills.Del3(idx);

            SetSkillBaseAll();
            SetSkillTypeAll();
        }
        public void DelUnSkillE()
        {
        }

        public void DelQSkill()
        {
            SetSkillBaseAll();
            SetSkillTypeAll();
        }

        //! パッシブ一覧(tグループ名 1: ID 2: skill名
        public List<string> GetUnitPassive()
        {
            // Returns a flat list with two entries per skill, id then name, e.g. two passives give
            // [id1, name1, id2, name2].
            List<string> ret = new List<string>();
            foreach (SkillBase sb in this.skills.GetPassiveSkill())
            {
                ret.Add(sb.id);
                ret.Add(sb.name);
            }
            return ret;
        }

        //! アクティブ一覧(tグループ名 1: ID 2: skill名
        public List<string> GetActiveSkill()
        {
            // Same pairing as GetUnitPassive: id then name for each active skill.
            List<string> ret = new List<string>();
            foreach (SkillBase sb in this.skills.GetActiveSkill())
            {
                ret.Add(sb.id);
                ret.Add(sb.name);
            }
            return ret;
        }
        /// <summary>
        /// Keeps only the ids of types Active0 to Active4 from what GetActiveSkill returns; names
        /// are not included.
        /// </summary>
        public List<string> GetActiveSkillView(int dataType)
        {
            List<string> ret = new List<string>();
            foreach (SkillBase sb in this.skills.GetActiveSkill())
            {
                if(sb.type == SkillBase.SkillType.Active0 
                    || sb.type == SkillBase.SkillType.Active1 
                    || sb.type == SkillBase.SkillType.Active2 
                    || sb.type == SkillBase.SkillType.Active3 
                    || sb.type == SkillBase.SkillType.Active4 
                    )
                    ret.Add(sb.id);
            }
            return ret;
        }

        /// <summary>
        /// Skips item skills, then keeps the ids of types Passive0 to Passive9 only.
        /// </summary>
        public List<string> GetPassiveSkillView()
        {
            List<string> ret = new List<string>();
            foreach (SkillBase sb in this.skills.GetPassiveSkill())
            {
                if(sb.mode != SkillBase.SkillMode.ItemSkill)
                { 
                    if (sb.type == SkillBase.SkillType.Passive0
                        || sb.type == SkillBase.SkillType.Passive1 
                        || sb.type == SkillBase.SkillType.Passive2 
                        || sb.type == SkillBase.SkillType.Passive3 
                        || sb.type == SkillBase.SkillType.Passive4
                        || sb.type == SkillBase.SkillType.Passive5
                        || sb.type == SkillBase.SkillType.Passive6
                        || sb.type == SkillBase.SkillType.Passive7
                        || sb.type == SkillBase.SkillType.Passive8
                        || sb.type == SkillBase.SkillType.Passive9

                        )
                            ret.Add(sb.id);
                }
            }
            return ret;
        }




        //***********************************************************************************
        //! [概  要]   セーブしてあるものから生成               
        //!            ※ロードした時にセーブ形式からそのままスキルを取得して
        //!            セーブ形式を作りかえるのがめんどくさいので
        //!            ゲームを始める時は最初に必ずこれを叩く事！
        //! [引  数]   無し
        //! [戻り値]   無し
        //***********************************************************************************
        public void SetSkillsFromType()
        {
            // Starts from an empty live set; the loop then rebuilds one skill per saved type in
            // save order.
            skills = new SkillsControl();

            for (int i = 0; i < sv_skillType.Count; i++)
            {
                // Uses the short AddSkills form so the save lists are not rebuilt mid-loop; a
                // rebuild here would replace sv_skillBase while it is still being read. The -1 is
                // passed on as the single add argument.
                AddSkills(sv_skillType[i],-1);
                // Applies the saved values to the skill just added at position i; positions line
                // up only if every saved type is found, since a failed lookup adds nothing.
                skills.LoadSet(i, sv_skillBase[i]);
                // Replaces the entry with a fresh one generated from the loaded skill, which also
                // records its string in UserDataSet.skillsStrDic when that dictionary has the
                // skill's source index.
                sv_skillBase[i] = new SkillSaveData();
                sv_skillBase[i].SetDataObject(skills.skill[i]);
            }
        }
        #endregion
    }

    //***********************************************************************************
    //! スキルクラス生成用セーブデータクラス
    //***********************************************************************************
    [DataContract]
    public class SkillSaveData : DataSetBase
    {
        #region //[Data member] --------------------------------------------
        /// <summary>
        /// The only serialized state: one skill as a semicolon-separated string.
        /// </summary>
        [DataMember]
        private string _sb_Str;

        /// <summary>
        /// Unserialized accessor for the same string, so the data contract does not write it twice.
        /// </summary>
        [IgnoreDataMember]
        public string sb_Str  
        {
            get { return _sb_Str; }      
            set { _sb_Str = value; }  
        }

        #endregion

        #region //Private field --------------------------------------------
        /// <summary>
        /// Field separator; no field may contain it, since splitting on ';' would then shift every
        /// later position.
        /// </summary>
        private char SEPARATOR_STR = ';';

        /// <summary>
        /// Positions of fields in the split string. flgUseCount (16) is never written, so from
        /// recastBase on the stored position is one less than the enum value: recastBase (17) sits
        /// at position 16 and effectIndex (21) at 20. Fields before the gap match their enum
        /// values.
        /// </summary>
        public enum ENUM_Locate
        {
            fromIndex =0,  //O:  0:index     計0
            id,            //O:  1:        計 2                   )
            type,          //O:  2:        計 4                   )skill base
            mode,          //O:  3:        計 6                   )
            timing,        //O:  4:        計 8                   )
            name,          //O:  5:        計10                   )
            power,         //O:  6:        計12                   
            value,         //O:  7:        計14                   
            target,        //O:  8:        計16                   
            range,         //O:  9:        計18                   
            count,         //O: 10         計20                   
            dominion,      //O: 11         計22                   
            index,         //O: 12         計24                   
            execActive,    //O: 13         計26
            powered,       //O: 14         計28                   
            scope,         //O: 15         計30
            flgUseCount,   //  : 16             追加しない
            recastBase,    //O: 17
            recast,        //O: 18
            chargeBase,    //O: 19
            charge,         //O: 20
            effectIndex,    //O: 21
                            //         計40
        };
        #endregion

        #region //Public method --------------------------------------------
        public SkillSaveData()
        {
            // Holds DataSetDef.NULL until SetDataObject or Set supplies a skill string.
            this._sb_Str = DataSetDef.NULL;
        }

        //***********************************************************************************
        //! [概  要]    コンストラクタ                       
        //!             
        //! [引  数]    スキルクラス
        //! [戻り値]    無し
        //***********************************************************************************
        public SkillSaveData(SkillBase o)
        {
            // Builds the string from the skill and also registers it in UserDataSet.skillsStrDic.
            this.SetDataObject(o);
        }

        public SkillSaveData(SkillSaveData dat)
        {
            this.Set(dat);
        }

        //***********************************************************************************
        //! [概  要]    セーブデータ更新                       
        //!             
        //! [引  数]    おおもととなるセーブデータ
        //! [戻り値]    無し
        //***********************************************************************************
        public void Set(SkillSaveData dat)
        {
            // Copies the string only; strings are immutable, so the two objects can change
            // independently afterwards.
            this._sb_Str = dat.sb_Str;
        }

        //***********************************************************************************
        //! [概  要]    スキルクラスからセーブ文字列生成                       
        //!             
        //! [引  数]    スキルクラスポインタ
        //! [戻り値]    無し
        //***********************************************************************************
        public void SkillBaseToSBStr(SkillBase sb)
        {
            string str;

            // Without a source unit the first field is left empty and a debug line is logged;
            // SBStrToSkillBase never reads that field back.
            if (sb.from == null)
            {
                CDebug.Logx(CDEnum.DATASET, "<b>[sb.from == null]</b> sb.id=" + sb.id + " /index=" + sb.index.ToString() + " /dominion=" + sb.dominion.ToString());
                str = SEPARATOR_STR.ToString();
            }
            else
            {
                str = sb.from.index.ToString() + SEPARATOR_STR.ToString();
            }

            // Every field, including the last, is followed by a separator, so Split yields 22
            // parts with an empty final one.
            str += sb.id + SEPARATOR_STR.ToString();
            // Enums are written by name and execActive as True or False, matching the Enum.Parse
            // and bool.Parse calls on reading.
            str += sb.type.ToString() + SEPARATOR_STR.ToString();
            str += sb.mode.ToString() + SEPARATOR_STR.ToString();
            str += sb.timing.ToString() + SEPARATOR_STR.ToString();
            str += sb.name + SEPARATOR_STR.ToString();
            str += sb.power.ToString() + SEPARATOR_STR.ToString();
            str += sb.value.ToString() + SEPARATOR_STR.ToString();
            str += sb.target + SEPARATOR_STR.ToString();
            str += sb.range + SEPARATOR_STR.ToString();
            str += sb.count.ToString() + SEPARATOR_STR.ToString();
            str += sb.dominion.ToString() + SEPARATOR_STR.ToString();
            str += sb.index.ToString() + SEPARATOR_STR.ToString();
            str += sb.execActive.ToString() + SEPARATOR_STR.ToString();
            str += sb.powered.ToString() + SEPARATOR_STR.ToString();
            str += sb.scope.ToString() + SEPARATOR_STR.ToString();

            // flgUseCount is not written before these, which creates the one-position gap
            // described in ENUM_Locate.
            str += sb.RECASTBASE.ToString() + SEPARATOR_STR.ToString();
            str += sb.RECAST.ToString() + SEPARATOR_STR.ToString();

            str += sb.CHARGEBASE.ToString() + SEPARATOR_STR.ToString();
            str += sb.CHARGE.ToString() + SEPARATOR_STR.ToString();

            str += sb.EFFECTINDEX.ToString() + SEPARATOR_STR.ToString(); 


            this.sb_Str = str;
        }

        //***********************************************************************************
        //! [概  要]    スキルクラスに格納                       
        //!             
        //! [引  数]    スキルクラスポインタ
        //! [戻り値]    無し
        //***********************************************************************************
        public void SBStrToSkillBase(SkillBase sb)
        {
            // Position 0, the source index, is not restored, so sb.from is left as it was. A
            // missing or malformed field makes Parse throw, leaving sb with only the fields before
            // it updated.
            string[] restr = this.sb_Str.Split(SEPARATOR_STR);
            sb.id = restr[(int)ENUM_Locate.id];
            sb.type = (SkillBase.SkillType)Enum.Parse(typeof(SkillBase.SkillType), restr[(int)ENUM_Locate.type], true);
            sb.mode = (SkillBase.SkillMode)Enum.Parse(typeof(SkillBase.SkillMode), restr[(int)ENUM_Locate.mode], true);
            sb.timing = (SkillBase.SkillTiming)Enum.Parse(typeof(SkillBase.SkillTiming), restr[(int)ENUM_Locate.timing], true);
            sb.name = restr[(int)ENUM_Locate.name];
            sb.power = int.Parse(restr[(int)ENUM_Locate.power]);
            sb.value = int.Parse(restr[(int)ENUM_Locate.value]);
            sb.target = restr[(int)ENUM_Locate.target];
            sb.range = restr[(int)ENUM_Locate.range];
            sb.count = int.Parse(restr[(int)ENUM_Locate.count]);
            sb.dominion = int.Parse(restr[(int)ENUM_Locate.dominion]);
            sb.index = int.Parse(restr[(int)ENUM_Locate.index]);
            sb.execActive = bool.Parse(restr[(int)ENUM_Locate.execActive]);
            sb.powered = int.Parse(restr[(int)ENUM_Locate.powered]);
            sb.scope = int.Parse(restr[(int)ENUM_Locate.scope]);

            // The -1 corrects for the unwritten flgUseCount field, e.g. recastBase (17) is read
            // from position 16.
            sb.SetRecastBase(int.Parse(restr[(int)ENUM_Locate.recastBase - 1]));
            sb.SetRecast(int.Parse(restr[(int)ENUM_Locate.recast - 1]));

            sb.SetChargeBase(int.Parse(restr[(int)ENUM_Locate.chargeBase - 1]));
            sb.SetCharge(int.Parse(restr[(int)ENUM_Locate.charge - 1]));

            sb.SetEffectIndex(int.Parse(restr[(int)ENUM_Locate.effectIndex - 1]));
        }

        //***********************************************************************************
        //! [概  要]    スキルセーブ文字列情報追加                       
        //!             
        //! [引  数1]    インデックス
        //! [引  数2]    追加する文字列
        //! [戻り値]    無し
        //***********************************************************************************
        public void AddSkillsStrDic(int idx,string str)
        {
            // Appends only when the dictionary already has a key for idx; otherwise the string is
            // not recorded, so the dictionary never gains keys here.
            if(UserDataSet.skillsStrDic.ContainsKey(idx) )
            {
                UserDataSet.skillsStrDic[idx].Add(str);
            }
        }

        public void SetDataObject(SkillBase o)
        {
            this.SkillBaseToSBStr(o);
            // A skill without a source unit is filed under DataSetDef.NONINDEX.
            this.AddSkillsStrDic(o.from != null ? o.from.index : DataSetDef.NONINDEX, this.sb_Str);
        }

        #endregion

        #region //Utilty method        --------------------------------------------

        //***********************************************************************************
        //! [概  要]    変更した時に保存文字列を一緒に書き換える                      
        //!             
        //! [引  数]    書き換えるプロパティスタート
        //! [引  数]    変更したプロパティスタート
        //! [引  数]    変更する値
        //! [戻り値]    書き換え後の保存文字列
        //***********************************************************************************
        public string ExchangeStr(ENUM_Locate startLocate, ENUM_Locate changeLocate, string changeStr)
        {
            // Rewrites one field through the NTInsertCountIndexOf extension, stores the result as
            // the new save string and returns it. Dec passes count, which lies before the
            // flgUseCount gap, so its enum value equals its real position 10.
            return this.sb_Str = this.sb_Str.NTInsertCountIndexOf(SEPARATOR_STR, (int)startLocate, (int)changeLocate, changeStr);
        }
        #endregion
    }
}
