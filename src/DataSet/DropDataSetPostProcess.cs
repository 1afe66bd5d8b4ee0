/*
 * Post-decode hook for LDDropDataSet rows that returns the decoded DropDataSet object unchanged.
 */
using UnityEngine;
namespace DataSet
{
	/// <summary> バトル後のドロップをまとめて定義する </summary>
	[CsvPostDecoderEvent ("LDDropDataSet")]
	public class DropDataSetPostProcess : CsvPrePostProcessBass
	{

		public override object OnProcess (object obj)
		{
			DropDataSet dds = obj as DropDataSet;
			int _index = dds.index;
			return dds;
		}


	}
}
