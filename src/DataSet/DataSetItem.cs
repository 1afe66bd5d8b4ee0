/*
 * Screens each raw item CSV row before decoding and passes decoded items through afterwards. The
 * pre-process splits a row on commas and gathers messages for rows whose first column is empty or
 * lacks '#'.
 */
using System.Collections.Generic;
using System;

namespace DataSet
{
	[CsvPreDecoderEvent("LDItemDataSet")]
	public class ItemDataSetPreProcess : CsvPrePostProcessBass
	{
		private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";
		/// <summary>
		/// Column positions in an item row; column 0 is the marker tested for '#'.
		/// </summary>
		private const int CONST_INDEX = 1;
		private const int CONST_ID = 2;
		private const int CONST_NAME = 3;
		private const int CONST_FLAGS = 4;
		private const int CONST_RARE = 5;
		private const int CONST_GRADE = 6;
		private const int CONST_CATEGORY = 7;
		private const int CONST_TYPE = 8;
		private const int CONST_PERMISSION = 9;
		private const int CONST_ATTRIBUTE = 10;
		private const int CONST_PRICE = 11;
		private const int CONST_SALE = 12;
		private const int CONST_LIMIT = 13;
		private const int CONST_COMMENT = 14;
		private const int CONST_OPEN = 15;
		private const int CONST_OPENITEM = 16;
		private const int CONST_RECIPE = 17;
		private const int CONST_IMAGE = 18;

		public override object OnProcess(object obj)
		{
			string csvStr = obj as string;
			List<string> _l = new List<string>();
			List<string> errl = new List<string>();

			string retstr = csvStr;

			// Null or empty input is returned as given.
			if (!string.IsNullOrEmpty(csvStr))
			{
				_l.AddRange(csvStr.Split(','));

				// Formatting the message reads _l[1] to _l[3], so the row needs at least four
				// fields.
				if (string.IsNullOrEmpty(_l[0]) || _l[0].IndexOf("#") == -1)
				{
					errl.Add(string.Format(errStr, _l[1], _l[2], _l[3]));
					if(string.IsNullOrEmpty(_l[2]))
					{
						errl.Add("　　　　<color=yellow>_idが空白です</color>");
					}
				}

				// Messages are logged, and the original row is returned, only when two were
				// gathered, which happens when the id column is blank; otherwise the rejoined
				// fields are returned.
				if(errl.Count > 1)
				{
					foreach(string s in errl)
					{
						CDebug.Logx(CDEnum.DATASET, s);
					}
				}
				else
				{
					retstr = string.Join(",", _l.ToArray());
				}
			}
			return retstr;
		}
	}


	[CsvPostDecoderEvent("LDItemDataSet")]
	public class ItemDataSetPostProcess : CsvPrePostProcessBass
	{
		public override object OnProcess(object obj)
		{
			// Hands the decoded item on unchanged.
			ItemDataSet d = obj as ItemDataSet;
			bool _b = string.IsNullOrEmpty(d.name);
			return d;
		}
	}
}
