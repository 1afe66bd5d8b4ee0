using System;
using System.Collections.Generic;
using System.Linq;
using SkillConfig;
using DataSet;
using UnityEngine;

namespace FunctionDataSets
{
	public partial class BattleCalcFunction : FunctionDataSetBase
	{
		/// <summary>
		/// 先制値算出の実施チャンク(行動毎にインクリメントされる)
		/// </summary>
		public int initiativeExecIndex;

		/// <summary>
		/// 総攻撃が発動しているかどうか
		/// </summary>
		public bool flgAssaultchain;

		/// <summary>
		/// 総攻撃の発動が保留中かどうか
		/// </summary>
		public bool flgAssaultchainExec;

		/// <summary>
		/// 総攻撃発動メンバーリスト
		/// </summary>
		public List<int> assaultChainMember;

		/// <summary>
		/// 総攻撃発動リスト
		/// </summary>
		public List<int> assaultChainList;

		/// <summary>
		/// 総攻撃発動スターターリスト
		/// </summary>
		public List<int> assaultChainStarter;

		/// <summary>
		/// 実行中のアクティブスキル
		/// </summary>
		public List<RunActiveSkill> runActiveSkill;

		/// <summary>
		/// 先制値データ
		/// </summary>
		public List<BTLInitiative> initiativeData = new List<BTLInitiative>();

		public List<int> gaugeCount;


		public BattleCalcFunction()
		{
		}

		/// <summary>
		/// 桁数指定丸め(整数値同士)
		/// </summary>
		/// <param name="val">値</param>
		/// <param name="digit">桁数</param>
		public int CalcRound(int val,int digit)
		{
			// 整数(桁数指定丸め)
			int	i, j, k;
			// For example, 1234 with digit 2 gives 123, then 12, then 1200, and 1250 gives 1300.
			// digit must be at least 1. Negative values truncate toward zero because % yields a
			// negative remainder.
			i =	val / (int)System.Math.Pow(10, digit - 1);
			j = ( i % 10 > 4 ) ? i / 10 + 1 : i / 10;
			k = j * (int)System.Math.Pow(10, digit);
			return k;
		}
		
		/// <summary>
		/// 行動順の算出
		/// </summary>
		/// <param name="ini">行動順データ</param>
		/// <returns></returns>
		private int	CalcInitiative( BTLInitiative ini )
		{
			DataSet.DivisionData atk		= ini.atk;															// 行動者のデータ
			DataSet.PartyData    pdatk	= atk.units[0].work.com.pdatk;																// 行動者パーティデータ
			// Only slot 2, the randomized value, is used as the order value and is stored on the
			// entry.
			return ini.val = CalcInitiativeProc( pdatk, atk )[2];
		}

