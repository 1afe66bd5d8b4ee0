/*
 * A named list type for placed enemies, and the per-enemy record it holds. Each record copies the
 * id, visibility, enabled flag and structure from the enemy's base data. from starts at the map
 * the enemy was placed on.
 */
using System.Collections.Generic;
using DataSet;

namespace MapScene
{
	/// <summary>
	/// マップに配置された敵の描画用リスト
	/// </summary>
	public class MapDataCachesEnemyDataList : List<MapDataCachesEnemyData> { }

	/// <summary>
	/// マップに配置された敵の描画用データ
	/// </summary>
	public class MapDataCachesEnemyData
	{
		/// <summary>敵ID（MapEnemyBaseDataSet.id）</summary>
		public int id;
		/// <summary>現在（移動元）のマップ</summary>
		public MapData from;
		/// <summary>移動先のマップ　移動しない時は null</summary>
		public MapData dest;
		/// <summary>情報可否</summary>
		public bool visible;
		/// <summary>使用可否</summary>
		public bool enable;
		/// <summary>陣営</summary>
		public int structure;

		public MapDataCachesEnemyData(MapEnemyBaseDataSet e, MapData m)
		{
			id			= e.id;
			from		= m;
			// dest stays null until a move is chosen. The next move pass copies it into from.
			dest		= null;
			visible		= e.visible;
			enable		= e.enable;
			structure	= e.structure;
		}
	}
}
