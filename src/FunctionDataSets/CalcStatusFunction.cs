/*
 * Computes the numeric state of units, divisions and parties: exp/level conversion, base and
 * battle stats, difficulty scaling for enemies, resist and attribute totals, and the installing of
 * passive and MStone skills. Skill-derived multipliers are integers in thousandths (1000 means
 * ×1). They are held as AbilityBase values over eight fields and applied by a Mul followed by a
 * Div by 1000. RefreshStatusBaseUnit fills a unit's statusList[0] and coefficient fields, and
 * CalcStatusBase sums these into the division. RefreshStatusParty and RefreshBattleStatusUnit
 * build the party bonus and the leader's statusRate, which CalcStatusBattle then applies and
 * writes into the leader's statusList[1]. Enemy divisions skip member summation and use
 * difficulty-driven factors, with shared state read through _user, UserDataSet.Save and the
 * FunctionDataSet singleton.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using SkillConfig;
using System.Linq;

namespace FunctionDataSets
{
	/// <summary>
	/// CalcStatus関連機能
	/// </summary>
	public class CalcStatusFunction : FunctionDataSetBase
	{
		/// <summary>
		/// MStone属性の名前を配列化
		/// </summary>
		private List<string>MSAttribute = new List<string>
		{
			"斬","衝","竜","火","雷","水","超",
		};
		/// <summary>
		/// MStone属性耐性の名前を配列化　DataSetDef.ENUM_RESIST
		/// </summary>
		private List<string>MSResist =new List<string>
		{
			"樹","鬼","斬","火","雷","水","魚","衝","造","骸","翼","竜",
		};
		/// <summary>
		/// 初期化
		/// </summary>
		public CalcStatusFunction(){}
		/// <summary>
		/// 素のステータスをリストして取得
		/// </summary>
		/// <returns>UnitDataのステータスをリストにして返します。</returns>
		public List<int> GetStatus(DivisionData dd)
		{
			// The order is fixed and callers index by it: 0–5 are pow, def, spd, tec, mnd and she;
			// 6–7 are hp and mp max; 8–9 are hp and mp now; 10–11 are life max and life now.
			List<int>tmp=new List<int>();
			tmp.Add(dd.status.pow);
			tmp.Add(dd.status.def);
			tmp.Add(dd.status.spd);
			tmp.Add(dd.status.tec);
			tmp.Add(dd.status.mnd);
			tmp.Add(dd.status.she);
			tmp.Add(dd.hp.max);
			tmp.Add(dd.mp.max);
			tmp.Add(dd.hp.now);
			tmp.Add(dd.mp.now);
			tmp.Add(dd.life.max);
			tmp.Add(dd.life.now);
			return tmp;
		}
		/// <summary>
		/// ランクの配列位置を取得する
		/// </summary>
		public int GetRankIndex(LevelData dat){
			// Walks the rank thresholds from the highest index down and stops at the first one the
			// rank reaches. Index 0 is never tested, so it is the fallback when no higher
			// threshold is met. With thresholds [0,10,30], rank 15 fails 30, matches 10 and
			// returns 1.
			int tmp=DataSetDef.LIST_UNITDATASET_RANK.Count-1;
			for(;tmp>0;tmp--){
				if(dat.rank>=DataSetDef.LIST_UNITDATASET_RANK[tmp]){
					break;
				}
			}
			return tmp;
		}
		/// <summary>
		/// 経験値からレベルを取得する。
		/// </summary>
		/// <returns>指数値</returns>
		/// <param name="ex">引数の値をルート計算しプラス1して返します。</param>
		public int GetLevel(int ex)
		{
			// Inverse of GetExp: level = floor(sqrt(ex / LEVELUP_COEFFICIENT)) + 1. The division
			// is integer, so ex is floored to whole coefficient units before the root. With
			// coefficient C and ex = 4C this gives sqrt(4)+1 = 3, and GetExp(3) is also 4C.
			int level= (int)((DOUBLE)(float)(ex/ExtraConstants.LEVELUP_COEFFICIENT)).Sqrt+1;
			// Clamps the result into the allowed level range, so a very large exp still yields the
			// maximum level.
			level=Mathf.Min(DataSetDef.MAX_LEVELDATA_LEVEL, Mathf.Max(DataSetDef.MIN_LEVELDATA_LEVEL, level));
			return level;
		}
		
		/// <summary>
		/// A difficulty of -1 or lower pins every enemy to level 1. Otherwise the level is raised
		/// by the ADDLEVEL entry that difficulty2 selects; CalcEnemyDifficultyLevel is the variant
		/// that clamps that index to the table.
		/// </summary>
		public int GetLevelEnemy(int lv)
		{
			if(UserDataSet.Save.gameData.difficulty<=-1){return 1;}
			return lv+ExtraConstants.ADDLEVEL[UserDataSet.Save.gameData.difficulty2];
		}
		/// <summary>
		/// 指定LvにおけるExp値を求める
		/// </summary>
		/// <returns>レベルアップに必要な経験値(次の1LVに対して)</returns>
		/// <param name="lv">Lv.</param>
		public int GetExp(int lv)
		{
			// Level 0 or below and any level above the maximum both yield 0.
			if(lv<=0){
				return 0;
			}
			if(lv>DataSetDef.MAX_LEVELDATA_LEVEL){
				return 0;
			}
			// ((lv-2)*lv+1) equals (lv-1)², so this is the total exp at which lv begins. For C =
			// LEVELUP_COEFFICIENT, level 1 starts at 0, level 2 at C, level 3 at 4C and level 4 at
			// 9C.
			return ((lv-2)*lv+1)*ExtraConstants.LEVELUP_COEFFICIENT;
		}
		/// <summary>
		/// LevelData内のExpをレベルに対応する値にする。
		/// </summary>
		/// <returns>SetExp(LevelData)で得られるLevelData.expに対応するGetExp(level)を返します</returns>
		/// <param name="dat">LevelDataクラスを渡します</param>
		public int SetExp(LevelData dat,int lv)
		{
			// Delegates entirely to LevelData.SetExp with the given level.
			return dat.SetExp(lv);
		}
		/// <summary>
		/// 成長限界を設定する
		/// </summary>
		public int SetGrowth(LevelData dat,int maxlv){
			// Stores and returns the total exp at which maxlv begins, so growth is a cumulative
			// exp ceiling on the same scale as LevelData.exp. A maxlv above the maximum stores 0.
			return dat.growth=GetExp(maxlv);
		}
		/// <summary>
		/// 次のレベルまで必要な経験値を取得する
		/// </summary>
		public int Exp2NextLevel(int nowLevel)
		{
			// At or above the maximum level no further exp is needed, and NowExpPer relies on this
			// 0 to return 0.
			if(nowLevel>=DataSetDef.MAX_LEVELDATA_LEVEL)
			{
				return 0;
			}
			else
			{
				// n² − (n−1)² = 2n − 1, which equals GetExp(n+1) − GetExp(n); level 3 therefore
				// needs 5C more to reach level 4.
				return (nowLevel*nowLevel-(nowLevel-1)*(nowLevel-1))*ExtraConstants.LEVELUP_COEFFICIENT;
			}
		}
		/// <summary>
		/// 現在の経験値の割合を取得する。
		/// </summary>
		public int NowExpPer(LevelData dat)
		{
			// Gives progress through the current level, expressed in RATE1000 units.
			return NowExpPer(dat.exp,dat.level);
		}
		/// <summary>
		/// Subtracts the exp at which nowLevel starts, then scales by RATE1000 over the span to the
		/// next level. For level 3 and exp 6C: (6C−4C)*RATE1000/5C is 0.4 of RATE1000. At the
		/// maximum level the span is 0 and the result is 0, which avoids a division by zero.
		/// </summary>
		private int NowExpPer(int checkExp,int nowLevel)
		{
			int startExp=GetExp(nowLevel);
			int needExp=Exp2NextLevel(nowLevel);
			int totalExp=checkExp-startExp;
			if(needExp<=0){return 0;}
			// Multiplying before dividing keeps the fraction from truncating to 0.
			return (int)(totalExp*DataSetDef.RATE1000/needExp);
		}
		/// <summary>
		/// 現在強制計算するexpを足して現在の経験値の割合を取得する。
		/// </summary>
		public int CalcExpPer(LevelData dat,int addExp)
		{
			// The result can exceed RATE1000. It adds one full RATE1000 for each level boundary
			// that exp+addExp crosses, plus the fraction into the level reached.
			int sum=0;
			int startExp=dat.exp;
			int nowLevel=dat.level;
			int totalExp;
			int needExp;
			int incr=1;
			// incr stops at the first level whose starting exp is not reached, or one past the
			// maximum level. nowLevel+incr-1 is then the level the new exp reaches.
			for(;nowLevel+incr<=DataSetDef.MAX_LEVELDATA_LEVEL;incr++){
				totalExp=startExp+addExp;
				needExp=GetExp(nowLevel+incr);
				if(totalExp<needExp)
				{
					break;
				}
				else
				{
					sum+=DataSetDef.RATE1000;
				}
			}
			// Example with C as the coefficient: level 2, exp C, addExp 4C gives a total of 5C.
			// That reaches GetExp(3)=4C (sum += RATE1000) but not GetExp(4)=9C, so incr=2.
			// NowExpPer(5C,3) then adds C/5C, for 1.2 × RATE1000 in all. At the maximum level the
			// fraction part is 0.
			sum+=NowExpPer(startExp+addExp, nowLevel+incr-1);
			return sum;

		}

		/// <summary>
		/// Rebuilds each party's shared coefficients before its divisions are recalculated, because
		/// CalcStatusBattle adds pd.work.statusParty into every division. The all-divisions flag
		/// defaults to false here but to true in the single-party overload.
		/// </summary>
		public void CalcPartyStatus(List<PartyData> pd,bool allFlg=false,bool setNowFlg = true,bool refreshFlg=false,bool battleFlg=false){
			for(int p=0;p<pd.Count;p++){
				RefreshStatusParty(pd[p]);
				CalcPartyStatus(pd[p],allFlg,setNowFlg,refreshFlg,battleFlg);
			}
		}
		public void CalcPartyStatus(PartyData pd,bool flgAll=true,bool setNowFlg = true,bool refreshFlg=false,bool battleFlg=false){
			// The first argument chooses which party the division indices come from: 0 when
			// EnemyPartyData is null, otherwise 1.
			List<int> divAll = _user.partys.GetDivsIndexAll(pd.EnemyPartyData==null?0:1,flgAll);
			// The player-side path computes base stats, then battle stats when battleFlg is set.
			// The enemy path below uses the difficulty-scaled enemy formula instead.
			if(pd.EnemyPartyData==null){
				for(int i=0;i<divAll.Count;i++){//全初期化
					// Skips slots with no leader unit, or whose leader index is not above
					// NONINDEX.
					if(pd.division[divAll[i]].units[0]!=null
						&&pd.division[divAll[i]].units[0].index>DataSetDef.NONINDEX
					){
						// Remembers the damage taken so far, so that a recalculation which changes
						// max HP or MP keeps the same shortfall.
						int preHPDown =  pd.division[divAll[i]].hp.max-pd.division[divAll[i]].hp.now;
						int preMPDown =  pd.division[divAll[i]].mp.max-pd.division[divAll[i]].mp.now;
						CalcStatusBase(pd.division[divAll[i]],setNowFlg,refreshFlg,battleFlg);
						if(battleFlg){
							CalcStatusBattle(pd,pd.division[divAll[i]],setNowFlg,refreshFlg);
						}
						// Reapplies the shortfall against the new maximum: max 100 and now 70,
						// with a new max of 120, gives now 90. This runs after the stat
						// calculation, so on this path it overrides setNowFlg's full refill.
						pd.division[divAll[i]].hp.Set(pd.division[divAll[i]].hp.max,pd.division[divAll[i]].hp.max-preHPDown);
						pd.division[divAll[i]].mp.Set(pd.division[divAll[i]].mp.max,pd.division[divAll[i]].mp.max-preMPDown);
					}
				}
			}else{
				for(int i=0;i<divAll.Count;i++){//全初期化
					if(pd.division[divAll[i]].units[0]!=null
						&&pd.division[divAll[i]].units[0].index>DataSetDef.NONINDEX
					){
						// Enemy divisions get their stats only from CalcStatusBattleEnemy;
						// refreshFlg and battleFlg play no part on this path.
						CalcStatusBattleEnemy(pd.division[divAll[i]],setNowFlg);
					}
				}
			}
		}
		/// <summary>
		/// Builds a division's base stats from the leader's statusList[0], plus every other
		/// non-null member's stats and flat statusCoeff. The sum is scaled by (1000 + clamped B and
		/// C coefficient sums)/1000, then by (1000 + the leader's statusCoeff)/1000, and then
		/// clamped. units[0] must be non-null, since it is read unconditionally.
		/// </summary>
		public void CalcStatusBase(DataSet.DivisionData dd,bool setNowFlg = true,bool refreshFlg=false,bool battleFlg=false){
			dd.status.InitAD();
			AbilityBase basic=new AbilityBase();
			AbilityBase coeff=new AbilityBase();
			AbilityBase cB=new AbilityBase();
			AbilityBase cC=new AbilityBase();
			AbilityBase price=new AbilityBase();
			AbilityBase total;
			// With refreshFlg, every member's statusList[0] and work coefficients are rebuilt
			// first, with level growth included and the battle flag passed through. Without it,
			// the stored values are used as they are.
			if(refreshFlg){
				for(int i=0;i<DataSetDef.DIVISIONDATA_UNIT;i++){
					if(dd.units[i]!=null){
						RefreshStatusBaseUnit(dd.units[i],true,battleFlg);
					}
				}
			}
			Debug.Log(string.Format("確認：{0}",dd));
			Debug.Log(string.Format("基本ステータス算出<{0}",dd.units.Count));
			Debug.Log(string.Format("基本ステータス算出<{0}/{1}> [{2}]",dd.index,dd.units[0].unitDatas.id,dd.unique));
			// Index 0 is the leader and contributes only its raw base stats here; its own
			// statusCoeff is applied later as a multiplier rather than added.
			basic.Add(dd.units[0].statusList[0]);
			for(int i=1;i<DataSetDef.DIVISIONDATA_UNIT;i++){
				if(dd.units[i]!=null){
					if(battleFlg){
						// In battle, each member's base is first copied into its statusList[1],
						// and that copy is what gets summed.
						dd.units[i].statusList[1].Set(dd.units[i].statusList[0]);
						basic.Add(dd.units[i].statusList[1]);
					}else{
						basic.Add(dd.units[i].statusList[0]);
					}
					// Accumulates the flat coefficients and the B/C coefficients across members 1
					// onward only; the leader's values are not part of these sums.
					coeff.Add(dd.units[i].work.statusCoeff);
					cB.Add(dd.units[i].work.statusCoeffB);
					cC.Add(dd.units[i].work.statusCoeffC);
				}
			}
			// Clamping applies to the summed totals, so the buff and debuff ranges bound the whole
			// division, not each member.
			LimitStatusBuff(cB);
			LimitStatusDebuff(cC);
			AbilityBase cBC=new AbilityBase(cB);
			cBC.Add(cC);
			// The eight fields are pow, def, spd, tec, mnd, she, hp and mp. Adding 1000 to each
			// turns the coefficient sum into a multiplier in thousandths.
			cBC.Add(1000,1000,1000,1000,1000,1000,1000,1000);
			basic.Add(coeff);
			// Example for pow: a member base sum of 200, flat coeff 0, cB 100 and cC −50 give a
			// cBC of 1050, so pow becomes 200*1050/1000 = 210.
			basic.Mul(cBC);
			basic.Div(1000,1000,1000,1000,1000,1000,1000,1000);
			// Continuing the example: a leader statusCoeff of 200 gives a price of 1200, so pow
			// becomes 210*1200/1000 = 252.
			price.Add(dd.units[0].work.statusCoeff);
			price.Add(1000,1000,1000,1000,1000,1000,1000,1000);
			basic.Mul(price);
			basic.Div(1000,1000,1000,1000,1000,1000,1000,1000);
			//上限下限
			LimitStatusBase(dd.dominion,basic);
			//ステータスを保存
			dd.status.Set(basic);

			// When true, HP and MP are refilled to the new maximum; when false, only the maximum
			// moves and current values stay.
			if(setNowFlg){
				dd.hp.Set(basic.hp,basic.hp);
				dd.mp.Set(basic.mp,basic.mp);
			}else{
				dd.hp.SetMax(basic.hp);
				dd.mp.SetMax(basic.mp);
			}
		}
		/// <summary>
		/// Computes battle stats for a player division. It rebuilds the leader's statusRate,
		/// recomputes base stats in battle mode, then scales by statusRate, adds the party bonus
		/// flat and scales by StatusRate().
		/// </summary>
		public void CalcStatusBattle(PartyData pd,DataSet.DivisionData dd,bool setNowFlg = true,bool refreshFlg=false)
		{
			dd.status.InitAD();
			// Must run before the scaling below, because it rebuilds units[0].work.statusRate from
			// the leader's buff/debuff skills and the party's statusParty.
			RefreshBattleStatusUnit(dd);
			for(int i=0;i<DataSetDef.DIVISIONDATA_UNIT;i++){
				if(dd.units[i]!=null){
					// Runs once for each non-null slot with battle mode on. Each run rebuilds from
					// the unit lists, so the outcome matches a single run.
					CalcStatusBase(dd,setNowFlg,refreshFlg,true);
				}
			}

			dd.units[0].statusList[1].Init();

			AbilityBase bat=new AbilityBase();
			((AbilityData)bat).Add(dd.status);
			// Takes HP and MP from the current maxima that the base calculation just set.
			bat.hp=dd.hp.max;
			bat.mp=dd.mp.max;
			// statusRate is in thousandths: a rate of 1250 on pow 252 gives 315.
			bat.Mul(dd.units[0].work.statusRate);
			bat.Div(1000,1000,1000,1000,1000,1000,1000,1000);
			// The party bonus is added after the unit rate, so the unit rate does not multiply it,
			// but StatusRate() does.
			bat.Add(pd.work.statusParty);
			// StatusRate() is 1000 clamped to the allowed rate range.
			int i2=StatusRate();
			bat.Mul(i2,i2,i2,i2,i2,i2,i2,i2);
			bat.Div(1000,1000,1000,1000,1000,1000,1000,1000);
			dd.units[0].statusList[1].Init();
			// The leader's statusList[1] receives the result and then gets the leader bonus and
			// the battle clamp. dd.status and the HP/MP maxima below are set from bat, which does
			// not include those two steps.
			dd.units[0].statusList[1].Add(bat);
			CalcStatusBattleLeader(dd);
			LimitStatusBattle(dd.dominion,dd.units[0].statusList[1]);
			dd.status.Set(bat);
			dd.hp.SetMax(bat.hp);
			dd.mp.SetMax(bat.mp);
			// Rebuilds attribute and resist totals after the stats; the party supplies the
			// skill-based resist terms.
			CalcAttribute(dd);
			CalcResist(pd,dd);
		}
		/// <summary>
		/// Follows the same pipeline as CalcStatusBattle, except there is no flat party statusParty
		/// add, HP/MP are never refilled, and resist is computed against the player party. Skill
		/// pruning and B-count clearing come first, so the buff/debuff pass in
		/// RefreshBattleStatusUnit sees the pruned skill list.
		/// </summary>
		public void CalcStatusBattle2(DataSet.DivisionData dd)
		{
			dd.status.InitAD();//ステータス初期化///
			dd.units[0].skills.UndelSkill(2,new string[]{"B","C"});//!A（上書きを防ぐため) 残りを全削除
			_funcDS.skillsControlF.ClearBCount(dd);//カウントをクリア
			RefreshBattleStatusUnit(dd);
			for(int i=0;i<DataSetDef.DIVISIONDATA_UNIT;i++){
				if(dd.units[i]!=null){
					// setNowFlg is false here, which keeps current HP and MP.
					CalcStatusBase(dd,false,false,true);
				}
			}

			dd.units[0].statusList[1].Init();

			AbilityBase bat=new AbilityBase();
			((AbilityData)bat).Add(dd.status);
			bat.hp=dd.hp.max;
			bat.mp=dd.mp.max;
			bat.Mul(dd.units[0].work.statusRate);
			bat.Div(1000,1000,1000,1000,1000,1000,1000,1000);
			int i2=StatusRate();
			bat.Mul(i2,i2,i2,i2,i2,i2,i2,i2);
			bat.Div(1000,1000,1000,1000,1000,1000,1000,1000);
			dd.units[0].statusList[1].Init();
			dd.units[0].statusList[1].Add(bat);
			CalcStatusBattleLeader(dd);
			LimitStatusBattle(dd.dominion,dd.units[0].statusList[1]);
			dd.status.Set(bat);
			dd.hp.SetMax(bat.hp);
			dd.mp.SetMax(bat.mp);
			CalcAttribute(dd);
			CalcResist(_user.partys.player,dd);
		}
		/// <summary>
		/// Only a dominion-0 division whose index matches the player party's LEADER gets the bonus.
		/// The factor is 1 + addper/100, so the default of 10 multiplies the leader's statusList[1]
		/// by 1.1.
		/// </summary>
		public void CalcStatusBattleLeader(DataSet.DivisionData dd,int addper=10)
		{
			if(dd.dominion==0&&
				_user.partys.player.LEADER!=null&&
				_user.partys.player.LEADER.index==dd.index)
			{
				DOUBLE rate_tmp1=(float)addper;
				rate_tmp1=rate_tmp1/100;
				rate_tmp1+=1;
				dd.units[0].statusList[1].Mul(rate_tmp1);
			}
		}

		/// <summary>
		/// 敵のdifficultyの依存度修正
		/// </summary>
		private int CalcEnemyDifficultyAdd(){
			// Computes difficulty + difficulty2 − 2, floored at 0. Difficulty 3 with difficulty2 1
			// gives 2; difficulty 1 with difficulty2 0 gives 0.
			int d=UserDataSet.Save.gameData.difficulty+UserDataSet.Save.gameData.difficulty2-2;
			if(d<=0){
				return 0;
			}else{
				return d;
			}
		}
		private int CalcEnemyDifficultyMul(){
			// Computes difficulty2 squared minus 2, floored at 0. difficulty2 1 gives 0, 2 gives 2
			// and 3 gives 7.
			int d=UserDataSet.Save.gameData.difficulty2*UserDataSet.Save.gameData.difficulty2-2;

			if(d<=0){
				return 0;
			}else{
				return d;
			}
		}
		private int CalcEnemyCoeffAdd(int addVal){
			int val_tmp=addVal*ExtraConstants.VAL_ABILITY_DIFFICULTY_ADD+ExtraConstants.VAL_ABILITY_BALANCE_ADD;
			return Mathf.Min(ExtraConstants.MAX_ABILITY_BALANCE_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_BALANCE_COEFF,val_tmp));
		}
		private int CalcEnemyCoeffMul(int mulVal){
			int val_tmp=1000+mulVal*ExtraConstants.VAL_ABILITY_DIFFICULTY_MULT+ExtraConstants.VAL_ABILITY_BALANCE_MULT;
			return val_tmp<=1000?1000:val_tmp;
		}
		/// <summary>
		/// The flat resist bonus is addVal times the per-step difficulty amount, plus a balance
		/// amount, then clamped by LimitResistAdd.
		/// </summary>
		private int CalcEnemyResistCoeffAdd(int addVal){
			int val_tmp=addVal*ExtraConstants.VAL_RESIST_DIFFICULTY_ADD+ExtraConstants.VAL_RESIST_BALANCE_ADD;
			return LimitResistAdd(val_tmp);
		}
		/// <summary>
		/// This resist multiplier is in thousandths: 1000 plus the difficulty and balance terms,
		/// floored at 1 so it never reaches zero or goes negative.
		/// </summary>
		private int CalcEnemyResistCoeffMul(int mulVal){
			int val_tmp=1000+mulVal*ExtraConstants.VAL_RESIST_DIFFICULTY_MULT+ExtraConstants.VAL_RESIST_BALANCE_MULT;
			return val_tmp<=1?1:val_tmp;
		}
		/// <summary>
		/// Attribute counterpart of CalcEnemyResistCoeffAdd; the result is clamped by
		/// LimitAttributeAdd.
		/// </summary>
		private int CalcEnemyAttributeCoeffAdd(int addVal){
			int val_tmp=addVal*ExtraConstants.VAL_ATTRIBUTE_DIFFICULTY_ADD+ExtraConstants.VAL_ATTRIBUTE_BALANCE_ADD;
			return LimitAttributeAdd(val_tmp);
		}
		/// <summary>
		/// Attribute multiplier in thousandths, floored at 1.
		/// </summary>
		private int CalcEnemyAttributeCoeffMul(int mulVal){
			int val_tmp=1000+mulVal*ExtraConstants.VAL_ATTRIBUTE_DIFFICULTY_MULT+ExtraConstants.VAL_ATTRIBUTE_BALANCE_MULT;
			return val_tmp<=1?1:val_tmp;
		}
		
		private void CalcEnemyDifficulty2(ref AbilityBase ab)
		{
			int diff1=_user.gameData.difficulty;
			int diff2=_user.gameData.difficulty2;
			int baseValue = diff1>=ExtraConstants.BASE_DIFFICULTY1_CHECK?ExtraConstants.BASE_DIFFICULTY1_ENEMY[1]:ExtraConstants.BASE_DIFFICULTY1_ENEMY[0];
			ab.hp=(int)((float)ab.hp*((DOUBLE)1.0f+(DOUBLE)(baseValue*(diff1-1))*ExtraConstants.RATE_DIFFICULTY1_ENEMY_HPMP+diff2*ExtraConstants.RATE_DIFFICULTY1_ENEMY_HPMP));
			ab.mp=(int)((float)ab.mp*((DOUBLE)1.0f+(DOUBLE)(baseValue*(diff1-1))*ExtraConstants.RATE_DIFFICULTY1_ENEMY_HPMP+diff2*ExtraConstants.RATE_DIFFICULTY1_ENEMY_HPMP));
			ab.pow=(int)((float)ab.pow*((DOUBLE)1.0f+(DOUBLE)(baseValue*(diff1-1))*ExtraConstants.RATE_DIFFICULTY1_ENEMY_POW+diff2*ExtraConstants.RATE_DIFFICULTY1_ENEMY_POW));
			ab.def=(int)((float)ab.def*((DOUBLE)1.0f+(DOUBLE)(baseValue*(diff1-1))*ExtraConstants.RATE_DIFFICULTY1_ENEMY_POW+diff2*ExtraConstants.RATE_DIFFICULTY1_ENEMY_POW));
			ab.tec=(int)((float)ab.tec*((DOUBLE)1.0f+(DOUBLE)(baseValue*(diff1-1))*ExtraConstants.RATE_DIFFICULTY1_ENEMY_POW+diff2*ExtraConstants.RATE_DIFFICULTY1_ENEMY_POW));
			ab.mnd=(int)((float)ab.mnd*((DOUBLE)1.0f+(DOUBLE)(baseValue*(diff1-1))*ExtraConstants.RATE_DIFFICULTY1_ENEMY_POW+diff2*ExtraConstants.RATE_DIFFICULTY1_ENEMY_POW));
		}

		/// <summary>
		/// Adds the ADDLEVEL entry for difficulty2. An index past the end of the table uses the
		/// last entry, and a difficulty2 at or below NONINDEX uses entry 0.
		/// </summary>
		public int CalcEnemyDifficultyLevel(int lvl){
			// 現在の難易度によるLv修正
			int val=lvl;
			if(_user.gameData.difficulty2>DataSetDef.NONINDEX){
				if(_user.gameData.difficulty2<ExtraConstants.ADDLEVEL.Length){
					val+=ExtraConstants.ADDLEVEL[_user.gameData.difficulty2];
				}else{
					val+=ExtraConstants.ADDLEVEL[ExtraConstants.ADDLEVEL.Length-1];
				}

			}else{
				val+=ExtraConstants.ADDLEVEL[0];
			}
			return val;
		}

		/// <summary>
		/// Enemy battle stats start from the leader's base with level growth. They are scaled by
		/// difficulty factors and then by the leader's statusRate, with no member summation, party
		/// bonus or leader bonus.
		/// </summary>
		public void CalcStatusBattleEnemy(DataSet.DivisionData dd,bool setNowFlg = true)
		{
			dd.status.InitAD();//ステータス初期化
			// Rebuilds the leader's base (with level growth, in battle mode) and then its
			// statusRate, before either is read below.
			RefreshStatusBaseUnit(dd.units[0],true,true);
			RefreshBattleStatusUnit(dd);
			AbilityBase bat=new AbilityBase();

			(bat).Add(dd.units[0].statusList[0]);
			int cd=_user.gameData.difficulty;//難易度
			int cd2=_user.gameData.difficulty2;//難易度２微差(0-5程度)
			// Only a difficulty above 2 enables the difficulty-step term; at 2 or below, only the
			// difficulty2 term remains.
			int flg_cd_prm=(_user.gameData.difficulty>2)?1:0;//1-3小
			// (cd-2)/2 is integer division done before widening, so difficulty 4 and 5 both give 1
			// and 3 gives 0. With difficulty 5 and difficulty2 2, the HP/MP factor is 1+1+0.05 =
			// 2.05 and the other stats get 1+0.4+0.05 = 1.45.
			DOUBLE diff_hmp_cd=(DOUBLE)(1+(cd-2)/2*flg_cd_prm+cd2*0.025);
			DOUBLE diff_cd=(DOUBLE)(1.0+(cd-2)/2*0.4*flg_cd_prm+cd2*0.025);
			// Each stat is truncated to an int after scaling.
			bat.hp=(int)((float)bat.hp*diff_hmp_cd);
			bat.mp=(int)((float)bat.mp*diff_hmp_cd);
			bat.pow=(int)((float)bat.pow*diff_cd);
			bat.def=(int)((float)bat.def*diff_cd);
			bat.spd=(int)((float)bat.spd*diff_cd);
			bat.tec=(int)((float)bat.tec*diff_cd);
			bat.mnd=(int)((float)bat.mnd*diff_cd);
			bat.she=(int)((float)bat.she*diff_cd);

			bat.Mul(dd.units[0].work.statusRate);
			bat.Div(1000,1000,1000,1000,1000,1000,1000,1000);

			// Replaces statusList[1] with this bat object itself, rather than copying values into
			// the existing list.
			dd.units[0].statusList[1]=bat;
			dd.status.Set(bat);
			if(setNowFlg){
				dd.hp.Set(bat.hp,bat.hp);
				dd.mp.Set(bat.mp,bat.mp);
			}else{
				dd.hp.SetMax(bat.hp);
				dd.mp.SetMax(bat.mp);
			}
			// Resist and attribute go through the FunctionDataSet singleton's calcStatusF and use
			// the difficulty-based enemy formulas.
			FunctionDataSet.Instance.calcStatusF.CalcResistEnemy(dd);
			FunctionDataSet.Instance.calcStatusF.CalcAttributeEnemy(dd);

		}
		private int StatusRate(){
			int rtn = 1000;
			return LimitRate(rtn);
		}
		public int BTLRateTec(DataSet.DivisionData dd){
			// Integer division truncates: tec 50 and spd 30 give 130/5 = 26, which is then clamped
			// to the precision range.
			int rtn = (dd.status.tec*2+dd.status.spd)/5;
			return Mathf.Min(DataSetDef.MAX_RATE_PRECISION,Mathf.Max(DataSetDef.MIN_RATE_PRECISION,rtn));
		}
		public int BTLRateSpd(DataSet.DivisionData dd){
			// spd × 2.5 / 5 is spd/2 in floating point; the int cast truncates it before clamping.
			DOUBLE rtnExp = ((DOUBLE)(float)dd.status.spd*2.5)/5.0;
			return Mathf.Min(DataSetDef.MAX_RATE_PRECISION,Mathf.Max(DataSetDef.MIN_RATE_PRECISION,(int)rtnExp));
		}
		public int BTLRateMnd(DataSet.DivisionData dd){
			// (2·mnd + tec)/5 with integer truncation, then clamped to the precision range.
			int rtn = (dd.status.mnd*2+dd.status.tec)/5;
			return Mathf.Min(DataSetDef.MAX_RATE_PRECISION,Mathf.Max(DataSetDef.MIN_RATE_PRECISION,rtn));
		}
		public int BTLRateShe(DataSet.DivisionData dd){
			// Computes she × 3/5, multiplying before dividing so small values are not lost.
			int rtn = dd.status.she*3/5;
			return Mathf.Min(DataSetDef.MAX_RATE_PRECISION,Mathf.Max(DataSetDef.MIN_RATE_PRECISION,rtn));
		}
		/// <summary>
		/// Category 0 uses the pow-based attack and def-based defence; any other value uses the
		/// mnd-based attack and she-based defence.
		/// </summary>
		public int BTLPow(DataSet.DivisionData dd,int category=0){
			return category==0?BTLNomalPow(dd):BTLNomalMnd(dd);
		}
		public int BTLDef(DataSet.DivisionData dd,int category=0){
			return category==0?BTLNomalDef(dd):BTLNomalShe(dd);
		}
		public int BTLNomalPow(DataSet.DivisionData dd){
			// Example with pow 100 and tec 40: (225 + 30)/5 = 51, then clamped to the battle
			// ability range.
			DOUBLE rtnExp = ((DOUBLE)(float)dd.status.pow*2.25+(DOUBLE)(float)dd.status.tec*0.75)/5.0;
			return Mathf.Min(DataSetDef.MAX_BATTLE_ABILITY,Mathf.Max(DataSetDef.MIN_BATTLE_ABILITY,(int)rtnExp));
		}
		public int BTLNomalDef(DataSet.DivisionData dd){
			int rtn = dd.status.def*3/5;
			return Mathf.Min(DataSetDef.MAX_BATTLE_ABILITY,Mathf.Max(DataSetDef.MIN_BATTLE_ABILITY,rtn));
		}
		public int BTLNomalMnd(DataSet.DivisionData dd){
			DOUBLE rtnExp = ((DOUBLE)(float)dd.status.mnd*2.25+(DOUBLE)(float)dd.status.tec*0.75)/5.0;
			return Mathf.Min(DataSetDef.MAX_BATTLE_ABILITY,Mathf.Max(DataSetDef.MIN_BATTLE_ABILITY,(int)rtnExp));
		}
		public int BTLNomalShe(DataSet.DivisionData dd){
			int rtn = dd.status.she*3/5;
			return Mathf.Min(DataSetDef.MAX_BATTLE_ABILITY,Mathf.Max(DataSetDef.MIN_BATTLE_ABILITY,rtn));
		}
		public int BTLAbnomalDex(DataSet.DivisionData dd){
			// (2·tec + mnd)/5, truncated and clamped to the battle ability range.
			int rtn = (dd.status.tec*2+dd.status.mnd)/5;
			return Mathf.Min(DataSetDef.MAX_BATTLE_ABILITY,Mathf.Max(DataSetDef.MIN_BATTLE_ABILITY,rtn));
		}
		public int BTLAbnomalEva(DataSet.DivisionData dd){
			// (def + 2·she)/5, truncated and clamped to the battle ability range.
			int rtn = (dd.status.def+dd.status.she*2)/5;
			return Mathf.Min(DataSetDef.MAX_BATTLE_ABILITY,Mathf.Max(DataSetDef.MIN_BATTLE_ABILITY,rtn));
		}
		public int BTLHealPow(DataSet.DivisionData dd){
			// she × 2/5, truncated and clamped to the battle ability range.
			int rtn = dd.status.she*2/5;
			return Mathf.Min(DataSetDef.MAX_BATTLE_ABILITY,Mathf.Max(DataSetDef.MIN_BATTLE_ABILITY,rtn));
		}
		public int BTLDeadlyRateCorr(PartyData pd,DataSet.DivisionData dd){
			// GetValueDeadly fills four slots, which combine as [0] + [1] − [2] + [3].
			List<int> tmp = DataSetDef.SetInitialize(4,0);
			_funcDS.battleCalcF.GetValueDeadly(pd,dd,tmp);
			return tmp[0]+tmp[1]-tmp[2]+tmp[3];
		}
		public int BTLDeadlyRateCorr10(PartyData pd,DataSet.DivisionData dd){
			// Integer division by 10, which truncates toward zero.
			return BTLDeadlyRateCorr(pd,dd)/10;
		}
		public int BTLDeadlyPow(PartyData pd,DataSet.DivisionData dd){
			List<int> tmp = DataSetDef.SetInitialize(4,0);
			List<int> tmp2 = DataSetDef.SetInitialize(4,0);
			_funcDS.battleCalcF.GetValueDeadly(pd,dd,tmp);
			_funcDS.battleCalcF.GetValueA0102(pd,dd,tmp2);
			// Uses the same sign pattern as BTLDeadlyRateCorr, applied slot by slot to the sum of
			// the deadly values and the A0102 values.
			return tmp[0]+tmp2[0]+tmp[1]+tmp2[1]-tmp[2]-tmp2[2]+tmp[3]+tmp2[3];
		}
		public int BTLDeadlyResist(PartyData pd,DataSet.DivisionData dd){
			List<int> tmp = DataSetDef.SetInitialize(4,0);
			return tmp[0]+tmp[1]-tmp[2]+tmp[3];
		}
		/// <summary>
		/// 耐性系のステータスを取得//パーティ＋ユニット
		/// </summary>
		public void CalcResist(PartyData pd,DataSet.DivisionData dd,int sw=0)
		{
			// Rebuilds the total from zero on each call.
			dd.ClearResist();
			// Without item data, a zero-filled list is used, so the item terms below add nothing.
			List<int> itmVal=(_user.itemData!=null)?_user.itemData.GetItemValueResist():DataSetDef.SetInitialize(DataSetDef.UNITDATASET_RESIST,0);

			for(int i=0;i<DataSetDef.DIVISIONDATASET_UNITS;i++){
				if(dd.units[i]!=null){
					// Each unit has twelve resist slots. Every slot also receives that unit's
					// CalcB1102[0], so that value counts once per slot for each member.
					for(int j=0;j<12;j++){
						dd.resist[j]+=dd.units[i].unitDatas.resist[j]+
							dd.units[i].work.CalcB1102[0];
					}
				}
			}
			// Slot k gets the matching skill term GetF2001…GetF2012 plus item slot k, once per
			// division rather than once per unit.
			dd.resist[0]+=_funcDS.skillsControlF.GetF2001(pd,dd)+itmVal[0];
			dd.resist[1]+=_funcDS.skillsControlF.GetF2002(pd,dd)+itmVal[1];
			dd.resist[2]+=_funcDS.skillsControlF.GetF2003(pd,dd)+itmVal[2];
			dd.resist[3]+=_funcDS.skillsControlF.GetF2004(pd,dd)+itmVal[3];
			dd.resist[4]+=_funcDS.skillsControlF.GetF2005(pd,dd)+itmVal[4];
			dd.resist[5]+=_funcDS.skillsControlF.GetF2006(pd,dd)+itmVal[5];
			dd.resist[6]+=_funcDS.skillsControlF.GetF2007(pd,dd)+itmVal[6];
			dd.resist[7]+=_funcDS.skillsControlF.GetF2008(pd,dd)+itmVal[7];
			dd.resist[8]+=_funcDS.skillsControlF.GetF2009(pd,dd)+itmVal[8];
			dd.resist[9]+=_funcDS.skillsControlF.GetF2010(pd,dd)+itmVal[9];
			dd.resist[10]+=_funcDS.skillsControlF.GetF2011(pd,dd)+itmVal[10];
			dd.resist[11]+=_funcDS.skillsControlF.GetF2012(pd,dd)+itmVal[11];
			// With sw 0, the leader's proficiency divided by RATE_RESIST_PROFICIENCY, truncated,
			// is added to every slot. CalcAttribute2 passes 1 to leave this out.
			if(sw==0){
				for(int i=0;i<dd.resist.Count;i++){
					dd.resist[i]+=(int)(dd.units[0].proficiency/ExtraConstants.RATE_RESIST_PROFICIENCY);
				}
			}
		}
		public void CalcResistEnemy(DataSet.DivisionData dd){
			// 難易度修正込みの耐性値算出をする
			int cdAdd=CalcEnemyDifficultyAdd();
			int cdMul=CalcEnemyDifficultyMul();
			int valueUpAdd=CalcEnemyResistCoeffAdd(cdAdd);
			int valueUpMul=CalcEnemyResistCoeffMul(cdMul);
			dd.ClearResist();

			for(int i=0;i<DataSetDef.DIVISIONDATASET_UNITS;i++){
				if(dd.units[i]!=null){
					for(int j=0;j<DataSetDef.UNITDATASET_RESIST_USE;j++){
						dd.resist[j]+=(dd.units[i].unitDatas.resist[j]+valueUpAdd)*(valueUpMul)/1000;
					}
				}
			}
		}
		/// <summary>
		/// 属性を算出
		/// </summary>
		public void CalcAttribute(DataSet.DivisionData dd){
			dd.ClearAttribute();
			// Without item data, a zero-filled list of UNITDATASET_ATTRIBUTE entries is used, so
			// the item step adds nothing.
			List<int> itmVal=(_user.itemData!=null)?_user.itemData.GetItemValueAttribute():DataSetDef.SetInitialize(DataSetDef.UNITDATASET_ATTRIBUTE,0);

			for(int i=0;i<DataSetDef.DIVISIONDATASET_UNITS;i++){
				if(dd.units[i]!=null){
					// Each unit's attribute slot k (0–6) is CalcB1001…CalcB1007 plus CalcB1102,
					// plus CalcF1801…CalcF1807 and CalcF1902, all taken from the first entry.
					// CalcB1102 and CalcF1902 feed every slot, and the result is kept in the
					// unit's work.attribute1 as well as summed.
					dd.units[i].work.attribute1[0]=dd.units[i].work.CalcB1001[0]+
						dd.units[i].work.CalcB1102[0]+
						dd.units[i].work.CalcF1801[0]+dd.units[i].work.CalcF1902[0];
					dd.units[i].work.attribute1[1]=dd.units[i].work.CalcB1002[0]+dd.units[i].work.CalcB1102[0]+dd.units[i].work.CalcF1802[0]+dd.units[i].work.CalcF1902[0];
					dd.units[i].work.attribute1[2]=dd.units[i].work.CalcB1003[0]+
						dd.units[i].work.CalcB1102[0]+
						dd.units[i].work.CalcF1803[0]+dd.units[i].work.CalcF1902[0];
					dd.units[i].work.attribute1[3]=dd.units[i].work.CalcB1004[0]+dd.units[i].work.CalcB1102[0]+dd.units[i].work.CalcF1804[0]+dd.units[i].work.CalcF1902[0];
					dd.units[i].work.attribute1[4]=dd.units[i].work.CalcB1005[0]+dd.units[i].work.CalcB1102[0]+dd.units[i].work.CalcF1805[0]+dd.units[i].work.CalcF1902[0];
					dd.units[i].work.attribute1[5]=dd.units[i].work.CalcB1006[0]+dd.units[i].work.CalcB1102[0]+dd.units[i].work.CalcF1806[0]+dd.units[i].work.CalcF1902[0];
					dd.units[i].work.attribute1[6]=dd.units[i].work.CalcB1007[0]+
						dd.units[i].work.CalcB1102[0]+dd.units[i].work.CalcF1807[0]+dd.units[i].work.CalcF1902[0];
					// The division attribute sums each member's data attribute plus that computed
					// bonus.
					dd.attribute[0]+=dd.units[i].unitDatas.attribute[0]+dd.units[i].work.attribute1[0];
					dd.attribute[1]+=dd.units[i].unitDatas.attribute[1]+dd.units[i].work.attribute1[1];
					dd.attribute[2]+=dd.units[i].unitDatas.attribute[2]+dd.units[i].work.attribute1[2];
					dd.attribute[3]+=dd.units[i].unitDatas.attribute[3]+dd.units[i].work.attribute1[3];
					dd.attribute[4]+=dd.units[i].unitDatas.attribute[4]+dd.units[i].work.attribute1[4];
					dd.attribute[5]+=dd.units[i].unitDatas.attribute[5]+dd.units[i].work.attribute1[5];
					dd.attribute[6]+=dd.units[i].unitDatas.attribute[6]+dd.units[i].work.attribute1[6];
				}
			}

			// Item attributes are recorded on the leader's work.attribute2 and added to the
			// division once.
			dd.units[0].work.attribute2[0]=itmVal[0];
			dd.units[0].work.attribute2[1]=itmVal[1];
			dd.units[0].work.attribute2[2]=itmVal[2];
			dd.units[0].work.attribute2[3]=itmVal[3];
			dd.units[0].work.attribute2[4]=itmVal[4];
			dd.units[0].work.attribute2[5]=itmVal[5];
			dd.units[0].work.attribute2[6]=itmVal[6];
			dd.attribute[0]+=dd.units[0].work.attribute2[0];
			dd.attribute[1]+=dd.units[0].work.attribute2[1];
			dd.attribute[2]+=dd.units[0].work.attribute2[2];
			dd.attribute[3]+=dd.units[0].work.attribute2[3];
			dd.attribute[4]+=dd.units[0].work.attribute2[4];
			dd.attribute[5]+=dd.units[0].work.attribute2[5];
			dd.attribute[6]+=dd.units[0].work.attribute2[6];
			// Clamps every slot to the total attribute range as the last step, after all sources
			// are added.
			for(int i=0;i<dd.attribute.Count;i++){
				dd.attribute[i]=LimitAttributeTotal(dd.attribute[i]);
			}
		}
		/// <summary>
		/// 属性を算出
		/// </summary>
		public void CalcAttribute2(DataSet.DivisionData dd){
			// Recomputes attributes, then resist without the proficiency term against the
			// division's own side: the player party for dominion 0, otherwise the first enemy
			// party. It then adds MStone bonuses from each non-leader member; these additions come
			// after CalcAttribute's clamp.
			CalcAttribute(dd);
			CalcResist(dd.dominion==0?_user.partys.player:_user.partys.enemy[0],dd,1);
			// Starts at 1, so the leader's stones are not read.
			for(int i=1;i<DataSetDef.DIVISIONDATASET_UNITS;i++){
				if(dd.units[i]!=null){
					int stoneType=_funcDS.unitDataF.GetStoneType(dd.units[i]);
					List<MStoneDataSet> msdsLst = _funcDS.unitDataF.GetMStone(dd.units[i]);
					if(msdsLst!=null&&msdsLst.Count>0){
						// The multiplier is 1 plus the number of the member's stones that carry an
						// F0001 effect. Two stones, one with F0001, give 2, so a stone of power 5
						// adds 10.
						int m001PowMulti=1;
						for(int j=0;j<msdsLst.Count;j++){

							if(msdsLst[j].effect.FindIndex((a)=>a.id=="F0001")>DataSetDef.NONINDEX){
								m001PowMulti+=1;
							}
						}
						for(int j=0;j<msdsLst.Count;j++){
							// stoneType picks both the target and the effect entry. Type 1 adds to
							// the attribute slot whose MSAttribute name matches the stone's name,
							// 2 to the matching MSResist slot, and 3 to every attribute slot.
							// Other types add nothing, and types 1 and 2 require the stone name to
							// be in the list.
							switch(stoneType){
							case 1:
								int deno = MSAttribute.FindIndex(a=>a==msdsLst[j].name);
								dd.attribute[deno]+=msdsLst[j].effect[stoneType].power*m001PowMulti;
								break;
							case 2:
								int den = MSResist.FindIndex(a=>a==msdsLst[j].name);
								dd.resist[den]+=msdsLst[j].effect[stoneType].power*m001PowMulti;
								break;
							case 3:
								for(int loopMS=0;loopMS<DataSetDef.STR_ATTRIBUTE.Count;loopMS++){
									dd.attribute[loopMS]+=msdsLst[j].effect[stoneType].power*m001PowMulti;
								}
								break;
							}
						}
					}

				}
			}

		}
		/// <summary>
		/// 敵の属性値を算出
		/// </summary>
		/// <param name="dd"></param>
		public void CalcAttributeEnemy(DataSet.DivisionData dd)
		{
			// 難易度補正
			int cdAdd=CalcEnemyDifficultyAdd();
			// The per-unit products here stay in thousandths. SetList2Val in 除算 mode with 1000 is
			// applied once to the summed list afterwards, whereas CalcResistEnemy divides each
			// unit's term.
			int cdMul=CalcEnemyDifficultyMul();
			int valueUpAdd=CalcEnemyAttributeCoeffAdd(cdAdd);
			int valueUpMul=CalcEnemyAttributeCoeffMul(cdMul);
			dd.ClearAttribute();
			// Fills all UNITDATASET_ATTRIBUTE slots for each non-null member.
			for(int i=0;i<DataSetDef.DIVISIONDATASET_UNITS;i++){
				if(dd.units[i]!=null){
					for(int j=0;j<DataSetDef.UNITDATASET_ATTRIBUTE;j++){
						dd.attribute[j]+=(dd.units[i].unitDatas.attribute[j]+valueUpAdd)*(valueUpMul);
					}
				}
			}
			DataSetDef.SetList2Val(dd.attribute,dd.attribute.Count,0,DataSetDef.ENUM_SETPOWVAL.除算,1000);
		}
		/// <summary>
		/// 分隊内ユニットの基本ステータスを再計算
		/// </summary>
		public void RefreshStatusBaseAll(DataSet.DivisionData dd,bool levelCalc=true,bool battleCalc=true)
		{

			// Rebuilds every non-null member's base stats and coefficients with the given level
			// and battle flags.
			for(int i=0;i<DataSetDef.DIVISIONDATA_UNIT;i++){
				if(dd.units[i]!=null){
					RefreshStatusBaseUnit(dd.units[i],levelCalc,battleCalc);
				}
			}
		}
		private void LimitStatusCoeff(AbilityBase ab)
		{
			ab.pow=Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_STATUSCOEFF,Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_STATUSCOEFF,ab.pow));
			ab.def=Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_STATUSCOEFF,Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_STATUSCOEFF,ab.def));
			ab.spd=Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_STATUSCOEFF,Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_STATUSCOEFF,ab.spd));
			ab.tec=Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_STATUSCOEFF,Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_STATUSCOEFF,ab.tec));
			ab.mnd=Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_STATUSCOEFF,Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_STATUSCOEFF,ab.mnd));
			ab.she=Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_STATUSCOEFF,Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_STATUSCOEFF,ab.she));
			ab.hp=Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_STATUSCOEFF,Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_STATUSCOEFF,ab.hp));
			ab.mp=Mathf.Min(DataSetDef.MAX_BATTLESKILLWORK_STATUSCOEFF,Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_STATUSCOEFF,ab.mp));
		}
		private void LimitStatusCoeffAC(AbilityBase ab)
		{
			ab.pow=Mathf.Min(ExtraConstants.MAX_ABILITY_STATUS_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_STATUS_COEFF,ab.pow));
			ab.def=Mathf.Min(ExtraConstants.MAX_ABILITY_STATUS_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_STATUS_COEFF,ab.def));
			ab.spd=Mathf.Min(ExtraConstants.MAX_ABILITY_STATUS_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_STATUS_COEFF,ab.spd));
			ab.tec=Mathf.Min(ExtraConstants.MAX_ABILITY_STATUS_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_STATUS_COEFF,ab.tec));
			ab.mnd=Mathf.Min(ExtraConstants.MAX_ABILITY_STATUS_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_STATUS_COEFF,ab.mnd));
			ab.she=Mathf.Min(ExtraConstants.MAX_ABILITY_STATUS_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_STATUS_COEFF,ab.she));
			ab.hp=Mathf.Min(ExtraConstants.MAX_ABILITY_STATUS_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_STATUS_COEFF,ab.hp));
			ab.mp=Mathf.Min(ExtraConstants.MAX_ABILITY_STATUS_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_STATUS_COEFF,ab.mp));
		}
		/// <summary>
		/// Clamps all eight fields of a summed buff coefficient to the buff range.
		/// </summary>
		private void LimitStatusBuff(AbilityBase ab)
		{
			ab.pow=Mathf.Min(ExtraConstants.MAX_ABILITY_BUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_BUFF_COEFF,ab.pow));
			ab.def=Mathf.Min(ExtraConstants.MAX_ABILITY_BUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_BUFF_COEFF,ab.def));
			ab.spd=Mathf.Min(ExtraConstants.MAX_ABILITY_BUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_BUFF_COEFF,ab.spd));
			ab.tec=Mathf.Min(ExtraConstants.MAX_ABILITY_BUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_BUFF_COEFF,ab.tec));
			ab.mnd=Mathf.Min(ExtraConstants.MAX_ABILITY_BUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_BUFF_COEFF,ab.mnd));
			ab.she=Mathf.Min(ExtraConstants.MAX_ABILITY_BUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_BUFF_COEFF,ab.she));
			ab.hp=Mathf.Min(ExtraConstants.MAX_ABILITY_BUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_BUFF_COEFF,ab.hp));
			ab.mp=Mathf.Min(ExtraConstants.MAX_ABILITY_BUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_BUFF_COEFF,ab.mp));
		}
		/// <summary>
		/// Clamps all eight fields of a summed debuff coefficient to the debuff range.
		/// </summary>
		private void LimitStatusDebuff(AbilityBase ab)
		{
			ab.pow=Mathf.Min(ExtraConstants.MAX_ABILITY_DEBUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_DEBUFF_COEFF,ab.pow));
			ab.def=Mathf.Min(ExtraConstants.MAX_ABILITY_DEBUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_DEBUFF_COEFF,ab.def));
			ab.spd=Mathf.Min(ExtraConstants.MAX_ABILITY_DEBUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_DEBUFF_COEFF,ab.spd));
			ab.tec=Mathf.Min(ExtraConstants.MAX_ABILITY_DEBUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_DEBUFF_COEFF,ab.tec));
			ab.mnd=Mathf.Min(ExtraConstants.MAX_ABILITY_DEBUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_DEBUFF_COEFF,ab.mnd));
			ab.she=Mathf.Min(ExtraConstants.MAX_ABILITY_DEBUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_DEBUFF_COEFF,ab.she));
			ab.hp=Mathf.Min(ExtraConstants.MAX_ABILITY_DEBUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_DEBUFF_COEFF,ab.hp));
			ab.mp=Mathf.Min(ExtraConstants.MAX_ABILITY_DEBUFF_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_DEBUFF_COEFF,ab.mp));
		}
		/// <summary>
		/// Clamps the combined party coefficient to the party range.
		/// </summary>
		private void LimitStatusParty(AbilityBase ab)
		{
			ab.pow=Mathf.Min(ExtraConstants.MAX_ABILITY_PARTY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_PARTY_COEFF,ab.pow));
			ab.def=Mathf.Min(ExtraConstants.MAX_ABILITY_PARTY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_PARTY_COEFF,ab.def));
			ab.spd=Mathf.Min(ExtraConstants.MAX_ABILITY_PARTY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_PARTY_COEFF,ab.spd));
			ab.tec=Mathf.Min(ExtraConstants.MAX_ABILITY_PARTY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_PARTY_COEFF,ab.tec));
			ab.mnd=Mathf.Min(ExtraConstants.MAX_ABILITY_PARTY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_PARTY_COEFF,ab.mnd));
			ab.she=Mathf.Min(ExtraConstants.MAX_ABILITY_PARTY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_PARTY_COEFF,ab.she));
			ab.hp=Mathf.Min(ExtraConstants.MAX_ABILITY_PARTY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_PARTY_COEFF,ab.hp));
			ab.mp=Mathf.Min(ExtraConstants.MAX_ABILITY_PARTY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_PARTY_COEFF,ab.mp));
		}
		/// <summary>
		/// Clamps pow through she to [MIN_ABILITY, MAX_ABILITY]. HP and MP get the MAX_ABILITY cap
		/// only for dominion 0; other sides keep only the lower bound.
		/// </summary>
		private void LimitStatusBase(int dom,AbilityBase ab)
		{
			ab.pow=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.pow));
			ab.def=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.def));
			ab.spd=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.spd));
			ab.tec=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.tec));
			ab.mnd=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.mnd));
			ab.she=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.she));
			ab.hp=Mathf.Min((dom==0)?ExtraConstants.MAX_ABILITY:int.MaxValue,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.hp));
			ab.mp=Mathf.Min((dom==0)?ExtraConstants.MAX_ABILITY:int.MaxValue,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.mp));
		}
		/// <summary>
		/// Clamps a final rate in thousandths, so a unit's battle multiplier stays within
		/// MIN/MAX_ABILITY_COEFF.
		/// </summary>
		private void LimitStatusBattleRate(AbilityBase ab)
		{
			ab.pow=Mathf.Min(ExtraConstants.MAX_ABILITY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_COEFF,ab.pow));
			ab.def=Mathf.Min(ExtraConstants.MAX_ABILITY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_COEFF,ab.def));
			ab.spd=Mathf.Min(ExtraConstants.MAX_ABILITY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_COEFF,ab.spd));
			ab.tec=Mathf.Min(ExtraConstants.MAX_ABILITY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_COEFF,ab.tec));
			ab.mnd=Mathf.Min(ExtraConstants.MAX_ABILITY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_COEFF,ab.mnd));
			ab.she=Mathf.Min(ExtraConstants.MAX_ABILITY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_COEFF,ab.she));
			ab.hp=Mathf.Min(ExtraConstants.MAX_ABILITY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_COEFF,ab.hp));
			ab.mp=Mathf.Min(ExtraConstants.MAX_ABILITY_COEFF,Mathf.Max(ExtraConstants.MIN_ABILITY_COEFF,ab.mp));
		}
		/// <summary>
		/// Applies the same bounds as LimitStatusBase to the leader's battle stats.
		/// </summary>
		private void LimitStatusBattle(int dom,AbilityBase ab)
		{
			ab.pow=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.pow));
			ab.def=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.def));
			ab.spd=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.spd));
			ab.tec=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.tec));
			ab.mnd=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.mnd));
			ab.she=Mathf.Min(ExtraConstants.MAX_ABILITY,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.she));
			ab.hp=Mathf.Min((dom==0)?ExtraConstants.MAX_ABILITY:int.MaxValue,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.hp));
			ab.mp=Mathf.Min((dom==0)?ExtraConstants.MAX_ABILITY:int.MaxValue,Mathf.Max(ExtraConstants.MIN_ABILITY,ab.mp));
		}
		/// <summary>
		/// Bounds a thousandths rate to the ability rate range.
		/// </summary>
		private int LimitRate(int val){
			return Mathf.Min(ExtraConstants.MAX_ABILITY_RATE,Mathf.Max(ExtraConstants.MIN_ABILITY_RATE,val));
		}
		private int LimitResistAdd(int val){
			return Mathf.Min(ExtraConstants.MAX_RESIST_ADD_COEFF,Mathf.Max(ExtraConstants.MIN_RESIST_ADD_COEFF,val));
		}
		private int LimitAttributeTotal(int val){
			return Mathf.Min(ExtraConstants.MAX_ATTRIBUTE_TOTAL,Mathf.Max(ExtraConstants.MIN_ATTRIBUTE_TOTAL,val));
		}
		private int LimitAttributeAdd(int val){
			return Mathf.Min(ExtraConstants.MAX_ATTRIBUTE_ADD_COEFF,Mathf.Max(ExtraConstants.MIN_ATTRIBUTE_ADD_COEFF,val));
		}
		private void CalcStatusCoeff(UnitData ud)
		{
			ud.work.ClearStatusCoeff();

			FunctionDataSet.Instance.skillsControlF.ExecCalcStatusCoeffSkillCalc(ud.skills.skills,ud);

		}
		private void CalcStatusBuff(UnitData ud)
		{
			ud.work.ClearStatusBuff();

			FunctionDataSet.Instance.skillsControlF.ExecCalcStatusBuffSkillCalc(ud.skills.skills,ud);

		}
		private void CalcStatusDebuff(UnitData ud)
		{
			ud.work.ClearStatusDebuff();

			FunctionDataSet.Instance.skillsControlF.ExecCalcStatusDebuffSkillCalc(ud.skills.skills,ud);

		}
		private void CalcFieldCoeff(int dominion)
		{
			if (dominion == DataSetDef.PLYER_DOMINION)
			{
				CalcFieldCoeffProc(UserDataSet.Save.partys.player);
			}
			else
			{
				CalcFieldCoeffProc(UserDataSet.Save.partys.enemy[UserDataSet.Save.gameData.battleData.enemyData]);
			}
		}
		private void CalcFieldCoeffProc(DataSet.PartyData pd)
		{
			int loopStart = 0;
			for (int i = DataSetDef.PARTYDATA_BATTLEMEMBER, j = loopStart; j < i; j++)
			{
				for (int k = 0; k < pd.division[j].units.Count; k++)
				{
					if (pd.division[j].units[k] != null&& pd.division[j].units[k].index>DataSetDef.NONINDEX)
					{
						pd.division[j].units[k].work.ClearStatusParty();

						FunctionDataSet.Instance.skillsControlF.ExecCalcStatusCoeffSkillCalc(pd.skills.skills,pd.division[j].units[k]);
						FunctionDataSet.Instance.skillsControlF.ExecCalcStatusBuffSkillCalc(pd.skills.skills,pd.division[j].units[k]);
						FunctionDataSet.Instance.skillsControlF.ExecCalcStatusDebuffSkillCalc(pd.skills.skills,pd.division[j].units[k]);
					}
				}
			}
		}
		/// <summary>
		/// スキルをセットする
		/// </summary>
		public SkillBase SetSkillData(DataSet.UnitData ud,DataSet.SkillData sd,int lvl,int dom,int md,int tm)
		{
			// Shortcut in which the unit is both the source and the sole target; its own skill
			// list receives the skill, using mode 1.
			UnitData fromUnit = ud;
			DivisionData fromDiv = ud.DIVISION;
			List<UnitData> toUnit = new List<UnitData>{ud};
			List<DivisionData> toDiv = new List<DivisionData>{ud.DIVISION};
			return SetSkillData(fromUnit,fromDiv,toUnit,toDiv,ud.skills,sd, lvl, dom,md,tm,1);
		}
		public SkillBase SetSkillData(DataSet.UnitData fromUnit,DataSet.DivisionData fromDiv,List<UnitData> toUnit,List<DivisionData> toDiv,SkillDataControl sdc,DataSet.SkillData sd, int lvl, int dom,int md,int tm,int mode = 1)
		{
			// Returns null when sd.id is DataSetDef.NULL or when mode is not 0–3.
			SkillConfig.SkillBase ret = null;
			if (sd.id != DataSetDef.NULL)
			{
				// GetPower must yield at least two entries, because p[0] or p[1] is read on every
				// mode's path.
				List<int> p = sd.GetPower(lvl);
				List<UnitData> toUnitFind;
				List<DivisionData> toDivFind;
				// Filters the target lists through CheckBarrierSkill; only the filtered lists
				// reach setBase.
				FunctionDataSet.Instance.skillsControlF.CheckBarrierSkill(toUnit,toDiv,out toUnitFind,out toDivFind,sd.id,sd.power);
				switch(mode){
				// スキル追加処理
				case 0:
					ret = sdc.AddSkillsId(sd.id);
					break;
				// When AddSkillsIdComp sets f0 and the skill lacks the 開幕 timing bit, the source
				// unit's selection of that id is cleared.
				case 1:
					bool f0=false;
					ret = sdc.AddSkillsIdComp(sd.id, ref f0, p[0], -1, -1, -1, p[1]);
					if(f0==true && (ret.timing & SkillBase.SkillTiming.開幕) ==0 ){//使用したスキルを削除
						fromUnit.work.ClearSelect(sd.id);
					}
					break;
				case 2:
					ret = sdc.AddSkillsIdTotal(sd.id, p[0], p[1], -1, -1, -1);
					break;
				// Mode 3 passes sd.power instead of p[0]. setBase then receives sd.power for both
				// count values, and p[1] is written to value afterwards.
				case 3:
					bool f=false;
					ret = sdc.AddSkillCompCountLow(sd.id, ref f, -1, -1, -1, -1, sd.power);
					if(f==true && (ret.timing & SkillBase.SkillTiming.開幕) ==0 ){//使用したスキルを削除
						fromUnit.work.ClearSelect(sd.id);
					}
					break;
				}
				if (ret != null)
				{
						if(mode!=3){
							ret.setBase(fromDiv,toDivFind,fromUnit,toUnitFind, SkillBase.MAXCOUNT,p[0],p[1],sd.powered, sd.scope);
						}else{
							ret.setBase(fromDiv,toDivFind,fromUnit,toUnitFind,sd.power,sd.power,sd.powered,sd.scope);
							ret.value=p[1];
						}
					// 所属ドミニオンを記録//スキル＋値
					ret.SetDominion(dom);
					// An md or tm of -1 keeps the mode or timing the skill already has.
					if (md > -1)
					{
						ret.SetMode((SkillBase.SkillMode)md);
					}
					if (tm > -1)
					{
						ret.SetTiming((SkillBase.SkillTiming)tm);
					}
				}
			}
			return ret;
		}
		private void SetBaseSkillBase(DataSet.UnitData ud,List<DataSet.SkillData>sdList)
		{
			// Applies only skill ids containing "F", each through the mode 1 shortcut at the
			// unit's level and dominion.
			foreach(DataSet.SkillData rs in sdList){
				if(rs.id.Contains("F")){
					SetSkillData(ud, rs,ud.LEVEL,ud.dominion,-1,-1);
				}
			}
		}
		/// <summary>
		/// 配置スキルの活性化
		/// </summary>
		private void SetBaseSkillBaseMStone(DataSet.UnitData ud)
		{
			if(ud!=null){
				List<DataSet.SkillData> skillDataMStone;
				skillDataMStone = _funcDS.skillsControlF.CreatSkillDataMStone(ud);
				var skillDataMStone2=skillDataMStone.FindAll(a=>MyStringExtensions.NTCompareStr(a.id,ExtraConstants.STR_MSTONE_SPECIALSKILL));
				// max is 1 plus the number of special-skill entries matched by NTCompareStr, so
				// two special entries give 3.
				int max=(skillDataMStone2==null||skillDataMStone2.Count==0)?1:skillDataMStone2.Count+1;
				if(skillDataMStone!=null&&skillDataMStone.Count>0){
					foreach(DataSet.SkillData rs in skillDataMStone){
						if(rs.id.Contains("F")){
							// Every other F skill is added max times with mode 0. The special
							// skill stops after one add, so each special entry is added once.
							for(int i=0;i<max;i++){
								SetSkillData(ud,ud.DIVISION,new List<UnitData>{ud},new List<DivisionData>{ud.DIVISION},ud.skills,rs,ud.LEVEL,ud.dominion,-1,-1,0);
								if(MyStringExtensions.NTCompareStr(rs.id,ExtraConstants.STR_MSTONE_SPECIALSKILL))
								{
									break;
								}
							}
						}
					}
				}
				

			}
		}

		private void SetBaseSkillBaseBattle(DataSet.UnitData ud,List<DataSet.SkillData>sdList,DataSet.DivisionData dd=null)
		{
			// The list is first reduced to a single legion skill by CheckAB016017.
			foreach(DataSet.SkillData rs in CheckAB016017(sdList)){
				if(rs.id.Contains("F")){
					SetSkillData(ud, rs,ud.LEVEL,ud.dominion,-1,-1);
				}
			}
		}
		private List<DataSet.SkillData> CheckAB016017(List<DataSet.SkillData>sdList)
		{
			// Keeps only the last entry whose id is in STR_SKILLLEGION, as a copy, and drops the
			// others. The copy fills the first entry whose id is NULL, otherwise it is appended:
			// [X, L1, E(NULL id), L2] becomes [X, E] and then [X, copy of L2].
			DataSet.SkillData ABL=sdList.FindLast(a=>DataSetDef.STR_SKILLLEGION.Contains(a.id));
			List<DataSet.SkillData> searchedSDList=sdList.FindAll(a=>!DataSetDef.STR_SKILLLEGION.Contains(a.id));
			if(ABL!=null){
				int i=0;
				for(;i<searchedSDList.Count;i++){
					if(searchedSDList[i]==null||searchedSDList[i].id==DataSetDef.NULL){break;}
				}
				if(i<searchedSDList.Count){searchedSDList[i]=new DataSet.SkillData(ABL);}
				else{searchedSDList.Add(new DataSet.SkillData(ABL));}
			}
			return searchedSDList;
		}
		public void SetBaseSkillBaseBattle(PartyData pd)
		{
			for(int i =0;i<pd.division.Count;i++){
				if(pd.division[i]!=null&&pd.division[i].index>DataSetDef.NONINDEX){
					// Runs passive execution for the division before installing each unit's
					// passive skills.
					_funcDS.battleCalcF.ExecPassiveSkill(pd.division[i]);
					for(int k =0;k<DataSetDef.DIVISIONDATA_UNIT;k++){
						if(pd.division[i].units[k]!=null){
							SetBaseSkillBase(pd.division[i].units[k],pd.division[i].units[k].unitDatas.passive);
							// Units of STR_UNITDATASET_TYPE[2] also receive skills from their
							// MStones; the same type adds addStatus in RefreshStatusBaseUnit.
							if(pd.division[i].units[k].unitDatas.type==DataSetDef.STR_UNITDATASET_TYPE[2]){
								SetBaseSkillBaseMStone(pd.division[i].units[k]);
							}
						}
					}
				}
			}
		}

		public void SetBaseSkillBaseBattleABCount(PartyData pd){
			// Processes only parties whose EnemyPartyData is null.
			if(pd.EnemyPartyData==null){
				for(int i =0;i<pd.division.Count;i++){
					if(pd.division[i]!=null&&pd.division[i].index>DataSetDef.NONINDEX){

						for(int k =0;k<DataSetDef.DIVISIONDATA_UNIT;k++){
							if(pd.division[i].units[k]!=null){
								// Targets skills whose id contains "AB". Player-side divisions
								// bind count indices to the division and its leader, others set
								// them to -1, and every such skill's count is reset to _count.
								List<SkillBase> tmp = pd.division[i].units[k].skills.skills.skill.FindAll(a=>a.id.Contains("AB"));
								if(tmp!=null&&tmp.Count>0){
									foreach(SkillBase rs in tmp){
										if(pd.division[i].dominion==0)
										{
											rs.SetCountUseCountIndex(pd.division[i]);
											rs.SetCountProc2(pd.division[i].units[0],true);
										}else{
											rs.countIndex=-1;
											rs.useCountIndex=-1;
										}
										rs.count = rs._count;
									}

								}
							}
						}
						// Dead divisions also have their B counts cleared after the reset.
						if(pd.division[i].DEATH){_funcDS.skillsControlF.ClearBCount(pd.division[i]);}
					}
				}
			}
		}
		private AbilityBase CalcLevelUpStatus(UnitData ud)
		{
			// Multiplies growth per level by LEVEL − 1: growth pow 3 at level 10 adds 27, and
			// level 1 adds nothing.
			AbilityBase ret=new AbilityBase(ud.unitDatas.growth);
			int preLv = ud.LEVEL-1;
			ret.Mul(preLv,preLv,preLv,preLv,preLv,preLv,preLv,preLv);//レベル分まで１レベルアップづつ増加
			return ret;
		}

		/// <summary>
		/// パーティ操作ユニットの強制計算
		/// </summary>
		/// <param name="pd"></param>
		public void RefreshStatusBattle(params PartyData[] pd)
		{
			// Refreshes only the first PARTYDATA_BATTLEMEMBER divisions of each party, skipping
			// entries whose index equals NONINDEX.
			for(int i=0;i<pd.Length;i++){
				for(int j=0;j<DataSetDef.PARTYDATA_BATTLEMEMBER;j++){
					if(pd[i].division[j]!=null&&pd[i].division[j].index!=DataSetDef.NONINDEX){
						RefreshStatusBattle(pd[i].division[j]);
					}
				}
			}
		}
		/// <summary>
		/// ユニット操作ユニットの強制計算
		/// </summary>
		/// <param name="dd"></param>
		public void RefreshStatusBattle(DataSet.DivisionData dd)
		{
			// Works on the leader only: active status is cleared, then buff, debuff and
			// battle-round skills are run again from its own skill list.
			if(dd.units[0]!=null){
				dd.units[0].work.ClearStatusActive();
				FunctionDataSet.Instance.skillsControlF.ExecCalcStatusBuffSkillCalc(dd.units[0].skills.skills,dd.units[0]);
				FunctionDataSet.Instance.skillsControlF.ExecCalcStatusDebuffSkillCalc(dd.units[0].skills.skills,dd.units[0]);
				FunctionDataSet.Instance.skillsControlF.ExecCalcBattleRoundSkillCalc(dd.units[0].skills.skills,dd.units[0]);
			}
		}
		/// <summary>
		/// 強制計算
		/// </summary>
		/// <param name="pd"></param>
		public void RefreshStatusBattle(PartyData pd)
		{
			// Performs the same refresh at party level, with no unit given to the skill
			// calculations.
			if(pd!=null){
				pd.work.ClearStatusActive();
				FunctionDataSet.Instance.skillsControlF.ExecCalcStatusBuffSkillCalc(pd.skills.skills,null);
				FunctionDataSet.Instance.skillsControlF.ExecCalcStatusDebuffSkillCalc(pd.skills.skills,null);
				FunctionDataSet.Instance.skillsControlF.ExecCalcBattleRoundSkillCalc(pd.skills.skills,null);
			}
		}
		/// <summary>
		/// The list overload of CalcPartyStatus calls this before each party. It ends by folding
		/// coefficient, buff and debuff into statusParty.
		/// </summary>
		private void RefreshStatusParty(PartyData pd)
		{
			pd.work.ClearStatusParty();
			pd.work.ClearStatusPartyActive();
			FunctionDataSet.Instance.skillsControlF.ExecCalcStatusCoeffSkillCalc(pd.skills.skills,null);
			FunctionDataSet.Instance.skillsControlF.ExecCalcStatusBuffSkillCalc(pd.skills.skills,null);
			FunctionDataSet.Instance.skillsControlF.ExecCalcStatusDebuffSkillCalc(pd.skills.skills,null);
			RefreshBattleStatusParty(pd);
		}
		public void RefreshStatusBaseUnit0Btl(DataSet.PartyData pd,bool flgAlive)
		{
			// Refreshes every battle-member division with flgAlive true, so dead divisions are
			// skipped.
			for(int i=0;i<DataSetDef.PARTYDATA_BATTLEMEMBER;i++){
				RefreshStatusBaseUnit0Div(pd.division[i],true);
			}
		}
		public void RefreshStatusBaseUnit0Div(DataSet.DivisionData dd,bool flgAlive)
		{
			if(dd!=null){
				// With flgAlive false, every division is refreshed; with true, dead ones are
				// skipped.
				if(!flgAlive||(flgAlive&&!dd.DEATH)){
					RefreshStatusBaseUnit(dd.units[0],true,true);
				}
			}
		}
		/// <summary>
		/// Rebuilds base stats from scratch: the data basic values, plus addStatus for
		/// STR_UNITDATASET_TYPE[2] units, plus level growth when levelCalc is set.
		/// </summary>
		public void RefreshStatusBaseUnit(DataSet.UnitData ud,bool levelCalc=false,bool battleCalc=false){
			ud.statusList[0].Init();
			ud.statusList[0].Add(ud.unitDatas.basic);
			if(ud.unitDatas.type==DataSetDef.STR_UNITDATASET_TYPE[2]){
				ud.statusList[0].Add(ud.addStatus);
			}
			if(levelCalc){
				ud.statusList[0].Add(CalcLevelUpStatus(ud));
			}
			// In battle, only skills B0801–B0808 are removed; outside battle the skill list is
			// cleared entirely. This happens before the coefficient pass, so removed skills no
			// longer contribute.
			if(battleCalc){
				ud.skills.skills.Del(new string[]{"B0801","B0802","B0803","B0804","B0805","B0806","B0807","B0808",});
			}else{
				ud.skills.Clear();
			}
			// Clears work status before the coefficient skill pass refills the coefficient fields
			// that CalcStatusBase reads.
			ud.work.ClearStatus();
			FunctionDataSet.Instance.skillsControlF.ExecCalcStatusCoeffSkillCalc(ud.skills.skills,ud);
		}
		private void RefreshBattleStatusParty(PartyData pd){
			// Sets statusParty to coeff + buff − debuff per field, clamped to the party range.
			AbilityBase ab=new AbilityBase((AbilityBase)pd.work.statusCoeffParty);
			ab.Add(pd.work.statusBuffParty);
			ab.Sub(pd.work.statusDebuffParty);
			LimitStatusParty(ab);
			pd.work.statusParty.Init();
			((AbilityBase)pd.work.statusParty).Add(ab);
		}
		private void RefreshBattleStatusUnit(DataSet.DivisionData dd)
		{
			// Player divisions read the player party's statusParty; other divisions read the enemy
			// party at partyIndex.
			DataSet.PartyData pd = (dd.PLAYER)?UserDataSet.Save.partys.player:UserDataSet.Save.partys.enemy[dd.partyIndex];
			DataSet.UnitData ud = dd.units[0];
			ud.work.ClearStatusActive();
			FunctionDataSet.Instance.skillsControlF.ExecCalcStatusBuffSkillCalc(ud.skills.skills,ud);
			FunctionDataSet.Instance.skillsControlF.ExecCalcStatusDebuffSkillCalc(ud.skills.skills,ud);
			// Buff and debuff are clamped separately before they are combined.
			AbilityBase ab=new AbilityBase((AbilityBase)ud.work.statusBuff);
			LimitStatusBuff(ab);
			AbilityBase ad=new AbilityBase((AbilityBase)ud.work.statusDebuff);
			LimitStatusDebuff(ad);
			// The rate is buff − debuff + party + 1000, clamped, in thousandths. Buff 200, debuff
			// 50 and party 100 give 1250, which is ×1.25 in CalcStatusBattle.
			AbilityBase at=new AbilityBase(ab);
			at.Sub(ad);
			at.Add(pd.work.statusParty);
			at.Add(1000,1000,1000,1000,1000,1000,1000,1000);
			LimitStatusBattleRate(at);

			ud.work.statusRate.Init();
			((AbilityBase)ud.work.statusRate).Add(at);
		}
	}
}
