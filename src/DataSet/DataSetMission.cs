/*
 * Screens each raw mission CSV row before decoding and passes decoded missions through afterwards.
 * The pre-process splits a row on commas. For rows whose first column is empty or lacks '#', it
 * formats a message from columns 1 to 3. It returns either the original text or the rejoined
 * fields, depending on how many messages were gathered.
 */
using System.Collections.Generic;
using System;

namespace DataSet
{
	[CsvPreDecoderEvent("LDMissionDataSet")]
	public class MissionDataSetPreProcess : CsvPrePostProcessBass
	{
		private string errStr = "<color=red>エラー　_id = {0}    _ident = {1}    _name = {2}</color>";
		/// <summary>
		/// Column positions in a mission row, from the id at 1 to the situation at 44; column 0
		/// holds the '#' marker.
		/// </summary>
		private const int CONST_ID = 1;
		private const int CONST_IDENT = 2;
		private const int CONST_NAME = 3;
		private const int CONST_CHAPTER = 4;
		private const int CONST_TITLE = 5;
		private const int CONST_TYPE = 6;
		private const int CONST_CATEGORY = 7;
		private const int CONST_DIFFICULTY = 8;
		private const int CONST_DISPLAY = 9;
		private const int CONST_MAPDATA = 10;
		private const int CONST_CONNECT = 11;
		private const int CONST_COMMENT = 12;
		private const int CONST_LIMIT = 13;
		private const int CONST_ADVANCELIMIT = 14;
		private const int CONST_CHARACTER_0 = 15;
		private const int CONST_CHARACTER_1 = 16;
		private const int CONST_MOVED = 17;
		private const int CONST_COSTTURN = 18;
		private const int CONST_IMAGE = 19;
		private const int CONST_PROVISION = 20;
		private const int CONST_GOAL = 21;
		private const int CONST_ATTACKS = 22;
		private const int CONST_BATTLEREWARD = 23;
		private const int CONST_REWARD_RESOURCE_0 = 24;
		private const int CONST_REWARD_RESOURCE_1 = 25;
		private const int CONST_REWARD_RESOURCE_2 = 26;
		private const int CONST_REWARD_RESOURCE_3 = 27;
		private const int CONST_REWARD_RESOURCE_4 = 28;
		private const int CONST_REWARD_RESOURCE_5 = 29;
		private const int CONST_REWARD_SPECIAL_0 = 30;
		private const int CONST_REWARD_SPECIAL_1 = 31;
		private const int CONST_REWARD_SPECIAL_2 = 32;
		private const int CONST_REWARD_SPECIAL_3 = 33;
		private const int CONST_REWARD_SPECIAL_4 = 34;
		private const int CONST_REWARD_SPECIAL_5 = 35;
		private const int CONST_CONDITIONS = 36;
		private const int CONST_WINCONDITIONS = 37;
		private const int CONST_LOSECONDITIONS = 38;
		private const int CONST_SPCONDITIONS = 39;
		private const int CONST_CHALLENGE = 40;
		private const int CONST_PRESCENARIO = 41;
		private const int CONST_OPENSCENARIO = 42;
		private const int CONST_MISSIONFACE = 43;
		private const int CONST_SITUATION = 44;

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

				// Formatting the message reads _l[1] to _l[3], so a row reaching this test needs
				// at least four fields.
				if (string.IsNullOrEmpty(_l[0]) || _l[0].IndexOf("#") == -1)
				{
					errl.Add(string.Format(errStr, _l[1], _l[2], _l[3]));
				}

				// Messages are logged and the original row kept only when more than one was
				// gathered; with one message or none, the rejoined fields are returned.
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


	[CsvPostDecoderEvent("LDMissionDataSet")]
	public class MissionDataSetPostProcess : CsvPrePostProcessBass
	{
		public override object OnProcess(object obj)
		{
			// Casts the decoded object to MissionDataSet and returns it unchanged.
			MissionDataSet d = obj as MissionDataSet;
			bool _b = string.IsNullOrEmpty(d.name);
			return d;
		}
	}
}
