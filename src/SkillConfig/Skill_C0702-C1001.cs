/*
 * Applies lasting debuff-style status effects: each class fills its descriptor in setInfo, sets
 * its remaining count in SetCountProc, and in execCalac writes power and value into one per-unit
 * Calc slot on every affected unit. All seven execCalac bodies follow the same path, differing
 * only in the slot they write and in the gating of C0704. Targets come from toParty when it has
 * entries, otherwise from CheckTo(). Every write goes through DataSetDef.SetList2Val in add mode.
 * No display messages are produced, so the returned list is always empty.
 */
using System.Collections.Generic;
namespace SkillConfig
{
	/// <summary>
	/// 遅滞
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_C0702 : SkillBase
	{
		/// <summary>
		/// Fills the fixed descriptor fields. power is 0 here, so the amount execCalac writes is
		/// whatever power holds when it runs. count starts at MAXCOUNT, and dominion and index
		/// start at -1.
		/// </summary>
		public override void	setInfo(){
			id			= "C0702";
			type		= SkillType.Last2;
			mode		= SkillMode.Abnormal;
			name		= "遅滞";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド継続;
			comment		= "効効果中に使用したスキルのリキャストタイムを、威力値‰分増加する。リキャストの計算結果の値が１以上で、かつＭＰを１以上消費するスキルが対象。ＭＰ消費が０などの通常行動や、再使用時間の短縮によってリキャストが０のスキルには無効";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		/// <summary>
		/// Derives the remaining count from value through SetCount. The count&gt;0 gate in
		/// execCalac reads that count, so a count of 0 or less leaves the skill inert.
		/// </summary>
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			// Nothing is written unless the skill is active and has count left, for example when
			// count is 0 after SetCount.
			if(execActive && count>0){
				// Explicit targets win. CheckTo() is consulted only when toParty is null or empty,
				// and when both are empty no unit is touched.
				if(toParty != null && toParty.Count>0){
					for(int i=0; i<toParty.Count; i++){
						// Each target's own CalcC0702 slot is updated with the same 2, 0 and
						// add-mode arguments that every class here uses, so only the slot differs
						// between classes.
						DataSetDef.SetList2Val(toParty[i].work.CalcC0702,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
					}
				}else{
					var checkList = CheckTo();
					if(checkList != null && checkList.Count>0){
						for(int i=0; i<checkList.Count; i++){
							DataSetDef.SetList2Val(checkList[i].work.CalcC0702,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						}
					}
				}
			}

			// Always returns the empty list built above, because nothing in this method adds
			// messages.
			return commentList;
		}
	}
	/// <summary>
	/// 被害増加
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_C0703 : SkillBase
	{
		public override void	setInfo(){
			id			= "C0703";
			type		= SkillType.Last2;
			mode		= SkillMode.Abnormal;
			name		= "被害増加";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド継続;
			comment		= "効果中、最終ダメージ値を威力値‰増加させる状態異常を付与する。解除不可";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				if(toParty != null && toParty.Count>0){
					for(int i=0; i<toParty.Count; i++){
						// Same target selection as C0702, but the write goes to CalcC0703.
						DataSetDef.SetList2Val(toParty[i].work.CalcC0703,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
					}
				}else{
					var checkList = CheckTo();
					if(checkList != null && checkList.Count>0){
						for(int i=0; i<checkList.Count; i++){
							DataSetDef.SetList2Val(checkList[i].work.CalcC0703,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						}
					}
				}
			}

			return commentList;
		}
	}
	/// <summary>
	/// 窃盗
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_C0704 : SkillBase
	{
		public override void	setInfo(){
			id			= "C0704";
			type		= SkillType.Last2;
			mode		= SkillMode.Abnormal;
			name		= "窃盗";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "威力値‰の確率で、対象モンスターのドロップ判定回数を増加させる。(味方専用)";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		/// <summary>
		/// Empty, so count keeps whatever it already held; this class is the only one here that
		/// does not call SetCount.
		/// </summary>
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			// No count>0 check here, unlike the other classes in this group, so the write happens
			// on every call while execActive is true, whatever count holds.
			if(execActive){
				if(toParty != null && toParty.Count>0){
					for(int i=0; i<toParty.Count; i++){
						// Writes to CalcC0704, using the same fallback to CheckTo() when toParty
						// is empty.
						DataSetDef.SetList2Val(toParty[i].work.CalcC0704,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
					}
				}else{
					var checkList = CheckTo();
					if(checkList != null && checkList.Count>0){
						for(int i=0; i<checkList.Count; i++){
							DataSetDef.SetList2Val(checkList[i].work.CalcC0704,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						}
					}
				}
			}

			return commentList;
		}
	}
	/// <summary>
	/// 異常固着
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_C0705 : SkillBase
	{
		public override void	setInfo(){
			id			= "C0705";
			type		= SkillType.Active4;
			mode		= SkillMode.Abnormal;
			name		= "異常固着";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "効果中は、異常解除、弱体解除などの解除系スキルを無効化する。※デバフ解除ができなくなる";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			// Gated on count like C0702, since SetCountProc above calls SetCount(value).
			if(execActive && count>0){
				if(toParty != null && toParty.Count>0){
					for(int i=0; i<toParty.Count; i++){
						// Writes to CalcC0705 on each explicit target.
						DataSetDef.SetList2Val(toParty[i].work.CalcC0705,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
					}
				}else{
					var checkList = CheckTo();
					if(checkList != null && checkList.Count>0){
						for(int i=0; i<checkList.Count; i++){
							DataSetDef.SetList2Val(checkList[i].work.CalcC0705,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						}
					}
				}
			}

			return commentList;
		}
	}
	/// <summary>
	/// 魔石封印
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_C0706 : SkillBase
	{
		public override void	setInfo(){
			id			= "C0706";
			type		= SkillType.Active4;
			mode		= SkillMode.Abnormal;
			name		= "魔石封印";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "付与されると、エンチャントスキル(魔石効果)を全て無効化する。(敵専用)";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				if(toParty != null && toParty.Count>0){
					for(int i=0; i<toParty.Count; i++){
						// Writes to CalcC0706 on each explicit target.
						DataSetDef.SetList2Val(toParty[i].work.CalcC0706,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
					}
				}else{
					var checkList = CheckTo();
					if(checkList != null && checkList.Count>0){
						for(int i=0; i<checkList.Count; i++){
							DataSetDef.SetList2Val(checkList[i].work.CalcC0706,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						}
					}
				}
			}

			return commentList;
		}
	}
	/// <summary>
	/// 能力封印
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_C0707 : SkillBase
	{
		public override void	setInfo(){
			id			= "C0707";
			type		= SkillType.Active4;
			mode		= SkillMode.Abnormal;
			name		= "能力封印\t";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "付与されると、パッシブスキルの効果を全て無効化する";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				if(toParty != null && toParty.Count>0){
					for(int i=0; i<toParty.Count; i++){
						// Writes to CalcC0707 on each explicit target.
						DataSetDef.SetList2Val(toParty[i].work.CalcC0707,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
					}
				}else{
					var checkList = CheckTo();
					if(checkList != null && checkList.Count>0){
						for(int i=0; i<checkList.Count; i++){
							DataSetDef.SetList2Val(checkList[i].work.CalcC0707,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						}
					}
				}
			}

			return commentList;
		}
	}
	/// <summary>
	/// 再使用延長
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_C1001 : SkillBase
	{
		public override void	setInfo(){
			id			= "C1001";
			type		= SkillType.Last2;
			mode		= SkillMode.Abnormal;
			name		= "再使用延長";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド継続;
			comment		= "スキル使用後の待機時間(リキャストタイム)が、威力値‰分増加する。端数切り捨て。異常解除で解除されない。";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			SetCount(value);
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			// Active and count>0 are both required, so once count reaches 0 the effect stops
			// writing.
			if(execActive && count>0){
				if(toParty != null && toParty.Count>0){
					for(int i=0; i<toParty.Count; i++){
						// Writes to CalcC1001, a separate slot from CalcC0702 even though both
						// descriptor comments speak of recast time.
						DataSetDef.SetList2Val(toParty[i].work.CalcC1001,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
					}
				}else{
					var checkList = CheckTo();
					if(checkList != null && checkList.Count>0){
						for(int i=0; i<checkList.Count; i++){
							// Fallback path: the same CalcC1001 write for each unit returned by
							// CheckTo().
							DataSetDef.SetList2Val(checkList[i].work.CalcC1001,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						}
					}
				}
			}

			return commentList;
		}
	}
}
