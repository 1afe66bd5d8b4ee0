/*
 * Holds one loaded scenario: the cuts that AdventureDataModel.Load adds in order, and each label
 * name mapped to the index of the cut after it.
 */
using System;
using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// 読み込んだシナリオファイル (カットの並びとラベル)。
	/// </summary>
	[Serializable]
	public class AdvCutData
	{
		public	string						fileName	= "";							// "s0000.xml"
		public	List<ViewControlDataLoad>	cuts		= new List<ViewControlDataLoad>();
		public	Dictionary<string, int>		labels		= new Dictionary<string, int>();	// ラベル → カット番号
	}
}
