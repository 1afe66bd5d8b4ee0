/*
 * Runs on each raw CSV line before decoding, as the pre step bound to the "LDActiveSkillDataSet"
 * key. It splits the line on commas and checks that the first field is non-empty and contains "#".
 * When that check fails, it logs the index, id and name fields; otherwise it joins the fields back
 * together. Either way, the line it returns reads the same as the one it got.
 */
using System.Collections.Generic;

namespace DataSet
{
    /// <summary>
    /// CSVデコーダPre動作クラス
    /// </summary>
    [CsvPreDecoderEvent("LDActiveSkillDataSet")]
    public class ActiveSkillDataSetPreProcess : CsvPrePostProcessBass
    {
        /// <summary>
        /// エラー出力内容
        /// </summary>
        private string  errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";

        /// <summary>
        /// index
        /// </summary>
        private const int CONST_INDEX = 1;
        /// <summary>
        /// id
        /// </summary>
        private const int CONST_ID = 2;
        /// <summary>
        /// name
        /// </summary>
        private const int CONST_NAME = 3; 

        /// <summary>
        /// A non-string or null obj gives a null str, which skips all the checks and is returned as
        /// null.
        /// </summary>
        public override object OnProcess(object obj)
        {
            string  str = obj as string;

            List<string>    values  = new List<string>();
            List<string>    errors  = new List<string>();

            string  outWork = str;
            if (!string.IsNullOrEmpty(str))
            {
                // Split keeps empty fields, so ",a" yields two values, and joining them again with
                // "," gives back the same text.
                values.AddRange(str.Split(','));

                if (string.IsNullOrEmpty(values[0]) || values[0].IndexOf("#") == -1)
                {
                    // Reads fields 1 to 3, so a line with fewer than four comma-separated fields
                    // throws ArgumentOutOfRangeException on this path.
                    errors.Add(string.Format(errStr, values[CONST_INDEX], values[CONST_ID],values[CONST_NAME]));
                }

                if (errors.Count > 0)
                {
                    foreach (string work in errors)
                    {
                        CDebug.Logx(CDEnum.DATASET, work);
                    }
                }
                else
                {
                    // For example, "#1,a,b" splits into three fields and joins back to "#1,a,b",
                    // the same as outWork already held.
                    outWork = string.Join(",", values.ToArray());
                }
            }

            return outWork;
        }
    }
}
