/*
 * Runs recovery and support actions whose results land in the user's battle work data under
 * effectIndex. The four recovery classes resolve toParty into toDiv with SetAttackTarget, store it
 * with SetDefData, and then subtract CalcRecovery's result from each resolved target's HP or MP
 * damage entry. The four cleanup classes do not resolve targets. They walk the defData already
 * stored under effectIndex and hand each target to a bcf helper, DelSkillC, SubRecastAll or
 * AddRecastAll. Every execCalac requires execActive and count>0, and returns an empty message
 * list.
 */
using System.Collections.Generic;
namespace SkillConfig
{
	/// <summary>
	/// ＨＰ回復回復
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_D0101 : SkillBase
	{
		public override void	setInfo(){
			id			= "D0101";
			type		= SkillType.Active0;
			mode		= SkillMode.Skill;
			name		= "ＨＰ回復回復";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド;
			comment		= "ＨＰを回復する。死亡/呪怨状態の場合は回復できない";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		/// <summary>
		/// Empty, so count keeps its MAXCOUNT from setInfo unless other code changes it.
		/// </summary>
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				CDebug.Logx(CDEnum.DATASET,"Skill_D0101  execCalac()");
				// The skill user, whose work.com holds the per-effect defense data that the steps
				// below fill and then read.
				DataSet.UnitData	uncash	= CheckFrom();

				if(toParty != null && toParty.Count>0){
					// The true flag is passed by both D0101 and D0102; the revival classes pass
					// false. When toParty is null or empty, this step is skipped and the loop
					// below runs over whatever toDiv already holds.
					FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty,out toDiv,true);
					// Must run before the loop, because the loop indexes
					// defDataList[effectIndex].defData[i] in step with toDiv[i].
					uncash.work.com.SetDefData(effectIndex,toDiv);
				}

				for(int i=0; i<toDiv.Count; i++){
					// Entries whose index is NONINDEX or lower are skipped and get no slot write
					// and no recovery.
					if( toDiv[i].index > DataSetDef.NONINDEX){
						// The target's CalcD0101 slot is written before CalcRecovery is called for
						// the same entry.
						DataSetDef.SetList2Val(toDiv[i].units[0].work.CalcD0101,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						CDebug.Logx(CDEnum.DATASET,$"toDiv[{i}] = {toDiv[i].unique}");
						// Recovery is stored as negative damage: if damageHP[0] is 0 and
						// CalcRecovery returns 120, the entry becomes -120.
						uncash.work.com.defDataList[effectIndex].defData[i].damageHP[0] -= FunctionDataSet.Instance.battleCalcF.CalcRecovery(uncash.work.com,effectIndex,i);
						CDebug.Logx(CDEnum.DATASET,$"CalcRecovery()後 damageHP[0] = {uncash.work.com.defDataList[effectIndex].defData[i].damageHP[0]}");
					}
				}
			}

			return commentList;
		}
	}

	[System.Serializable, SkillClassSetup]
	public class Skill_D0102 : SkillBase
	{
		public override void	setInfo(){
			id			= "D0102";
			type		= SkillType.Active0;
			mode		= SkillMode.Skill;
			name		= "ＭＰ回復";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド;
			comment		= "ＭＰを回復する。死亡/呪怨状態の場合は回復できない";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				DataSet.UnitData	uncash	= CheckFrom();

				if(toParty != null && toParty.Count>0){
					// Same resolution as D0101, also with the true flag.
					FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty,out toDiv,true);
					uncash.work.com.SetDefData(effectIndex,toDiv);
				}

				for(int i=0; i<toDiv.Count; i++){
					if( toDiv[i].index > DataSetDef.NONINDEX){
						DataSetDef.SetList2Val(toDiv[i].units[0].work.CalcD0102,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						// MP variant: CalcRecovery gets an extra true argument, and the result
						// reduces damageMP[0] instead of damageHP[0].
						uncash.work.com.defDataList[effectIndex].defData[i].damageMP[0] -= FunctionDataSet.Instance.battleCalcF.CalcRecovery(uncash.work.com,effectIndex,i,true);
					}
				}
			}

			return commentList;
		}
	}
	/// <summary>
	/// 有償蘇生
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_D0201 : SkillBase
	{
		public override void	setInfo(){
			id			= "D0201";
			type		= SkillType.Active0;
			mode		= SkillMode.Skill;
			name		= "有償蘇生";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド;
			comment		= "死亡状態でも回復する。ＬＰが0の場合は回復不可能";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				DataSet.UnitData	uncash	= CheckFrom();

				if(toParty != null && toParty.Count>0){
					// Passes false, where D0101 and D0102 pass true; D0202 does the same.
					FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty,out toDiv,false);
					uncash.work.com.SetDefData(effectIndex,toDiv);
				}

				for(int i=0; i<toDiv.Count; i++){
					if( toDiv[i].index > DataSetDef.NONINDEX){
						// Writes the CalcD0201 slot, then reduces damageHP[0] the same way as
						// D0101.
						DataSetDef.SetList2Val(toDiv[i].units[0].work.CalcD0201,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						uncash.work.com.defDataList[effectIndex].defData[i].damageHP[0] -= FunctionDataSet.Instance.battleCalcF.CalcRecovery(uncash.work.com,effectIndex,i);
					}
				}
			}

			return commentList;
		}
	}

	[System.Serializable, SkillClassSetup]
	public class Skill_D0202 : SkillBase
	{
		public override void	setInfo(){
			id			= "D0202";
			type		= SkillType.Active0;
			mode		= SkillMode.Skill;
			name		= "蘇生";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド;
			comment		= "死亡状態でも回復する。ＬＰが0の場合でも回復可能";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				DataSet.UnitData	uncash	= CheckFrom();

				if(toParty != null && toParty.Count>0){
					FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty,out toDiv,false);
					uncash.work.com.SetDefData(effectIndex,toDiv);
				}

				for(int i=0; i<toDiv.Count; i++){
					if( toDiv[i].index > DataSetDef.NONINDEX){
						// Identical flow to D0201 apart from the CalcD0202 slot.
						DataSetDef.SetList2Val(toDiv[i].units[0].work.CalcD0202,2,0,DataSetDef.ENUM_SETPOWVAL.加算,power,value);
						uncash.work.com.defDataList[effectIndex].defData[i].damageHP[0] -= FunctionDataSet.Instance.battleCalcF.CalcRecovery(uncash.work.com,effectIndex,i);
					}
				}
			}

			return commentList;
		}
	}
	/// <summary>
	/// 異常解除
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_D0301 : SkillBase
	{
		public override void	setInfo(){
			id			= "D0301";
			type		= SkillType.Active0;
			mode		= SkillMode.Skill;
			name		= "異常解除";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド;
			comment		= "状態異常効果を威力値の個数分、古い順番で解除する";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					// Reads defData already stored under effectIndex. This class never calls
					// SetDefData itself, so the list must be filled before execCalac runs.
					List<DataSet.BattleSkillWork.BTLDefData> defList = uncash.work.com.defDataList[effectIndex].defData;
					for(int i=0; i<defList.Count; i++){
						// Targets flagged DEATH are skipped, so only living units are handed to
						// DelSkillC.
						if(!defList[i].def.DEATH){
							// power and a class-specific constant are passed; D0302 differs only
							// in passing UNDEL_SKILL_D0302.
							bcf.DelSkillC(defList[i].def,power,ExtraConstants.UNDEL_SKILL_D0301);
						}
					}
				}
			}

			return commentList;
		}
	}

	[System.Serializable, SkillClassSetup]
	public class Skill_D0302 : SkillBase
	{
		public override void	setInfo(){
			id			= "D0302";
			type		= SkillType.Active0;
			mode		= SkillMode.Skill;
			name		= "弱体解除";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド;
			comment		= "能力低下効果を威力値の個数分、古い順番で解除する";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					List<DataSet.BattleSkillWork.BTLDefData> defList = uncash.work.com.defDataList[effectIndex].defData;
					for(int i=0; i<defList.Count; i++){
						if(!defList[i].def.DEATH){
							// Same loop as D0301, skipping dead targets.
							bcf.DelSkillC(defList[i].def,power,ExtraConstants.UNDEL_SKILL_D0302);
						}
					}
				}
			}

			return commentList;
		}
	}
	/// <summary>
	/// 再使用短縮
	/// </summary>
	[System.Serializable, SkillClassSetup]
	public class Skill_D0401 : SkillBase
	{
		public override void	setInfo(){
			id			= "D0401";
			type		= SkillType.Active0;
			mode		= SkillMode.Skill;
			name		= "再使用短縮";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド;
			comment		= "保有するスキルの待機時間が減少する【99/－】";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					List<DataSet.BattleSkillWork.BTLDefData> defList = uncash.work.com.defDataList[effectIndex].defData;
					for(int i=0; i<defList.Count; i++){
						// Unlike the D03 classes, there is no DEATH check, so every stored entry
						// is passed with power and a fixed 1.
						bcf.SubRecastAll(defList[i].def,power,1);
					}
				}
			}

			return commentList;
		}
	}

	[System.Serializable, SkillClassSetup]
	public class Skill_D0402 : SkillBase
	{
		public override void	setInfo(){
			id			= "D0402";
			type		= SkillType.Active0;
			mode		= SkillMode.Skill;
			name		= "支援延長";
			power		= 0;
			hierarchy	= Hierarchy;
			timing		= SkillTiming.ラウンド;
			comment		= "対象に掛かってる支援効果時間を威力値‰ラウンド分、増加させる";
			count		= MAXCOUNT;
			dominion	= -1;
			index		= -1;
		}
		public override void SetCountProc(){
		}
		public override List<string> execCalac(){

			//表示用メッセージ
			List<string> commentList 	= new List<string>();

			if(execActive && count>0){
				DataSet.UnitData	uncash	= CheckFrom();

				if(uncash != null){
					List<DataSet.BattleSkillWork.BTLDefData> defList = uncash.work.com.defDataList[effectIndex].defData;
					for(int i=0; i<defList.Count; i++){
						// Mirror of D0401 through AddRecastAll. It likewise covers every entry,
						// dead or not.
						bcf.AddRecastAll(defList[i].def,power,1);
					}
				}
			}

			return commentList;
		}
	}
}
