/// <summary>
/// ダメージ計算結果リストの要素番号
/// </summary>
public enum DATA_ELEMENT
{
	BASE = 0,	// 基本ダメージ（次の要素が加算ダメージ）
}
