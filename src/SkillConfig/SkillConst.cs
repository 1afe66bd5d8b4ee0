namespace SkillConfig
{
	/// <summary>
	/// スキル定数
	/// </summary>
	public static class SkillConst
	{
		/// <summary>
		/// 無効化スキル（BTLDefData.negateSkill の番号、DataSetDef.ENUM_BATTLECALCF_NEGATE と同じ並び）
		/// </summary>
		public enum BATTLECALCF_NEGATE
		{
			ENDBATTLE	= (int)DataSetDef.ENUM_BATTLECALCF_NEGATE.無敵,
			B1900		= (int)DataSetDef.ENUM_BATTLECALCF_NEGATE.予防,
			B1901		= (int)DataSetDef.ENUM_BATTLECALCF_NEGATE.予防無視,
		}
	}
}