		/// <summary>
		/// 行動順の算出(省略可能)
		/// </summary>
		/// <param name="pd">パーティデータ(使用可能な場合は省略可能)</param>
		/// <param name="atk">行動者のデータ</param>
		/// <returns>行動順の算出値</returns>
		public List<int> CalcInitiativeProc(DataSet.PartyData pd, DataSet.DivisionData atk)							// 行動順の算出 & 計算式反映(補正値込み)
		{
			List<int>		ret	= DataSetDef.SetInitialize<int>( 3 );
			DataSet.UnitData	unit	= atk.units[0];
			if( _funcDS.skillsControlF.CheckB0206( pd, atk ) )									// 1発制御班
			{
				// The same value 1 goes into all three slots so the check below skips every
				// correction.
				ret[0] = ret[1] = ret[2] = 1;																	//  初手最速
			}
			else																				// 通常制御班
			{
				DOUBLE	spd =	(DOUBLE)atk.status.spd;
				ret[0] =	(int)spd.Sqrt;											// 器用さベース
				ret[1] =	(int)spd.Sqrt + (int)spd.Sqrt;				// 器用さベース
				// The int overload of Random.Range excludes its maximum, so for spd 100 the result
				// is 10 to 19. When the root is 0, the extra is 0.
				ret[2] =	(int)spd.Sqrt + UnityEngine.Random.Range( 0, (int)spd.Sqrt );			// 器用さベース
			}
			// Only values above 1 get corrections. This covers the B0206 fastest case, and also a
			// normal roll of 1. For example, spd 1 gives 1 + Range(0, 1) = 1.
			if( ret[2] > 1 )			// 初手最速制御以外
			{
				//	先制値補正(加算)
				unit.work.ClearValAtkInitiative();
				GetValueInitiative( pd, atk, unit.work.valAtkInitiative );							// 補正値取得:先制値
				List<int>	iniVal = unit.work.valAtkInitiative;
				// Buff and party are folded into slot 0 and debuff is subtracted. The same folded
				// value is added to all three results.
				iniVal[0] += iniVal[1] - iniVal[2] + iniVal[3];									// 減算(ATKスキル)
				ret[0] += iniVal[0];
				ret[1] +=	iniVal[0];
				ret[2] +=	iniVal[0];
				if( _funcDS.skillsControlF.CheckC0104( pd, atk ) )
				{
					// Halving is applied before the per-mille scaling. For example, 21 becomes 10.
					ret[0] /= 2;																	// 活性制御
					ret[1] /= 2;																	// 活性制御
					ret[2] /= 2;																	// 活性制御
				}
				//	先制値修正(加算乗算)
				int	valB1201 =	_funcDS.skillsControlF.GetB1201( pd, atk );
				int	valC0701 =	_funcDS.skillsControlF.GetC0701( pd, atk );
				if( valB1201 >= valC0701 )														// 徳チェック
				{
					// Per-mille scaling by the B1201 minus C0701 difference. For example, 20 with
					// a difference of 150 gives 20 + 3000 / 1000 = 23. Integer division drops
					// fractions.
					ret[0] += ret[0] * (valB1201 - valC0701) / 1000;												// 割合乗算
					ret[1] += ret[1] * (valB1201 - valC0701) / 1000;												// 割合乗算
					ret[2] += ret[2] * (valB1201 - valC0701) / 1000;												// 割合乗算
				}
				else																				// 損チェック
				{
					ret[0] -= ret[0] * (valC0701 - valB1201) / 1000;												// 割合乗算
					ret[1] -= ret[1] * (valC0701 - valB1201) / 1000;												// 割合乗算
					ret[2] -= ret[2] * (valC0701 - valB1201) / 1000;												// 割合乗算
				}
			}
			return ret;
		}
		/// <summary>
		/// 補正値上下限処理
		/// </summary>
		/// <param name="datlst">4つまたは5つの数値を内包(アビリティ,バフ,デバフ,パーティ,条件判定)</param>
		private void LimitCorrectionVal( List<int> datlst )
		{
			datlst[0] =	Math.Min( ExtraConstants.MAX_CORRECTION_ABILITY_TOTAL, Math.Max( ExtraConstants.MIN_CORRECTION_ABILITY_TOTAL, datlst[0] ) );	// アビリティ補正値
			datlst[1] =	Math.Min( ExtraConstants.MAX_CORRECTION_BUFF_TOTAL, Math.Max( ExtraConstants.MIN_CORRECTION_BUFF_TOTAL, datlst[1] ) );					// バフ補正値
			datlst[2] =	Math.Min( ExtraConstants.MAX_CORRECTION_DEBUFF_TOTAL, Math.Max( ExtraConstants.MIN_CORRECTION_DEBUFF_TOTAL, datlst[2] ) );				// デバフ補正値
			datlst[3] =	Math.Min( ExtraConstants.MAX_CORRECTION_PARTY_TOTAL, Math.Max( ExtraConstants.MIN_CORRECTION_PARTY_TOTAL, datlst[3] ) );					// パーティ補正値
			// Slot 4 (condition) is clamped only when the list has exactly five entries. At least
			// four entries are required.
			if( datlst.Count == 5 )
			{
				datlst[4] =	Math.Min( ExtraConstants.MAX_CORRECTION_CONDITION, Math.Max( ExtraConstants.MIN_CORRECTION_CONDITION, datlst[4] ) );				// 条件判定値
			}
		}

		/// <summary>
		/// 補正値上下限処理(先制値)
		/// </summary>
		/// <param name="datlst">4つの数値を内包(アビリティ,バフ,デバフ,パーティ)</param>
		private void LimitCorrectionValInitiative( List<int> datlst )
		{
			datlst[0] =	Math.Min( ExtraConstants.MAX_CORRECTION_ABILITY_TOTAL_INITIATIVE, Math.Max( ExtraConstants.MIN_CORRECTION_ABILITY_TOTAL_INITIATIVE, datlst[0] ) );	// アビリティ補正値
			datlst[1] =	Math.Min( ExtraConstants.MAX_CORRECTION_BUFF_TOTAL_INITIATIVE, Math.Max( ExtraConstants.MIN_CORRECTION_BUFF_TOTAL_INITIATIVE, datlst[1] ) );					// バフ補正値
			datlst[2] =	Math.Min( ExtraConstants.MAX_CORRECTION_DEBUFF_TOTAL_INITIATIVE, Math.Max( ExtraConstants.MIN_CORRECTION_DEBUFF_TOTAL_INITIATIVE, datlst[2] ) );				// デバフ補正値
			datlst[3] =	Math.Min( ExtraConstants.MAX_CORRECTION_PARTY_TOTAL_INITIATIVE, Math.Max( ExtraConstants.MIN_CORRECTION_PARTY_TOTAL_INITIATIVE, datlst[3] ) );					// パーティ補正値
		}

