/*
 * Pre-decode hook for each LDPassiveDataSet CSV row. The row is split on commas, and when its
 * first cell is empty or lacks "#", a red error line is built from the index, id and name cells.
 * The collected lines are logged only when there is more than one; otherwise the cells are joined
 * back with commas and returned.
 */
using System.Collections.Generic;

namespace DataSet {
    //Preの引数がstringの場合csvの１行が対象
    [CsvPreDecoderEvent("LDPassiveDataSet")]
    public class PassiveDataSetPreProcess : CsvPrePostProcessBass {
        //エラー文定形
        private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";
        //Preの引数がstringの場合csvの１行が対象
        const int CONST_INDEX = 1;
        const int CONST_ID = 2;
        const int CONST_NAME = 3;
        const int CONST_TYPE = 4;
        const int CONST_COMMENT = 5;
        public override object OnProcess(object obj)
        {
            var data = obj as string;
            List<string> itemList = new List<string>();
            List<string> errStrList = new List<string>();
            string retstr = data;
            if (!string.IsNullOrEmpty(data))
            {
                itemList.AddRange(data.Split(','));
                // Checked rows need at least four cells, since cell CONST_NAME (3) is read.
                if (string.IsNullOrEmpty(itemList[0]) || itemList[0].IndexOf("#") == -1)
                {
                    errStrList.Add(string.Format(errStr, itemList[CONST_INDEX], itemList[CONST_ID], itemList[CONST_NAME]));
                }
                if (errStrList.Count > 1)
                {
                    foreach (var tmp in errStrList)
                    {
                        CDebug.Logx(CDEnum.DATASET, tmp);
                    }
                }
                else
                {
                    retstr = string.Join(",", itemList.ToArray());
                }
            }
            return retstr;
        }
    }

}
