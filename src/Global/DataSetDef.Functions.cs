/*
 * Static helpers on the partial DataSetDef class that build, copy, resize and combine lists and
 * arrays, and make weighted or fixed-range random picks through UnityEngine.Random. The
 * initializers fill a new collection with one shared value, with a new instance per slot, or with
 * default values. SetList pads or trims imported lists to a required size. CompListInt clamps
 * values in place, and SetList2List and SetList2Val apply an ENUM_SETPOWVAL arithmetic mode
 * element by element.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public partial class DataSetDef
{
	//	ステータスの最大値取得体
	public static int TRIAL_MAX_LEVELDATA_GROWTH
	{
		get	{
			// Level 1 or below gives 0; otherwise (level-1) squared times the coefficient, so
			// level 4 gives 9 times LEVELUP_COEFFICIENT.
			if (TRIAL_MAX_LEVELDATA_GROWTH_LEVEL<=1)
				return 0;
			return (TRIAL_MAX_LEVELDATA_GROWTH_LEVEL-1)*(TRIAL_MAX_LEVELDATA_GROWTH_LEVEL-1) * ExtraConstants.LEVELUP_COEFFICIENT;
		}
	}
	
	//初期化
	public static List<T> SetInitialize<T>(int cnt, T n)
	{
		List<T> dat = new List<T>();
		for (int i = 0; i < cnt; i++)
		{
			// Every slot holds the same n, so for a class type all entries point to one object.
			dat.Add(n);
		}

		return dat;
	}
	//初期化
	public static List<T> SetInitialize<T>(int cnt) where T : new()
	{

		List<T> dat = new List<T>();
		for (int i = 0; i < cnt; i++)
		{
			dat.Add(new T());
		}

		return dat;
	}
	public static List<T> SetInitializeNull<T>(int cnt) where T : new()
	{

		List<T> dat = new List<T>();
		for (int i = 0; i < cnt; i++)
		{
			// default(T) is null for class types and 0 for numeric types.
			dat.Add(default(T));
		}

		return dat;
	}

	//初期化
	public static T[] SetInitializeArray<T>(int cnt, T n)
	{
		T[] dat = new T[cnt];
		T temp = n == null ? default(T) : n;
		for (int i = 0; i < cnt; i++)
		{
			dat[i] = temp;
		}

		return dat;
	}
	//初期化
	public static T[] SetInitializeArray<T>(int cnt) where T : new()
	{

		T[] dat = new T[cnt];
		for (int i = 0; i < cnt; i++)
		{
			dat[i] = new T();
		}

		return dat;
	}
	//配列コピー(list型)
	public static T[] ArrayCopy<T>(T[] n)
	{
		// Shallow copy: class-type elements are shared with the source array.
		T[] dat = new T[n.Length];

		for (int i = 0; i < n.Length; i++)
		{
			dat[i] = n[i];
		}

		return dat;
	}

	//配列コピー(list型)
	public static List<T> ListCopy<T>(List<T> dat)
	{
		List<T> newBuff = new List<T>();

		foreach (T node in dat)
		{
			newBuff.Add(node);
		}

		return newBuff;

	}
	//配列コピー(list型)
	public static T[] ListCopy<T>(T[] n)
	{
		T[] dat = new T[n.Length];

		for (int i = 0; i < n.Length; i++)
		{
			dat[i] = n[i];
		}

		return dat;
	}

	//配列コピー(list型)
	public static List<T> ListClassCopy<T>(List<T> dat) where T : class
	{
		List<T> newBuff = new List<T>();

		foreach (T node in dat)
		{
			// Each element is rebuilt through T's public constructor that takes a T; a T without
			// one makes Activator throw.
			newBuff.Add(Activator.CreateInstance(typeof(T), node) as T);

		}

		return newBuff;

	}

	//	null判定
	public static string CheckStr(string str)
	{
		return str;
	}
	//リストチェックimport時に外部のサイズの不整合を防ぐために用いる
	//s1=生データ
	//s2=指定サイズ
	public static List<T> SetList<T>(List<T> s, int cnt, T n)
	{
		List<T> newBuff;
		//サイズが同一であれば　
		if (s != null && s.Count == cnt)
		{
			// The caller's own list comes back here, not a copy, so later edits to the result also
			// change it.
			newBuff = s;
		}
		else
		{
			newBuff = new List<T>();
			// Keeps the first cnt elements and pads with n; for example 3 items with cnt 5 give
			// s[0], s[1], s[2], n, n.
			for (int i = 0; i < cnt; i++)
			{
				if (s != null && i < s.Count)
				{
					newBuff.Add(s[i]);
				}
				else
				{
					newBuff.Add(n);
				}
			}
		}

		return newBuff;

	}

	//リストチェック
	//s1=生データ
	//s2=指定サイズ
	public static List<T> SetList<T>(List<T> s, int cnt) where T : new()
	{
		List<T> newBuff;
		if (s != null && s.Count == cnt)
		{
			newBuff = s;
		}
		else
		{
			newBuff = new List<T>();
			for (int i = 0; i < cnt; i++)
			{
				if (s != null && i < s.Count)
				{
					newBuff.Add(s[i]);
				}
				else
				{
					newBuff.Add(new T());
				}
			}
		}

		return newBuff;
	}

	public static List<int> CompListInt(List<int> s, int packCount, params int[] compVal)
	{
		// compVal holds packCount (min, max) pairs applied to s in blocks of packCount, in place;
		// with packCount 2, compVal {0,10,5,8} and s {12,3,-1}, s becomes {10,5,0}. A length
		// mismatch leaves s unchanged.
		if (packCount * 2 == compVal.Length)
		{
			for (int i = 0; i < s.Count;)
			{ 
				int cnt = 0;
				int j = 0;
				for (; cnt < packCount && i+cnt < s.Count; )
				{
					s[i+cnt] = Math.Min(compVal[j + 1], Math.Max(compVal[j], s[i+cnt]));
					cnt++;
					j += 2;
				}
				i += cnt;
			}
		}
		return s;
	}

	//リストチェック
	//s1=生データ
	public static List<int> SetList2List(List<int> s1, List<int> s2, ENUM_SETPOWVAL sw)
	{
		List<int> newBuff = new List<int>();
		if (s1 != null && s1.Count > 0 && s2 != null && s2.Count > 0)
		{
			// The result is as long as the shorter list and is empty when either list is null or
			// empty; the final fallback divides, so a zero in s2 throws.
			for (int i = 0; i < s1.Count; i++)
			{
				if (i >= s2.Count)
					break;

				newBuff.Add(
					sw == ENUM_SETPOWVAL.乗算 ? s1[i] * s2[i] :
					sw == ENUM_SETPOWVAL.減算 ? s1[i] - s2[i] :
					sw == ENUM_SETPOWVAL.加算 ? s1[i] + s2[i] :
					sw == ENUM_SETPOWVAL.代入 ? s2[i] : s1[i] / s2[i]
					);
			}



		}

		return newBuff;
	}




	public static void SetList2Val(List<int> lst, int cnt, int offset, ENUM_SETPOWVAL sw, params int[] val)
	{
		// The whole offset..offset+cnt range must fit and offset must exceed NONINDEX; otherwise
		// nothing changes. The loop also stops when val runs out.
		if (lst != null && offset > NONINDEX && lst.Count >= cnt + offset)
		{
			for (int i = 0; i < cnt; i++)
			{
				if (i >= val.Length)
					break;

				lst[offset + i] =
				sw == ENUM_SETPOWVAL.乗算 ? lst[offset + i] * val[i] :
				sw == ENUM_SETPOWVAL.減算 ? lst[offset + i] - val[i] :
				sw == ENUM_SETPOWVAL.加算 ? lst[offset + i] + val[i] :
				sw == ENUM_SETPOWVAL.代入 ? val[i] : lst[offset + i] / val[i];
			}
		}

	}
	public static void SetList2Val(List<int> lst, int cnt, int offset, ENUM_SETPOWVAL sw, int val)
	{
		if (lst != null && offset > NONINDEX && lst.Count >= cnt + offset)
		{
			for (int i = 0; i < cnt; i++)
			{
				// Modes not listed here leave the element unchanged.
				lst[offset + i] =
				sw == ENUM_SETPOWVAL.積算 ? lst[offset + i] / val :
				sw == ENUM_SETPOWVAL.除算 ? lst[offset + i] / val :
				sw == ENUM_SETPOWVAL.乗算 ? lst[offset + i] * val :
				sw == ENUM_SETPOWVAL.減算 ? lst[offset + i] - val :
				sw == ENUM_SETPOWVAL.加算 ? lst[offset + i] + val :
				sw == ENUM_SETPOWVAL.代入 ? val : lst[offset + i];
			}
		}

	}
	public static int GetListIndex(List<int> lst, bool maxFlg)
	{
		// Stays -1 for an empty list; the strict comparison keeps the first index on ties.
		int dat = -1;

		if (maxFlg)
		{
			int max = int.MinValue;
			for (int i = 0; i < lst.Count; i++)
			{
				if (lst[i] > max)
				{
					max = lst[i];
					dat = i;
				}
			}

		}
		else
		{
			int min = int.MaxValue;
			for (int i = 0; i < lst.Count; i++)
			{

				if (lst[i] < min)
				{
					min = lst[i];
					dat = i;
				}
			}


		}
		return dat;
	}


	//指定レベルのrateの値のインデックスを取得する
	public static int GetRandomRateList(List<int> rateList)
	{
		// Weighted pick over positive rates: {30,0,70} with rnd 45 skips index 0 (45 becomes 15),
		// skips the zero, and returns 2. If no rate is positive, sum is 0 and the result is -1.
		int dat = -1;
		//リストからレベルに対応するscalerateが取得できたら
		if (rateList != null && rateList.Count > 0)
		{
			int sum = 0;
			//レートの合計
			for (int i = 0; i < rateList.Count; i++)
			{
				if (rateList[i] > 0)
				{
					sum += rateList[i];
				}
			}
			//レートの合計でランダムする
			int rnd = UnityEngine.Random.Range(0, sum);
			//レートの部分ごとに
			for (int i = 0; i < rateList.Count; i++)
			{
				if (rateList[i] > 0)
				{
					//レートの合計でランダムした値がi番目より下であればi番目
					if (rnd < rateList[i])
					{
						dat = i;
						break;
					}
					else
					{
						rnd -= rateList[i];
					}
				}
			}
		}

		return dat;
	}

	public static bool CheckPermission(int unitIndex, string permission, string identStr)
	{
		// The flag for a unit sits after identStr's length, and only the character '1' grants
		// permission; a position past the end returns false.
		int len = identStr != null ? identStr.Length : 0;
		char[] ary = permission.ToCharArray();
		if (len + unitIndex >= ary.Length) return false;
		if (ary[len + unitIndex] != '1') return false;

		return true;
	}

	public static int GetDispVal(string skillId,int power,int accuracy)
	{
		return 0;
	}
	//100範囲のランダム
	public static int Rand100()
	{
		// Integer Range excludes the maximum, giving 0 to RATE100-1.
		return UnityEngine.Random.Range(0, RATE100);
	}

	//1000範囲のランダム
	public static int Rand1000()
	{ 
		return UnityEngine.Random.Range(0, RATE1000);
	}
}
