/*
 * Owns the serialized list of ActiveSkillData, one per non-null master skill row, and routes open
 * checks and recast/charge updates to it by index or by skill id. CreatActiveSkillData builds the
 * list and derives open states from prerequisites. UpdateActiveDic must run before GetActiveSkill
 * or GetActiveSkillIndex, since their dictionaries stay null until then. GetActiveSkillDataNew and
 * GetActiveSkillDataInit fill per-character caches that GetActiveSkillData reads, matched by
 * character id.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using UnityEngine;
using DataSet;
using System.Linq;
using DG.Tweening;
using UnityEngine.SceneManagement;
using CoreSystem;


namespace DataSet {
    [DataContract]
    public class ActiveSkillDataControl : DataSetBase {
        /// <summary>
        /// Only this list is serialized. The dictionaries and per-character caches below are
        /// rebuilt at runtime.
        /// </summary>
        [DataMember] private List<ActiveSkillData> _skills;
        [IgnoreDataMember] private Dictionary<string,ActiveSkillData> _activeDic;
        [IgnoreDataMember] private Dictionary<string,int> _activeIdxDic;

        [IgnoreDataMember]
        public List<ActiveSkillData> skills
        {
            // A missing list is replaced with an empty one, so callers never see null.
            get { return _skills = _skills ?? new List<ActiveSkillData>(); }
            set { _skills = value; }
        }

        private List<string>	uidList			= new List<string>();
        private List<List<ActiveSkillData>>	charaASDList	= new List<List<ActiveSkillData>>();

        public ActiveSkillDataControl()
        {
        }
        public ActiveSkillDataControl(ActiveSkillDataControl dat)
        {
            Set(dat);
        }
        public void Set(ActiveSkillDataControl dat)
        {
            _skills                 = DataSetDef.ListClassCopy(dat.skills);
        }

        public void UpdateActiveDic()
        {
            // The dictionaries are built only while null, so later edits to skills are not
            // reflected. If two skills share an id, the later one wins.
            if (_activeDic == null || _activeIdxDic == null)
            {
                _activeDic = new Dictionary<string, ActiveSkillData>();
                _activeIdxDic = new Dictionary<string, int>();
                for (int i = 0; i < skills.Count; i++)
                {
                    _activeDic[skills[i].datas.id] = skills[i];
                    _activeIdxDic[skills[i].datas.id] = i;
                }
            }
            return;
        }

        public ActiveSkillData GetActiveSkill(string asdId)
        { 
            // The dictionary must already exist through UpdateActiveDic. An empty id or an unknown
            // id yields null.
            if (!asdId.IsEmpty() && _activeDic.ContainsKey(asdId))
            {
                return _activeDic[asdId];
            }
            else
            {
                return null;
            }
        }

        public int GetActiveSkillIndex(string asdId)
        {
            if (!asdId.IsEmpty() && _activeIdxDic.ContainsKey(asdId))
            {
                return _activeIdxDic[asdId];
            }
            else
            {
                return -1;
            }
        }

        // ActiveSkillDataリストの作成
        public void CreatActiveSkillData( LDActiveSkillDataSet dat)
        {
            if( dat != null)
            {
                // Null master rows are skipped, so baseIndex keeps the master position while idx
                // counts only the added skills. Rows [A, null, B] give B baseIndex 2 and index 1.
                _skills = new List<ActiveSkillData>();
                int idx = 0;
                for (int i = 0; i < dat.Count; i++)
                {
                    var dt = dat[i];
                    if( dt != null)
                    {
                        // New skills start at level 0, and CheckOpen only opens skills above level
                        // 0, so nothing is opened at creation.
                        skills.Add(new ActiveSkillData(dt, i, idx++, 0, -1));
                    }
                }
                CheckOpenAll();
            }
        }

        // アクティブスキル習得開示確認
        private void CheckOpenAll()
        {
            for (int i = 0; i < skills.Count; i++)
            {
                CheckOpen(skills[i]);
            }
        }

        public void CheckOpen(int skillIndex)
        {
            if (skillIndex < skills.Count)
            {
                CheckOpen(skills[skillIndex]);
            }
        }
        public void CheckOpen(ActiveSkillData dat)
        {
            // pm is 0 when no premise entry has a non-null id, so the skill has no prerequisites.
            var pm = dat.datas.premise.Find((a) => { return a.id != null; }) == null ? 0 : 1;
            ActiveSkillData skill = null;
            if (pm == 0)
            {
                skill = dat;
            }
            else
            {
                bool flg = true;
                // Checks up to ACTIVESKILLDATASET_PREMISE entries and stops at the first empty id.
                // Each prerequisite must be a skill of the same character that is open and at
                // least the required level.
                for (int i = 0; i < DataSetDef.ACTIVESKILLDATASET_PREMISE; i++)
                {
                    // 未入力なら終了
                    if (string.IsNullOrEmpty(dat.datas.premise[i].id))
                    {
                        break;
                    }

                    var sk = skills.Find((a) => { return ((a.datas.id == dat.datas.premise[i].id) && (a.datas.character == dat.datas.character));});
                    if( (sk == null) || (sk.open == false))
                    {
                        flg = false;
                        break;
                    }

                    if (sk.level < dat.datas.premise[i].lv)
                    {
                        flg = false;
                        break;
                    }
                }
                skill = flg ? dat : null;
            }

            if (skill != null)
            {
                // Open is only ever set to true here, never cleared, and a skill at level 0 stays
                // closed even when its prerequisites are met.
                if (skill.level > 0)
                {
                    skill.open = true;
                }
            }
        }

        public bool Getopen(string asid)
        {
            // An unknown id gives null from Find, which GetOpen reports as false.
            return GetOpen(skills.Find((a) => { return ((a.datas.id == asid));}));
        }

        public bool GetOpen(int skillIndex)
        {
            // Indexes at or below NONINDEX, or past the end, are reported as closed.
            if( skillIndex <= DataSetDef.NONINDEX || skillIndex >= skills.Count ) return false;
            return GetOpen(skills[skillIndex]);
        }

        public bool GetOpen(ActiveSkillData dat)
        {
            if (dat == null) return false;
            return dat.open;
        }

        public bool SetOpen(string asid, bool opnflg)
        {
            return SetOpen(skills.Find((a) => { return ((a.datas.id == asid)); }),opnflg);
        }
        public bool SetOpen(int skillIndex, bool opnflg)
        {
            if (skillIndex <= DataSetDef.NONINDEX || skillIndex >= skills.Count) return false;
            return SetOpen(skills[skillIndex], opnflg);
        }

        public bool SetOpen(ActiveSkillData dat, bool opnflg)
        {
            if (dat != null)
            {
                dat.open = opnflg;
            }
            // Returns the resulting open state; a null skill gives false.
            return dat != null && dat.open;
        }

        public void SetCharge( int index)
        {
            // Only open skills inside the list range are affected, and the same guard applies to
            // SetRecast and ClearRecastAddRate below.
            if( index > DataSetDef.NONINDEX && index < skills.Count){
                if( skills[index].open){
                    skills[index].SetCharge();
                }
            }
        }

        public void SetRecast( int index)
        {
            if( index > DataSetDef.NONINDEX && index < skills.Count){
                if( skills[index].open){
                    skills[index].SetRecast();
                }
            }
        }

        public void ClearRecastAddRate( int index)
        {
            if (index > DataSetDef.NONINDEX && index < skills.Count)
            {
                if (skills[index].open)
                {
                    skills[index].ClearRecastAddRate();
                }
            }
        }

        public void SubRecastCharge(string id, int subRecast, int subCharge, int limit = 0)
        {
            // A null or empty id is ignored. An unknown id reaches SubRecastChargeProc as null,
            // which does nothing.
            if( id != null && id != "")
            {
                var sk = skills.Find((a) => { return a.datas.id == id; });
                SubRecastChargeProc(sk, subRecast, subCharge, limit);
            }
        }
        public void SubRecastCharge(int index, int subRecast, int subCharge, int limit = 0)
        {
            if( index > DataSetDef.NONINDEX && index < skills.Count)
            {
                SubRecastChargeProc(skills[index], subRecast, subCharge,limit);
            }
        }

        private void SubRecastChargeProc(ActiveSkillData asd, int subRecast, int subCharge, int limit = 0)
        {
            CDebug.Logx(CDEnum.DATASET,"SubRecastChargeProc()  " + ((asd != null) ? (asd.datas.id + "（" + asd.datas.name + "）") : ("null")));
            CDebug.Logx(CDEnum.DATASET,"subRecast = " + subRecast + "    subCharge = " + subCharge + "    limit = " + limit);
            CDebug.Logx(CDEnum.DATASET,"asd = " + ((asd != null) ? (asd.datas.id + "（" + asd.datas.name + "）") : ("null")) + "    asd.open = " + ((asd != null) && asd.open));
            if( asd != null && asd.open)
            {
                // Charge takes priority: while charge is above zero only charge is reduced, and
                // subRecast is ignored for that call. Recast is reduced only once charge is zero.
                if( asd.charge > 0)
                {
                    if( subCharge > 0)
                    {
                        asd.SubCharge( subCharge, limit);
                    }
                }
                else
                {
                    if( asd.recast > 0 && subRecast > 0)
                    {
                        CDebug.Logx(CDEnum.DATASET,"Sub前    asd.recast = " + asd.recast);
                        asd.SubRecast(subRecast, limit);
                        CDebug.Logx(CDEnum.DATASET,"Sub後    asd.recast = " + asd.recast);
                    }
                }
            }
        }

        public List<ActiveSkillData> GetActiveSkillData(UnitData ud)
        {
            return GetActiveSkillData(ud.unitDatas.id);
        }

        public List<ActiveSkillData> GetActiveSkillData(string uid)
        {
            // Searches the cache filled by GetActiveSkillDataInit; an unregistered uid gives null.
            var ii = uidList.FindIndex((a) => { return a == uid;});
            if (ii > DataSetDef.NONINDEX)
            {
                return charaASDList[ii];
            }
            return null;
        }

        public void GetActiveSkillDataNew()
        {
            uidList = new List<string>();
            // Clears the per-character cache before a new round of GetActiveSkillDataInit calls.
            charaASDList = new List<List<ActiveSkillData>>();
        }

        public void GetActiveSkillDataInit(string uid)
        {
            // A uid is registered once. Its list is a snapshot of the skills whose master
            // character equals uid at that moment.
            if (uidList.Find((a) => { return a == uid;}) == null)
            {
                uidList.Add(uid);
                charaASDList.Add( skills.FindAll((a) =>{ return a.datas.character == uid;}));
            }
        }

        public void ClearRateAll()
        {
            for(int i=0;i<skills.Count;i++)
            {
                // Resets the magic cost rate only for skills that have an index assigned.
                if( skills[i] != null && skills[i].index != DataSetDef.NONINDEX){
                    skills[i].mpRate = 1;
                }
            }
        }
    }
}