		/// <summary>
		/// 命中判定式
		/// </summary>
		/// <param name="com">入力コマンド</param>
		/// <param name="effIndex">エフェクトインデックス</param>
		/// <param name="defIndex">防御ユニットインデックス</param>
		/// <returns></returns>
		private int	CalcHit( DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex )											// 命中判定式
		{
			DataSet.DivisionData atk		= com.atk;																				// 行動者のデータ
			DataSet.DivisionData def	= atk.units[0].work.com.defDataList[effIndex].defData[defIndex].def;												// 行動受けのデータ
			DataSet.ActiveSkillData asd	= atk.units[0].work.com.asd;																	// 主行動のスキル情報
			// Flags are refreshed before the branch reads condFlg[7] and condFlg[8]. Each Proc
			// refreshes them again.
			CheckCondAll( com, effIndex, defIndex );																					// 条件判定取得
			if( com.attackType == 0 && CheckHitCheck( asd, effIndex, 0 )
				&& atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[8] == false )
			{
				return	CalcHitProc1( com, effIndex, defIndex );																			// 物理
			}
			if( com.attackType == 0 && CheckHitCheck( asd, effIndex, 1 )
				&& atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[7] == false )
			{
				return	CalcHitProc2( com, effIndex, defIndex );																			// 法撃
			}
			// On this path hitRoll and attType are not written, so they keep their previous
			// contents.
			return	0;
		}

