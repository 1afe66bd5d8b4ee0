/// <summary>
/// ゲームデータのギルド技巧（GameData.guild の番号）
/// </summary>
public enum ENUM_GDGM
{
	SURVIVAL_LEVEL = (int)DataSetDef.ENUM_GUILD.生存技巧,
}
