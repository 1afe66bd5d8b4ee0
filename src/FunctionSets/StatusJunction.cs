/*
 * Supplies status-screen data from one static list of generated sample characters that is built
 * lazily. The list is created on the first read of testList, with DataSetDef.PARTYDATA_DIVISION
 * entries, and is then reused. The three virtual getters either return that shared list or wrap
 * its entries in a new StatusDataList, and subclasses can override them to supply other data.
 */
using System.Collections.Generic;

namespace FunctionSets
{
	//--------------------------------------
	// ステータス画面のデータセット
	public class StatusJunction : FunctionDataSets.FunctionDataSetBase
	{
		//----------------------------------
		public class StatusDataList : List<StatusData>
		{
			//コンストラクタ
			public StatusDataList() : base() { }

			//コンストラクタ
			public StatusDataList( List<StatusData> b ) : base() { AddRange(b); }
		}

		//--------------------------------------
		// テスト用データ
		private static StatusDataList _testList;
		public static StatusDataList testList
		{
			get
			{
				// Built only once, on the first read; later reads return the same cached instance.
				if ( _testList == null )
				{
					_testList = new StatusDataList();
					for( int i=0; i<DataSetDef.PARTYDATA_DIVISION; i++ )
					{
						// The loop index serves as listidx, index and the seed for the ID.
						_testList.Add( GetData(i) );
					}
				}
				return _testList;
			}
		}

		//--------------------------------------
		// テスト用データ
		private static StatusData GetData( int ix )
		{
			// Only the fields below are set; every other field keeps its default.
			StatusData d = new StatusData();

			d.listidx = ix;
			d.index = ix;
			// Formats 1000 + ix as four digits. For example, ix = 3 gives "c1003".
			d.id = $"c{1000 + ix:0000}";
			d.name = "Name" + ix;
			d.image = $"faces@chstatus_{d.id}";
			d.subimage = $"faces@bf_{d.id}:E00";
			d.comment = "テストテストテスト " + d.id;
			// Random.Range with ints excludes the maximum, so the level falls between 1 and 99,
			// and HP and MP between 1 and 998.
			d.level.now = UnityEngine.Random.Range( 1, 100 );
			d.hp.max = UnityEngine.Random.Range( 1, 999 );
			// HP and MP start full, with now equal to max.
			d.hp.now = d.hp.max;
			d.mp.max = UnityEngine.Random.Range( 1, 999 );
			d.mp.now = d.mp.max;
			d.pow.now = UnityEngine.Random.Range( 0, 999 );
			d.def.now = UnityEngine.Random.Range( 0, 999 );
			d.spd.now = UnityEngine.Random.Range( 0, 999 );
			d.tec.now = UnityEngine.Random.Range( 0, 999 );
			d.mnd.now = UnityEngine.Random.Range( 0, 999 );
			d.she.now = UnityEngine.Random.Range( 0, 999 );
			// Only the first entry is marked as leader.
			d.leader = ( ix == 0 );
			return d;
		}

		//--------------------------------------
		// メインパーティのステータスデータの取得
		public virtual StatusDataList GetCharaStatusList()
		{
			// Returns the shared cached list itself, so any change a caller makes to it is seen by
			// every later caller.
			return testList;
		}

		//--------------------------------------
		// メインパーティ『前衛』のステータスデータの取得
		public virtual StatusDataList GetCharaStatusListFront()
		{
			// Copies the first five entries into a new list. GetRange throws if testList has fewer
			// than five entries. The StatusData objects are shared with testList, not cloned.
			return new StatusDataList( testList.GetRange( 0, 5 ) );
		}

		//--------------------------------------
		// ユニットのステータスデータの取得
		public virtual StatusDataList GetUnitStatusList()
		{
			// A new list, so adding or removing entries leaves testList alone, but it holds the
			// same StatusData objects.
			return new StatusDataList( testList );
		}
	}
}
