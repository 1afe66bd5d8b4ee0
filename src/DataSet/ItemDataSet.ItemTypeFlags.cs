namespace DataSet
{
	public partial class ItemDataSet
	{
		/// <summary>
		/// アイテムの種類(flags の値)
		/// </summary>
		public static class ItemTypeFlags
		{
			/// 消耗品
			public const int Consume = (int)DataSetDef.ENUM_ITEMDATASET_FLAGS.消耗品;
			/// 戦利品(素材)
			public const int VsTrophy = (int)DataSetDef.ENUM_ITEMDATASET_FLAGS.素材;
		}
	}
}
