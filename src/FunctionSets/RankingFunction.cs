/*
 * Read-only queries for the record screen. They return mission rows that pass a scene-log check,
 * four counters read straight from gameData, and two rankings of player units. The two rankings
 * differ only in the category passed to BTLPow.
 */
using System.Collections.Generic;
using System.Linq;
using DataSet;

namespace FunctionSets
{
	//--------------------------------------
	// 戦績（ミッション記録・ランキング）のデータセット
	public class RankingFunction : FunctionDataSets.FunctionDataSetBase
	{
		public RankingFunction()
		{
		}

		//--------------------------------------
		// クリアしたミッションの記録
		public List<object> GetMissionLog()
		{
			List<object> ret = new List<object>();
			foreach( MissionDataSet ms in LDMissionDataSet.Instance )
			{
				// Rows with an empty display are skipped before checkSceneLog is called.
				if ( !string.IsNullOrEmpty( ms.display )
					&& CoreSystem.RootManager.DefaultNodeEventClass.checkSceneLog( ms.display ) )
				{
					ret.Add( ms );
				}
			}
			return ret;
		}

		//--------------------------------------
		// 蟲の破壊
		public double GetValue0()
		{
			return _user.gameData.chaos;
		}

		//--------------------------------------
		// 蜜蜂によるエネルギー供給
		public double GetValue1()
		{
			return _user.gameData.law;
		}

		//--------------------------------------
		// 蟲の移動
		public double GetValue2()
		{
			return _user.gameData.moved;
		}

		//--------------------------------------
		// 蟲の無力化
		public double GetExValue0()
		{
			return _user.gameData.ruin;
		}

		//--------------------------------------
		// 攻撃ランキング（物理攻撃力の高い順）
		public List<UnitData> GetAttackRanking()
		{
			return GetRanking( 0 );
		}

		//--------------------------------------
		// 撃破ランキング（魔法攻撃力の高い順）
		public List<UnitData> GetStrikeRanking()
		{
			return GetRanking( 1 );
		}

		//--------------------------------------
		// 解放済みのキャラクターを攻撃力の高い順に並べる
		private List<UnitData> GetRanking( int category )
		{
			Dictionary<UnitData, int> val = new Dictionary<UnitData, int>();
			foreach( UnitData ud in _user.unitData.player )
			{
				// Units that fail the release check, or that belong to no division, are left out
				// of the ranking.
				if ( !_funcDS.unitDataF.CheckRelease( ud ) ) continue;
				DivisionData dd = _user.divisions.GetDivisionData( ud );
				if ( dd == null ) continue;
				val.Add( ud, _funcDS.calcStatusF.BTLPow( dd, category ) );
			}
			// OrderByDescending is stable, so units with equal power keep their order from the
			// player list.
			return val.OrderByDescending( a => a.Value ).Select( a => a.Key ).ToList();
		}
	}
}
