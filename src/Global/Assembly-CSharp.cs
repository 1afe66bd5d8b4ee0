/*
 * Holds a double in a reference type, DOUBLE, whose conversions, text output, hash and Pow results
 * are rounded to multiples of 1/NTNewTypeDef.RATE, while its arithmetic and comparison operators
 * work on the raw value. String extensions check a string by stripping listed tokens out of a
 * working copy, and also count, find or locate substrings and rewrite the field that follows the
 * n-th delimiter. Three holder classes each build their shared helper objects when their static
 * Initialize runs, and their Instance stays null until then. A RootManager event class reads
 * scenario flags and writes background music settings to the inherited _node.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;

/// 拡張数値型「DOUBLE」
[Serializable]
public class DOUBLE : IComparable
{
    /// <summary>
    /// Raw stored value; only the conversions, ToString, GetHashCode and Pow round it to the 1/RATE
    /// grid.
    /// </summary>
    private double val;
    ///---演算子---///ここから///
    public DOUBLE() { val = 0; }
    /// <summary>
    /// Stores the argument as is, without the rounding that the implicit conversion from double
    /// applies.
    /// </summary>
    public DOUBLE(double dat) { val = dat; }
    /// <summary>
    /// Copies the other instance's value, so a null argument throws NullReferenceException.
    /// </summary>
    public DOUBLE(DOUBLE dat) { val = dat.val; }

    /// <summary>
    /// Each operator returns a new instance built from the raw values and leaves both operands
    /// unchanged.
    /// </summary>
    public static DOUBLE operator +(DOUBLE a, DOUBLE b) { return new DOUBLE(a.val + b.val); }
    public static DOUBLE operator -(DOUBLE a, DOUBLE b) { return new DOUBLE(a.val - b.val); }
    public static DOUBLE operator *(DOUBLE a, DOUBLE b) { return new DOUBLE(a.val * b.val); }
    public static DOUBLE operator /(DOUBLE a, DOUBLE b) { return new DOUBLE(a.val / b.val); }

    /// <summary>
    /// The reference check comes first so that two nulls compare equal; with exactly one null the
    /// result is false; otherwise the raw values are compared without rounding.
    /// </summary>
    public static bool operator ==(DOUBLE a, DOUBLE b)
    {
        if ((object)a == (object)b) return true;
        else if ((object)a == null || (object)b == null) return false;
        else return a.val == b.val;
    }

    public static bool operator !=(DOUBLE a, DOUBLE b) { return !(a == b); }
    /// <summary>
    /// These read .val directly, so a null operand throws NullReferenceException instead of giving
    /// false.
    /// </summary>
    public static bool operator >(DOUBLE a, DOUBLE b) { return a.val > b.val; }
    public static bool operator <(DOUBLE a, DOUBLE b) { return a.val < b.val; }
    public static bool operator >=(DOUBLE a, DOUBLE b) { return a.val >= b.val; }
    public static bool operator <=(DOUBLE a, DOUBLE b) { return a.val <= b.val; }

    /// <summary>
    /// The double operand is used unrounded; C# picks these overloads for an expression such as d +
    /// 1.5 before it tries the implicit conversion.
    /// </summary>
    public static DOUBLE operator +(DOUBLE a, double b) { return new DOUBLE(a.val + b); }
    public static DOUBLE operator -(DOUBLE a, double b) { return new DOUBLE(a.val - b); }
    public static DOUBLE operator *(DOUBLE a, double b) { return new DOUBLE(a.val * b); }
    public static DOUBLE operator /(DOUBLE a, double b) { return new DOUBLE(a.val / b); }

    /// <summary>
    /// b is a boxed value type and is never null, so the result is false only when a is null;
    /// otherwise the raw value is compared with b.
    /// </summary>
    public static bool operator ==(DOUBLE a, double b)
    {
        if ((object)a == null || (object)b == null) return false;
        else if ((object)a == (object)b) return true;
        else return a.val == b;
    }

    public static bool operator !=(DOUBLE a, double b) { return !(a.val == b); }
    public static bool operator >(DOUBLE a, double b) { return a.val > b; }
    public static bool operator <(DOUBLE a, double b) { return a.val < b; }
    public static bool operator >=(DOUBLE a, double b) { return a.val >= b; }
    public static bool operator <=(DOUBLE a, double b) { return a.val <= b; }

    #region Equality members
    /// <summary>
    /// Dispatches on the runtime type name of obj. Integer arguments are compared exactly, while
    /// float and double arguments are first rounded to the 1/RATE grid and val is not. For example,
    /// Equals(3) is true when val is exactly 3.0. A null argument or an unlisted type throws
    /// ArgumentException instead of returning false.
    /// </summary>
    public override bool Equals(object obj)
    {
        bool ret = false;
        bool err = false;

        if (obj == null)
        {
            err = true;
        }
        else
        {
            switch (obj.GetType().ToString())
            {
                case "System.Int16":
                    short iv16 = (short)obj;
                    ret = val == iv16;
                    break;
                case "System.Int32":
                    int iv32 = (int)obj;
                    ret = val == iv32;
                    break;
                case "System.Int64":
                    long iv64 = (long)obj;
                    ret = val == iv64;
                    break;
                case "System.Single":
                    float fv = Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
                    ret = val == fv;
                    break;
                case "System.Double":
                    double dv = Math.Round((double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
                    ret = val == dv;
                    break;
                case "DOUBLE":
                    DOUBLE lv64 = (DOUBLE)obj;
                    ret = val == lv64.val;
                    break;
                case "QuaternionS":
                    ret = true;
                    break;
                default:
                    err = true;
                    break;
            }
        }
        if (err == true) throw new System.ArgumentException("別の型とは比較できません。", "obj");
        return ret;
    }

    /// <summary>
    /// Scales and rounds the value, so instances with equal raw values always give the same hash.
    /// </summary>
    public override int GetHashCode()
    {
        return (int)Math.Round(val * NTNewTypeDef.RATE);
    }

    #endregion

    #region IComparable members
    /// <summary>
    /// Uses the same type dispatch as Equals and returns double.CompareTo's sign. A QuaternionS
    /// argument, which Equals accepts, falls to the default branch here and throws.
    /// </summary>
    public int CompareTo(object obj)
    {
        int ret = 0;
        bool err = false;

        if (obj == null)
        {
            err = true;
        }
        else
        {
            switch (obj.GetType().ToString())
            {
                case "System.Int16":
                    short i16v = (short)obj;
                    ret = val.CompareTo((double)i16v);
                    break;
                case "System.Int32":
                    int i32v = (int)obj;
                    ret = val.CompareTo(i32v);
                    break;
                case "System.Int64":
                    long i64v = (long)obj;
                    ret = val.CompareTo((double)i64v);
                    break;
                case "System.Single":
                    float fv = Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
                    ret = val.CompareTo((double)fv);
                    break;
                case "System.Double":
                    double dv = Math.Round((double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
                    ret = val.CompareTo(dv);
                    break;
                case "DOUBLE":
                    DOUBLE lv = (DOUBLE)obj;
                    ret = val.CompareTo(lv.val);
                    break;
                default:
                    err = true;
                    break;
            }
        }
        if (err == true) throw new System.ArgumentException("別の型とは比較できません。", "obj");
        return ret;
    }
    #endregion



    /// <summary>
    /// Works on a copy and returns a fresh instance, so the operand object is never mutated; x++
    /// rebinds x to the new object, and other references keep the old value.
    /// </summary>
    public static DOUBLE operator ++(DOUBLE dat)
    {
        DOUBLE a = new DOUBLE(dat);
        double c = a.val + 1;
        a.val = c;
        return new DOUBLE(c);
    }

    /// <summary>
    /// Mirrors ++ with a step of -1: a new instance is returned and the operand stays as it was.
    /// </summary>
    public static DOUBLE operator --(DOUBLE dat)
    {
        DOUBLE a = new DOUBLE(dat);
        var c = a.val - 1;
        a.val = c;
        return new DOUBLE(c);
    }

    /// <summary>
    /// Rounds to the 1/RATE grid before double's default formatting, so the text can differ from
    /// the stored raw value.
    /// </summary>
    public override string ToString()
    {
        return (Math.Round(val * NTNewTypeDef.RATE) / NTNewTypeDef.RATE).ToString();
    }
    ///---演算子---///ここまで///
    public static implicit operator DOUBLE(float dat)
    {
        // The product dat * RATE is evaluated before the widening cast, and Math.Round then rounds
        // halves to even.
        return new DOUBLE(Math.Round((double)(dat * NTNewTypeDef.RATE)) / NTNewTypeDef.RATE);
    }
    public static implicit operator DOUBLE(double dat)
    {
        // This conversion is what lets a plain double such as 1.5 be assigned to a DOUBLE; the
        // value is snapped to the nearest multiple of 1/RATE, with halves rounded to even.
        return new DOUBLE(Math.Round((dat * NTNewTypeDef.RATE)) / NTNewTypeDef.RATE);
    }
    public static explicit operator double(DOUBLE dat)
    {
        // The raw value is rounded again on the way out, so reading a value produced by arithmetic
        // operators also lands on the grid.
        return Math.Round(dat.val * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
    }


    public double Sqrt
    {
        // Not rounded; a negative value gives NaN.
        get { return Math.Sqrt(val); }
    }

    public double Pow(DOUBLE dat)
    {

        // Returns a rounded double, not a DOUBLE, so chained arithmetic has to convert it back.
        return Math.Round(Math.Pow(val, dat.val) * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
    }

    public double Pow(double dat)
    {
        return Math.Round(Math.Pow(val, dat) * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
    }

    public double Sign
    {
        // Gives -1, 0 or 1 as a double; Math.Sign throws ArithmeticException for NaN.
        get { return Math.Sign(val); }
    }
    public double Log
    {
        // Natural logarithm, unrounded; zero gives negative infinity and a negative value gives
        // NaN.
        get { return Math.Log(val); }
    }

}


/// <summary>
/// 文字列拡張情報
/// </summary>
public static class MyStringExtensions
{
    /// <summary>
    /// 文字列を文字でチェック
    /// </summary>
    /// <param name="st"></param>
    /// <param name="lst"></param>
    /// <returns></returns>
    public static string NTCheckStr(this string st, List<string> lst)
    {
        // Passes multiFlg as true, so the single-token warning branch is never reached through
        // this overload.
        return NTCheckStr(st, lst, true);
    }

    /// <summary>
    ///  文字列を文字でチェック 1文字チェック追加
    /// </summary>
    /// <param name="st"></param>
    /// <returns></returns>
    public static string NTCheckStr(this string st, List<string> lst, bool multiFlg)
    {
        // rst is the working copy that tokens are stripped from; st itself is what gets returned.
        string rst = st;
        int chkLen;
        int charCount = 0;

        if (!string.IsNullOrEmpty(st))
        {
            foreach (string s in lst)
            {
                // Empty tokens are skipped because string.Replace throws on an empty search string
                // and the division below would divide by zero.
                if (s == "") continue;
                chkLen = rst.Length;
                rst = rst.Replace(s, "");
                // The length drop divided by the token length is the number of occurrences
                // removed; for example, "ABAB" minus "AB" goes from 4 to 0, which counts 2.
                if (rst.Length < chkLen) charCount += (chkLen - rst.Length) / s.Length;
                // Stops once everything has been consumed, so later tokens are not checked.
                if (rst.Length == 0) break;
            }
            // Logs when no token matched at all or when characters remain that no token accounts
            // for.
            if (charCount == 0 || rst.Length > 0)
            {
                string wascii;
                string wst = "";
                // Rebuilds the original string one character at a time, wrapping in red every
                // character that still occurs anywhere in the remainder. For example, "ABx" with
                // tokens A and B leaves "x" and logs "AB<color=red>x</color>".
                for (int i = 0; i < st.Length; i++)
                {
                    wascii = st.Substring(i, 1);
                    if (rst.Length != rst.Replace(wascii, "").Length)
                    {
                        wst += "<color=red>" + wascii + "</color>";
                    }
                    else
                    {
                        wst += wascii;
                    }
                }
                CDebug.Logx( CDEnum.DATASET, "<color=yellow>！！　無効文字あり</color>  st = " + wst );
            }
            else if (multiFlg == false && charCount > 1)
            {
                // Reached only when every character was consumed and more than one token
                // occurrence was counted.
                CDebug.Logx( CDEnum.DATASET,"<color=yellow>単一チェックで複数設定されていた</color>  st = " + st );
            }
        }
        else
        {
            // Only this local copy changes, so a null or empty input returns "".
            st = "";
        }
        return st;
    }


    /// <summary>
    /// Same stripping check as NTCheckStr, but it returns a colour-marked message in place of st
    /// instead of logging. A valid string comes back unchanged.
    /// </summary>
    public static string NTCheckStrErrDisp(this string st, List<string> lst, bool multiFlg, int strcnt, bool nlFlg)
    {
        string rst = st;
        int chkLen;
        int charCount = 0;
        // Collects the matched tokens in list order, not in the order they appear in st.
        List<string> chkcharlist = new List<string>();

        if (!string.IsNullOrEmpty(st))
        {
            foreach (string s in lst)
            {
                chkLen = rst.Length;

                if (s != "")
                {
                    rst = rst.Replace(s, "");
                    if (rst.Length < chkLen)
                    {
                        charCount += (chkLen - rst.Length) / s.Length;
                        // Only tokens that removed something are recorded, so the first entry is
                        // the first listed token found in st.
                        chkcharlist.Add(s);
                    }
                    if (rst.Length == 0) break;
                }
            }

            if (charCount == 0 || rst.Length > 0)
            {
                string wascii;
                string wst = "";
                for (int i = 0; i < st.Length; i++)
                {
                    wascii = st.Substring(i, 1);
                    if (rst.Length != rst.Replace(wascii, "").Length)
                    {
                        wst += "<color=red>" + wascii + "</color>";
                    }
                    else
                    {
                        wst += wascii;
                    }
                }
                // The message replaces the input, so callers receive text to display, not the
                // value.
                st = "<color=yellow>無効文字あり</color>  st = " + wst;
            }
            else if (multiFlg == false && charCount > 1)
            {
                //赤色は単一チェック不可文字のみであり、その一文字以降は切り捨てる。
                string wword = st.Substring(chkcharlist[0].Length);
                // Keeps a prefix as long as the first matched token and marks the rest red; for
                // example, "AB" with tokens A and B gives "A<color=red>B</color>".
                string wvalue = st.Substring(0, chkcharlist[0].Length);
                wvalue = wvalue + "<color=red>" + wword + "</color>";
                st = "<color=yellow>単一チェックで複数設定されていた</color>  st = " + wvalue;
            }
            //文字数オーバーチェックを追加
            else if (strcnt > 0 && charCount > strcnt)
            {
                //strcnt以降は赤
                string wword = st.Substring(strcnt);
                // charCount counts token occurrences, but the split is made at character index
                // strcnt. For example, "ABAB" with single-character tokens A and B and strcnt 3
                // gives "ABA<color=red>B</color>". This check runs only after the
                // invalid-character and single-token checks have passed.
                string wvalue = st.Substring(0, strcnt);
                wvalue = wvalue + "<color=red>" + wword + "</color>";
                st = "<color=yellow>指定文字数 " + strcnt.ToString() + " をオーバーしている</color>　st = " + wvalue;
            }
        }
        else
        {
            // When nlFlg is true an empty or null input is returned as it is.
            if( nlFlg == false ) st = "<color=yellow>文字が設定されていません</color>";
        }
        return st;
    }


    /// <summary>
    /// 指定された文字を含んでいるか指定
    /// </summary>
    /// <param name="st"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public static bool NTCompareStr(this string st, params string[] args)
    {
        // Returns true at the first argument that occurs at least once; a null or empty st gives
        // false because NTCountStr returns 0 for it.
        var rflg = false;
        foreach (string s in args)
        {
            if (st.NTCountStr(s) > 0)
            {
                rflg = true;
                break;
            }
        }
        return rflg;
    }

    /// <summary>
    /// 文字列の個数カウント
    /// </summary>
    /// <param name="st"></param>
    /// <param name="cst"></param>
    /// <returns></returns>
    public static int NTCountStr(this string st, string cst)
    {
        string lst = st;
        int cnt = 0;

        if (st != null && st != "" && cst != null && cst != "")
        {
            // The result is the number of characters removed, which is the occurrence count times
            // cst.Length; "abab" with "ab" gives 4. A null or empty st or cst gives 0.
            cnt = (st.Length - lst.Replace(cst, "").Length);
        }
        return cnt;
    }

    /// <summary>
    /// 文字列の個数カウント
    /// </summary>
    /// <param name="st"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public static int NTCountStr(this string st, params string[] args)
    {
        int cnt = 0;

        if (!string.IsNullOrEmpty(st))
        {
            foreach (string s in args)
            {
                // Resolves to the two-string overload. Each argument is counted against the full
                // original string, so overlapping arguments such as "a" and "ab" both count the
                // same text.
                cnt += st.NTCountStr(s);
            }
        }
        return cnt;
    }

    /// <summary>
    /// 文字列の指定された文字を含んでいるリストボックスのインデックスをリストで返す
    /// </summary>
    /// <param name="st"></param>
    /// <param name="lst"></param>
    /// <returns></returns>
    public static List<int> NTGetStrListIndex(this string st, List<string> lst)
    {
        // Enables every entry, so every listed token is stripped in order.
        List<bool> chklst = new List<bool>();

        for (int i = 0; i < lst.Count; i++)
        {
            chklst.Add(true);
        }

        return NTGetStrListIndexProc(st, lst, chklst);
    }

    /// <summary>
    /// 文字列の指定された文字を含んでいるリストボックスのインデックスをリストで返す
    /// ※リストに個数指定していた場合は、いるかだけを見る
    /// </summary>
    /// <param name="st"></param>
    /// <param name="lst"></param>
    /// <returns></returns>
    public static List<int> NTGetStrListIndex(this string st, List<string> lst, List<int> lstcnt)
    {
        List<bool> chklst = new List<bool>();

        for (int i = 0; i < lst.Count; i++)
        {
            // lstcnt must have at least lst.Count entries; an entry of zero or less disables that
            // token, and its result stays 0.
            if (lstcnt[i] > 0)
            {
                chklst.Add(true);
            }
            else
            {
                chklst.Add(false);
            }

        }

        return NTGetStrListIndexProc(st, lst, chklst);
    }

    /// <summary>
    /// 文字列の指定された文字を含んでいるリストボックスのインデックスをリストで返す
    /// </summary>
    /// <param name="st"></param>
    /// <param name="lst"></param>
    /// <returns></returns>
    private static List<int> NTGetStrListIndexProc(string st, List<string> lst, List<bool> chkflg)
    {
        // lst3 shrinks as each enabled token is removed in list order, so earlier entries consume
        // text first. For example, "ABA" with ["A","AB"] gives [2,0], because removing A leaves
        // only "B".
        string lst3 = st;
        int chkLen;
        List<int> retIdx = new List<int>();

        for (int i = 0; i < lst.Count; i++)
        {
            // The result always has one slot per entry of lst, even when st is null or empty.
            retIdx.Add(0);
        }

        if (st != null && st != "")
        {
            for (int i = 0; i < lst.Count; i++)
            {
                // Once the working copy is empty the remaining entries are skipped and keep 0.
                if (lst3.Length > 0 && chkflg[i] == true)
                {
                    chkLen = lst3.Length;
                    // An enabled empty token makes string.Replace throw, because only the length
                    // check guards this loop.
                    lst3 = lst3.Replace(lst[i], "");
                    if (lst3.Length < chkLen) retIdx[i] = (chkLen - lst3.Length) / lst[i].Length;
                }
            }
        }
        else
        {
            // Only this local copy changes; a null or empty st yields all zeros.
            st = "";
        }

        return retIdx;
    }

    /// <summary>
    /// リスト1行の文字列と一致しているかを返す
    /// </summary>
    /// <param name="st"></param>
    /// <param name="lst"></param>
    /// <returns></returns>
    public static bool NTSearchStrList(this string st, List<string> lst)
    {
        var rflg = false;

        if (!string.IsNullOrEmpty(st))
        {
            // Matches only when a whole entry equals st exactly; a substring is not enough.
            var sst = lst.Find(a => a == st);
            if (sst != null) rflg = true;
        }

        return rflg;
    }

    /// <summary>
    /// 指定された文字列の何番目までのindex値を返す
    /// 2番目などの指定が可能
    /// </summary>
    ///　<param name="st"></param>
    /// <param name="searchSt"></param>
    /// <param name="searcStratIndex"></param>
    /// <param name="searchCnt"></param>
    /// <returns></returns>
    public static int NTCountIndexOf(this string st, string searchSt, int searcStratIndex, int searchCnt)
    {
        // -1 is returned when st is null or empty or when fewer than searchCnt occurrences exist.
        // A searchCnt of zero or less gives 0.
        int chkint = -1;
        if (!string.IsNullOrEmpty(st))
        {
            //文字があれば処理
            if (searchCnt > 0)
            {
                //回数指定あり
                int wstNo = searchSt.Length;
                int wstpoint = searcStratIndex;
                int wscnt = searchCnt;

                do
                {
                    // Finds successive non-overlapping occurrences from searcStratIndex on. For
                    // example, "a,b,c" with "," and searchCnt 2 finds index 1, moves to 2, then
                    // finds 3 and returns 3.
                    chkint = st.IndexOf(searchSt, wstpoint);
                    if (chkint > -1)
                    {
                        if(--wscnt <= 0) break;
                        // Steps past the whole match, so an occurrence is never counted twice.
                        wstpoint = chkint + wstNo;
                    }
                } while (chkint >= 0);
            }
            else
            {
                //回数指定はなしの場合は0に
                chkint = 0;
            }

        }
        return chkint;
    }

    /// <summary>
    /// 指定された文字列の何番目までのindex値を返す
    /// 2番目などの指定が可能
    /// </summary>
    /// <param name="searchSt"></param>
    /// <param name="searcStratIndex"></param>
    /// <param name="searchCnt"></param>
    /// <returns></returns>
    public static int NTCountIndexOf(this string st, char searchSt, int searcStratIndex, int searchCnt)
    {
        // Converts the char to a one-character string and delegates.
        return st.NTCountIndexOf(searchSt.ToString(), searcStratIndex, searchCnt);
    }

    /// <summary>
    /// 指定された文字列の何番目かの位置から次の出現位置までを挿入文字列で置き換える
    /// 2番目などの指定が可能
    /// </summary>
    /// <param name="searchSt"></param>
    /// <param name="searcStratIndex"></param>
    /// <param name="searchCnt"></param>
    /// <returns></returns>
    public static string NTInsertCountIndexOf(this string st, string searchSt, int searcStratIndex, int searchCnt, string insertSt)
    {
        // Finds where the replaced field starts: the searchCnt-th delimiter, or 0 when searchCnt
        // is 0.
        int cntNo = st.NTCountIndexOf(searchSt, searcStratIndex, searchCnt);
        int cntNo2;
        var rst = st;

        //0以上が成功
        if (cntNo > -1)
        {
            // The following delimiter ends the field; with no following delimiter the field runs
            // to the end of the string.
            cntNo2 = st.NTCountIndexOf(searchSt, searcStratIndex, searchCnt + 1);
            if (cntNo2 <= -1) cntNo2 = st.Length;

            if (searchCnt == 0)
            {
                // With searchCnt 0 the text before the first delimiter is replaced; "a,b,c" with
                // "X" gives "X,b,c".
                rst = rst.Substring(0, cntNo) + insertSt + rst.Substring(cntNo2, st.Length - cntNo2);
            }
            else
            {
                // Keeps the delimiter at the start and the one at the end and replaces only the
                // text between them. For example, "a,b,c" with searchCnt 1 gives "a,X,c", and with
                // searchCnt 2 gives "a,b,X".
                rst = rst.Substring(0, cntNo) + searchSt  + insertSt + rst.Substring(cntNo2, st.Length - cntNo2);              
            }
        }

        // Assigning st changes only the parameter; callers must use the returned string.
        return st = rst;
    }

    /// <summary>
    /// 指定された文字列の何番目かの位置から次の出現位置までを挿入文字列で置き換える
    /// 2番目などの指定が可能
    /// </summary>
    /// <param name="searchSt"></param>
    /// <param name="searcStratIndex"></param>
    /// <param name="searchCnt"></param>
    /// <returns></returns>
    public static string NTInsertCountIndexOf(this string st, char searchSt, int searcStratIndex, int searchCnt, string insertSt)
    {
        return st.NTInsertCountIndexOf(searchSt.ToString(), searcStratIndex, searchCnt, insertSt);
    }

}
/// <summary>
/// Builds all seven data and calculation helpers together so they are shared through one static
/// Instance.
/// </summary>
public class FunctionDataSet
{
    /// <summary>
    /// Null until Initialize runs; reading a helper before that throws NullReferenceException.
    /// </summary>
    public static FunctionDataSet Instance { get; private set; }
    public FunctionDataSets.UnitDataFunction unitDataF { get; private set; }
    public FunctionDataSets.DivisionDataFunction divisionDataF { get; private set; }
    public FunctionDataSets.PartyDataFunction partyDataF { get; private set; }
    public FunctionDataSets.CalcStatusFunction calcStatusF { get; private set; }
    public FunctionDataSets.SkillsControlFunction skillsControlF { get; private set; }
    public FunctionDataSets.BattleCalcFunction battleCalcF { get; private set; }
    public FunctionDataSets.ItemDataFunction itemDataF { get; private set; }

    public FunctionDataSet()
    {
        unitDataF = new FunctionDataSets.UnitDataFunction();
        divisionDataF = new FunctionDataSets.DivisionDataFunction();
        partyDataF = new FunctionDataSets.PartyDataFunction();
        calcStatusF = new FunctionDataSets.CalcStatusFunction();
        skillsControlF = new FunctionDataSets.SkillsControlFunction();
        battleCalcF = new FunctionDataSets.BattleCalcFunction();
        itemDataF = new FunctionDataSets.ItemDataFunction();
    }

    /// <summary>
    /// Each call builds a new set of helpers and replaces the previous Instance.
    /// </summary>
    public static void Initialize()
    {
        Instance = new FunctionDataSet();
    }
}
/// <summary>
/// 属性値の定義
/// </summary>
[AttributeUsage(AttributeTargets.Class)]

public class SkillClassSetupAttribute : Attribute
{
    /// <summary>
    /// 属性値定義
    /// </summary>
    public SkillClassSetupAttribute() { }
}
/// <summary>
/// Holds the game loop, game start and item use helpers behind a static Instance that Initialize
/// creates and each further call replaces.
/// </summary>
public class FunctionSet
{
    public static FunctionSet Instance { get; private set; }
    public FunctionSets.GameLoopEvents gameloop { get; private set; }
    public FunctionSets.GameStartEvents gamestart { get; private set; }
    public FunctionSets.ItemUseFunction itemUse { get; private set; }

    public FunctionSet()
    {
        gameloop = new FunctionSets.GameLoopEvents();
        gamestart = new FunctionSets.GameStartEvents();
        itemUse = new FunctionSets.ItemUseFunction();
    }

    public static void Initialize()
    {
        Instance = new FunctionSet();
    }
}
/// <summary>
/// Holds the status helper behind a static Instance, null until Initialize runs and replaced on
/// each call.
/// </summary>
public class JunctionSet
{
    public static JunctionSet Instance { get; private set; }
    public FunctionSets.StatusJunction status { get; private set; }

    public JunctionSet()
    {
        status = new FunctionSets.StatusJunction();
    }

    public static void Initialize()
    {
        Instance = new JunctionSet();
    }
}
/// <summary>
/// The attribute and the base class both come from RootManager; _node and _Flg used below are
/// inherited members.
/// </summary>
[CoreSystem.RootManager.RootManagerEvent]
public class SetBgmClass : CoreSystem.RootManager.RootManagerEvent
{
    public SetBgmClass() { }

    /// <summary>
    /// Returns 0 without changing any BGM setting.
    /// </summary>
    public int SetMenuBgm()
    {
        return 0;
    }

    public int SetMapBgm()
    {
        // SetMapBgms runs first, so restorBgm is cleared even when no BGM name comes back.
        string wbgm = SetMapBgms();

        if (!string.IsNullOrEmpty(wbgm))
        {
            // "stop" is a keyword that sets stopBgm instead of naming a track.
            if (wbgm == "stop")
            {
                _node.stopBgm = true;
                Debug.Log("stopBgm");
            }
            else
            {
                // Builds a resource path from the name; for example, "bgm01" becomes
                // "musicaudio/td15_bgm01".
                _node.MainBgm = "musicaudio/" + "td15" + "_" + wbgm;
                Debug.Log("_node.MainBgm = \"td15_" + wbgm + "\"");
            }
        }
        return 0;
    }

    /// <summary>
    /// Maps the last main scenario ID to a track name; matching is exact and case-sensitive.
    /// </summary>
    public string SetMenuBgms()//シナリオ中に鳴らすBGMを設定
    {
        string wbgm = "";
        // The flag value is cast to string, so a value of another type throws
        // InvalidCastException, and a null value falls to default.
        switch ((string)_Flg["lastMainScenario"])
        {
            // Only "s004" (bgm01) and "s005a" (bgm16) give a name; every other listed ID gives "",
            // the same as the default branch.
            case "s004": wbgm = "bgm01"; break;
            case "s005a": wbgm = "bgm16"; break;
            case "s103": wbgm = ""; break;
            case "s104a": wbgm = ""; break;
            case "s105": wbgm = ""; break;
            case "s106a": wbgm = ""; break;
            case "s109": wbgm = ""; break;
            case "s201a": wbgm = ""; break;
            case "s204": wbgm = ""; break;
            case "s205": wbgm = ""; break;
            case "s206a": wbgm = ""; break;
            case "s208": wbgm = ""; break;
            case "s209b": wbgm = ""; break;
            case "s211": wbgm = ""; break;
            case "s212": wbgm = ""; break;
            case "s213a": wbgm = ""; break;
            case "s215": wbgm = ""; break;
            case "s302": wbgm = ""; break;
            case "s305": wbgm = ""; break;
            case "s306": wbgm = ""; break;
            case "s402": wbgm = ""; break;
            case "s405": wbgm = ""; break;
            case "s406a": wbgm = ""; break;
            case "s407b": wbgm = ""; break;
            case "s410": wbgm = ""; break;
            case "s411": wbgm = ""; break;
            case "s502": wbgm = ""; break;
            case "s503a": wbgm = ""; break;
            case "s504a": wbgm = ""; break;
            case "s505a": wbgm = ""; break;
            case "s506a": wbgm = ""; break;
            case "s508": wbgm = ""; break;
            case "s509 ": wbgm = ""; break;
            case "s551": wbgm = ""; break;
            case "s554th": wbgm = ""; break;
            case "s556": wbgm = ""; break;
            case "s603": wbgm = ""; break;
            case "s604a": wbgm = ""; break;
            case "s605": wbgm = ""; break;
            case "s607": wbgm = ""; break;
            case "s609": wbgm = ""; break;
            case "s610": wbgm = ""; break;
            case "s612a": wbgm = ""; break;
            case "s699": wbgm = ""; break;
            case "s614": wbgm = ""; break;
            case "s655": wbgm = ""; break;
            case "s659": wbgm = ""; break;
            case "s660": wbgm = ""; break;
            case "s661a": wbgm = ""; break;
            case "s666": wbgm = ""; break;
            case "s668": wbgm = ""; break;
            case "s670": wbgm = ""; break;
            case "s703": wbgm = ""; break;
            case "s701": wbgm = ""; break;
            case "s704 ": wbgm = ""; break;
            case "s706a ": wbgm = ""; break;
            case "s707hh ": wbgm = ""; break;
            case "s708ih ": wbgm = ""; break;
            case "s710 ": wbgm = ""; break;
            case "s713 ": wbgm = ""; break;
            case "s714 ": wbgm = ""; break;
            case "s715wh ": wbgm = ""; break;
            case "s717 ": wbgm = ""; break;
            case "s672": wbgm = ""; break;
            case "s753": wbgm = ""; break;
            case "s754fh": wbgm = ""; break;
            case "s754gh": wbgm = ""; break;
            case "s756a": wbgm = ""; break;
            case "s757": wbgm = ""; break;
            case "s759x": wbgm = ""; break;
            case "s763lh": wbgm = ""; break;
            case "s764": wbgm = ""; break;
            case "s767": wbgm = ""; break;
            case "s769": wbgm = ""; break;
            case "s771": wbgm = ""; break;
            case "s772": wbgm = ""; break;
            case "s801a": wbgm = ""; break;
            case "s802kh": wbgm = ""; break;
            case "s804a": wbgm = ""; break;
            case "s850": wbgm = ""; break;
            case "s852": wbgm = ""; break;
            case "s853a": wbgm = ""; break;
            case "s855": wbgm = ""; break;
            case "s901": wbgm = ""; break;
            case "s904": wbgm = ""; break;
            case "s905a": wbgm = ""; break;
            case "s907": wbgm = ""; break;
            default: wbgm = ""; break;
        }
        return wbgm;
    }
    public string SetMapBgms()
    {
        string wbgm = "";

        // Clears the flag on _node before returning, which is the only effect this method has on
        // shared state.
        _node.restorBgm = false;//マップに戻ったらシナリオBGMは解除する

        return wbgm;
    }
}
