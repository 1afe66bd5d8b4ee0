using DataSet;
using System.Collections.Generic;
namespace SkillConfig
{
	/// <summary>
	/// デバフ: 即死
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_SE011 : SkillBase
	{
		public override void setInfo()
		{
			id = "SE011";
			type = SkillBase.SkillType.Last2;
			mode = SkillBase.SkillMode.Abnormal;
			name = "即死";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド;
			comment = "抵抗に失敗した場合死亡する。（ダメージ計算外でHPを0にする）【－/0～999】";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// The count stays at MAXCOUNT because no duration is set.
		/// </summary>
		public override void SetCountProc()
		{
		}

		/// <summary>
		/// Does nothing and returns an empty list; no table is written for this debuff.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> list = new List<string>();
			return list;
		}
	}
}
