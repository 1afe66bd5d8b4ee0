/*
 * Defines skill-effect classes that derive from SkillBase and carry the SkillClassSetup attribute.
 * Each class sets its identity in setInfo and applies its effect in execCalac. setInfo resets
 * power to 0, so any nonzero power that execCalac uses must be assigned after setInfo runs. Every
 * execCalac does nothing unless execActive is set and count is above 0. Most classes pass {power,
 * value} through DataSetDef.SetList2Val to a per-skill Calc list on each chosen unit; the AA
 * classes add power to a statusCoeff field, and A0904 passes skill lists to ProcA0904. Every
 * execCalac returns an empty list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using DataSet;
using DG.Tweening;

namespace SkillConfig
{
    /// <summary>
    /// Records its power and value on the CalcA0901 list of each target. count starts at MAXCOUNT,
    /// and SetCountProc hands value to SetCount.
    /// </summary>
    [Serializable] 
    [SkillClassSetup]
    public class Skill_A0901 : SkillBase
    {  
        /// <summary>
        /// Fixed identity data. Because power is zeroed here, calling setInfo after power has been
        /// assigned discards that power before execCalac can use it.
        /// </summary>
        public override void setInfo()
        {
		    this.id = "A0901";
            // Type Active0 is shared by A0901 to A0903 and A1002. A0904 and A1001 use Last2, and
            // the AA and AB classes use Passive0.
            this.type = SkillBase.SkillType.Active0; 
            this.mode = SkillBase.SkillMode.Enhance; 
            this.name = "異常悪化";
            this.power = 0;
            this.hierarchy = Hierarchy;
            // The timing ラウンド継続 is used by A0901 to A0903 and by A1001. A0904, A1002 and the AA
            // classes use 計算, and the AB classes use 開幕継続.
            this.timing = SkillBase.SkillTiming.ラウンド継続;
            this.comment = "対象に掛かってる状態異常効果時間を（威力値）％、延長させる";

            // Starting at MAXCOUNT lets the count > 0 gate in execCalac pass until SetCountProc or
            // other code lowers the count.
            this.count = SkillBase.MAXCOUNT; //回数
            // Every class here sets dominion and index to -1, and no execCalac in this file reads
            // this.dominion or this.index.
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        public override void SetCountProc()
        { 
            // Passes the skill's own value rather than a constant. The count given to SetCount
            // therefore follows value, and a value of 0 hands 0 to it.
            SetCount(value); 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            // Both gates must hold. With execActive false, or with count already down to 0, the
            // method returns the empty list and leaves every unit untouched.
            if (this.execActive && this.count > 0) {
                // A non-empty toParty takes priority. CheckTo is consulted only when toParty is
                // null or empty, so the two target sources are never combined in one call.
                if(this.toParty != null && this.toParty.Count > 0){
                    for(int i = 0; i < this.toParty.Count; i++){
                        // Each toParty unit gets the same {power, value} pair on its own CalcA0901
                        // list, passed with the arguments 2 and 0 and the mode 加算. A unit listed
                        // twice in toParty receives the call twice.
                        DataSetDef.SetList2Val(this.toParty[i].work.CalcA0901, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                    }
                }else{
                    // This is the fallback target list. A null or empty result leaves execCalac
                    // without any effect.
                    List<DataSet.UnitData> tar = CheckTo();
                    if(tar != null && tar.Count > 0)
                    {
                        for (int i = 0; i < tar.Count; i++)
                        {
                            DataSetDef.SetList2Val(tar[i].work.CalcA0901, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                        }
                    }
                }
            }
            
            // name is never filled, so callers always get an empty list back.
            return name;
        }
    }
	
    /// <summary>
    /// Follows the same flow as Skill_A0901, but the {power, value} pair lands on each target's
    /// CalcA0902 list.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0902 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "A0902";
            this.type = SkillBase.SkillType.Active0; 
            this.mode = SkillBase.SkillMode.Enhance; 
            this.name = "異常精度";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.ラウンド継続;
            this.comment = "状態異常命中判定の精度値に、スキル威力値が加算される";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        public override void SetCountProc()
        { 
            // Like A0901, the count comes from value, not from a fixed number.
            SetCount(value); 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                // toParty wins over CheckTo here as well, so an explicit party list hides any
                // targets CheckTo would return.
                if(this.toParty != null && this.toParty.Count > 0){
                    for(int i = 0; i < this.toParty.Count; i++){
                        // The argument pattern is identical to A0901; only the destination list,
                        // CalcA0902, differs.
                        DataSetDef.SetList2Val(this.toParty[i].work.CalcA0902, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                    }
                }else{
                    List<DataSet.UnitData> tar = CheckTo();
                    if(tar != null && tar.Count > 0)
                    {
                        for (int i = 0; i < tar.Count; i++)
                        {
                            // Same call for the CheckTo targets. Each unit in the returned list is
                            // written once per occurrence.
                            DataSetDef.SetList2Val(tar[i].work.CalcA0902, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                        }
                    }
                }
            }
            
            return name;
        }
    }
	
    /// <summary>
    /// Follows the same flow as Skill_A0901 and Skill_A0902, writing {power, value} to CalcA0903 on
    /// each target.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0903 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "A0903";
            this.type = SkillBase.SkillType.Active0; 
            this.mode = SkillBase.SkillMode.Enhance; 
            this.name = "抵抗不能";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.ラウンド継続;
            this.comment = "この効果が付随しているスキルの状態異常は、相手の耐性や魔石ボーナスなどの抵抗力判定を全て無視して、抵抗ロールを０として扱う。※付随するスキルに耐してレジスト判定を行わない";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        public override void SetCountProc()
        { 
            // Count again derives from value through SetCount.
            SetCount(value); 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                if(this.toParty != null && this.toParty.Count > 0){
                    for(int i = 0; i < this.toParty.Count; i++){
                        // This class writes its pair to CalcA0903. Keeping the argument order
                        // {power, value} matters, because all the Calc lists in this file receive
                        // the pair in that order.
                        DataSetDef.SetList2Val(this.toParty[i].work.CalcA0903, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                    }
                }else{
                    List<DataSet.UnitData> tar = CheckTo();
                    if(tar != null && tar.Count > 0)
                    {
                        for (int i = 0; i < tar.Count; i++)
                        {
                            DataSetDef.SetList2Val(tar[i].work.CalcA0903, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                        }
                    }
                }
            }
            
            return name;
        }
    }
	
	
    /// <summary>
    /// Gathers the skill lists of the qualifying targets and passes them, together with power, to
    /// ProcA0904 in a single call. It then disables itself, so one activation runs at most once.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0904 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "A0904";
            // Type Last2 is shared only with A1001 among the classes in this file.
            this.type = SkillBase.SkillType.Last2; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "消去";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.計算;
            this.comment = "対象の消去可能なバフスキル効果をスキル性能個数だけ消す【0～30/－】対象が陣営の場合、陣営バフを消す";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        /// <summary>
        /// Left empty, so this override does not touch count, which stays at the MAXCOUNT set in
        /// setInfo.
        /// </summary>
        public override void SetCountProc()
        { 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                // tar_s collects each qualifying target's skills.skills object, in target order,
                // for one ProcA0904 call.
                List<SkillsControl> tar_s =  new List<SkillsControl>();
                if(this.toParty != null && this.toParty.Count > 0){
                    for(int i = 0; i < this.toParty.Count; i++){
                        // Null entries and units whose index is not above DataSetDef.NONINDEX are
                        // skipped before any matching is done.
                        if(this.toParty[i] != null && this.toParty[i].index > DataSetDef.NONINDEX){
                            // If from.work.com.flgA0000 is false, every remaining unit qualifies.
                            // If it is true, a unit qualifies only when parA0000 holds an entry
                            // with the same index on the same side, meaning EnemyPartyData is
                            // non-null on both or null on both. Example: an entry with index 2 and
                            // null EnemyPartyData matches a unit at index 2 without
                            // EnemyPartyData, but not an enemy unit at index 2.
                            if(!this.from.work.com.flgA0000 || this.from.work.com.parA0000.Find( a => (a.EnemyPartyData != null && this.toParty[i].EnemyPartyData != null || a.EnemyPartyData == null && this.toParty[i].EnemyPartyData == null) && a.index == this.toParty[i].index ) != null)
                                tar_s.Add(this.toParty[i].skills.skills);
                        }
                    }
                }else{
                    // Without toParty, targets come from CheckTo. Matching in this branch uses
                    // divA0000 instead of parA0000 and compares dominion and index rather than
                    // EnemyPartyData.
                    List<DataSet.UnitData> tar = CheckTo();
                    // Only null is guarded here; an empty list just produces no iterations.
                    if(tar != null)
                    {
                        for (int i = 0; i < tar.Count; i++){
                            if(tar[i] != null && tar[i].index > DataSetDef.NONINDEX){
                                // With flgA0000 set, a target at dominion 1 and index 3 qualifies
                                // only if divA0000 holds an entry with dominion 1 and index 3.
                                if(!this.from.work.com.flgA0000 || this.from.work.com.divA0000.Find( a => a.dominion == tar[i].dominion && a.index == tar[i].index ) != null)
                                    tar_s.Add(tar[i].skills.skills);
                            }
                        }
                    }
                }
                // ProcA0904 is skipped when nothing qualified, but the reset of count and
                // execActive below still runs.
                if(tar_s.Count > 0){
                    FunctionDataSet.Instance.skillsControlF.ProcA0904(this.from, tar_s, this.power);
                }
                //再チェックを防ぐ
                this.count = 0;
                // Both fields are cleared after the single pass even when no target qualified, so
                // a later execCalac call fails the opening gate.
                this.execActive = false;
            }
            
            return name;
        }
    }
	
	
    /// <summary>
    /// The only class here whose count is a fixed 10, set both in setInfo and in SetCountProc
    /// regardless of value. Its execCalac follows the A0901 flow with CalcA1001.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A1001 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "A1001";
            this.type = SkillBase.SkillType.Last2; 
            this.mode = SkillBase.SkillMode.Abnormal; 
            this.name = "再使用延長";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.ラウンド継続;
            this.comment = "スキル使用後の待機時間(リキャストタイム)が、（1+0.01×威力値）％に増加する。端数は切り上げ。リキャストタイム中でないスキルには影響がない";

            // Unlike the MAXCOUNT used by the other classes, this fixed count is also what
            // SetCountProc restores.
            this.count = 10; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        public override void SetCountProc()
        { 
            // Always 10, whatever value holds, so a value of 0 does not empty the count here as it
            // would for A0901.
            SetCount(10); 
        }
        
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                if(this.toParty != null && this.toParty.Count > 0){
                    for(int i = 0; i < this.toParty.Count; i++){
                        // Same recording of the pair as A0901, but onto CalcA1001, for each
                        // toParty unit.
                        DataSetDef.SetList2Val(this.toParty[i].work.CalcA1001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                    }
                }else{
                    List<DataSet.UnitData> tar = CheckTo();
                    if(tar != null && tar.Count > 0)
                    {
                        for (int i = 0; i < tar.Count; i++)
                        {
                            // Fallback branch, identical except that the units come from CheckTo.
                            DataSetDef.SetList2Val(tar[i].work.CalcA1001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                        }
                    }
                }
            }
            
            return name;
        }
    }
	
    /// <summary>
    /// Records its power and value on the unit returned by CheckFrom, the acting side, rather than
    /// on any target list.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A1002 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "A1002";
            this.type = SkillBase.SkillType.Active0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "強制終了";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.計算;
            this.comment = "スキルがヒットした場合、現ラウンドの残りの敵味方の行動を全てキャンセルさせる。以後、全てのラウンド行動を強制終了し、次ラウンドのコマンド入力フェイズへ移行する。";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        /// <summary>
        /// Empty, so count remains at MAXCOUNT from setInfo.
        /// </summary>
        public override void SetCountProc()
        { 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                // CheckFrom supplies a single unit. If it returns null, nothing is recorded and
                // the empty list is still returned.
                DataSet.UnitData ud = CheckFrom();
                if(ud != null){
                    // Only one CalcA1002 entry is written per call, however many units the skill
                    // hit.
                    DataSetDef.SetList2Val(ud.work.CalcA1002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }	
	
    /// <summary>
    /// Adds power straight to one status coefficient of the first target. AA001 to AA006 differ
    /// only in which statusCoeff field they change: pow, def, spd, tec, mnd and she.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AA001 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AA001";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Status; 
            this.name = "攻撃増減";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.計算;
            this.comment = "攻撃値を増減【-9999~9999/－】";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        /// <summary>
        /// Empty override, so count keeps the MAXCOUNT from setInfo and the count gate always
        /// passes while execActive is set.
        /// </summary>
        public override void SetCountProc()
        { 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                // The result is dereferenced without a null check, and only tar[0] is changed even
                // when more units are returned.
                List<DataSet.UnitData> tar = CheckTarget();
                // power may be negative, in which case += lowers the field; for example, pow 120
                // with power -30 becomes 90. Each call adds power again, and nothing in this
                // method resets the field.
                if(tar.Count > 0)
                    tar[0].work.statusCoeff.pow += this.power;
            }
            
            return name;
        }
    }  
    
    /// <summary>
    /// Same as Skill_AA001, but changes statusCoeff.def.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AA002 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AA002";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Status; 
            this.name = "防御増減";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.計算;
            this.comment = "速度値を増減【-9999~9999/－】";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        public override void SetCountProc()
        { 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                 List<DataSet.UnitData> tar = CheckTarget();
                // Only the first unit from CheckTarget receives the def change, so a multi-unit
                // result is not spread.
                if(tar.Count > 0)
                    tar[0].work.statusCoeff.def += this.power;
            }
            
            return name;
        }
    }
    
    /// <summary>
    /// Same as Skill_AA001, but changes statusCoeff.spd.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AA003 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AA003";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Status; 
            this.name = "速度増減";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.計算;
            this.comment = "速度値を増減【-9999~9999/－】";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        public override void SetCountProc()
        { 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                // For example, spd 50 with power 15 becomes 65, and with power -60 it becomes -10,
                // since no clamp is applied.
                if(tar.Count > 0)
                    tar[0].work.statusCoeff.spd += this.power;
            }
            
            return name;
        }
    }
    
    /// <summary>
    /// Same as Skill_AA001, but changes statusCoeff.tec.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AA004 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AA004";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Status; 
            this.name = "技量増減";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.計算;
            this.comment = "技量値を増減【-9999~9999/－】";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        public override void SetCountProc()
        { 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                // An empty target list skips the change; a null one would throw at tar.Count.
                if(tar.Count > 0)
                    tar[0].work.statusCoeff.tec += this.power;
            }
            
            return name;
        }
    }
    
    /// <summary>
    /// Same as Skill_AA001, but changes statusCoeff.mnd.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AA005 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AA005";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Status; 
            this.name = "精神増減";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.計算;
            this.comment = "精神値を増減【-9999~9999/－】";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        public override void SetCountProc()
        { 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                    tar[0].work.statusCoeff.mnd += this.power;
            }
            
            return name;
        }
    }
    
    /// <summary>
    /// Same as Skill_AA001, but changes statusCoeff.she.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AA006 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AA006";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Status; 
            this.name = "抵抗増減";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.計算;
            this.comment = "抵抗値を増減【-9999~9999/－】";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
		
        public override void SetCountProc()
        { 
        }

        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                // A power of 0 leaves she unchanged while still passing every gate.
                if(tar.Count > 0)
                    tar[0].work.statusCoeff.she += this.power;
            }
            
            return name;
        }
    }
	
	
	
    /// <summary>
    /// A buff carrier that starts with the battle. SetCountProc2 sets the count from value for a
    /// given unit, and execCalac records {power, value} on the first target's CalcAB001 list. AB002
    /// to AB011 repeat this pattern, each with its own Calc list.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB001 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB001";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "堅守＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「堅守」のバフ効果を戦闘開始時から保持。【0～2000/1～99】性能値はダメージカット率、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        /// <summary>
        /// Overrides SetCountProc2 instead of SetCountProc and forwards the unit and flgPlayer to
        /// SetCount together with value. The defaults allow a call with no arguments.
        /// </summary>
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
        }
        
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            // value must also be positive, so a value of 0 records nothing even while count is
            // above 0.
            if (this.execActive && this.count > 0 && this.value > 0) {
                // Only tar[0] is written, and the list from CheckTarget is dereferenced without a
                // null check.
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
	
    /// <summary>
    /// Same as Skill_AB001, with the pair recorded on CalcAB002.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB002 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB002";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "飛行＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「飛行」のバフ効果を戦闘開始時から保持。【0～1000/1～99】性能値は飛行回避力、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        /// <summary>
        /// As in AB001, the count handed to SetCount is value, passed with the given unit and
        /// flgPlayer.
        /// </summary>
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
        }
        
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
    
    /// <summary>
    /// Same as Skill_AB001, with the pair recorded on CalcAB003.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB003 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB003";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "潜伏＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「潜伏」のバフ効果を戦闘開始時から保持。【0～1000/1～99】性能値は潜伏回避力、精度は持続ターン。";

            this.count = SkillBase.MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }		
        
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
        }
        
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            // A power of 0 still records an entry here, because only count and value are checked.
            if (this.execActive && this.count > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
	
    /// <summary>
    /// Same as Skill_AB001, with the pair recorded on CalcAB004.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB004 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB004";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "追撃＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「追撃」のバフ効果を戦闘開始時から保持。【1～9999/1～99】性能値は威力、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
        }
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
    
    /// <summary>
    /// Same as Skill_AB001, with the pair recorded on CalcAB005.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB005 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB005";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "先制打＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「先制打」のバフ効果を戦闘開始時から保持。【1～9999/1～99】性能値は威力、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
        }
        
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
    
    /// <summary>
    /// Same as Skill_AB001, with the pair recorded on CalcAB006.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB006 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB006";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "追討打＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「追討打」のバフ効果を戦闘開始時から保持。【1～9999/1～99】性能値は威力、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
        }
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
    
    /// <summary>
    /// Same as Skill_AB001, with the pair recorded on CalcAB007.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB007 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB007";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "挑発＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「挑発」のバフ効果を戦闘開始時から保持。【0～1000/1～99】性能値は威力、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
        }
        
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            if (this.execActive && this.count > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
    
    /// <summary>
    /// Same as Skill_AB001, with the pair recorded on CalcAB008.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB008 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB008";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "かばう＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「かばう」のバフ効果を戦闘開始時から保持。【0～1000/1～99】性能値は威力、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
        }
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            // The pair is written only while value is above 0, since value feeds SetCount in
            // SetCountProc2 as well.
            if (this.execActive && this.count > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB008, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
	
    /// <summary>
    /// Adds a use counter to the AB001 pattern. SetCountProc2 sets the count from value and,
    /// through SetUseCount, a use count from power, and execCalac also requires power above 0.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB009 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB009";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "幻影＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「幻影」のバフ効果を戦闘開始時から保持。【0～1000/1～99】性能値は回避回数、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
            // power doubles as the number of uses here. For example, power 3 and value 5 hand 5 to
            // SetCount and 3 to SetUseCount.
            SetUseCount(this.power, ud, flgPlayer);
        }
        
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            // count, power and value must all be positive. A power of 0 records nothing here,
            // whereas AB001 to AB008 would still record a pair with zero power.
            if (this.execActive && this.count > 0 && this.power > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB009, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
	
    /// <summary>
    /// Same as Skill_AB009, with the pair recorded on CalcAB010.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB010 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB010";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "不屈＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「不屈」のバフ効果を戦闘開始時から保持。【1～999/1～99】性能値は踏みとどまり回数、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
            // The use count again comes from power, so the same number sizes the use count and is
            // recorded as the first element of the pair.
            SetUseCount(this.power, ud, flgPlayer);
        }
        
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            // Same three-way gate as AB009: a non-positive power or value skips the recording.
            if (this.execActive && this.count > 0 && this.power > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB010, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            return name;
        }
    }
	
    /// <summary>
    /// Same as Skill_AB009, with the pair recorded on CalcAB011.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_AB011 : SkillBase
    {  
        public override void setInfo()
        {
		    this.id = "AB011";
            this.type = SkillBase.SkillType.Passive0; 
            this.mode = SkillBase.SkillMode.Skill; 
            this.name = "予防＠";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕継続;
            this.comment = "「予防」のバフ効果を戦闘開始時から保持。【1～999/1～99】性能値は無効化回数、精度は持続ターン。";

            this.count = MAXCOUNT; //回数
            this.dominion = -1; //攻撃管轄
            this.index = -1; //攻撃番号
        }
        
        public override void SetCountProc2(DataSet.UnitData ud = null, bool flgPlayer = true)
        { 
            SetCount(this.value, ud, flgPlayer);
            // With power 0, SetUseCount still receives 0 here, even though execCalac below then
            // records nothing.
            SetUseCount(this.power, ud, flgPlayer);
        }
        
		
        //----------------------------------------
        // 効果計算処理
        //----------------------------------------
        public override List<string> execCalac()
        {
            List<string> name = new List<string>();
            
            // All of count, power and value must be above 0 before CheckTarget is consulted.
            if (this.execActive && this.count > 0 && this.power > 0 && this.value > 0) {
                List<DataSet.UnitData> tar = CheckTarget();
                if(tar.Count > 0)
                {
                     DataSetDef.SetList2Val(tar[0].work.CalcAB011, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {this.power, this.value});
                }
            }
            
            // As in every class here, the returned list stays empty.
            return name;
        }
    }
}
