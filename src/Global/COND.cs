/// <summary>
/// 状態異常フラグ（BTLDefData.condFlg の番号）
/// </summary>
public enum COND
{
	SLEEP = (int)DataSetDef.ENUM_CONDFLG.睡眠,
}
