/*
 * Handles utility and monster-only effects that write into the user's own work slots, found
 * through CheckFrom(), rather than into targets. The classes differ mainly in how they spend count
 * and execActive. E0000, E0201, E0203 and E0204 clear execActive after a run, so each runs once
 * until it is reactivated. E0101, E0102 and E0202 refill count and stay active, so they apply on
 * every call. E0203 and E0204 write with assign mode instead of add mode, and E0201 sets its slot
 * directly from a random roll.
 */
using System.Collections.Generic;
namespace SkillConfig
{
	/// <summary>
	/// 固定
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_E0000 : SkillBase
	{
		public override void	setInfo(){
			id			= "E0000";
			type		= SkillType.First;
			mode		= SkillMode.Skill;
			name		= "固定";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "この威力値を計算の結果として適用する。消耗品など用";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		/// <summary>
		/// Refills count, but execCalac does not check count here, so only execActive gates it.
		/// </summary>
		public override void SetCountProc(){
			count		= MAXCOUNT;
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					// Adds power and value into the user's own CalcE0000 slot; a null CheckFrom()
					// result skips the write.
					DataSetDef.SetList2Val(uncash.work.CalcE0000,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
				}

				// Cleared even when uncash was null, so the skill does not run again until
				// execActive is set again.
				execActive = false;
			}

			return commentList;
		}
	}
	/// <summary>
	/// 誘引
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_E0101 : SkillBase
	{
		public override void	setInfo(){
			id			= "E0101";
			type		= SkillType.First;
			mode		= SkillMode.Skill;
			name		= "誘引";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "エンカウント補正値を威力値分上昇させ、ランダムエンカウントに会いやすくなる。ダンジョンシーン用";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			count		= MAXCOUNT;
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					DataSetDef.SetList2Val(uncash.work.CalcE0101,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
				}

				// Keeps execActive and refills count, so the slot is added to on every call while
				// active.
				count		= MAXCOUNT;
			}

			return commentList;
		}
	}
	/// <summary>
	/// 嫌忌
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_E0102 : SkillBase
	{
		public override void	setInfo(){
			id			= "E0102";
			type		= SkillType.First;
			mode		= SkillMode.Skill;
			name		= "嫌忌";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "エンカウント補正値を威力値分減少させ、ランダムエンカウントに会いにくくなる。ダンジョンシーン用";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			count		= MAXCOUNT;
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					DataSetDef.SetList2Val(uncash.work.CalcE0102,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
				}

				// Same persistent pattern as E0101, writing the CalcE0102 slot.
				count		= MAXCOUNT;
			}

			return commentList;
		}
	}
	/// <summary>
	/// 逃走
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_E0201 : SkillBase
	{
		public override void	setInfo(){
			id			= "E0201";
			type		= SkillType.First;
			mode		= SkillMode.Skill;
			name		= "逃走";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "モンスター専用スキル。威力値‰の確率でスキルを使用したモンスターは逃走する";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		/// <summary>
		/// Empty, so the 0 written to count below stays 0.
		/// </summary>
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					// Slot [0] keeps the power used; slot [1] records the result of the roll.
					uncash.work.CalcE0201[0] = power;
					// The roll succeeds only when it falls below power. With power 300, a roll of
					// 250 stores 1 and a roll of 300 stores 0.
					if(DataSetDef.Rand1000() < power){
						uncash.work.CalcE0201[1] = 1;
					}else{
						uncash.work.CalcE0201[1] = 0;
					}
				}

				// Spends the skill: count and execActive are both reset, whatever the roll gave.
				count 		= 0;
				execActive = false;
			}

			return commentList;
		}
	}
	/// <summary>
	/// 増殖
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_E0202 : SkillBase
	{
		public override void	setInfo(){
			id			= "E0202";
			type		= SkillType.First;
			mode		= SkillMode.Skill;
			name		= "増殖";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "モンスター専用スキル。威力値‰の確率で同種のモンスターを呼び出す。パーティが満員の場合は無視される";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			count		= MAXCOUNT;
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					DataSetDef.SetList2Val(uncash.work.CalcE0202,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
				}

				// Refills count and stays active, like E0101.
				count		= MAXCOUNT;
			}

			return commentList;
		}
	}
	/// <summary>
	/// 増援
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_E0203 : SkillBase
	{
		public override void	setInfo(){
			id			= "E0203";
			type		= SkillType.First;
			mode		= SkillMode.Skill;
			name		= "増援";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "モンスター専用スキル。威力値番号のモンスターを呼び出す。パーティが満員の場合は無視される";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			// Gives a single use, which the count>0 gate in execCalac then spends.
			count		= 1;
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					// Assign mode, not add, so the slot holds this call's power and value rather
					// than a running total.
					DataSetDef.SetList2Val(uncash.work.CalcE0203,2,0,DataSetDef.ENUM_SETPOWVAL.代入,power,value);
				}

				count		= 0;
				execActive = false;
			}

			return commentList;
		}
	}
	/// <summary>
	/// 形態変化
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_E0204 : SkillBase
	{
		public override void	setInfo(){
			id			= "E0204";
			type		= SkillType.Last2;
			mode		= SkillMode.Skill;
			name		= "形態変化";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.計算;
			comment		= "モンスター専用スキル。威力値番号のモンスターに変身する。ＨＰ/ＭＰは割合で継承する。変化後は状態異常は消去され、支援効果は継承する";
			// Starts with 1 instead of MAXCOUNT, so it is single-use from setup on.
			count		= 1;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
			count		= 1;
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				DataSet.UnitData	uncash	= CheckFrom();

				// Skips the change when power is NONINDEX or lower, but still spends count and
				// execActive below.
				if(uncash != null && power>DataSetDef.NONINDEX){
					DataSetDef.SetList2Val(uncash.work.CalcE0204,2,0,DataSetDef.ENUM_SETPOWVAL.代入,power,value);
					// The slot is recorded first, and then the unit at uncash.DIVISION is
					// exchanged for the one given by power.
					funcDS.unitDataF.ExchangeUnitDataEnemy(uncash.DIVISION,power);
				}

				count		= 0;
				execActive = false;
			}

			return commentList;
		}
	}
}
