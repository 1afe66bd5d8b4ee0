/*
 * Holds one enemy party row and the steps that run around its CSV decoding. The pre-process step
 * takes one raw comma-separated line as a string. It rewrites the nine per-member mark columns to
 * a literal "true" or "false" and collects error messages along the way. It then returns either
 * the rebuilt line or the untouched input. The post-process step receives the decoded
 * EnemyPartyDataSet, logs its fields to the Unity console, and hands the same object back. Small
 * subclasses at the end attach both steps to the "LDEnemyPartyDataSet" key and to the suffixed
 * keys _0 through _5.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Globalization;

namespace DataSet
{
	/// <summary>
	/// T_敵パーティマスタークラス
	/// </summary>
	[DataContract]
	public class EnemyPartyDataSet : DataSetBase
	{
		/// <summary>
		/// インデックス
		/// </summary>
		[DataMember]
		public int index;

		/// <summary>
		/// 敵パーティID
		/// </summary>
		[DataMember]
		public string id;

		/// <summary>
		/// 敵パーティ名
		/// </summary>
		[DataMember]
		public string name;

		/// <summary>
		/// ユニーク名
		/// </summary>
		[DataMember]
		public string unique;

		/// <summary>
		/// 音楽
		/// </summary>
		[DataMember]
		public string music;

		/// <summary>
		/// 背景画像
		/// </summary>
		[DataMember]
		public string stage;

		/// <summary>
		/// フィールドID
		/// </summary>
		[DataMember]
		public int field;

		/// <summary>
		/// ゲージ補正
		/// </summary>
		[DataMember]
		public int gauge;

		/// <summary>
		/// エンカウント値
		/// </summary>
		[DataMember]
		public int encount;

		/// <summary>
		/// 逃走許可
		/// </summary>
		[DataMember]
		public bool escape;

		/// <summary>
		/// 敵出現限界値
		/// </summary>
		[DataMember]
		public int limit;

		/// <summary>
		/// 条件フラグ
		/// </summary>
		[DataMember]
		public bool conditions;

		/// <summary>
		/// 中間条件
		/// </summary>
		[DataMember]
		public int midway;

		/// <summary>
		/// 条件用フラグ文字列　例 ; flag:temp_0,=,2
		/// </summary>
		[DataMember]
		public string condComm;

		/// <summary>
		/// 属性
		/// </summary>
		[DataMember]
		public int attribute;

		/// <summary>
		/// バトルキャラ配置データ
		/// </summary>
		[DataMember]
		public List<PartyMember> member;

		/// <summary>
		/// 敵パーティクラス初期化
		/// </summary>
		public EnemyPartyDataSet()
		{
			// Defaults used when a column is absent: a field of -1, escape allowed, and a
			// condition flag of false. The member list comes from DataSetDef.SetInitialize. The
			// post-process loop reads member indices 0 to 8, so that list must hold at least nine
			// entries.
			index = DataSetDef.NONINDEX;
			id = DataSetDef.NULL;
			name = DataSetDef.NULL;
			unique = DataSetDef.NULL;
			music = DataSetDef.NULL;
			stage = DataSetDef.NULL;
			field = -1;
			gauge = 0;
			encount = 0;
			escape = true;
			limit = 0;
			conditions = false;
			midway = 0;
			condComm = DataSetDef.NULL;
			attribute = 0;
			member = DataSetDef.SetInitialize<PartyMember>(DataSetDef.ENEMYPARTYDATASET_MEMBER);
		}

		/// <summary>
		/// 敵パーティコピーコンストラクタ
		/// </summary>
		public EnemyPartyDataSet(EnemyPartyDataSet dat)
		{
			// All fields are filled by Set, so dat must not be null; dereferencing its fields
			// would throw a NullReferenceException.
			Set(dat);
		}

		/// <summary>
		/// 敵パーティ設定
		/// </summary>
		/// <param name="dat"></param>
		public void Set(EnemyPartyDataSet dat)
		{
			// The scalar and string fields are assigned directly. Strings are immutable, so
			// sharing them is harmless.
			index = dat.index;
			id = dat.id;
			name = dat.name;
			unique = dat.unique;
			music = dat.music;
			stage = dat.stage;
			field = dat.field;
			gauge = dat.gauge;
			encount = dat.encount;
			escape = dat.escape;
			limit = dat.limit;
			conditions = dat.conditions;
			midway = dat.midway;
			condComm = dat.condComm;
			attribute = dat.attribute;
			// member goes through DataSetDef.ListClassCopy instead of a plain assignment of the
			// source's list reference.
			member = DataSetDef.ListClassCopy(dat.member);
		}
	}

	/// <summary>
	/// 敵パーティ PRE処理
	/// </summary>
	public class EnemyPartyDataSetPreProcessProc : CsvPrePostProcessBass
	{
		/// 基本用
		private const int CONST_INDEX = 1;
		/// <summary>
		/// Zero-based column positions in the comma-split line. Column 0 is the "#" marker checked
		/// in OnProcess, and column 7 has no constant. Each party member then takes a block of
		/// seven columns starting at 17 + 7 × k. For example, member 4 starts at 17 + 28 = 45,
		/// which matches CONST_MEMBER_4_ID.
		/// </summary>
		private const int CONST_ID = 2;
		private const int CONST_NAME = 3;
		private const int CONST_UNIQUE = 4;
		private const int CONST_MUSIC = 5;
		private const int CONST_STAGE = 6;
		private const int CONST_FIELD = 8;
		private const int CONST_GAUGE = 9;
		private const int CONST_ENCOUNT = 10;
		private const int CONST_ESCAPE = 11;
		private const int CONST_LIMIT = 12;
		private const int CONST_CONDITIONS = 13;
		private const int CONST_MIDWAY = 14;
		private const int CONST_CONDCOMM = 15;
		private const int CONST_ATTRIBUTE = 16;

		/// パーティメンバー（味方１見習い用）
		private const int CONST_MEMBER_0_ID = 17;
		/// <summary>
		/// Of each member block, only the MARK column is read or rewritten by OnProcess; the other
		/// positions are listed here but not touched.
		/// </summary>
		private const int CONST_MEMBER_0_NAME = 18;
		private const int CONST_MEMBER_0_LEVEL = 19;
		private const int CONST_MEMBER_0_AI = 20;
		private const int CONST_MEMBER_0_SUBRATIO = 21;
		private const int CONST_MEMBER_0_MARK = 22;
		private const int CONST_MEMBER_0_BOSS = 23;

		/// パーティメンバー（味方２使い魔用）
		private const int CONST_MEMBER_1_ID = 24;
		private const int CONST_MEMBER_1_NAME = 25;
		private const int CONST_MEMBER_1_LEVEL = 26;
		private const int CONST_MEMBER_1_AI = 27;
		private const int CONST_MEMBER_1_SUBRATIO = 28;
		private const int CONST_MEMBER_1_MARK = 29;
		private const int CONST_MEMBER_1_BOSS = 30;

		/// パーティメンバー（味方３）
		private const int CONST_MEMBER_2_ID = 31;
		private const int CONST_MEMBER_2_NAME = 32;
		private const int CONST_MEMBER_2_LEVEL = 33;
		private const int CONST_MEMBER_2_AI = 34;
		private const int CONST_MEMBER_2_SUBRATIO = 35;
		private const int CONST_MEMBER_2_MARK = 36;
		private const int CONST_MEMBER_2_BOSS = 37;

		/// パーティメンバー（味方４）
		private const int CONST_MEMBER_3_ID = 38;
		private const int CONST_MEMBER_3_NAME = 39;
		private const int CONST_MEMBER_3_LEVEL = 40;
		private const int CONST_MEMBER_3_AI = 41;
		private const int CONST_MEMBER_3_SUBRATIO = 42;
		private const int CONST_MEMBER_3_MARK = 43;
		private const int CONST_MEMBER_3_BOSS = 44;

		/// パーティメンバー（敵１）
		private const int CONST_MEMBER_4_ID = 45;
		private const int CONST_MEMBER_4_NAME = 46;
		private const int CONST_MEMBER_4_LEVEL = 47;
		private const int CONST_MEMBER_4_AI = 48;
		private const int CONST_MEMBER_4_SUBRATIO = 49;
		private const int CONST_MEMBER_4_MARK = 50;
		private const int CONST_MEMBER_4_BOSS = 51;

		/// パーティメンバー（敵２）
		private const int CONST_MEMBER_5_ID = 52;
		private const int CONST_MEMBER_5_NAME = 53;
		private const int CONST_MEMBER_5_LEVEL = 54;
		private const int CONST_MEMBER_5_AI = 55;
		private const int CONST_MEMBER_5_SUBRATIO = 56;
		private const int CONST_MEMBER_5_MARK = 57;
		private const int CONST_MEMBER_5_BOSS = 58;

		/// パーティメンバー（敵３）
		private const int CONST_MEMBER_6_ID = 59;
		private const int CONST_MEMBER_6_NAME = 60;
		private const int CONST_MEMBER_6_LEVEL = 61;
		private const int CONST_MEMBER_6_AI = 62;
		private const int CONST_MEMBER_6_SUBRATIO = 63;
		private const int CONST_MEMBER_6_MARK = 64;
		private const int CONST_MEMBER_6_BOSS = 65;

		/// パーティメンバー（敵４）
		private const int CONST_MEMBER_7_ID = 66;
		private const int CONST_MEMBER_7_NAME = 67;
		private const int CONST_MEMBER_7_LEVEL = 68;
		private const int CONST_MEMBER_7_AI = 69;
		private const int CONST_MEMBER_7_SUBRATIO = 70;
		private const int CONST_MEMBER_7_MARK = 71;
		private const int CONST_MEMBER_7_BOSS = 72;

		/// パーティメンバー（敵５）
		private const int CONST_MEMBER_8_ID = 73;
		private const int CONST_MEMBER_8_NAME = 74;
		private const int CONST_MEMBER_8_LEVEL = 75;
		private const int CONST_MEMBER_8_AI = 76;
		private const int CONST_MEMBER_8_SUBRATIO = 77;
		private const int CONST_MEMBER_8_MARK = 78;
		private const int CONST_MEMBER_8_BOSS = 79;

		/// <summary>
		/// Format arguments {0}, {1} and {2} are filled from the index, id and name columns. The
		/// Unity rich-text tag shows the message in red in the console.
		/// </summary>
		private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";

		/// <summary>
		/// 処理
		/// </summary>
		public override object OnProcess(object obj)
		{
			// A non-string input makes str null. The IsNullOrEmpty guard then skips all
			// processing, and ret stays null.
			string str = obj as string;
			List<string> list = new List<string>();
			List<string> errlist = new List<string>();

			// ret starts as the original line, so any path that does not rebuild the line returns
			// the input unchanged.
			string ret = str;

			// List indexing throws ArgumentOutOfRangeException if a line has fewer than 79 fields,
			// because the highest index read is CONST_MEMBER_8_MARK = 78. Split does not treat
			// quotes specially, so a comma inside a value shifts every later column.
			if (!string.IsNullOrEmpty(str))
			{
				// カンマ区切りごとに分離する
				list.AddRange(str.Split(','));

				// The first column must be non-empty and contain "#" somewhere. Otherwise a red
				// message naming the row's index, id and name is queued.
				if (string.IsNullOrEmpty(list[0]) || list[0].IndexOf("#") == -1)
				{
					errlist.Add(string.Format(errStr, list[CONST_INDEX], list[CONST_ID], list[CONST_NAME]));
				}

				// An empty mark column defaults to "true". The following eight blocks repeat the
				// same rule for members 1 to 8, differing only in the column and the member number
				// in the message.
				if (string.IsNullOrEmpty(list[CONST_MEMBER_0_MARK]))
				{
					list[CONST_MEMBER_0_MARK] = "true";
				}
				else
				{
					// The comparison uses the current culture's CompareInfo with IgnoreWidth. It
					// is a substring search that folds full-width characters but not case. For
					// example, "ｔｒｕｅ" becomes "true", while "TRUE" matches neither word and is
					// reported.
					CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
					// "true" is tested before "false", so a cell containing both words, or
					// something like "untrue", is normalised to "true".
					if (ci.IndexOf(list[CONST_MEMBER_0_MARK], "true", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_0_MARK] = "true";
					}
					else if (ci.IndexOf(list[CONST_MEMBER_0_MARK], "false", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_0_MARK] = "false";
					}
					else
					{
						// The cell is left as written, and a yellow message names the offending
						// member slot.
						errlist.Add("　　　　<color=yellow>_member[0]にtrue／false以外の文字が入っている</color>");
					}
				}
				if (string.IsNullOrEmpty(list[CONST_MEMBER_1_MARK]))
				{
					list[CONST_MEMBER_1_MARK] = "true";
				}
				else
				{
					CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
					if (ci.IndexOf(list[CONST_MEMBER_1_MARK], "true", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_1_MARK] = "true";
					}
					else if (ci.IndexOf(list[CONST_MEMBER_1_MARK], "false", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_1_MARK] = "false";
					}
					else
					{
						errlist.Add("　　　　<color=yellow>_member[1]にtrue／false以外の文字が入っている</color>");
					}
				}
				if (string.IsNullOrEmpty(list[CONST_MEMBER_2_MARK]))
				{
					list[CONST_MEMBER_2_MARK] = "true";
				}
				else
				{
					CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
					if (ci.IndexOf(list[CONST_MEMBER_2_MARK], "true", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_2_MARK] = "true";
					}
					else if (ci.IndexOf(list[CONST_MEMBER_2_MARK], "false", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_2_MARK] = "false";
					}
					else
					{
						errlist.Add("　　　　<color=yellow>_member[2]にtrue／false以外の文字が入っている</color>");
					}
				}
				if (string.IsNullOrEmpty(list[CONST_MEMBER_3_MARK]))
				{
					list[CONST_MEMBER_3_MARK] = "true";
				}
				else
				{
					CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
					if (ci.IndexOf(list[CONST_MEMBER_3_MARK], "true", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_3_MARK] = "true";
					}
					else if (ci.IndexOf(list[CONST_MEMBER_3_MARK], "false", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_3_MARK] = "false";
					}
					else
					{
						errlist.Add("　　　　<color=yellow>_member[3]にtrue／false以外の文字が入っている</color>");
					}
				}
				if (string.IsNullOrEmpty(list[CONST_MEMBER_4_MARK]))
				{
					list[CONST_MEMBER_4_MARK] = "true";
				}
				else
				{
					CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
					if (ci.IndexOf(list[CONST_MEMBER_4_MARK], "true", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_4_MARK] = "true";
					}
					else if (ci.IndexOf(list[CONST_MEMBER_4_MARK], "false", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_4_MARK] = "false";
					}
					else
					{
						errlist.Add("　　　　<color=yellow>_member[4]にtrue／false以外の文字が入っている</color>");
					}
				}
				if (string.IsNullOrEmpty(list[CONST_MEMBER_5_MARK]))
				{
					list[CONST_MEMBER_5_MARK] = "true";
				}
				else
				{
					CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
					if (ci.IndexOf(list[CONST_MEMBER_5_MARK], "true", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_5_MARK] = "true";
					}
					else if (ci.IndexOf(list[CONST_MEMBER_5_MARK], "false", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_5_MARK] = "false";
					}
					else
					{
						errlist.Add("　　　　<color=yellow>_member[5]にtrue／false以外の文字が入っている</color>");
					}
				}
				if (string.IsNullOrEmpty(list[CONST_MEMBER_6_MARK]))
				{
					list[CONST_MEMBER_6_MARK] = "true";
				}
				else
				{
					CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
					if (ci.IndexOf(list[CONST_MEMBER_6_MARK], "true", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_6_MARK] = "true";
					}
					else if (ci.IndexOf(list[CONST_MEMBER_6_MARK], "false", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_6_MARK] = "false";
					}
					else
					{
						errlist.Add("　　　　<color=yellow>_member[6]にtrue／false以外の文字が入っている</color>");
					}
				}
				if (string.IsNullOrEmpty(list[CONST_MEMBER_7_MARK]))
				{
					list[CONST_MEMBER_7_MARK] = "true";
				}
				else
				{
					CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
					if (ci.IndexOf(list[CONST_MEMBER_7_MARK], "true", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_7_MARK] = "true";
					}
					else if (ci.IndexOf(list[CONST_MEMBER_7_MARK], "false", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_7_MARK] = "false";
					}
					else
					{
						errlist.Add("　　　　<color=yellow>_member[7]にtrue／false以外の文字が入っている</color>");
					}
				}
				if (string.IsNullOrEmpty(list[CONST_MEMBER_8_MARK]))
				{
					list[CONST_MEMBER_8_MARK] = "true";
				}
				else
				{
					CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
					if (ci.IndexOf(list[CONST_MEMBER_8_MARK], "true", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_8_MARK] = "true";
					}
					else if (ci.IndexOf(list[CONST_MEMBER_8_MARK], "false", CompareOptions.IgnoreWidth) > -1)
					{
						list[CONST_MEMBER_8_MARK] = "false";
					}
					else
					{
						errlist.Add("　　　　<color=yellow>_member[8]にtrue／false以外の文字が入っている</color>");
					}
				}

				// With two or more collected messages, each is logged and the original line is
				// returned. With zero or one message, the rewritten line is returned and nothing
				// is logged.
				if (errlist.Count > 1)
				{
					foreach (string wk_str in errlist)
					{
						UnityEngine.Debug.Log(wk_str);
					}
				}
				else
				{
					// The fields are re-joined with commas in their original order, so column
					// positions stay the same for later decoding.
					ret = string.Join(",", list.ToArray());
				}
			}

			return ret;
		}
	}

	/// <summary>
	/// 敵パーティ POST処理
	/// </summary>
	public class EnemyPartyDataSetPostProcessProc : CsvPrePostProcessBass
	{
		/// <summary>
		/// 処理
		/// </summary>
		public override object OnProcess(object obj)
		{
			// The decoded row is only logged here, never modified.
			EnemyPartyDataSet dat = obj as EnemyPartyDataSet;

			UnityEngine.Debug.Log("EnemyPartyDataSetPostProcessProc");

			// Rows with an empty or null name skip all logging but are still returned.
			if (!string.IsNullOrEmpty(dat.name))
			{
				// encount, escape, midway and condComm are not part of this dump.
				UnityEngine.Debug.Log("  index = " + dat.index.ToString());
				UnityEngine.Debug.Log("  id = " + dat.id);
				UnityEngine.Debug.Log("  name = " + dat.name);
				UnityEngine.Debug.Log("  unique = " + dat.unique);
				UnityEngine.Debug.Log("  music = " + dat.music);
				UnityEngine.Debug.Log("  stage = " + dat.stage);
				UnityEngine.Debug.Log("  field = " + dat.field.ToString());
				UnityEngine.Debug.Log("  gauge = " + dat.gauge.ToString());
				UnityEngine.Debug.Log("  limit = " + dat.limit.ToString());
				UnityEngine.Debug.Log("  conditions = " + dat.conditions.ToString());
				UnityEngine.Debug.Log("  attribute = " + dat.attribute.ToString());

				// The bound of nine matches the nine member column blocks handled by the
				// pre-process step.
				for (int  loop = 0; loop < 9; loop++)
				{
					// A null slot is reported in red instead of being dereferenced, and the loop
					// continues with the next slot.
					if (dat.member[loop] != null)
					{
						UnityEngine.Debug.Log("  member[" + loop.ToString() + "]");
						UnityEngine.Debug.Log("    id = " + dat.member[loop].id);
						UnityEngine.Debug.Log("    level = " + dat.member[loop].level.ToString());
						UnityEngine.Debug.Log("    ai = " + dat.member[loop].ai.ToString());
						UnityEngine.Debug.Log("    subRatio = " + dat.member[loop].subRatio.ToString());
						UnityEngine.Debug.Log("    mark = " + dat.member[loop].mark.ToString());
						UnityEngine.Debug.Log("    boss = " + dat.member[loop].boss.ToString());
					}
					else
					{
						UnityEngine.Debug.Log("<color=red>d.member[i] = null</color>");
					}
				}
			}

			// The same instance that came in is returned.
			return dat;
		}
	}

	/// <summary>
	/// 敵パーティ PRE処理用クラス
	/// </summary>
	[CsvPreDecoderEventAttribute("LDEnemyPartyDataSet")]
	public class EnemyPartyDataSetPreProcess : EnemyPartyDataSetPreProcessProc { }

	/// <summary>
	/// 敵パーティ POST処理用クラス
	/// </summary>
	[CsvPostDecoderEventAttribute("LDEnemyPartyDataSet")]
	public class EnemyPartyDataSetPostProcess : EnemyPartyDataSetPostProcessProc { }

	/// <summary>
	/// Each suffixed key from _0 to _5 gets its own pair of empty subclasses. They all run exactly
	/// the same pre and post logic as the unsuffixed key.
	/// </summary>
	[CsvPreDecoderEventAttribute("LDEnemyPartyDataSet_0")]
	public class EnemyPartyDataSetPreProcess_0 : EnemyPartyDataSetPreProcessProc { }

	/// <summary>
	/// Paired with the pre-process class above through the same "LDEnemyPartyDataSet_0" key string.
	/// </summary>
	[CsvPostDecoderEventAttribute("LDEnemyPartyDataSet_0")]
	public class EnemyPartyDataSetPostProcess_0 : EnemyPartyDataSetPostProcessProc { }

	[CsvPreDecoderEventAttribute("LDEnemyPartyDataSet_1")]
	public class EnemyPartyDataSetPreProcess_1 : EnemyPartyDataSetPreProcessProc { }

	[CsvPostDecoderEventAttribute("LDEnemyPartyDataSet_1")]
	public class EnemyPartyDataSetPostProcess_1 : EnemyPartyDataSetPostProcessProc { }

	[CsvPreDecoderEventAttribute("LDEnemyPartyDataSet_2")]
	public class EnemyPartyDataSetPreProcess_2 : EnemyPartyDataSetPreProcessProc { }

	[CsvPostDecoderEventAttribute("LDEnemyPartyDataSet_2")]
	public class EnemyPartyDataSetPostProcess_2 : EnemyPartyDataSetPostProcessProc { }

	[CsvPreDecoderEventAttribute("LDEnemyPartyDataSet_3")]
	public class EnemyPartyDataSetPreProcess_3 : EnemyPartyDataSetPreProcessProc { }

	[CsvPostDecoderEventAttribute("LDEnemyPartyDataSet_3")]
	public class EnemyPartyDataSetPostProcess_3 : EnemyPartyDataSetPostProcessProc { }

	[CsvPreDecoderEventAttribute("LDEnemyPartyDataSet_4")]
	public class EnemyPartyDataSetPreProcess_4 : EnemyPartyDataSetPreProcessProc { }

	[CsvPostDecoderEventAttribute("LDEnemyPartyDataSet_4")]
	public class EnemyPartyDataSetPostProcess_4 : EnemyPartyDataSetPostProcessProc { }

	[CsvPreDecoderEventAttribute("LDEnemyPartyDataSet_5")]
	public class EnemyPartyDataSetPreProcess_5 : EnemyPartyDataSetPreProcessProc { }

	[CsvPostDecoderEventAttribute("LDEnemyPartyDataSet_5")]
	public class EnemyPartyDataSetPostProcess_5 : EnemyPartyDataSetPostProcessProc { }
}
