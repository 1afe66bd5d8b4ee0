/*
 * Defines the active-trigger skills A0401 to A0802. Each one is a SkillBase subclass marked
 * Serializable and SkillClassSetup. Every class writes its fixed description fields in setInfo.
 * Every execCalac does nothing unless execActive is set and count is above zero, and it always
 * returns an empty string list. The drain, MP-attack, race, size and concentration skills pass a
 * {power, value} pair into a per-skill list in the work data of the unit from CheckFrom. The two
 * initiative skills pass the same pair for each unit in toParty, or else in CheckTo. The two gauge
 * skills resolve whole parties, change each party's gauge once, then disarm themselves.
 */
namespace SkillConfig
{
	/// <summary>
	///  アクティブ攻撃、その他効果
	/// </summary>

	#region 特攻
	// ＨＰ吸収
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0401 : SkillBase
	{
		/// <summary>
		/// Writes only fixed values plus Hierarchy, so calling it again resets power to 0 and count
		/// to MAXCOUNT for this instance.
		/// </summary>
		public override void setInfo()
		{
			// The id, the class name suffix and the work list CalcA0401 used in execCalac all
			// carry the same code, so keep them in step when copying this class for a new skill.
			id = "A0401";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "ＨＰ吸収";												// スキル名、プレビューに表示される
			// Power starts at 0 here. execCalac passes whatever power holds when it runs, so an
			// instance whose power is never raised after setInfo records a pair whose first
			// element is 0.
			power = 0;													// 威力値
			// The tier is copied from Hierarchy rather than fixed here, so it follows the loaded
			// data.
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			comment = "ダメージを与えると同時に自分のＨＰを回復。ＨＰ与ダメージに対して、（威力値÷１０）％が回復量。精度が回復上限値となる";		// 効果説明文
			// execCalac acts only while count is above 0. Starting at MAXCOUNT, this skill stays
			// usable until other code lowers count.
			count = MAXCOUNT;											// 回数
			// dominion and index are set to -1 here and in every class of this file.
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			// Nothing is ever added to rc in this method, so callers always get back an empty,
			// non-null list.
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			// Both conditions must hold. An inactive instance, or one with count 0, returns at
			// once with no side effect on any unit.
			if(execActive && count > 0) {
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				// When CheckFrom yields null, nothing is recorded and the empty list is still
				// returned.
				if(tar != null) {
					// Passes the pair {power, value} to SetList2Val for the unit's CalcA0401 list,
					// for example {50, 3} when power is 50 and value is 3. The arguments 2, 0 and
					// the 加算 mode are the same in every SetList2Val call in this file.
					DataSetDef.SetList2Val(tar.work.CalcA0401, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value } ));
				}
			}
			return rc;
		}
	}
	// ＭＰ吸収
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0402 : SkillBase
	{
		/// <summary>
		/// Same shape as A0401; only the id, name, text and target list differ.
		/// </summary>
		public override void setInfo()
		{
			id = "A0402";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "ＭＰ吸収";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// The text measures MP recovery against HP damage dealt, yet the data still goes to
			// its own list, CalcA0402, apart from the HP drain list.
			comment = "ダメージを与えると同時に自分のＭＰを回復。ＨＰ与ダメージに対して、（威力値÷１０）％が回復量。精度が回復上限値となる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0402 on the CheckFrom unit, so an instance holding both
					// A0401 and A0402 pairs leaves two separate entries.
					DataSetDef.SetList2Val(tar.work.CalcA0402, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}

	// ＭＰ攻撃
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0403 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0403";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "ＭＰ攻撃";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// By this text, power 200 turns a planned 1000 damage into 1000 × 20% = 200 MP damage,
			// capped by the accuracy value. This method does none of that arithmetic; it only
			// records the pair.
			comment = "ＨＰにダメージを与えず、ＭＰにのみダメージを与える。予定与ダメージに対して、（威力値÷１０）％の比率でＭＰダメージ。精度がダメージ上限値となる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Writes to CalcA0403; the HP-suppression described in the text is not applied
					// in this method.
					DataSetDef.SetList2Val(tar.work.CalcA0403, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// ＨＭ攻撃
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0404 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0404";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "ＨＭ攻撃";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// Unlike A0403, HP damage still lands here and the MP share is taken from it, so power
			// 100 on 500 HP damage means 50 MP damage by the text.
			comment = "ＨＰとＭＰに同時にダメージを与える。ＨＰ与ダメージに対して、（威力値÷１０）％の比率でＭＰダメージ。精度がＭＰダメージ上限値となる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0404 on the CheckFrom unit, with the same guard and null
					// check as the classes above.
					DataSetDef.SetList2Val(tar.work.CalcA0404, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 自然特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0501 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0501";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "自然特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// By the text, power is in per mille, so power 150 means 15% more final damage against
			// that race.
			comment = "自然種族に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// execCalac does no race check; it records the pair unconditionally into
					// CalcA0501 whenever the guard passes.
					DataSetDef.SetList2Val(tar.work.CalcA0501, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 水棲特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0502 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0502";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "水棲特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			// This class uses ラウンド timing, while most skills in this region use 計算; its execCalac
			// is otherwise the same.
			timing = SkillTiming.ラウンド;										// 発動タイミング
			comment = "水棲種族に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// The pair goes to CalcA0502.
					DataSetDef.SetList2Val(tar.work.CalcA0502, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 不死特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0503 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0503";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "不死特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			// Like A0502, this class uses ラウンド timing rather than 計算.
			timing = SkillTiming.ラウンド;										// 発動タイミング
			comment = "不死種族に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0503 on the CheckFrom unit.
					DataSetDef.SetList2Val(tar.work.CalcA0503, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 変異特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0504 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0504";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "変異特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// Power 1000 would double final damage by this per-mille rule, since 1000‰ is 100%
			// extra.
			comment = "変異種族に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0504; the race is not tested in this method.
					DataSetDef.SetList2Val(tar.work.CalcA0504, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 器物特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0505 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0505";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "器物特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			comment = "器物種族に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0505 on the CheckFrom unit.
					DataSetDef.SetList2Val(tar.work.CalcA0505, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 竜族特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0506 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0506";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "竜族特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			comment = "竜族種族に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0506 on the CheckFrom unit.
					DataSetDef.SetList2Val(tar.work.CalcA0506, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 無機特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0507 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0507";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "無機特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			comment = "無機種族に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0507 on the CheckFrom unit.
					DataSetDef.SetList2Val(tar.work.CalcA0507, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 小型特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0508 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0508";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "小型特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// The size skills A0508 to A0512 follow the same per-mille rule as the race skills but
			// key on enemy size.
			comment = "小型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0508 without checking the target's size here.
					DataSetDef.SetList2Val(tar.work.CalcA0508, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 中型特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0509 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0509";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "中型特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			comment = "中型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0509 on the CheckFrom unit.
					DataSetDef.SetList2Val(tar.work.CalcA0509, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 大型特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0510 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0510";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "大型特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			comment = "大型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0510 on the CheckFrom unit.
					DataSetDef.SetList2Val(tar.work.CalcA0510, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 巨型特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0511 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0511";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "巨型特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			comment = "巨型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0511 on the CheckFrom unit.
					DataSetDef.SetList2Val(tar.work.CalcA0511, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 超型特攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0512 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0512";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "超型特攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			comment = "超型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0512 on the CheckFrom unit.
					DataSetDef.SetList2Val(tar.work.CalcA0512, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	// 集約
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0601 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0601";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "集約";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// By this text, power 60 against 3 enemies gives 60 ÷ 3 = 20% and against 1 enemy
			// gives 60%. The division by enemy count is not done here.
			comment = "全体攻撃スキルにおいて、対象の敵の数が少ないほど威力が集約して、与えるダメージが増加する。最終ダメージに（威力値÷敵の数）％の補正を掛ける";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// 取得したターゲットに対して、直接計算を実行する,
				DataSet.UnitData tar = CheckFrom();
				if (tar != null)
				{
					// Records into CalcA0601; the enemy count is not read in this method.
					DataSetDef.SetList2Val(tar.work.CalcA0601, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
				}
			}
			return rc;
		}
	}
	#endregion

	#region その他
	// 速攻
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0701 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0701";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			// Mode is Enhance here and in A0702, while the other classes in this file use Skill.
			mode = SkillMode.Enhance;										// スキル効果
			name = "速攻";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			comment = "イニシアチブ値に威力値分の補正が加算";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
			// Unlike the classes with empty overrides, this one passes value to SetCount along
			// with null and true.
			SetCount(value, null, true);
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// toParty takes priority. CheckTo is consulted only when toParty is null or empty,
				// so the two target sources are never combined in one call.
				if (toParty != null && toParty.Count > 0)
				{
					for (int i = 0; i < toParty.Count; i++)
					{
						// Each listed unit gets the same pair, so three entries in toParty mean
						// three SetList2Val calls with identical values.
						DataSetDef.SetList2Val(toParty[i].work.CalcA0701, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
					}
				}
				else
				{
					// This fallback runs only when toParty supplied nothing.
					System.Collections.Generic.List<DataSet.UnitData> tar = CheckTo();
					// A null or empty result from CheckTo means nothing is recorded and the method
					// returns the empty list.
					if (tar != null && tar.Count > 0)
					{
						for (int i = 0; i < tar.Count; i++)
						{
							DataSetDef.SetList2Val(tar[i].work.CalcA0701, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
						}
					}
				}
			}
			return rc;
		}
	}
	// 遅発
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0702 : SkillBase
	{
		public override void setInfo()
		{
			id = "A0702";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Enhance;										// スキル効果
			name = "遅発";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// By the text, the floor of 1 stops initiative from dropping to 0 or below; this
			// method applies no floor and only records the pair.
			comment = "イニシアチブ値に威力値分の補正を減算。イニシアティブ値の最低値は１";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
			// Count setup is the same as A0701's, with value passed to SetCount.
			SetCount(value, null, true);
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				if (toParty != null && toParty.Count > 0)
				{
					for (int i = 0; i < toParty.Count; i++)
					{
						// Records into CalcA0702 with the 加算 mode, the same mode A0701 uses; no
						// negation happens in this method.
						DataSetDef.SetList2Val(toParty[i].work.CalcA0702, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
					}
				}
				else
				{
					System.Collections.Generic.List<DataSet.UnitData> tar = CheckTo();
					if (tar != null && tar.Count > 0)
					{
						for (int i = 0; i < tar.Count; i++)
						{
							// Fallback path: each unit from CheckTo gets one CalcA0702 entry.
							DataSetDef.SetList2Val(tar[i].work.CalcA0702, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, (new int[] { power, value }));
						}
					}
				}
			}
			return rc;
		}
	}
	// 奥義蓄積
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0801 : SkillBase
	{
		/// <summary>
		/// The gauge skills act on parties rather than units, and they run a single time per
		/// activation, as the end of execCalac shows.
		/// </summary>
		public override void setInfo()
		{
			id = "A0801";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "奥義蓄積";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// By this text, the gauge of each allied party rises by power.
			comment = "味方の奥義ゲージを威力値分、増加する";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// tar collects the parties to change. Parties are kept unique by index, so each
				// one's gauge moves once however many of its units were targeted.
				System.Collections.Generic.List<DataSet.PartyData> tar = new System.Collections.Generic.List<DataSet.PartyData>();
				if (toParty != null && toParty.Count > 0)
				{
					for (int i = 0; i < toParty.Count; i++)
					{
						// Null entries, and entries whose index is not above NONINDEX, are
						// skipped. The Find call keeps the first party seen for each index.
						if (toParty[i] != null && toParty[i].index > DataSetDef.NONINDEX)
						{
							// 存在チェック
							if (tar.Find(a => a.index == toParty[i].index) == null)
							{
								// 重複を避けるため、チェックをしてから入れる
								tar.Add(toParty[i]);
							}
						}
					}
				}
				else
				{
					// Used only when toParty gave nothing; a unit list is turned into parties
					// below.
					System.Collections.Generic.List<DataSet.UnitData> unit = CheckTo();
					// If CheckTo returns an empty list, the unit from CheckFrom is used instead,
					// so the change falls on that unit's party. A null from CheckFrom is dropped
					// by the check at the top of the loop.
					if (unit.Count <= 0)
					{
						unit = new System.Collections.Generic.List<DataSet.UnitData>();
						unit.Add(CheckFrom());
					}
					// Every player unit maps to the one saved player party. A monster maps through
					// DIVISION.partyIndex into the saved enemy list and is skipped when that index
					// is not below enemy.Count; for example, partyIndex 3 with three enemy parties
					// is ignored.
					for (int i = 0; i < unit.Count; i++)
					{
						// The same null and NONINDEX filter as the toParty branch, applied per
						// unit.
						if (unit[i] != null && unit[i].index > DataSetDef.NONINDEX)
						{
							// Player-side units all resolve to UserDataSet.Save.partys.player, so
							// several player units add it only once.
							if (unit[i].PLAYER)
							{
								// プレイヤー
								if (tar.Find(a => (a.index == UserDataSet.Save.partys.player.index)) == null)
								{
									// 重複を避けるため、チェックをしてから入れる
									tar.Add(UserDataSet.Save.partys.player);
								}
							}
							else
							{
								// モンスター
								if (unit[i].DIVISION.partyIndex < UserDataSet.Save.partys.enemy.Count)
								{
									// 存在チェック
									if (tar.Find(a => a.index == unit[i].DIVISION.partyIndex) == null)
									{
										// 重複を避けるため、チェックをしてから入れる
										tar.Add(UserDataSet.Save.partys.enemy[unit[i].DIVISION.partyIndex]);
									}
								}
							}
						}
					}
				}
				// Each collected party gets CalcGauge(0, power). With power 20 and targets drawn
				// from two enemy parties, CalcGauge is called twice, each time with 20.
				for (int i = 0; i < tar.Count; i++)
				{
					tar[i].CalcGauge(0, power);
				}
				// Zeroing count and clearing execActive make later calls stop at the guard until
				// other code re-arms both. This happens even when tar ended up empty.
				count = 0;
				execActive = false;
			}
			return rc;
		}
	}
	// 奥義減衰
	[System.Serializable]
	[SkillClassSetup()]
	public class Skill_A0802 : SkillBase
	{
		/// <summary>
		/// Mirrors A0801 in every step except the sign of the gauge change.
		/// </summary>
		public override void setInfo()
		{
			id = "A0802";	// スキルid
			type = SkillType.Active0;										// アクティブ発動
			mode = SkillMode.Skill;										// スキル効果
			name = "奥義減衰";												// スキル名、プレビューに表示される
			power = 0;													// 威力値
			hierarchy = Hierarchy;										// 階層値：データ設定に準じる
			timing = SkillTiming.計算;										// 発動タイミング、今の所、処理的に、計算固定
			// By this text, the gauge of each enemy party falls by power.
			comment = "敵の奥義ゲージを威力値分、減少する";		// 効果説明文
			count = MAXCOUNT;											// 回数
			dominion = -1;												//桁検索値
			index = -1;													//収録方式を構成するのに必要
		}
		// 通常のカウントセットのみ適用
		public override void SetCountProc()
		{
		}
		// 計算（バトル内で発動）
		public override System.Collections.Generic.List<string> execCalac()
		{
			System.Collections.Generic.List<string> rc = new System.Collections.Generic.List<string>();
			if (execActive && count > 0)
			{
				// Parties are collected by index without duplicates, exactly as in A0801, so each
				// party loses gauge once.
				System.Collections.Generic.List<DataSet.PartyData> tar = new System.Collections.Generic.List<DataSet.PartyData>();
				if (toParty != null && toParty.Count > 0)
				{
					for (int i = 0; i < toParty.Count; i++)
					{
						// Skips null entries and entries whose index is not above NONINDEX.
						if (toParty[i] != null && toParty[i].index > DataSetDef.NONINDEX)
						{
							// 存在チェック
							if (tar.Find(a => a.index == toParty[i].index) == null)
							{
								// 重複を避けるため、チェックをしてから入れる
								tar.Add(toParty[i]);
							}
						}
					}
				}
				else
				{
					// Consulted only when toParty is null or empty.
					System.Collections.Generic.List<DataSet.UnitData> unit = CheckTo();
					// An empty CheckTo result falls back to the CheckFrom unit, whose null case is
					// filtered out below.
					if (unit.Count <= 0)
					{
						unit = new System.Collections.Generic.List<DataSet.UnitData>();
						unit.Add(CheckFrom());
					}
					// Player units all map to the saved player party. Monsters map to
					// enemy[DIVISION.partyIndex] only when that index is below enemy.Count.
					for (int i = 0; i < unit.Count; i++)
					{
						if (unit[i] != null && unit[i].index > DataSetDef.NONINDEX)
						{
							// Player units resolve to one shared party, so the player gauge is
							// lowered at most once per call.
							if (unit[i].PLAYER)
							{
								// プレイヤー
								if (tar.Find(a => (a.index == UserDataSet.Save.partys.player.index)) == null)
								{
									// 重複を避けるため、チェックをしてから入れる
									tar.Add(UserDataSet.Save.partys.player);
								}
							}
							else
							{
								// モンスター
								if (unit[i].DIVISION.partyIndex < UserDataSet.Save.partys.enemy.Count)
								{
									// 存在チェック
									if (tar.Find(a => a.index == unit[i].DIVISION.partyIndex) == null)
									{
										// 重複を避けるため、チェックをしてから入れる
										tar.Add(UserDataSet.Save.partys.enemy[unit[i].DIVISION.partyIndex]);
									}
								}
							}
						}
					}
				}
				// Each collected party is processed once, in the order it was added.
				for (int i = 0; i < tar.Count; i++)
				{
					// power is negated here, so power 20 becomes CalcGauge(0, -20) for each
					// collected party.
					tar[i].CalcGauge(0, -power);
				}
				// As in A0801, the skill disarms itself after one run, whether or not any party
				// was found.
				count = 0;
				execActive = false;
			}
			return rc;
		}
	}
	#endregion
}
