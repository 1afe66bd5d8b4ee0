/// <summary>
/// 陣営（スキル実行パーティの番号）
/// </summary>
public enum ENUM_STYPE
{
	P = 0,	// プレイヤー
	E,		// 敵
}
