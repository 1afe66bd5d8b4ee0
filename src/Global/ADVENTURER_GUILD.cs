/// <summary>
/// 冒険者ギルドの技巧（GameData.guild の番号）
/// </summary>
public enum ADVENTURER_GUILD
{
	FIGHTER	= (int)DataSetDef.ENUM_GUILD.戦術技巧,	// 与ダメージ増加
	KENZIN	= (int)DataSetDef.ENUM_GUILD.神秘技巧,	// 被ダメージ減少
}
