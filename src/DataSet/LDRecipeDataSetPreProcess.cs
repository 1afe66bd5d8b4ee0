/*
 * Checks one CSV row of recipe data before it is decoded. The row is split on commas. If its first
 * cell is empty or has no "#", the row is checked for a blank or out-of-range index, a blank open
 * cell and a blank name. A red header line and one yellow line per problem are collected. When any
 * problem is found the lines go to CDebug.Logx and the row is returned as received; otherwise the
 * cells are joined back with commas.
 */
using System.Collections.Generic;
namespace DataSet {
    //Preの引数がstringの場合csvの１行が対象
    [CsvPreDecoderEvent("LDRecipeDataSet")]
    public class LDRecipeDataSetPreProcess : CsvPrePostProcessBass {
        //エラー文定形
        private string errStr = "<color=red>エラー　_index = {0}    _name = {1}</color>";
        //Preの引数がstringの場合csvの１行が対象
        const int CONST_INDEX = 1;
        /// <summary>
        /// Zero-based cell positions in the comma-split row; cell 0 holds the "#" marker that
        /// exempts a row from these checks.
        /// </summary>
        const int CONST_ID = 2;
        const int CONST_NAME = 3;

        const int CONST_OPENLEVEL = 5;
        const int CONST_OPENITEM = 6;
        const int CONST_OPENSCENARIO = 7;
        const int CONST_OPEN = 8;

        const int CONST_REQUIREITEM = 9;

        const int CONST_RESOURCE_0 = 10;
        const int CONST_RESOURCE_1 = 11;
        const int CONST_RESOURCE_2 = 12;
        const int CONST_RESOURCE_3 = 13;

        const int CONST_MATERIAL_0_ID = 14;
        const int CONST_MATERIAL_0_COST = 16;
        const int CONST_MATERIAL_1_ID = 17;
        const int CONST_MATERIAL_1_COST = 19;
        const int CONST_MATERIAL_2_ID = 20;
        const int CONST_MATERIAL_2_COST = 12;
        const int CONST_MATERIAL_3_ID = 23;
        const int CONST_MATERIAL_3_COST = 25;
        public override object OnProcess(object obj)
        {
            var data = obj as string;
            List<string> itemList = new List<string>();
            List<string> errStrList = new List<string>();
            string retstr = data;
            if (!string.IsNullOrEmpty(data))
            {
                itemList.AddRange(data.Split(','));
                // Checked rows need at least nine cells, because cell CONST_OPEN (8) is read
                // below; a shorter row throws ArgumentOutOfRangeException.
                if (string.IsNullOrEmpty(itemList[0]) || itemList[0].IndexOf("#") == -1)
                {
                    errStrList.Add(string.Format(errStr, itemList[CONST_INDEX], itemList[CONST_NAME]));
                    int indexVal;
                    // Fails on a blank cell, on non-numeric text such as "abc", or on a number
                    // outside DataSetDef.MININDEX to DataSetDef.MAXINDEX inclusive.
                    if (string.IsNullOrEmpty(itemList[CONST_INDEX]) || !int.TryParse(itemList[CONST_INDEX], out indexVal)
                        || indexVal < DataSetDef.MININDEX || indexVal > DataSetDef.MAXINDEX)
                    {
                        errStrList.Add("　　　　<color=yellow>_index = " + itemList[CONST_INDEX] + "　は空白もしくは不正な値です</color>");
                    }
                    if (string.IsNullOrEmpty(itemList[CONST_OPEN]))
                    {
                        errStrList.Add("　　　　<color=yellow>_openが空白です</color>");
                    }
                    if (string.IsNullOrEmpty(itemList[CONST_NAME]))
                    {
                        errStrList.Add("　　　　<color=yellow>_nameが空白です</color>");
                    }
                }
                // Checked rows always get the header line first, so a count above one means at
                // least one check failed; rows marked with "#" collect nothing and take the join
                // path.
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
