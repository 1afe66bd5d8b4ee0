/// <summary>
/// 部隊内ユニットの番号
/// </summary>
public enum ENUM_UTYPE
{
	A = 0,	// 部隊の本体（units[0]）
}
