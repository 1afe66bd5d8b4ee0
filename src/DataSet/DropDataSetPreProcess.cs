/*
 * Pre-decode hook for one raw LDDropDataSet CSV line. It splits the line on commas and checks the
 * first field and the id column. If the first field is empty or lacks '#', an error message naming
 * columns 1 and 2 is queued, plus a second message when column 2 is empty. The messages are logged
 * through CDebug.Logx only when both occur; otherwise the fields are joined back with commas.
 * Either way the returned text equals the input.
 */
using System.Collections.Generic;

namespace DataSet
{
	/// <summary> バトル後のドロップをまとめて定義する </summary>
	[CsvPreDecoderEvent ("LDDropDataSet")]
	public class DropDataSetPreProcess : CsvPrePostProcessBass
	{
		//----------------------------------------
		//csvの項目
		//index,id,exp,gold,Resource_0,Resource_1,Resource_2,Drops_0_Id,Drops_0_Name,Drops_0_Rate,
		//Drops_0_Number,Drops_1_Id,Drops_1_Name,Drops_1_Rate,Drops_1_Number,Drops_2_Id,Drops_2_Name,
		//Drops_2_Rate,Drops_2_Number,Drops_3_Id,Drops_3_Name,Drops_3_Rate,Drops_3_Number,Drops_4_Id,
		//Drops_4_Name,Drops_4_Rate,Drops_4_Number                        

		public override object OnProcess (object obj)
		{
			string dataSet = obj as string;
			List<string> _dataSet = new List<string> ();
			List<string> _eString = new List<string> ();
			string s = dataSet;
			if (!string.IsNullOrEmpty (dataSet)) {
				_dataSet.AddRange (dataSet.Split (','));
				// The error path reads columns 1 and 2, so a line with fewer than three fields
				// throws ArgumentOutOfRangeException here.
				if (string.IsNullOrEmpty (_dataSet [0]) || _dataSet[0].IndexOf("#") == -1) {
					_eString.Add (string.Format (errStr, _dataSet[1], _dataSet[2]));
					if(string.IsNullOrEmpty (_dataSet[2])){
						_eString.Add("　　　　<color=yellow>_idが空白です</color>");
					}

				}


				// Example: "5,3,,x" queues two messages (no '#', empty id) and logs them. "5,3,a"
				// queues one message, is not logged, and is rejoined.
				if(_eString.Count > 1)
				{
					foreach(string _e in _eString){

                        CDebug.Logx(CDEnum.DATASET, _e);
					}
				}
				else{
					s = string.Join (",", _dataSet.ToArray ());
				}

			}
			return s;
		}

		string errStr = "<color=red>エラー　_index = {0}    _id = {1}</color>";
		const int CONST_INDEX = 1;
		const int CONST_ID = 2;
		const int CONST_EXP = 3;
		const int CONST_GOLD = 4;
		const int CONST_RESOURCE_0 = 5;
		const int CONST_RESOURCE_1 = 6;
		const int CONST_DROPS_0_ID = 7;
		const int CONST_DROPS_0_NAME = 8;
		const int CONST_DROPS_0_RATE = 9;
		const int CONST_DROPS_0_NUMBER = 10;
		const int CONST_DROPS_1_ID = 11;
		const int CONST_DROPS_1_NAME = 12;
		const int CONST_DROPS_1_RATE = 13;
		const int CONST_DROPS_1_NUMBER = 14;
		const int CONST_DROPS_2_ID = 15;
		const int CONST_DROPS_2_NAME = 16;
		const int CONST_DROPS_2_RATE = 17;
		const int CONST_DROPS_2_NUMBER = 18;
		const int CONST_DROPS_3_ID = 19;
		const int CONST_DROPS_3_NAME = 20;
		const int CONST_DROPS_3_RATE = 21;
		const int CONST_DROPS_3_NUMBER = 22;
		const int CONST_DROPS_4_ID = 23;
		const int CONST_DROPS_4_NAME = 24;
		const int CONST_DROPS_4_RATE = 25;
		const int CONST_DROPS_4_NUMBER = 26;
	}

}
