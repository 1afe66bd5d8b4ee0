/*
 * Parses and builds map head option strings made of semicolon-separated entries of the form name,
 * name=value or name=value:par. OptionEncode writes each entry with its trailing ';'. OptionParse
 * and OptionParse2 turn such text back into a ParseData list of token lists and log each entry
 * through Unity's Debug. The "2" variants first strip all spaces and line breaks with
 * OptionParseNormalize, so values cannot keep inner spaces. SetGroupOption maps a group letter
 * from A to F onto an index in MapHeadData.groups.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DataSet
{
    public static class MapDataUtility
    {
        #region MapHead Option編集関数

        /// <summary>
        /// 標準化
        /// </summary>
        public static string OptionParseNormalize(string txt)
        {
            // Removes every space, LF and CR anywhere in the text, not just at the ends, and keeps
            // tabs; for example "A = 1;\r\nB" becomes "A=1;B". A null txt throws.
            return txt.Replace(" ", "").Replace("\n", "").Replace("\r", "");
        }

        /// <summary>
        /// 区切
        /// </summary>
        public static List<string> OptionParseSplit(string txt, char sp = ';')
        {
            var l = new List<string>();
            // Null or empty input yields an empty list rather than a list with one empty entry.
            if (!string.IsNullOrEmpty(txt))
            {
                // ; が入る想定
                string[] a = txt.Trim().TrimEnd(';').Split(sp);
                // Trailing ';' characters are trimmed before splitting, whatever sp is, so "a;b;"
                // gives [a, b]. Inner gaps such as "a;;b" still produce an empty entry.
                for (int i = 0; i < a.Length; i++)
                {
                    l.Add(a[i].Trim());
                }
            }
            return l;
        }

        /// <summary>
        /// 区切
        /// </summary>
        public static List<string> OptionParseSplit2(string txt, char sp = ';')
        {
            var l = new List<string>();
            if (!string.IsNullOrEmpty(txt))
            {
                // ; が入る想定
                string[] a = OptionParseNormalize(txt).Split(sp);
                for (int i = 0; i < a.Length; i++)
                {
                    // Here ';' is stripped from each piece after the split. With sp ',' the text
                    // "a;,b;" gives [a, b], but with the default ';' the input "a;b;" gives [a, b,
                    // ""].
                    l.Add(a[i].Trim().TrimEnd(';'));
                }
            }
            return l;
        }

        /// <summary>
        /// 編集
        /// </summary>
        public class ParseData : List<List<string>> { }

        /// <summary>
        /// 解析
        /// </summary>
        public static ParseData OptionParse(string txt)
        {
            var pd = new ParseData();
            if (!string.IsNullOrEmpty(txt))
            {
                // ; が入る想定
                string[] a = txt.Trim().TrimEnd(';').Split(';');
                for (int i = 0; i < a.Length; i++)
                {
                    var l = new List<string>{
                        a[i].Trim()
                    };
                    // An entry without '=' stays a one-element list holding its trimmed text.
                    if(a[i].IndexOf("=") != -1)
                    {
                        // Only b[0] and b[1] are read, so "a=b=c" keeps name a and value b.
                        string[] b = a[i].Split('=');
                        // A ':' in the value gives [name, value, par], so "Speed = 3 : 50" becomes
                        // [Speed, 3, 50]; only the first two ':' parts are kept.
                        if(b[1].IndexOf(":") != -1)
                        {
                            string[] c = b[1].Split(':');
                            l = new List<string>{
                                b[0].Trim(),
                                c[0].Trim(),
                                c[1].Trim()
                            };
                        }
                        else
                        {
                            l = new List<string>{
                                b[0].Trim(),
                                b[1].Trim()
                            };
                        }
                    }
                    pd.Add(l);
                }
            }

            for (int i = 0; i < pd.Count; i++)
            {
                if (pd[i].Count == 1)
                {
                    Debug.LogFormat("ParseData = {0}", pd[i][0]);
                }
                else
                if (pd[i].Count == 2)
                {
                    Debug.LogFormat("ParseData = {0}:{1}", pd[i][0], pd[i][1]);
                }
                else
                if (pd[i].Count == 3)
                {
                    Debug.LogFormat("ParseData = {0}:{1}:{2}", pd[i][0], pd[i][1], pd[i][2]);
                }
            }
            return pd;
        }

        /// <summary>
        /// 解析
        /// </summary>
        public static ParseData OptionParse2(string txt)
        {
            var pd = new ParseData();
            if (!string.IsNullOrEmpty(txt))
            {
                // ; が入る想定
                string[] a = OptionParseNormalize(txt).Split(';');
                for (int i = 0; i < a.Length; i++)
                {
                    // A trailing ';' in the text leaves a final empty entry, which is kept as a
                    // one-element list holding "".
                    a[i] = a[i].Trim().TrimEnd(';');
                    var l = new List<string> { a[i].Trim() };
                    if(a[i].IndexOf("=") != -1)
                    {
                        l.Clear();
                        string[] b = a[i].Split('=');
                        l.Add(b[0].Trim());
                        // Unlike OptionParse, every ':' part is kept, so "x=1:2:3" gives [x, 1, 2,
                        // 3].
                        string[] c = b[1].Split(':');
                        for (int j = 0; j < c.Length; j++)
                        {
                            l.Add(c[j].Trim());
                        }
                    }
                    pd.Add(l);

                }
            }

            for (int i = 0; i < pd.Count; i++)
            {
                string s = "ParseData = ";
                for (int j = 0; j < pd[i].Count; j++)
                {
                    s += pd[i][j] + ":";
                }
                // The tokens are joined with ':' and the last separator is trimmed, so [x, 1, 2]
                // logs as "ParseData = x:1:2".
                Debug.Log(s.TrimEnd(':'));
            }
            return pd;
        }

        /// <summary>
        /// A null or empty name returns "", so skipped options add nothing when the encoded entries
        /// are concatenated.
        /// </summary>
        public static string OptionEncode(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }
            return string.Format("{0};", name);
        }

        public static string OptionEncode(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }
            return string.Format("{0}={1};", name, value);
        }

        /// <summary>
        /// Builds "name=value:par;", the three-token form that OptionParse splits back into [name,
        /// value, par].
        /// </summary>
        public static string OptionEncode(string name, string value, string par)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }
            return string.Format("{0}={1}:{2};", name, value, par);
        }

        public static void SetGroupOption(MapHeadData hd, string name, string value)
        {
            var li = new List<string>{
                "A",
                "B",
                "C",
                "D",
                "E",
                "F"
            };

            // Only the exact uppercase letters A to F match, giving indexes 0 to 5; any other name
            // is silently ignored.
            int idx = li.FindIndex(a => a==name);
            if(idx != -1)
            {
                // int.Parse throws on a value that is not an integer, and hd.groups must hold at
                // least idx + 1 entries.
                hd.groups[idx] = int.Parse(value);
                Debug.LogFormat("SetGroupOption({0})= {1}:{2}", hd.groups[idx], name, value);
            }
        }

        #endregion

    }

}
