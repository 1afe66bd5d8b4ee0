using System.Collections.Generic;

/// <summary>
/// List の生成・コピー・演算。中身は DataSetDef.SetInitialize / ListCopy / SetList2List。
/// </summary>
public static class ListExtensions
{
	/// <summary>
	/// 値 n を cnt 個並べたリストを作る
	/// </summary>
	public static List<T> New<T>(int cnt, T n)
	{
		return DataSetDef.SetInitialize(cnt, n);
	}

	/// <summary>
	/// リストの浅いコピー
	/// </summary>
	public static List<T> Copy<T>(this List<T> dat)
	{
		return DataSetDef.ListCopy(dat);
	}

	/// <summary>
	/// リスト同士の演算（DataSetDef.SetList2List）
	/// </summary>
	public static List<int> SetList2List(this List<int> s1, List<int> s2, DataSetDef.ENUM_SETPOWVAL sw)
	{
		return DataSetDef.SetList2List(s1, s2, sw);
	}
}
