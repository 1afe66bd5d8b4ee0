using System.Collections.Generic;

namespace DataSet
{
	/// <summary>
	/// おまけ画面のデータ (Resources/dataset/ExtraSceneDatas.json)。
	/// type は ExtraScene.ExtraMode の番号、data は種類ごとの参照 (回想なら ノードファイル, ノード番号)。
	/// </summary>
	public class ExtraSceneDatas : LDDataSetBase<ExtraSceneDatas, ExtraDataSet>
	{
		/// 種類の一覧
		public List<ExtraDataSet> GetData(int type)
		{
			return FindAll(a => a.type == type);
		}
	}
}
