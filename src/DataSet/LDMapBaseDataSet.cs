/*
 * Map base dataset list; GetID returns the entry whose id matches.
 */
namespace DataSet
{
	/// <summary>
	/// マップ基礎データセットリスト
	/// </summary>
	public class LDMapBaseDataSet : LDDataSetBase<LDMapBaseDataSet,MapBaseDataSet>
	{
		public MapBaseDataSet GetID(int i)
		{
			return Find(a=>a.id==i);
		}
	}
}
