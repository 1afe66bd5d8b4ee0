/*
 * Shared cache for the dungeon map, created by CheckInstance. It holds the map list, the placed
 * enemies and a queue of pending battles. GetEnemyMapBaseDataSet places each enemy on the map
 * whose enemys equals its id. SetInnerEnemyMapBaseDataSetMove then moves enemies one step and
 * writes the new occupancy into those same MapData objects. The battle methods queue at most one
 * enemy-started battle until ClearInnerBattleEnemyMoveEnd empties the queue.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;

namespace MapScene
{
	/// <summary>
	/// ダンジョンマップのキャッシュ
	/// マップデータ・UI選択状態・敵の配置と移動・発生した戦闘を保持する（戦闘シーンをまたいで残る）
	/// </summary>
	public class MapDataCache
	{
		// 敵の動作（MapEnemyBaseDataSet.mode）
		private const int MODE_STAY		= 0;	// 待機
		/// <summary>
		/// Moves toward the player's target point.
		/// </summary>
		private const int MODE_CHASE	= 1;	// 追跡
		/// <summary>
		/// Moves to a random free neighbour.
		/// </summary>
		private const int MODE_WANDER	= 2;	// 徘徊
		/// <summary>
		/// Not placed on the map and used only for random encounters.
		/// </summary>
		private const int MODE_RANDOM	= 3;	// 配置なし（ランダム遭遇）

		// 戦闘の種類（MapDataCachesBattleData.state）
		private const int STATE_PLAYER	= 0;	// 味方から仕掛ける
		/// <summary>
		/// Entered by the enemy's own move or by a random encounter.
		/// </summary>
		private const int STATE_ENEMY	= 1;	// 敵側から仕掛けられる

		// 平面の接続方向の数（MapBaseDataSet.link の 0～3）
		private const int ROUND = 4;

		// 自軍本拠地の管理番号（MapDataControl.GetMapDataStartIndex と同じ）
		private const int ADMIN_START = 2;

		/// <summary>
		/// Stays null until CheckInstance is called.
		/// </summary>
		public static MapDataCache Instance { get; private set; }

		public static void CheckInstance()
		{
			if (Instance == null)
			{
				Instance = new MapDataCache();
			}
		}

		/// <summary>UI選択状態</summary>
		public UIMapData UIDatas { get; private set; }
		/// <summary>発生した戦闘（先頭から処理する）</summary>
		public List<MapDataCachesBattleData> battleDataList { get; private set; }
		/// <summary>配置された敵</summary>
		public MapDataCachesEnemyDataList enemyDataList { get; private set; }

		/// <summary>
		/// The list passed to SetMapDataCache is stored by reference, so enemy moves change the
		/// caller's MapData objects.
		/// </summary>
		private List<MapData> _maps;

		public MapDataCache()
		{
			UIDatas = new UIMapData();
			battleDataList = new List<MapDataCachesBattleData>();
			enemyDataList = new MapDataCachesEnemyDataList();
			_maps = new List<MapData>();
		}

		#region マップデータ

		public void SetMapDataCache(List<MapData> maps)
		{
			_maps = maps;
		}

		public List<MapData> GetMapData()
		{
			return _maps;
		}

		/// <summary>
		/// Returns the first map with that id, or null if none matches.
		/// </summary>
		public MapData GetMapData(int id)
		{
			return _maps.Find(a => a.id == id);
		}

		/// <summary>プレイヤーの滞在地点</summary>
		public MapData GetStayMapData()
		{
			// The player's point comes from the save data, not from this cache.
			return GetMapData(UserDataSet.Save.mapData.StayPlyerIndex);
		}

		/// <summary>自軍本拠地</summary>
		public MapData GetStartTownMapData()
		{
			return _maps.Find(a => a.admin == ADMIN_START);
		}

		/// <summary>敵のいる地点</summary>
		public MapData GetMapDataEnemy(int enemyId)
		{
			// Returns the first map whose enemys equals enemyId, or null if none does.
			return _maps.Find(a => a.enemys == enemyId);
		}

		/// <summary>
		/// 周囲の地点（link の方向順、接続の無い方向は null）
		/// </summary>
		public List<MapData> GetMoveMapDataRound(int id)
		{
			List<MapData> ret = new List<MapData>();
			MapData m = GetMapData(id);
			for (int i = 0; i < ROUND; i++)
			{
				// The result always has four entries. A missing link, an unknown target id or an
				// unknown start gives null in that slot.
				ret.Add((m != null && m.link[i] != -1) ? GetMapData(m.link[i]) : null);
			}
			return ret;
		}

		/// <summary>
		/// 一直線に行ける経路
		/// [0]:方向（見つからない時は -1） [1]:経路の地点リスト
		/// </summary>
		public object[] GetMoveMapDataXYR(int from, int to, bool addStart)
		{
			MapData start = GetMapData(from);
			// Each direction is tried in turn, and the first one whose straight walk reaches to
			// wins.
			for (int d = 0; d < ROUND && start != null; d++)
			{
				List<MapData> route = new List<MapData>();
				if (addStart)
				{
					route.Add(start);
				}
				// The start is marked as visited, so a loop stops the walk. Because of this, from
				// == to never matches and gives -1.
				List<MapData> visited = new List<MapData>() { start };
				MapData m = start;
				// Example: from 1, where link[2] of 1 is 5 and link[2] of 5 is 9, and to = 9. This
				// gives direction 2 with route 5, 9, or 1, 5, 9 when addStart is set.
				while (m.link[d] != -1)
				{
					m = GetMapData(m.link[d]);
					// The walk stops at a missing map or a revisited map as well as at -1.
					if (m == null || visited.Contains(m))
					{
						break;
					}
					visited.Add(m);
					route.Add(m);
					if (m.id == to)
					{
						return new object[] { d, route };
					}
				}
			}
			// On failure the route holds only the start, and only when addStart is set and the
			// start exists.
			List<MapData> none = new List<MapData>();
			if (addStart && start != null)
			{
				none.Add(start);
			}
			return new object[] { -1, none };
		}

		#endregion

		#region 敵

		/// <summary>
		/// 配置された敵の描画用リストを作る
		/// </summary>
		public MapDataCachesEnemyDataList GetEnemyMapBaseDataSet(List<MapEnemyBaseDataSet> el)
		{
			// The list is replaced, not appended to, so enemies from an earlier call disappear.
			enemyDataList = new MapDataCachesEnemyDataList();
			foreach (MapEnemyBaseDataSet e in el)
			{
				if (e.mode == MODE_RANDOM)
				{
					continue;
				}
				// An enemy whose id is on no map is left out.
				MapData m = GetMapDataEnemy(e.id);
				if (m != null)
				{
					enemyDataList.Add(new MapDataCachesEnemyData(e, m));
				}
			}
			return enemyDataList;
		}

		/// <summary>
		/// 敵の移動　プレイヤーの移動先 mapId に近い敵から順に１地点動かす
		/// playerAttack はプレイヤーが仕掛ける敵ID（その敵は動かない）
		/// </summary>
		public void SetInnerEnemyMapBaseDataSetMove(List<MapEnemyBaseDataSet> el, int mapId, int playerAttack)
		{
			MapData target = GetMapData(mapId);

			// The last step's destination becomes the current point before new moves are chosen.
			// This runs even when the target is unknown, so earlier moves are kept.
			foreach (MapDataCachesEnemyData d in enemyDataList)
			{
				if (d.dest != null)
				{
					d.from = d.dest;
				}
				d.dest = null;
			}
			// An unknown target point means no enemy moves this turn.
			if (target == null)
			{
				return;
			}

			// Sorting a copy leaves enemyDataList in its original order. Closest enemies by
			// straight-line distance to the target go first.
			List<MapDataCachesEnemyData> order = new List<MapDataCachesEnemyData>(enemyDataList);
			order.Sort((a, b) => Vector3.Distance(a.from.GetPosition(), target.GetPosition()).CompareTo(Vector3.Distance(b.from.GetPosition(), target.GetPosition())));

			foreach (MapDataCachesEnemyData d in order)
			{
				MapEnemyBaseDataSet e = el.Find(a => a.id == d.id);
				// Enemies missing from el, disabled enemies and the enemy the player is attacking
				// stay in place.
				if (e == null || !d.enable || d.id == playerAttack)
				{
					continue;
				}

				MapData next = null;
				// Candidates are linked neighbours with no enemy on them. Because occupancy is
				// updated as each enemy moves, closer enemies claim cells first.
				List<MapData> round = GetMoveMapDataRound(d.from.id).FindAll(a => a != null && a.enemys == -1);
				switch (e.mode)
				{
					case MODE_CHASE:
						float now = Vector3.Distance(d.from.GetPosition(), target.GetPosition());
						foreach (MapData r in round)
						{
							float dist = Vector3.Distance(r.GetPosition(), target.GetPosition());
							// Only a strictly closer neighbour is taken. Example: now = 5 with
							// neighbours at 4 and 3 picks the one at 3. If no neighbour is closer,
							// the enemy stays.
							if (dist < now)
							{
								now = dist;
								next = r;
							}
						}
						break;
					case MODE_WANDER:
						if (round.Count > 0)
						{
							// The integer Random.Range excludes its upper bound, so every index is
							// valid.
							next = round[Random.Range(0, round.Count)];
						}
						break;
					case MODE_STAY:
					default:
						break;
				}

				if (next != null)
				{
					// The old cell is freed and the new one claimed at once. from keeps the old
					// map until the next call promotes dest.
					d.from.enemys = -1;
					next.enemys = d.id;
					d.dest = next;
					CDebug.Logx(CDEnum.MAP, "SetInnerEnemyMapBaseDataSetMove  enemy = {0}  {1} -> {2}", d.id, d.from.id, next.id);
				}
			}
		}

		#endregion

		#region 戦闘

		public bool IsInnerBattleEnemyMoveEnd
		{
			// True as soon as any battle is queued.
			get { return battleDataList.Count > 0; }
		}

		public void ClearInnerBattleEnemyMoveEnd()
		{
			battleDataList.Clear();
		}

		/// <summary>
		/// プレイヤーが敵のいる地点に入った
		/// </summary>
		public void PlayerInnerBattleEnemyMoveEnd(List<MapEnemyBaseDataSet> el, MapData m)
		{
			// This adds even when a battle is already queued. A map without a matching enemy adds
			// nothing, because AddBattleData ignores null.
			AddBattleData(el.Find(a => a.id == m.enemys), STATE_PLAYER);
		}

		/// <summary>
		/// 敵がプレイヤーのいる地点に入った
		/// </summary>
		public void AddInnerBattleEnemyMoveEnd(List<MapEnemyBaseDataSet> el, int mapId)
		{
			// Only one enemy-started battle is queued at a time.
			if (IsInnerBattleEnemyMoveEnd)
			{
				return;
			}
			MapData m = GetMapData(mapId);
			if (m != null && m.enemys != -1)
			{
				AddBattleData(el.Find(a => a.id == m.enemys), STATE_ENEMY);
			}
		}

		/// <summary>
		/// ランダム遭遇　配置されない敵（配置マップの指定があればその地点だけ）から encountPar % で選ぶ
		/// </summary>
		public void AddInnerBattleEnemyRandomEnd(List<MapEnemyBaseDataSet> el, int mapId, int encountPar)
		{
			if (IsInnerBattleEnemyMoveEnd)
			{
				return;
			}
			// The pool holds enabled random-encounter enemies with no map list or whose list
			// contains mapId.
			List<MapEnemyBaseDataSet> pool = el.FindAll(a => a.mode == MODE_RANDOM && a.enable && (a.maps.Count == 0 || a.maps.Contains(mapId)));
			// Random.Range(0, 100) gives 0 to 99. encountPar 30 succeeds on 30 of those values. A
			// value of 0 or below never triggers, and 100 or above always does.
			if (pool.Count > 0 && Random.Range(0, 100) < encountPar)
			{
				AddBattleData(pool[Random.Range(0, pool.Count)], STATE_ENEMY);
			}
		}

		private void AddBattleData(MapEnemyBaseDataSet e, int state)
		{
			if (e == null)
			{
				return;
			}
			// This needs the enemy party data to be loaded.
			EnemyPartyDataSet ep = LDEnemyPartyDataSet.Instance.Find(a => a.id == e.enemy);
			if (ep == null)
			{
				CDebug.SysError("MapDataCache.AddBattleData NotFound EnemyParty = {0}", e.enemy);
				return;
			}
			// Battles queued here are never marked as dungeon events.
			battleDataList.Add(new MapDataCachesBattleData(e.id, ep.index, false, ep.stage, state));
			CDebug.Logx(CDEnum.MAP, "AddBattleData  enemy = {0}  party = {1}  state = {2}", e.id, ep.id, state);
		}

		#endregion
	}
}
