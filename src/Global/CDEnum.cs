/// <summary>
/// ログの分類。CDebug.Logx の第一引数。
/// </summary>
public enum CDEnum
{
	CORE,
	DATA,
	DATASET,
	SKILL,
	BTL,
	MAP,
	ROOT,
	ADV,
}
