/*
 * String helpers: a null-or-empty test, formatting wrappers, rich-text color tags, and two
 * splitters. Split3 walks the string one character at a time so that separators inside quotes stay
 * in the piece. GetParse cuts only at the first separator.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 文字列の拡張。空判定、書式、リッチテキストの色付け、引用符付きの分割。
/// </summary>
public static class StringExtensions
{
	/// <summary>
	/// Being static, this also works when called on a null string and returns true for it.
	/// </summary>
	public	static	bool	IsEmpty(this string s)
	{
		return string.IsNullOrEmpty(s);
	}

	public	static	string	Params(this string fmt, params object[] args)
	{
		return string.Format(fmt, args);
	}

	public	static	string	Format(this string fmt, params object[] args)
	{
		return string.Format(fmt, args);
	}

	/// <summary>
	/// Each color helper wraps the text in a rich-text color tag, for example "5".Red() gives
	/// "&lt;color=red&gt;5&lt;/color&gt;".
	/// </summary>
	public	static	string	Red(this string s)		{ return "<color=red>" + s + "</color>"; }
	public	static	string	Green(this string s)	{ return "<color=green>" + s + "</color>"; }
	public	static	string	Yellow(this string s)	{ return "<color=yellow>" + s + "</color>"; }
	public	static	string	Magenta(this string s)	{ return "<color=magenta>" + s + "</color>"; }

	/// モニター表示用の書式
	public	static	string	Monitor(string fmt, object[] args)
	{
		return string.Format(fmt, args);
	}

	/// 名前と値
	public	static	string	Field(string name, float value)
	{
		return name + " = " + value;
	}

	public	static	string	Tests(string fmt, params object[] args)
	{
		return string.Format(fmt, args);
	}

	/// 区切り文字で分割する。引用符で囲まれた区切り文字では分割しない。
	public	static	string[]	Split3(this string s, char separator, char quote, bool removeQuote = false)
	{
		// Example with ',' and '"': a,"b,c",d gives a, "b,c" and d, and the quotes are dropped
		// only when removeQuote is true.
		var result = new List<string>();
		var sb = new StringBuilder();
		bool quoted = false;
		foreach (char c in s)
		{
			if (c == quote)
			{
				// The quote state flips on each quote character, so an unmatched quote keeps the
				// rest of the string in one piece.
				quoted = !quoted;
				if (!removeQuote) sb.Append(c);
			}
			else if (c == separator && !quoted)
			{
				result.Add(sb.ToString());
				sb.Clear();
			}
			else sb.Append(c);
		}
		// The last piece is always added, so an empty string gives one empty element and a
		// trailing separator gives a trailing empty element.
		result.Add(sb.ToString());
		return result.ToArray();
	}

	/// 最初の区切り文字で前後に分ける。区切りがない時は後ろが空。
	public	static	string[]	GetParse(this string s, char separator)
	{
		// Example with '=': "key=a=b" gives "key" and "a=b", because the cut is made only at the
		// first separator.
		int i = s.IndexOf(separator);
		if (i < 0) return new[] { s, "" };
		return new[] { s.Substring(0, i), s.Substring(i + 1) };
	}
}