		/// <summary>
		/// 命中判定算式
		/// </summary>
		/// <param name="com">入力コマンド</param>
		/// <param name="effIndex">エフェクトインデックス</param>
		/// <param name="defIndex">防御ユニットインデックス</param>
		/// <returns></returns>
		private int	CalcHitProc1( DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex )										// 物理攻撃判定
		{
			int	ret =	0;																							// 計算格納値
			DataSet.DivisionData atk		= com.atk;																				// 行動者のデータ
			DataSet.DivisionData def	= atk.units[0].work.com.defDataList[effIndex].defData[defIndex].def;												// 行動受けのデータ
			DataSet.ActiveSkillData asd	= atk.units[0].work.com.asd;																	// 主行動のスキル情報
			SkillsControl		skills	= atk.units[0].work.com.skills.skills;												// スキル管理クラス
			DataSet.PartyData    pdatk		= atk.units[0].work.com.pdatk;																// 行動者パーティデータ
			DataSet.PartyData    pddef	= atk.units[0].work.com.pddef;																// 行動受けパーティデータ
			CheckCondAll( com, effIndex, defIndex );																					// 条件判定取得

			if( com.attackType == 0 )																									// ATK --> 反応のみ行う
			{
				if( CheckHitCheck(asd, effIndex, 0) )																					// スキル(命中率)との条件整合性チェック(0:物理, 1:法撃)
				{
					if( atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[8] == false )							// 防御側が先制攻撃(不発狙い)状態でない場合
					{
						if( _funcDS.skillsControlF.CheckInfallible( pdatk, atk, skills ) == false )				// A0402
						{
							int		tec	=	_funcDS.calcStatusF.BTLRateTec( atk );															// テクニック計算(補正込み)
							int		spd	=	_funcDS.calcStatusF.BTLRateSpd( def );															// 器用さ計算(補正込み)
							atk.units[0].work.ClearValAtkHit();
							List<int>	atkHit	= atk.units[0].work.valAtkHit;
							// When condFlg[14] is set, the calculation runs only on a Rand1000
							// result of 250 or more. Otherwise ret stays 0.
							if( atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[14] == false									// 絶禍ではない場合
								|| DataSetDef.Rand1000() >= 250 )																						// 75%の確率で判定を行う
							{
								bool	skilled	=	atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[13];										// 熟練攻撃判定
								def.units[0].work.ClearValDefHit();
								List<int>	defHit	= def.units[0].work.valDefHit;
								if( skilled )																												// 熟練攻撃
								{
									// This is added to the debuff slot before LimitCorrectionVal,
									// so the debuff cap also limits it. Slot 2 is subtracted,
									// which lowers the result.
									atkHit[2] += 500;																											// 完全回避 - 50%
								}
								GetValueAvoid( pddef, def, defHit );																										// (補正値取得)回避
								LimitCorrectionVal( atkHit );																											// 補正値上下限処理
								LimitCorrectionVal( defHit );																											// 補正値上下限処理
								int	coeff =	1000 + ExtraConstants.VAL_HIT_RATE_COEFF_ATK + ExtraConstants.VAL_HIT_RATE_COEFF_DEF + ExtraConstants.VAL_HIT_RATE_COEFF_SPECIAL;		// 総合定数
								// spd must be nonzero. For example, tec 120 and spd 100 give a
								// base of 120.
								ret =	(tec * 100) / (spd);												// 基本命中率
								// Physical corrections are added unscaled, while the magic path
								// divides them by 10.
								ret +=	(atkHit[0] - defHit[0]) + (atkHit[1] - defHit[1]) - (atkHit[2] - defHit[2]) + (atkHit[3] - defHit[3]) + (atkHit[4] - defHit[4]);
								//	技量補正
								List<int>	valA0202 = DataSetDef.SetInitialize<int>( 4 );
								GetValueA0202( pdatk, atk, valA0202 );
								ret += valA0202[0] + valA0202[1] - valA0202[2] + valA0202[3];
								ret *= coeff;
								// For example, 80 with coeff 1100 gives 88000 / 1000 = 88. The
								// clamp is applied after scaling.
								ret /= 1000;																												// 数値跳ね上がりを抑制(10 → 1)
								ret = Math.Min( ExtraConstants.MAX_HIT_VALUE, Math.Max( ExtraConstants.MIN_HIT_VALUE, ret ) );
							}
						}
						else																																		// 100%命中
						{
							// An infallible hit returns 100 directly and skips both the
							// corrections and the clamp.
							ret =	100;																															// 100%命中
						}
					}
				}
			}
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attType = 0;																// 命中力ロール時の攻撃種別(0:物理、1:法撃)
			// hitRoll and attType are written even when ret stayed 0. CalcCriticalProc reads both.
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].hitRoll = ret;																// 命中力ロールの値(0~100)
			return	ret;
		}
		/// <summary>
		/// 命中判定算式2
		/// </summary>
		/// <param name="com">入力コマンド</param>
		/// <param name="effIndex">エフェクトインデックス</param>
		/// <param name="defIndex">防御ユニットインデックス</param>
		/// <returns></returns>
		private int	CalcHitProc2( DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex )										// 法撃攻撃判定
		{
			int	ret =	0;																							// 計算格納値
			DataSet.DivisionData atk		= com.atk;																				// 行動者のデータ
			DataSet.DivisionData def	= atk.units[0].work.com.defDataList[effIndex].defData[defIndex].def;												// 行動受けのデータ
			DataSet.ActiveSkillData asd	= atk.units[0].work.com.asd;																	// 主行動のスキル情報
			SkillsControl		skills	= atk.units[0].work.com.skills.skills;												// スキル管理クラス
			DataSet.PartyData    pdatk		= atk.units[0].work.com.pdatk;																// 行動者パーティデータ
			DataSet.PartyData    pddef	= atk.units[0].work.com.pddef;																// 行動受けパーティデータ
			CheckCondAll( com, effIndex, defIndex );																					// 条件判定取得
			if( com.attackType == 0 )																									// ATK --> 反応のみ行う
			{
				if( CheckHitCheck(asd, effIndex, 1) )																					// スキル(命中率)との条件整合性チェック(0:物理, 1:法撃)
				{
					if( atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[7] == false )							// 防御側が豹変状態でない場合
					{
						if( _funcDS.skillsControlF.CheckInfallible( pdatk, atk, skills ) == false )				// A0402
						{
							int		mnd	=	_funcDS.calcStatusF.BTLRateMnd( atk );															// 知力計算(補正込み)
							int		she	=	_funcDS.calcStatusF.BTLRateShe( def );															// 精神計算(補正込み)
						
							atk.units[0].work.ClearValAtkHit();
							List<int>	atkHit	= atk.units[0].work.valAtkHit;
							def.units[0].work.ClearValDefHit();
							List<int>	defHit	= def.units[0].work.valDefHit;
							LimitCorrectionVal( atkHit );																											// 補正値上下限処理
							LimitCorrectionVal( defHit );																											// 補正値上下限処理
							int	coeff =	1000 + ExtraConstants.VAL_HIT_RATE_COEFF_ATK + ExtraConstants.VAL_HIT_RATE_COEFF_DEF + ExtraConstants.VAL_HIT_RATE_COEFF_SPECIAL;		// 総合定数
							ret 	= (mnd * 100) / (she);													// 基本命中率
							int	corr =	(atkHit[0] - defHit[0]) + (atkHit[1] - defHit[1]) - (atkHit[2] - defHit[2]) + (atkHit[3] - defHit[3]) + (atkHit[4] - defHit[4]);
							// The correction sum is divided by 10 before being added. For example,
							// 95 adds 9.
							ret 	+= corr / 10;																									// 補正値
							ret	*= coeff;
							ret	/= 1000;																													// 数値跳ね上がりを抑制(10 → 1)
							ret	= Math.Min( ExtraConstants.MAX_HIT_VALUE, Math.Max( ExtraConstants.MIN_HIT_VALUE, ret ) );
						}
						else																																		// 100%命中
						{
							ret =	100;																															// 100%命中
						}
					}
				}
			}
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attType = 1;																// 命中力ロール時の攻撃種別(0:物理、1:法撃)
			// Written even when no roll happened, as in CalcHitProc1.
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].hitRoll = ret;																// 命中力ロールの値(0~100)
			return	ret;
		}
		/// <summary>
		/// 条件判定フラグの条件整合性チェック
		/// </summary>
		/// <param name="com">入力コマンド</param>
		/// <param name="effIndex">エフェクトインデックス</param>
		/// <param name="defIndex">防御ユニットインデックス</param>
		private void	CheckCondAll( DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex )			// スキル毎のフラグ取得方式	Ver.M3.0.4～
		{
			DataSet.DivisionData atk		= com.atk;																					// 行動者のデータ
			DataSet.PartyData    pdatk	= atk.units[0].work.com.pdatk;																	// 行動者パーティデータ
			// All flags are evaluated from the attacker's party and division. CalcResist later
			// overwrites condFlg[12] from the defender side.
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[0]  = _funcDS.skillsControlF.CheckC0101(pdatk, atk);				// "攻撃に砕牙付与(第一段)"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[1]  = _funcDS.skillsControlF.CheckC0102(pdatk, atk);				// "攻撃に砕牙付与(連撃)"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[2]  = _funcDS.skillsControlF.CheckC0103(pdatk, atk);				// "攻撃に砕牙付与(準備完了)"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[3]  = _funcDS.skillsControlF.CheckC0104(pdatk, atk);				// "攻撃に活性付与"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[4]  = _funcDS.skillsControlF.CheckC0105(pdatk, atk);				// "攻撃に停滞付与"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[5]  = _funcDS.skillsControlF.CheckC0106(pdatk, atk);				// "攻撃に緊縛付与"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[6]  = _funcDS.skillsControlF.CheckC0107(pdatk, atk);				// "攻撃に恐慌付与"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[7]  = _funcDS.skillsControlF.CheckC0108(pdatk, atk);				// "攻撃に豹変付与"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[8]  = _funcDS.skillsControlF.CheckC0109(pdatk, atk);				// "攻撃に先制攻撃(不発狙い)付与"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[9]  = _funcDS.skillsControlF.CheckC0110(pdatk, atk);				// "攻撃に毒付与(第一段)"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[10]  = _funcDS.skillsControlF.CheckC0111(pdatk, atk);				// "攻撃に毒付与(連撃)"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[11]  = _funcDS.skillsControlF.CheckC0112(pdatk, atk);				// "攻撃に毒付与(準備完了)"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[12]  = _funcDS.skillsControlF.CheckC0113(pdatk, atk);				// "連撃状態は損壊以外のステータス異常に罹らない(第一段)"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[13]  = _funcDS.skillsControlF.CheckC0114(pdatk, atk);				// "連撃状態は損壊以外のステータス異常に罹らない(連撃)"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[14]  = _funcDS.skillsControlF.CheckC0115(pdatk, atk);				// "連撃状態は損壊以外のステータス異常に罹らない(準備完了)"
			atk.units[0].work.com.defDataList[effIndex].defData[defIndex].condFlg[15]  = _funcDS.skillsControlF.CheckC0116(pdatk, atk);				// "損壊のバチ"
		}
		/// <summary>
		/// 命中処理補助
		/// </summary>
		/// <param name="asd">スキル情報クラス</param>
		/// <param name="effIndex">エフェクトインデックス</param>
		/// <param name="typ">命中判定タイプ(0:物理,1:法撃)</param>
		/// <returns></returns>		
		private bool CheckHitCheck( DataSet.ActiveSkillData asd, int effIndex, int typ=0 )						// スキル(命中率)との条件整合性チェック
		{
			bool	ret =	false;																			// 返し値
			// Only effect id "A0000" can pass. Physical requires category 0 and magic requires
			// category 1, both with type 0.
			if( asd.datas.effect[effIndex].id == "A0000" )																				// 攻撃
			{
				if( typ == 0 )																											// 物理
				{
					if( asd.datas.category == 0 && asd.datas.type == 0 )																// 前衛アクティブ > 大 > 物理
					{
						ret =	true;
					}
				}
				else																													// 法撃
				{
					if( asd.datas.category == 1 && asd.datas.type == 0 )																// 後衛アクティブ > 大 > 物理
					{
						ret =	true;
					}
				}
			}
			return	ret;
		}
		/// <summary>
		/// 補正値クリア
		/// </summary>
		/// <param name="dd">作動ユニットデータ</param>
		public void ClearWorkB0205( DataSet.DivisionData dd )
		{
			// Null divisions and NONINDEX divisions are left untouched.
			if( dd != null && dd.index > DataSetDef.NONINDEX )
			{
				DataSetDef.SetList2Val(dd.units[0].work.CalcB0205,2,0,DataSetDef.ENUM_SETPOWVAL.代入,0,0);
			}
		}
		/// <summary>
		/// 補正値取得:先制値
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">先制値</param>
		/// <param name="asd">主行動のスキル情報</param>
		public void GetValueInitiative( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val, DataSet.ActiveSkillData asd=null )		// 補正値取得:先制値
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0701[0]);												// ASカウビ
			//	減算(ATKスキル)
			val[1] += atk.units[0].work.CalcB1201[0];																						// ASバーサク
			// The leading unit's C0701 and the party's C0701 both go into the debuff slot, which
			// is subtracted later.
			val[2] += atk.units[0].work.CalcC0701[0] + pdatk.work.CalcC0701[0];																// ASスケアクロウ,PSスケアクロウ
			val[2] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0702[0]);											// ASカウニス
			// The party B1201 value enters twice, so 30 contributes 60.
			val[3] += (pdatk.work.CalcB1201[0] + pdatk.work.CalcB1201[0]);																	// Gyro
		}
		/// <summary>
		/// 補正値取得:射程拡張
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">射程補正</param>
		public void GetValueRangeAttack( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:射程拡張
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcAC004[0]);											// PSロングアーム
			//	減算(ATKスキル)
			val[1] += atk.units[0].work.CalcSA005[0] + atk.units[0].work.CalcSC009[0];														// ASハンターズスコープ,DSスコープ
			val[3] += (pdatk.work.CalcAC004[0] + pdatk.work.CalcSC009[0]);																	// PSロングアーム,DSスコープ
		}
		/// <summary>
		/// 補正値取得:飛行
		/// </summary>
		/// <param name="pddef">防御者パーティデータ</param>
		/// <param name="def">防御者データ</param>
		/// <param name="val">飛行補正</param>
		public void GetValueFly( DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val )	// 補正値取得:飛行
		{
			//	加算0~x(常時)
			val[0] += def.units.Where(univ => univ != null).Sum(univ => univ.work.CalcAB002[0]);										// PS地上走行
			//	減算(ATKスキル)
			val[1] += def.units[0].work.CalcSC011[0];																						// DSスタントダブル
			val[3] += (pddef.work.CalcAB002[0] + pddef.work.CalcSC011[0]);																	// PS地上走行,DSスタントダブル
		}
		/// <summary>
		/// 補正値取得:捕捉
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">捕捉補正</param>
		public void GetValueFind( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:捕捉
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcAC005[0]);										// PSロングアイ
			//	減算(ATKスキル)
			val[1] += atk.units[0].work.CalcSA006[0] + atk.units[0].work.CalcSC010[0];														// ASマイオプ,DSスナイパー
			val[3] += (pdatk.work.CalcAC005[0] + pdatk.work.CalcSC010[0]);																	// PSロングアイ,DSスナイパー
		}
		/// <summary>
		/// 補正値取得:回避
		/// </summary>
		/// <param name="pddef">防御者パーティデータ</param>
		/// <param name="def">防御者データ</param>
		/// <param name="val">回避力補正</param>
		public void GetValueAvoid( DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val )	// 補正値取得:回避
		{
			// Slots 0 and 3 are assigned, not added, so this must come before any other addition
			// into them.
			val[0] = _funcDS.skillsControlF.GetF0902(pddef, def);								// ASｶｳﾝﾀｰ
			//	加算0~x(常時)
			val[0] += def.units.Where(univ => univ != null).Sum(univ => univ.work.CalcAC022[0]);										// PSｲﾝﾌｨﾆﾃｨ
			val[3] = (pddef.work.CalcAC022[0] + pddef.work.CalcF0902[0]);																	// PSｲﾝﾌｨﾆﾃｨ,ASｶｳﾝﾀｰ
		}
		/// <summary>
		/// 補正値取得:隠密
		/// </summary>
		/// <param name="pddef">防御者パーティデータ</param>
		/// <param name="def">防御者データ</param>
		/// <param name="val">隠密補正</param>
		public void GetValueHide( DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val )	// 補正値取得:隠密
		{
			//	加算0~x(常時)
			val[0] += def.units.Where(univ => univ != null).Sum(univ => univ.work.CalcAB003[0]);										// PSｶﾓﾌﾗｰｼﾞｭ
			//	減算(ATKスキル)
			val[1] += def.units[0].work.CalcSC012[0];																						// DSﾛｽﾄ
			val[3] += (pddef.work.CalcAB003[0] + pddef.work.CalcSC012[0]);																	// PSｶﾓﾌﾗｰｼﾞｭ,DSﾛｽﾄ
		}
		/// <summary>
		/// 補正値取得:致命
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">致命力補正</param>
		public void GetValueDeadly( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:致命
		{
			// Slots 0 and 3 are assigned, so earlier contents are replaced. CalcCriticalProc
			// clears the list first.
			val[0] = _funcDS.skillsControlF.GetF0904(pdatk, atk);								// ASｹﾞﾝｶｸ
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => (univ.work.CalcA0101[0] + univ.work.CalcB0202[0]));				// PS汎用制御型
			val[3] = (pdatk.work.CalcA0101[0] + pdatk.work.CalcB0202[0]);																	// PS汎用制御型,AS原初の祈り
		}
		/// <summary>
		/// 補正値取得:貫通
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">貫通力補正</param>
		public void GetValueA0102( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:貫通
		{
			// Assigns slots 0 and 3, replacing earlier contents.
			val[0] = _funcDS.skillsControlF.GetF0905(pdatk, atk);								// ASｾﾝｼﾃｨﾌﾞ
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0102[0]);										// PSブレイブ
			val[3] = (pdatk.work.CalcA0102[0]);																								// PSブレイブ
		}
		/// <summary>
		/// 補正値取得:技量
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">技量補正</param>
		public void GetValueA0202( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:技量
		{
			// Assigns slots 0 and 3. CalcHitProc1 passes a fresh four-entry list.
			val[0] = _funcDS.skillsControlF.GetF0901(pdatk, atk);								// ASｾﾝｺｳｶｲﾋ
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0202[0]);										// PSﾌﾗｸﾁｭｴｰｼｮﾝ
			val[3] = (pdatk.work.CalcA0202[0]);																								// PSﾌﾗｸﾁｭｴｰｼｮﾝ
		}
		/// <summary>
		/// 補正値取得:命中力加算
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">命中力加算補正</param>
		public void GetValueA0303( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:命中力加算
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => (univ.work.CalcA0303[0] + univ.work.CalcA0902[0] + univ.work.CalcF0901[0]));		// PSｸﾘｱｻｲﾄ, DSｱｲｹｱﾘｷｭｳ, ASｲｰｸﾝｶﾝｿｳ
			val[3] += (pdatk.work.CalcA0303[0] + pdatk.work.CalcA0902[0] + pdatk.work.CalcF0901[0]);										// PSｸﾘｱｻｲﾄ, DSｱｲｹｱﾘｷｭｳ, ASｲｰｸﾝｶﾝｿｳ
		}
		/// <summary>
		/// 補正値取得:命中力乗算
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">命中力乗算補正</param>
		public void GetValueA0304( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:命中力乗算
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0304[0]);										// PSｸﾞﾗｽｽ
			val[3] += (pdatk.work.CalcA0304[0]);																							// PSｸﾞﾗｽｽ
		}
		/// <summary>
		/// 補正値取得:貫通力加算
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">貫通力加算補正</param>
		public void GetValueA0305( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:貫通力加算
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0305[0]);										// PSｳｲﾝﾃﾞｨ
			val[3] += (pdatk.work.CalcA0305[0]);																							// PSｳｲﾝﾃﾞｨ
		}
		/// <summary>
		/// 補正値取得:貫通力乗算
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">貫通力乗算補正</param>
		public void GetValueA0601( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:貫通力乗算
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0601[0]);										// PSﾘﾊﾞｲﾌﾞ
			val[3] += (pdatk.work.CalcA0601[0]);																							// PSﾘﾊﾞｲﾌﾞ
		}
		/// <summary>
		/// 補正値取得:致命加算
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">致命加算補正</param>
		public void GetValueA0701( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:致命
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0701[0]);										// PSｼｪﾙﾀｰ
			val[3] += (pdatk.work.CalcA0701[0]);																							// PSｼｪﾙﾀｰ
		}
		/// <summary>
		/// 補正値取得:致命乗算
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">致命力補正</param>
		public void GetValueA0702( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:致命
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0702[0]);										// PSｸﾞﾗｼﾞｭﾚｲﾀｰ
			val[3] += (pdatk.work.CalcA0702[0]);																							// PSｸﾞﾗｼﾞｭﾚｲﾀｰ
		}
		/// <summary>
		/// 補正値取得:命中力法撃強化
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">命中力加算補正</param>
		public void GetValueA0901( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:命中力加算
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0901[0]);										// PSｼﾞｬﾐﾝｸﾞﾌﾞﾚｲｶｰ
			val[3] += (pdatk.work.CalcA0901[0]);																							// PSｼﾞｬﾐﾝｸﾞﾌﾞﾚｲｶｰ
		}
		/// <summary>
		/// 補正値取得:撃破時補填
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">命中力加算補正</param>
		public void GetValueA0902( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:命中力加算
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0902[0]);										// PSｸﾞﾗｼﾞｭﾚｲﾀｰ
			val[3] += (pdatk.work.CalcA0902[0]);																							// PSｸﾞﾗｼﾞｭﾚｲﾀｰ
		}
		/// <summary>
		/// 補正値取得:絶技
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">命中力加算補正</param>
		public void GetValueA0903( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:命中力加算
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA0903[0]);										// パッシブ:絶技
			val[3] += (pdatk.work.CalcA0903[0]);																							// パッシブ:絶技
		}

		/// <summary>
		/// 補正値取得:ジャミング
		/// </summary>
		/// <param name="pdatk">行動者パーティデータ</param>
		/// <param name="atk">行動者データ</param>
		/// <param name="val">命中力加算補正</param>
		public void GetValueA1002( DataSet.PartyData pdatk, DataSet.DivisionData atk, List<int> val )	// 補正値取得:命中力加算
		{
			//	加算0~x(常時)
			val[0] += atk.units.Where(univ => univ != null).Sum(univ => univ.work.CalcA1002[0]);										// パッシブ:ジャミング
			val[3] += (pdatk.work.CalcA1002[0]);																							// パッシブ:ジャミング
		}
		/// <summary>
		/// 補正値取得:確実
		/// </summary>
		/// <param name="pddef">防御者パーティデータ</param>
		/// <param name="def">防御者データ</param>
		/// <param name="val">回避力補正</param>
		public void GetValueAscertain( DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val )	// 補正値取得:確実
		{
			//	加算0~x(常時)
			val[0] += def.units.Where(univ => univ != null).Sum(univ => univ.work.CalcAC023[0]);										// パッシブ:絶技
			val[1] += def.units[0].work.CalcSC014[0];																						// DS:種別
			val[3] += (pddef.work.CalcAC023[0] + pddef.work.CalcSC014[0]);																	// パッシブ:絶技,DS:種別
		}
		/// <summary>
		/// 補正値取得:防御スキル発動率up
		/// </summary>
		/// <param name="pddef">防御者パーティデータ</param>
		/// <param name="def">防御者データ</param>
		/// <param name="val">スキル発動率up</param>
		public void GetValueBlockSkill( DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val )	// 補正値取得:防御スキル発動率up
		{
			//	加算0~x(常時)
			val[0] += def.units.Where(univ => univ != null).Sum(univ => univ.work.CalcAC019[0]);										// パッシブ:絶技
			val[1] += def.units[0].work.CalcSC002[0];																						// DS:種別
			val[3] += (pddef.work.CalcAC019[0] + pddef.work.CalcSC002[0]);																	// パッシブ:絶技,DS:種別
		}
		/// <summary>
		/// 補正値取得:相性耐性の強化
		/// </summary>
		/// <param name="pddef">防御者パーティデータ</param>
		/// <param name="def">防御者データ</param>
		/// <param name="val">相性耐性補正</param>
		public void GetValueResistSkill( DataSet.PartyData pddef, DataSet.DivisionData def, List<int> val )	// 補正値取得:相性耐性
		{
		}
	}
}
