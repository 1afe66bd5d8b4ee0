/*
 * Looks up display strings by file and key from tab-separated text assets under
 * Resources/TextResource, caching each file's table after the first load. Get picks the column
 * from mode and returns the key itself when the key is not found. GetList splits a result on
 * commas.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// <para>表示テキストの表。Resources/TextResource/(ファイル名) のタブ区切り表を読む。</para>
	/// <para>1行 = キー [TAB] 日本語 [TAB] 英語。# で始まる行は読まない。</para>
	/// <para>mode("jp"/"us") で列を選ぶ。split なら ; を改行にする。</para>
	/// </summary>
	public static class TextResource
	{
		/// 言語
		public	static	string	mode = "jp";

		static	readonly	Dictionary<string, Dictionary<string, string[]>>	_files = new Dictionary<string, Dictionary<string, string[]>>();

		public	static	string	Get(string file, string name, bool split = false)
		{
			string[] row;
			if (!Load(file).TryGetValue(name ?? "", out row))
			{
				CDebug.Logx(CDEnum.CORE, "TextResource.Get({0},{1}) not found", file, name);
				return name;
			}
			int col = (mode == "us") ? 2 : 1;
			// Example: with mode "us" and a row {"close", "閉じる", ""}, column 2 is empty, so the
			// result is "閉じる". A row holding only its key gives "".
			string s = (col < row.Length && !string.IsNullOrEmpty(row[col])) ? row[col] : (row.Length > 1 ? row[1] : "");
			if (split)
			{
				s = s.Replace(";", "\n");
			}
			return s;
		}

		/// カンマ区切りの一覧
		public	static	List<string>	GetList(string file, string name, bool split)
		{
			List<string> list = new List<string>();
			// Empty pieces are dropped and the rest are trimmed; for example, "a,,b" gives [a, b].
			// A missing key yields a single item, the key itself.
			foreach (string s in Get(file, name, split).Split(','))
			{
				if (!string.IsNullOrEmpty(s))
				{
					list.Add(s.Trim());
				}
			}
			return list;
		}

		static	Dictionary<string, string[]>	Load(string file)
		{
			Dictionary<string, string[]> table;
			// A null file name is cached under "". A missing asset caches an empty table, so it is
			// not loaded again, and every Get on that file returns the key.
			if (!_files.TryGetValue(file ?? "", out table))
			{
				table = new Dictionary<string, string[]>();
				TextAsset ta = Resources.Load<TextAsset>("TextResource/" + file);
				if (ta != null)
				{
					BinaryLoad.ReadCsvTab(ta.text, row =>
					{
						if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
						{
							// A repeated key keeps its last row, and rows with an empty first cell
							// are skipped.
							table[row[0]] = row;
						}
					});
				}
				CDebug.Logx(CDEnum.CORE, "TextResource.Load({0}) = {1}", file, table.Count);
				_files[file ?? ""] = table;
			}
			return table;
		}
	}
}
