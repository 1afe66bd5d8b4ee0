namespace DataSet
{
	/// <summary>
	/// 宝箱データセットリスト（dataset/LDTreasureBoxDataSet）
	/// 中身の抽選は戦闘ドロップと同じ形（DropDataSet の dropItem / dropEquip と rate）
	/// </summary>
	public class LDTreasureBoxDataSet : LDDataSetBase<LDTreasureBoxDataSet, DropDataSet> { }
}
