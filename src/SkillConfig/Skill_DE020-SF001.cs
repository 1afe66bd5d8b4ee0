/*
 * Defines a family of status-effect skills and one calculation skill, a registry that finds every
 * skill class by reflection, and a node record for a shortest-path search over stage panels. Each
 * skill's setInfo fills its descriptive fields and SetCountProc sets its count. When the skill is
 * active and its count is positive, execCalac pushes the pair {power, value} into a per-unit list
 * named after the skill, on the target unit's work data. SkillListControl scans the loaded
 * assemblies in its constructor for classes carrying SkillClassSetupAttribute and keeps one
 * prototype instance of each, in a list aligned index-for-index with the type list. It builds its
 * lookup dictionaries from those two lists, and lookups by type name, id or display name then
 * create fresh instances. NTNode holds per-panel Dijkstra state, starting with no parent and the
 * largest possible cost from the start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SkillConfig
{
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE020 : SkillBase {
		/// <summary>
		/// Fills the fixed description of this skill. power is set to 0 here and value is not
		/// touched, so value has to be set elsewhere before execCalac means anything. count starts
		/// at SkillBase.MAXCOUNT.
		/// </summary>
		public override void setInfo(){
			id="DE020";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "異防低下";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "状態異常耐性が25％減少する。耐性100は減少しない";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		/// <summary>
		/// Passes value to SetCount, tying the count to the skill value rather than to the MAXCOUNT
		/// default from setInfo.
		/// </summary>
		public override void SetCountProc(){
			SetCount(value);
		}
		/// <summary>
		/// The returned list is always empty; the effect lives only in the targets' work data.
		/// Nothing is written unless execActive is true and count is above 0. The described effect
		/// is not applied here; only the numbers are recorded.
		/// </summary>
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				// A non-empty toParty takes priority. CheckTo() is consulted only when toParty is
				// null or empty, and a null or empty result from it writes to no unit.
				if(toParty!=null&&toParty.Count>0){
					// Each target's CalcDE020 list receives the pair through SetList2Val with
					// arguments 2, 0 and mode 加算; with power 0 and value 25 the array passed is
					// {0, 25}.
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE020,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE020,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE021 : SkillBase {
		/// <summary>
		/// Same layout as DE020; only the id, name, description and the CalcDE021 list that
		/// execCalac writes differ.
		/// </summary>
		public override void setInfo(){
			id="DE021";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "被害増加";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "スキルがヒットした場合、対象に対する最終ダメージ値をスキル性能値％増加させる状態異常を付与する。レジスト及び異常解除不可";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					// Units listed in toParty receive the pair even when CheckTo would have chosen
					// other units.
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE021,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE021,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE023 : SkillBase {
		/// <summary>
		/// Follows the DE020 pattern and records into CalcDE023.
		/// </summary>
		public override void setInfo(){
			id="DE023";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "窃盗";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			// The description limits this effect to allies, but execCalac applies it to whatever
			// targets it is given; no side check is made in this class.
			comment = "性能値％の確率で、対象モンスターのドロップ判定回数を増加させる。味方専用のスキル効果";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE023,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE023,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE029 : SkillBase {
		/// <summary>
		/// Follows the DE020 pattern and records into CalcDE029.
		/// </summary>
		public override void setInfo(){
			id="DE029";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "付帯時間";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "属性剣の効果時間を精度ラウンドに変更する";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE029,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE029,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE030 : SkillBase {
		/// <summary>
		/// Follows the DE020 pattern and records into CalcDE030.
		/// </summary>
		public override void setInfo(){
			id="DE030";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "異常固着";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "付与されると、異常解除、弱体解除などの解除系スキルを無効化する。※デバフ解除ができなくなる";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE030,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE030,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE031 : SkillBase {
		/// <summary>
		/// Follows the DE020 pattern and records into CalcDE031.
		/// </summary>
		public override void setInfo(){
			id="DE031";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "魔石封印";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "付与されると、魔石の効果を全て無効化する";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE031,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE031,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE032 : SkillBase {
		/// <summary>
		/// First of six classes, DE032 to DE037, that share one description string containing a
		/// damage formula. That formula is not computed here; each class only queues {power, value}
		/// in its own list, here CalcDE032.
		/// </summary>
		public override void setInfo(){
			id="DE032";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "攻撃・物";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "ラウンド終了時に各属性のダメージを与える。ダメージ＝発動者MND× スキル性能値 ÷ 100×(100－防御側各耐性)÷100同種の重ね掛けは、効果の大きい方で上書き";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE032,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE032,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE033 : SkillBase {
		/// <summary>
		/// Same as DE032 but records into CalcDE033.
		/// </summary>
		public override void setInfo(){
			id="DE033";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "攻撃・火";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "ラウンド終了時に各属性のダメージを与える。ダメージ＝発動者MND× スキル性能値 ÷ 100×(100－防御側各耐性)÷100同種の重ね掛けは、効果の大きい方で上書き";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE033,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE033,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE034 : SkillBase {
		/// <summary>
		/// Same as DE032 but records into CalcDE034.
		/// </summary>
		public override void setInfo(){
			id="DE034";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "攻撃・雷";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "ラウンド終了時に各属性のダメージを与える。ダメージ＝発動者MND× スキル性能値 ÷ 100×(100－防御側各耐性)÷100同種の重ね掛けは、効果の大きい方で上書き";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE034,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE034,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE035 : SkillBase {
		/// <summary>
		/// Same as DE032 but records into CalcDE035.
		/// </summary>
		public override void setInfo(){
			id="DE035";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "攻撃・水";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "ラウンド終了時に各属性のダメージを与える。ダメージ＝発動者MND× スキル性能値 ÷ 100×(100－防御側各耐性)÷100同種の重ね掛けは、効果の大きい方で上書き";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE035,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE035,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE036 : SkillBase {
		/// <summary>
		/// Same as DE032 but records into CalcDE036.
		/// </summary>
		public override void setInfo(){
			id="DE036";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "攻撃・光";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "ラウンド終了時に各属性のダメージを与える。ダメージ＝発動者MND× スキル性能値 ÷ 100×(100－防御側各耐性)÷100同種の重ね掛けは、効果の大きい方で上書き";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE036,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE036,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_DE037 : SkillBase {
		/// <summary>
		/// Same as DE032 but records into CalcDE037.
		/// </summary>
		public override void setInfo(){
			id="DE037";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "攻撃・闇";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド継続;
			comment = "ラウンド終了時に各属性のダメージを与える。ダメージ＝発動者MND× スキル性能値 ÷ 100×(100－防御側各耐性)÷100同種の重ね掛けは、効果の大きい方で上書き";
			count = SkillBase.MAXCOUNT;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				if(toParty!=null&&toParty.Count>0){
					for(int i=0;i<toParty.Count;i++){ DataSetDef.SetList2Val(toParty[i].work.CalcDE037,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
				}else{
					List<DataSet.UnitData> targ = CheckTo();
					if(targ!=null&&targ.Count>0){
						for(int i=0;i<targ.Count;i++){ DataSetDef.SetList2Val(targ[i].work.CalcDE037,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value}); }
					}
				}
			}
			return empt;
		}
	}
	
	//--------------------------------------------------------------------------------
	[System.Serializable][SkillClassSetup()] public class Skill_SF001 : SkillBase {
		/// <summary>
		/// Unlike the DE classes, this is a First-type skill with 計算 timing, and its count is
		/// pinned to 1: setInfo, SetCountProc and execCalac each set it to 1.
		/// </summary>
		public override void setInfo(){
			id="SF001";
			type = SkillBase.SkillType.First;
			mode = SkillBase.SkillMode.Skill;
			name = "固定";
			power=0;
			hierarchy=Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "固定のスキル性能値を計算の結果として適用する【－/－】";
			count = 1;
			dominion = -1; // 属性剣別条件
			index = -1; // エフェクト id
		}

		public override void SetCountProc(){
			count = 1;
		}
		/// <summary>
		/// Writes only to the acting unit found by CheckFrom(), never to targets. When CheckFrom
		/// returns null nothing is written, but count is still reset.
		/// </summary>
		public override List<string> execCalac(){
			List<string> empt = new List<string>();

			if(execActive && count>0){
				DataSet.UnitData from = CheckFrom();
				if(from!=null)
					DataSetDef.SetList2Val(from.work.CalcSF001,2,0,DataSetDef.ENUM_SETPOWVAL.加算,new int[]{power,value});

				// Restores count to 1 after each active run, so the count>0 gate passes on the
				// next call unless count is changed in between.
				count = 1;
			}
			return empt;
		}
	}

	//--------------------------------------------------------------------------------
	// スキル検索クラス	--------------------------------------------------
	[System.Serializable]
	public class SkillListControl {

		/// <summary>
		/// Skill class types in discovery order. sbdatas holds one instance for each entry at the
		/// same index, and UpdateDic relies on that alignment. Neither list is serialized; the
		/// constructor rebuilds both.
		/// </summary>
		[System.NonSerialized]
		private List<Type> datas;
		[System.NonSerialized]
		private List<SkillBase> sbdatas;
		/// <summary>
		/// Prototype instances keyed by id. If two classes share an id, the one found later wins,
		/// because the indexer overwrites rather than throwing.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public Dictionary<string, SkillBase> _idsbDic{ get; private set; }
		/// <summary>
		/// Prototype instances keyed by the type's FullName.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public Dictionary<string, SkillBase> _typesbDic{ get; private set; }
		/// <summary>
		/// Maps an id to its type; getClassFindId looks ids up here.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public Dictionary<string, Type> _idtypeDic{ get; private set; }
		[System.Runtime.Serialization.IgnoreDataMember]
		public Dictionary<string, Type> _typenametypeDic{ get; private set; }
		/// <summary>
		/// Maps a display name to its type. Duplicate names keep the last type found.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public Dictionary<string, Type> _nametypeDic{ get; private set; }

		/// <summary>
		/// Equals the count of sbdatas as well, because AddClassType adds to both lists together.
		/// </summary>
		public int listCount{ get{ return datas.Count; } }
		//--------------------------------------------------------------------------------
		public SkillListControl(){
			// Both lists must exist before SetClassData fills them, and UpdateDic reads both, so
			// it has to run last. The full assembly scan repeats for every new SkillListControl.
			datas = new List<Type>();
			sbdatas = new List<SkillBase>();
			SetClassData();
			UpdateDic();
		} 
		//--------------------------------------------------------------------------------
		public void UpdateDic(){
			// Built only while null, so calling UpdateDic again after a later AddClassType does
			// not add the new type to an existing dictionary.
			if(_idsbDic==null){
				_idsbDic = new Dictionary<string, SkillBase>();
				foreach(var item in sbdatas){ _idsbDic[item.id] = item; }
			}
			// If any of the four type-keyed dictionaries is missing, all four are rebuilt together
			// so their contents match.
			if(_typesbDic==null || _idtypeDic==null || _typenametypeDic==null || _nametypeDic==null){
				_typesbDic = new Dictionary<string, SkillBase>();
				_idtypeDic = new Dictionary<string, Type>();
				_typenametypeDic = new Dictionary<string, Type>();
				_nametypeDic = new Dictionary<string, Type>();
				// Indexes into datas with the same i as sbdatas, which is valid because the two
				// lists grow in step.
				for(int i=0;i<sbdatas.Count;i++){
					_typesbDic[datas[i].FullName] = sbdatas[i];
					_idtypeDic[sbdatas[i].id] = datas[i];
					_typenametypeDic[datas[i].FullName] = datas[i];
					_nametypeDic[sbdatas[i].name] = datas[i];
				}
			}
		}
		//--------------------------------------------------------------------------------
		public void SetClassData(){
			// Checks every type in every assembly loaded into the current AppDomain at this
			// moment. Assemblies loaded later are not seen.
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()){
				foreach (Type type in assembly.GetTypes()) {
					// Passing true also asks for the attribute through inheritance.
					if( type.GetCustomAttributes(typeof(SkillClassSetupAttribute), true).Length > 0 ) {
						AddClassType(type);
					}
				}
			}
			CDebug.Logx(CDEnum.DATASET, "Create SkillListControl instance.{0}/{1}".Params(datas.Count, sbdatas.Count));
		}
		//--------------------------------------------------------------------------------
		public void AddClassType(Type t){
			// The type is added first, then an instance made through its parameterless
			// constructor. The type needs a public parameterless constructor and must derive from
			// SkillBase, or CreateInstance or the cast throws.
			datas.Add(t);
			sbdatas.Add( (SkillBase)Activator.CreateInstance(t) );
		}
		//--------------------------------------------------------------------------------
		public SkillBase getClassFindType(string s){
			// Each call creates a new instance from the type's FullName, never the shared
			// prototype. An unknown name throws KeyNotFoundException.
			return (SkillBase)Activator.CreateInstance(_typenametypeDic[s]);
		}
		//--------------------------------------------------------------------------------
		public SkillBase getClassFindType(string s, object[] d){
			// Passes d as constructor arguments, so the type needs a constructor matching them;
			// the key is not checked first.
			return (SkillBase)Activator.CreateInstance(_typenametypeDic[s], d);
		}
		//--------------------------------------------------------------------------------
		public SkillBase getClassFindId(string s){
			// Unlike the other lookups, an unknown id yields null instead of an exception.
			if(_idtypeDic.ContainsKey(s))
				return (SkillBase)Activator.CreateInstance(_idtypeDic[s]);
			return null;
		}
		//--------------------------------------------------------------------------------
		public SkillBase getClassFindId(string s, object[] d){
			// This overload does not check the key, so an unknown id throws.
			return (SkillBase)Activator.CreateInstance(_idtypeDic[s], d);
		}
		//--------------------------------------------------------------------------------
		public SkillBase getClassFindId(string s
		,DataSet.DivisionData fd, List<DataSet.DivisionData> td
		,DataSet.UnitData f, List<DataSet.UnitData> d){
			// Creates a fresh instance by id and, when one is found, binds it to the acting and
			// target division and unit data through setBase, with -1 for the last two arguments.
			// An unknown id returns null without calling setBase.
			SkillBase ans = getClassFindId(s);
			if(ans!=null)
				ans.setBase(fd, td, f, d, -1, -1);
			return ans;
		}
		//--------------------------------------------------------------------------------
		public SkillBase getClassFindName(string s){
			// Looks the type up by display name; an unknown name throws.
			return (SkillBase)Activator.CreateInstance(_nametypeDic[s]);
		}
		//--------------------------------------------------------------------------------
		public SkillBase[] getClassAllInstance(){
			// The array is new, but its elements are the same prototype objects held in sbdatas,
			// so changing them affects later calls and every other caller.
			return sbdatas.ToArray();
		}
		//--------------------------------------------------------------------------------
		public List<SkillBase> getClassAllInstance(List<SkillBase.SkillTiming> st){
			// Keeps the prototypes whose timing appears in st. An empty st gives an empty list,
			// and the elements are the shared prototypes.
			return sbdatas.FindAll(a => st.Contains(a.timing));
		}

	}


}





// ステージ用
namespace NTDijkstra {
	/// <summary>
	/// One panel in a Dijkstra search. index identifies the node and destIndex lists the nodes it
	/// links to; cost, costFromStart, parent and done carry the search state.
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class NTNode{
		/// <summary>
		/// The parameterless constructor uses this as the initial cost.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public static readonly int CHECK_NO_COST = -1;		// パネルの無効値
		[System.Runtime.Serialization.IgnoreDataMember]
		public static readonly int MOVE_DIRECTION = 4;		// 移動方向一覧
		
		[System.Runtime.Serialization.IgnoreDataMember]
		private int _index;						// 自ノードのインデックス番号
		[System.Runtime.Serialization.IgnoreDataMember]
		public int index { 
			get { return _index; } 
			set { _index = value; }
		}
		[System.Runtime.Serialization.IgnoreDataMember]
		private List<int> _destIndex;					// 接続先ノードのインデックス番号
		/// <summary>
		/// The getter creates an empty list when the field is null, so readers never get null, even
		/// after null is assigned through the setter.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public List<int> destIndex { 
			get { _destIndex = _destIndex ?? new List<int>(); return _destIndex; } 
			set { _destIndex = value; }
		}
		[System.Runtime.Serialization.IgnoreDataMember]
		private int _parent;					// ダイクストラ法で使用する変数
		[System.Runtime.Serialization.IgnoreDataMember]
		public int parent { 
			get { return _parent; } 
			set { _parent = value; }
		}								// 最短ルート算出後の親ノード
		[System.Runtime.Serialization.IgnoreDataMember]
		private int _cost;						// 移動コスト
		[System.Runtime.Serialization.IgnoreDataMember]
		public int cost { 
			get { return _cost; } 
			set { _cost = value; }
		}									// ダイクストラ法で使用する変数（移動コスト）

		[System.Runtime.Serialization.IgnoreDataMember]
		private int _costFromStart;					// スタートからのコスト
		[System.Runtime.Serialization.IgnoreDataMember]
		public int costFromStart { 
			get { return _costFromStart; } 
			set { _costFromStart = value; }
		}
		[System.Runtime.Serialization.IgnoreDataMember]
		private ENUM_NTNODE_ATTRIBUTE _attribute;					// 現在地設定用 0:無効 1:スタート 2:ゴール
		[System.Runtime.Serialization.IgnoreDataMember]
		public ENUM_NTNODE_ATTRIBUTE attribute { 
			get { return _attribute; } 
			set { _attribute = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		private bool _done;						// ダイクストラ法で使用する変数（確定済み判定）
		[System.Runtime.Serialization.IgnoreDataMember]
		public bool done { 
			get { return _done; } 
			set { _done = value; }
		}

		public NTNode(){
			// index and parent both start at DataSetDef.NONINDEX until they are assigned.
			_index = DataSetDef.NONINDEX;
			_destIndex = new List<int>();
			_parent = DataSetDef.NONINDEX;
			_cost = CHECK_NO_COST;
			// int.MaxValue marks a node not yet reached: any real path cost compares as smaller.
			// Adding a positive cost to this value overflows in unchecked arithmetic.
			_costFromStart = int.MaxValue;
			_attribute = ENUM_NTNODE_ATTRIBUTE.無し;
			done = false;
		}
		public NTNode(NTNode dat){
			// Copies all seven values from dat. Reading dat.destIndex through the property turns a
			// null list on the source into an empty one first; a null dat throws.
			Set(dat.index, dat.destIndex, dat.parent, dat.cost, dat.costFromStart, dat.attribute, dat.done);
		}
		public NTNode(int idx, List<int> didx, int par, int c, int cfs, ENUM_NTNODE_ATTRIBUTE a, bool dn){
			Set(idx, didx, par, c, cfs, a, dn);
		}
		/// <summary>
		/// Overwrites every field. destIndex receives the result of DataSetDef.ListCopy(didx), not
		/// didx itself.
		/// </summary>
		public void Set(int idx, List<int> didx, int par, int c, int cfs, ENUM_NTNODE_ATTRIBUTE a, bool dn){
			_index = idx;
			_destIndex = DataSetDef.ListCopy(didx);
			_parent = par;
			_cost = c;
			_costFromStart = cfs;
			_attribute = a;
			_done = dn;
		}
	}
}
