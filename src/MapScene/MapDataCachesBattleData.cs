/*
 * A record of one battle raised on the map, queued in MapDataCache.battleDataList. It holds the
 * enemy id, the party index, the event flag, the battle field and who started it.
 */
namespace MapScene
{
	/// <summary>
	/// マップ上で発生した戦闘の情報
	/// </summary>
	public class MapDataCachesBattleData
	{
		/// <summary>敵ID（MapEnemyBaseDataSet.id）</summary>
		public int id;
		/// <summary>敵パーティデータのインデックス（EnemyPartyDataSet.index）</summary>
		public int index;
		/// <summary>ダンジョンイベント扱い</summary>
		public bool events;
		/// <summary>戦闘背景（EnemyPartyDataSet.stage）</summary>
		public string field;
		/// <summary>0:味方から仕掛ける 1:敵側から仕掛けられる</summary>
		public int state;

		/// <summary>
		/// Values are stored as given, with no checks.
		/// </summary>
		public MapDataCachesBattleData(int id, int index, bool events, string field, int state)
		{
			this.id		= id;
			this.index	= index;
			this.events	= events;
			this.field	= field;
			this.state	= state;
		}
	}
}
