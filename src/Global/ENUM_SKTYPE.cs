/// <summary>
/// アクティブスキルの分類・種別（アサルトチェイン判定用）
/// C,B は ActiveSkillDataSet.classification、S,J,JB は ActiveSkillDataSet.type と比べる
/// </summary>
public enum ENUM_SKTYPE
{
	C = 0,	// 通常スキル
	B,		// 奥義スキル
	S,		// 支援
	J,		// 異常
	JB,
}
