/*
 * Defines twenty-two passive skills that raise outgoing damage against an enemy size class or
 * attack type, or raise resistance to an attack type. Every class follows the same two-step
 * pattern. setInfo fills fixed metadata: id, name, description text, the start-of-battle
 * continuous timing and an unlimited activation count. When the skill is active and still has a
 * count above zero, execCalac writes the pair {power, value} in add mode into a field on each
 * target unit's work data. That field is named after the skill's own id. Targets are the units in
 * toParty when it holds any, otherwise the units returned by CheckTo().
 */
using System.Collections.Generic;
using UnityEngine;
using static DataSetDef;

namespace SkillConfig
{
	/// <summary>
	/// F1608
	/// 小型特攻強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1608 : SkillBase
	{
		/// <summary>
		/// Sets the fixed metadata for this skill. power is set to 0 here, but execCalac reads
		/// power only when it runs, so the amount it applies is whatever power holds at that
		/// moment; if nothing changes it after this method, that amount is 0.
		/// </summary>
		override public void setInfo()
		{
			id = "F1608";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "小型特攻強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			// The description text reads power as per mille: a power of 30 would stand for 30‰,
			// that is 3% more final damage against small-size enemies.
			comment = "小型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる"; // スキルの説明文
			// execCalac acts only while count is above zero. Starting at MAXCOUNT keeps that test
			// passing unless count is changed after this point.
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		/// <summary>
		/// The empty body means no count, rate or power adjustment runs for this skill at this
		/// step, so power and value reach execCalac unchanged by it.
		/// </summary>
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// toParty takes precedence. When it holds at least one unit, every unit in it gets
				// the effect and CheckTo is never called. A null or empty toParty falls through to
				// the else branch instead.
				if (toParty != null && toParty.Count > 0)
				{
					// Each unit gets {power, value} in add mode on its own CalcF1608 field. The 2
					// and 0 arguments are identical in every skill of this file, so the target
					// field is the only thing that differs between classes.
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//小型の最終ダメージ値増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1608, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//小型サイズへの与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// CheckTo supplies the fallback targets. If it returns null or an empty list,
					// no unit is changed and the method still returns normally.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						// Applies the same call as the party branch, one unit at a time, writing
						// into each unit's own CalcF1608 field.
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//小型の最終ダメージ値増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1608, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//小型サイズへの与ダメージ増加
						}
					}
				}
			}
			// retc is never filled, so the caller always receives an empty, non-null list and this
			// skill produces no message lines.
			return retc;
		}
	}
	/// <summary>
	/// F1609
	/// 中型特攻強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1609 : SkillBase
	{
		/// <summary>
		/// Same metadata layout as F1608. Only the id, name and description change, and power again
		/// starts at 0 until something assigns it.
		/// </summary>
		override public void setInfo()
		{
			id = "F1609";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "中型特攻強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			// Per the description, power is a per-mille bonus on final damage against medium-size
			// enemies; for example, 50 means 5%.
			comment = "中型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// A non-empty toParty wins over CheckTo. The two target sources are never combined
				// in a single call.
				if (toParty != null && toParty.Count > 0)
				{
					// Writes {power, value} into CalcF1609 of every party unit, so this bonus
					// stays separate from the small, large and other size slots.
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//中型の最終ダメージ値増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1609, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//中型サイズへの与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Runs only when toParty was null or empty. A null or empty CheckTo result
					// makes the whole call a no-op.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//中型の最終ダメージ値増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1609, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//中型サイズへの与ダメージ増加
						}
					}
				}
			}
			// Always an empty list: this skill adds no text output.
			return retc;
		}
	}
	/// <summary>
	/// F1610
	/// 大型特攻強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1610 : SkillBase
	{
		/// <summary>
		/// Fills metadata for the large-size variant. execCalac's behaviour differs from its
		/// siblings only in the CalcF1610 target field.
		/// </summary>
		override public void setInfo()
		{
			id = "F1610";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "大型特攻強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "大型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// With a populated toParty, the loop covers its units and the self branch below is
				// skipped entirely.
				if (toParty != null && toParty.Count > 0)
				{
					// Adds {power, value} to CalcF1610 for each party unit, using the shared 2 and
					// 0 arguments.
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//大型の最終ダメージ値増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1610, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//大型サイズへの与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Fallback path: only the units CheckTo returns are changed, and a null or
					// empty result changes nothing.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//大型の最終ダメージ値増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1610, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//大型サイズへの与ダメージ増加
						}
					}
				}
			}
			// No entries are ever added, so callers get an empty list.
			return retc;
		}
	}
	/// <summary>
	/// F1611
	/// 巨型特攻強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1611 : SkillBase
	{
		/// <summary>
		/// Metadata for the giant-size variant. power starts at 0 and count at MAXCOUNT, like every
		/// class in this file.
		/// </summary>
		override public void setInfo()
		{
			id = "F1611";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "巨型特攻強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "巨型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// The party list is used whenever it has any unit. Only a null or empty one sends
				// control to CheckTo.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//巨型の最終ダメージ値増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1611, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//巨型サイズへの与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Covers both a null and an empty CheckTo result, so neither one throws and
					// neither changes any unit.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//巨型の最終ダメージ値増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1611, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//巨型サイズへの与ダメージ増加
						}
					}
				}
			}
			// Returns an empty list; the skill reports nothing.
			return retc;
		}
	}
	/// <summary>
	/// F1612
	/// 超型特攻強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1612 : SkillBase
	{
		/// <summary>
		/// Metadata for the last size variant. Its only runtime difference is the CalcF1612 field
		/// written in execCalac.
		/// </summary>
		override public void setInfo()
		{
			id = "F1612";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "超型特攻強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "超型サイズの敵に対して、威力値‰分の最終ダメージ値を増加させる"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Chooses the target source: party units if any exist, otherwise CheckTo's units.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//超型の最終ダメージ値増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1612, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//超型サイズへの与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Skips the loop when CheckTo yields no units, leaving every CalcF1612 field
					// untouched.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//超型の最終ダメージ値増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1612, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//超型サイズへの与ダメージ増加
						}
					}
				}
			}
			// Always empty, as in the other size skills.
			return retc;
		}
	}
	/// <summary>
	/// F1701
	/// 斬突攻勢強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1701 : SkillBase
	{
		/// <summary>
		/// Begins the attack-type group. These classes share the size skills' structure and write
		/// into CalcF1701 through CalcF1707.
		/// </summary>
		override public void setInfo()
		{
			id = "F1701";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "斬突攻勢強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			// Unlike the size skills, this description gives no per-mille unit. The code still
			// passes power and value the same way.
			comment = "斬突の与ダメージ上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// A populated toParty receives the bonus, and CheckTo runs only when toParty is
				// null or empty.
				if (toParty != null && toParty.Count > 0)
				{
					// Adds {power, value} to each party unit's CalcF1701 field in add mode.
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの斬突の与ダメージ増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1701, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//斬属性への与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// A null or empty CheckTo result is tolerated: the loop is skipped and nothing
					// is written.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の斬突の与ダメージ増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1701, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//斬属性への与ダメージ増加
						}
					}
				}
			}
			// Nothing is appended to retc, so an empty list comes back.
			return retc;
		}
	}
	/// <summary>
	/// F1702
	/// 衝打攻勢強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1702 : SkillBase
	{
		/// <summary>
		/// Same pattern as F1701. Only the id, the name and the CalcF1702 target change.
		/// </summary>
		override public void setInfo()
		{
			id = "F1702";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "衝打攻勢強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "衝打の与ダメージ上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Party units take priority over the CheckTo fallback.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの衝打の与ダメージ増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1702, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//打属性への与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Guards against a missing or empty fallback list before indexing into it.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の衝打の与ダメージ増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1702, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//打属性への与ダメージ増加
						}
					}
				}
			}
			// Returns the empty list created at the start.
			return retc;
		}
	}
	/// <summary>
	/// F1703
	/// 竜撃攻勢強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1703 : SkillBase
	{
		/// <summary>
		/// Metadata for the third attack-type bonus. It writes CalcF1703.
		/// </summary>
		override public void setInfo()
		{
			id = "F1703";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "竜撃攻勢強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "竜撃の与ダメージ上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// If toParty has units, only they are changed. Otherwise the else branch asks
				// CheckTo for targets.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの竜撃の与ダメージ増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1703, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//竜属性への与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// With no fallback units, the call ends without touching any CalcF1703 field.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の竜撃の与ダメージ増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1703, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//竜属性への与ダメージ増加
						}
					}
				}
			}
			// Always an empty result list.
			return retc;
		}
	}
	/// <summary>
	/// F1704
	/// 火熱攻勢強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1704 : SkillBase
	{
		/// <summary>
		/// Metadata for the fire-type damage bonus, stored later in CalcF1704.
		/// </summary>
		override public void setInfo()
		{
			id = "F1704";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "火熱攻勢強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "火熱属性の与ダメージ上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Selects party units when any exist; only a null or empty toParty reaches
				// CheckTo.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの火熱属性の与ダメージ増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1704, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//火熱属性への与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// The null and count checks let an absent target list pass silently.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の火熱属性の与ダメージ増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1704, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//火熱属性への与ダメージ増加
						}
					}
				}
			}
			// No output lines are produced.
			return retc;
		}
	}
	/// <summary>
	/// F1705
	/// 雷光攻勢強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1705 : SkillBase
	{
		/// <summary>
		/// Metadata for the lightning-type damage bonus, written to CalcF1705.
		/// </summary>
		override public void setInfo()
		{
			id = "F1705";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "雷光攻勢強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "雷光属性の与ダメージ上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// The party branch and the self branch exclude each other, so a unit is never
				// written through both in one call.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの雷光属性の与ダメージ増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1705, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//雷光属性への与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Skips the loop when CheckTo returns nothing usable.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の雷光属性の与ダメージ増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1705, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//雷光属性への与ダメージ増加
						}
					}
				}
			}
			// Returns an empty list.
			return retc;
		}
	}
	/// <summary>
	/// F1706
	/// 水冷攻勢強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1706 : SkillBase
	{
		/// <summary>
		/// Metadata for the water-type damage bonus, written to CalcF1706.
		/// </summary>
		override public void setInfo()
		{
			id = "F1706";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "水冷攻勢強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "水冷属性の与ダメージ上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Party units take precedence over the CheckTo fallback.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの水冷属性の与ダメージ増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1706, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//水冷属性への与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// A null or empty fallback list means no CalcF1706 field is changed.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の水冷属性の与ダメージ増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1706, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//水冷属性への与ダメージ増加
						}
					}
				}
			}
			// Always empty.
			return retc;
		}
	}
	/// <summary>
	/// F1707
	/// 超常攻勢強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1707 : SkillBase
	{
		/// <summary>
		/// Metadata for the last single-type damage bonus, written to CalcF1707.
		/// </summary>
		override public void setInfo()
		{
			id = "F1707";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "超常攻勢強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "超常属性の与ダメージ上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Uses toParty when it holds units; a null or empty toParty falls back to CheckTo.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの超常属性の与ダメージ増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1707, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//超常属性への与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// The loop is skipped when CheckTo gives no units.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の超常属性の与ダメージ増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1707, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//超常属性への与ダメージ増加
						}
					}
				}
			}
			// Returns the untouched empty list.
			return retc;
		}
	}
	/// <summary>
	/// F1801
	/// 斬突耐性強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1801 : SkillBase
	{
		/// <summary>
		/// Begins the resistance group. The structure is unchanged, and these classes write
		/// CalcF1801 through CalcF1807 instead of damage fields.
		/// </summary>
		override public void setInfo()
		{
			id = "F1801";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "斬突耐性強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			// Per the description, power is a per-mille resistance increase; for example, 100
			// means 10% more resistance to this attack type.
			comment = "斬突耐性を威力値‰上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Party units get the resistance bonus whenever toParty is non-empty, and CheckTo
				// is then not consulted.
				if (toParty != null && toParty.Count > 0)
				{
					// Adds {power, value} into each unit's CalcF1801 field with the same 2, 0 and
					// add-mode arguments as the damage skills.
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの斬突属性防御加算
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1801, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//斬突属性防御
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// A null or empty CheckTo result leaves every unit's resistance untouched.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の斬突属性防御加算
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1801, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//斬突属性防御
						}
					}
				}
			}
			// Empty list; no messages.
			return retc;
		}
	}
	/// <summary>
	/// F1802
	/// 衝打耐性強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1802 : SkillBase
	{
		/// <summary>
		/// Metadata for the second resistance variant, stored in CalcF1802.
		/// </summary>
		override public void setInfo()
		{
			id = "F1802";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "衝打耐性強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "衝打耐性を威力値‰上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Chooses party units first; only a null or empty toParty uses CheckTo.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの衝打属性防御加算
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1802, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//衝打属性防御
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Guards the fallback loop against a null or empty list.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の衝打属性防御加算
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1802, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//衝打属性防御
						}
					}
				}
			}
			// Returns an empty list.
			return retc;
		}
	}
	/// <summary>
	/// F1803
	/// 竜撃耐性強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1803 : SkillBase
	{
		/// <summary>
		/// Metadata for the third resistance variant, stored in CalcF1803.
		/// </summary>
		override public void setInfo()
		{
			id = "F1803";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "竜撃耐性強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "竜撃耐性を威力値‰上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// A non-empty toParty receives the bonus, and the else branch is skipped.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの竜撃属性防御加算
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1803, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//竜撃属性防御
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// No fallback units means no write to CalcF1803.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の竜撃属性防御加算
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1803, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//竜撃属性防御
						}
					}
				}
			}
			// Always empty.
			return retc;
		}
	}
	/// <summary>
	/// F1804
	/// 火熱耐性強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1804 : SkillBase
	{
		/// <summary>
		/// Metadata for fire resistance, stored in CalcF1804.
		/// </summary>
		override public void setInfo()
		{
			id = "F1804";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "火熱耐性強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "火熱耐性を威力値‰上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Party first, CheckTo only as the fallback.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの火熱属性防御加算
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1804, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//火熱属性防御
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Skips the write when the fallback list is null or empty.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の火熱属性防御加算
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1804, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//火熱属性防御
						}
					}
				}
			}
			// Returns an empty list.
			return retc;
		}
	}
	/// <summary>
	/// F1805
	/// 雷光耐性強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1805 : SkillBase
	{
		/// <summary>
		/// Metadata for lightning resistance, stored in CalcF1805.
		/// </summary>
		override public void setInfo()
		{
			id = "F1805";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "雷光耐性強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "雷光耐性を威力値‰上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// toParty wins whenever it has any unit.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの雷光属性防御加算
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1805, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//雷光属性防御
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// A null or empty CheckTo result ends the method without changes.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の雷光属性防御加算
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1805, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//雷光属性防御
						}
					}
				}
			}
			// No output lines.
			return retc;
		}
	}
	/// <summary>
	/// F1806
	/// 水冷耐性強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1806 : SkillBase
	{
		/// <summary>
		/// Metadata for water resistance, stored in CalcF1806.
		/// </summary>
		override public void setInfo()
		{
			id = "F1806";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "水冷耐性強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "水冷耐性を威力値‰上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Uses party units if present; only a null or empty toParty reaches CheckTo.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの水冷属性防御加算
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1806, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//水冷属性防御
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Guards the fallback loop.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の水冷属性防御加算
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1806, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//水冷属性防御
						}
					}
				}
			}
			// Returns the empty list.
			return retc;
		}
	}
	/// <summary>
	/// F1807
	/// 超常耐性強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1807 : SkillBase
	{
		/// <summary>
		/// Metadata for the last single-type resistance, stored in CalcF1807.
		/// </summary>
		override public void setInfo()
		{
			id = "F1807";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "超常耐性強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			comment = "超常耐性を威力値‰上昇"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Party units take priority over CheckTo.
				if (toParty != null && toParty.Count > 0)
				{
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//対象チームの超常属性防御加算
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1807, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//超常属性防御
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Nothing is written when CheckTo yields no units.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//自身の超常属性防御加算
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1807, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//超常属性防御
						}
					}
				}
			}
			// Always empty.
			return retc;
		}
	}
	/// <summary>
	/// F1901
	/// 全属攻勢強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1901 : SkillBase
	{
		/// <summary>
		/// Metadata for the all-type damage bonus. It writes CalcF1901, which is separate from the
		/// single-type fields CalcF1704 to CalcF1707.
		/// </summary>
		override public void setInfo()
		{
			id = "F1901";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "全属攻勢強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			// The description says this bonus multiplies with the single-type bonuses. This method
			// keeps it apart from them by writing only CalcF1901 and combining nothing itself.
			comment = "全属性の与ダメージ上昇。（単独属性との効果は乗算）"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// Party units first; only a null or empty toParty reaches CheckTo.
				if (toParty != null && toParty.Count > 0)
				{
					// Adds {power, value} to each party unit's CalcF1901 field with the shared
					// arguments.
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//全属性への与ダメージ増加
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1901, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//全属性への与ダメージ増加
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// A null or empty fallback list leaves CalcF1901 untouched on every unit.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//全属性への与ダメージ増加
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1901, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//全属性への与ダメージ増加
						}
					}
				}
			}
			// Returns an empty list.
			return retc;
		}
	}
	/// <summary>
	/// F1902
	/// 全属耐性強化 パッシブスキル
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_F1902 : SkillBase
	{
		/// <summary>
		/// Metadata for the all-type resistance bonus. It writes CalcF1902 rather than any of
		/// CalcF1801 to CalcF1807.
		/// </summary>
		override public void setInfo()
		{
			id = "F1902";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "全属耐性強化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕継続;  // 戦闘開始から継続
			// Per the description, power is a per-mille resistance increase that multiplies with
			// the single-type resistances; for example, 100 means 10%. Here it is only stored in
			// its own field.
			comment = "全属性耐性を威力値‰上昇。（単独属性との効果は乗算）"; // スキルの説明文
			count = SkillBase.MAXCOUNT;     // 発動回数無制限
			dominion = -1;                  // 発動処理のある機能
			index = -1;                     // 発動処理の位置
		}
		override public void SetCountProc()
		{
			// この中で発動回数前提の各種回数/発動率/威力補正処理を行う
			// この中ではtoBattleを使用しない。PTのチェックはexecActiveで行う
		}

		// スキル固有実行処理
		override public List<string> execCalac()
		{
			// プレイヤーチームの攻撃処理
			List<string> retc = new List<string>();

			// 自身に対しての効果処理
			if (execActive && count > 0) // 有効な条件になっているか？
			{
				// toParty takes precedence; a null or empty one hands selection to CheckTo.
				if (toParty != null && toParty.Count > 0)
				{
					// Adds {power, value} into CalcF1902 for each party unit in add mode.
					for (int fi = 0; fi < toParty.Count; fi++)
					{
						//全属性耐性防御加算
						DataSetDef.SetList2Val(toParty[fi].work.CalcF1902, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//全属性耐性防御
					}
				}
				else
				{
					//自身に対する効果処理
					List<DataSet.UnitData> chkUnits = CheckTo();
					// Skips the loop when CheckTo returns a null or empty list.
					if (chkUnits != null && chkUnits.Count > 0)
					{
						for (int tui = 0; tui < chkUnits.Count; tui++)
						{
							//全属性耐性防御加算
							DataSetDef.SetList2Val(chkUnits[tui].work.CalcF1902, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });			//全属性耐性防御
						}
					}
				}
			}
			// retc is never filled, so this skill, like every other class in the file, returns an
			// empty list.
			return retc;
		}
	}
}
