/*
 * Map dataset that extends the base map record with a resource index and an enabled flag, which
 * starts false.
 */
using System.Runtime.Serialization;
using UnityEngine;


namespace DataSet
{
	/// <summary>
	/// マップデータセット
	/// </summary>
	[DataContract]
	public class MapData : MapBaseDataSet
    {
		/// <summary>
		/// 静的リソースインデックス
		/// </summary>
		[DataMember]
		private int _idx;
		/// <summary>
		/// データセットが生成されているかのフラグ
		/// </summary>
		[DataMember]
		public bool enabled { get; set; }

		public MapData()
		{
			enabled = false;
		}

		public MapData(int n)
		{
			_idx = n;
			enabled = false;
		}

		public MapData(MapData d)
		{
			Set(d);
		}

		public void Set(MapData d)
		{
			enabled = d.enabled;
			base.Set(d);
		}

		/// <summary>
		/// Replaces every base map field with d's but leaves enabled and _idx unchanged.
		/// </summary>
		public void Override(MapBaseDataSet d){
			base.Set(d);
		}
	}
}
