/*
 * Cost calculator for shop purchases and crafting. SetMaterials resolves each recipe material to
 * item data and takes the unit price from the recipe costs. CalacTotalCost multiplies price and
 * material amounts by count, and CalacMaxCostEmu limits a count by gold, owned materials and a
 * cap. SetMaterials must run before the other two, since both read matec and price.
 */
using System.Collections.Generic;
using DataSet;

namespace FunctionSets
{
	//--------------------------------------
	// ショップ・アトリエの費用計算
	public class ShopTotalCost
	{
		public ItemsData	items = null;	// 対象のアイテム
		public int		count = 0;		// 個数（回数）
		public int		price = 0;		// 単価
		public int		totalprice = 0;	// 合計金額
		public int[]	box = new int[2];	// 収納先ごとの増加数 0:鞄 1:倉庫
		public List<ItemsData>	mates = new List<ItemsData>();	// 素材（number:所持数 numbercost:使用・獲得数）
		public List<ItemsData.MaterialDatas>	matec = new List<ItemsData.MaterialDatas>();	// 素材の設定

		//コンストラクタ
		public ShopTotalCost()
		{
		}

		//コンストラクタ
		public ShopTotalCost( ItemsData im, int c )
		{
			items = im;
			count = c;
		}

		//--------------------------------------
		// 素材の設定（単価はレシピの費用）
		public void SetMaterials( List<ItemsData.MaterialDatas> m )
		{
			matec.Clear();
			ItemsJunctionFunction ijf = new ItemsJunctionFunction();
			foreach( ItemsData.MaterialDatas d in m )
			{
				ItemsData mz = d.materialz;
				// A material without attached data is looked up in the saved items; if none is
				// owned, a bare ItemsData carrying only the id is made.
				if ( mz == null )
				{
					ItemData id = UserDataSet.Save.itemData.Find( a => a.datas.id == d.material );
					if ( id != null )
					{
						mz = ijf.GetData( id, 0 );
					}
					else
					{
						// 未所持の素材
						mz = new ItemsData();
						mz.id = d.material;
					}
				}
				matec.Add( new ItemsData.MaterialDatas( mz, d.resource, d.cost ) );
				if ( d.cost > 0 )
				{
					// price becomes the cost of the last material with a positive cost; if none
					// has one, price keeps its previous value.
					price = d.cost;
				}
			}
		}

		//--------------------------------------
		// 合計の計算
		// n : 1回あたりの素材の倍率
		public void CalacTotalCost( int n )
		{
			totalprice = price * count;
			mates.Clear();
			foreach( ItemsData.MaterialDatas d in matec )
			{
				ItemsData m = new ItemsData( d.materialz );
				// Amount used scales with resource, count and n; e.g. resource 2, count 3 and n 1
				// give numbercost 6.
				m.numbercost = d.resource * count * n;
				mates.Add( m );
			}
		}

		//--------------------------------------
		// 所持金・素材・上限から可能な最大数を求める
		public int CalacMaxCostEmu( int gold, int max )
		{
			int ret = max;
			// Integer division, e.g. gold 250 at price 100 with max 10 gives 2. A price of 0, or a
			// material resource of 0, imposes no limit.
			if ( price > 0 && gold / price < ret )
			{
				ret = gold / price;
			}
			foreach( ItemsData.MaterialDatas d in matec )
			{
				// Each material caps by whole uses of its owned stock; e.g. 7 owned at resource 3
				// allows 2.
				if ( d.resource > 0 && d.materialz.number / d.resource < ret )
				{
					ret = d.materialz.number / d.resource;
				}
			}
			return ret;
		}
	}
}
