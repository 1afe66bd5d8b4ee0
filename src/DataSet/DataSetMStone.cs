/*
 * Defines the MStone master row with its effect list, along with CSV hooks that filter rows before
 * decoding and log each row after it. LDMStoneDataSet is the loaded collection of MStoneDataSet
 * rows, and each row copies through Set, which rebuilds its effect list with ListClassCopy.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// MStoneData.datas looks rows up by position in this collection's Instance.
	/// </summary>
	public class LDMStoneDataSet : LDDataSetBase<LDMStoneDataSet, MStoneDataSet>
	{}

	[DataContract]
	public class MStoneDataSet : DataSetBase
	{
		[DataMember]
		public int index;
		[DataMember]
		public string name;
		[DataMember]
		public string id;
		[DataMember]
		public int rate;
		[DataMember]
		public List<MStoneEffect> effect;
		[DataMember]
		public string comment;

		public MStoneDataSet()
		{
			index = DataSetDef.NONINDEX;
			name = DataSetDef.NULL;
			id = DataSetDef.NULL;
			rate = DataSetDef.MIN_MSTONEDATASET_RATE;
			// Starts with MSTONEDATASET_EFFECT default entries, so effect is non-null for a
			// freshly built row.
			effect = DataSetDef.SetInitialize<MStoneEffect>(DataSetDef.MSTONEDATASET_EFFECT);
			comment = DataSetDef.NULL;
		}

		public MStoneDataSet(MStoneDataSet dat)
		{
			Set(dat);
		}

		public void Set(MStoneDataSet dat)
		{
			this.index = dat.index;
			this.name = dat.name;
			this.id = dat.id;
			this.rate = dat.rate;
			this.effect = DataSetDef.ListClassCopy<MStoneEffect>(dat.effect);
			this.comment = dat.comment;
		}
	}

	public class MStoneEffect : DataSetBase
	{
		[DataMember]
		public string id;
		[DataMember]
		public string name;
		[DataMember]
		public int power;

		public MStoneEffect()
		{
			this.id = DataSetDef.NULL;
			this.name = DataSetDef.NULL;
			this.power = DataSetDef.INIT_MSTONEEFFECT_POWER;
		}

		public MStoneEffect(MStoneEffect dat)
		{
			Set(dat);
		}

		/// <summary>
		/// Takes id, name and power from a skill entry.
		/// </summary>
		public MStoneEffect(SkillData dat)
		{
			this.id = dat.id;
			this.name = dat.name;
			this.power = dat.power;
		}


		public void Set(MStoneEffect dat)
		{
			this.id = dat.id;
			this.name = dat.name;
			this.power = dat.power;
		}
	}

	[CsvPreDecoderEvent("LDMStoneDataSet")]
	public class MStoneDataSetPreProcess : CsvPrePostProcessBass
	{
		private string errStr = "<color=red>エラー　_id = {0}    _ident = {1}    _name = {2}</color>";

		private const int CONST_INDEX = 1;
		private const int CONST_NAME = 2;
		private const int CONST_ID = 3;

		public override object OnProcess(object obj)
		{
			string csvStr = obj as string;
			List<string> _l = new List<string>();
			List<string> errl = new List<string>();

			string retstr = csvStr;

			// Null or empty input comes back unchanged.
			if (!string.IsNullOrEmpty(csvStr))
			{

				_l.AddRange(csvStr.Split(','));

				// A row is rejoined only when its first column is empty or lacks '#' and column 1
				// is filled; every other row returns exactly as received.
				if (string.IsNullOrEmpty(_l[0]) || _l[0].IndexOf("#") == -1)
				{
					if(!string.IsNullOrEmpty(_l[1]))
					{
						retstr = string.Join(",", _l.ToArray());
					}
				}
			}
			return retstr;
		}
	}


	[CsvPostDecoderEvent("LDMStoneDataSet")]
	public class MStoneDataSetPostProcess : CsvPrePostProcessBass
	{
		public override object OnProcess(object obj)
		{
			// Logs the row's name and id, then each effect's id, name and power, and returns the
			// row unchanged; effect must not be null here.
			MStoneDataSet d = obj as MStoneDataSet;
			CDebug.Logx(CDEnum.DATASET, "MStoneDataSetPostProcess");
			CDebug.Logx(CDEnum.DATASET, "d.name = " + d.name + "    d.id = " + d.id);
			for(int i = 0; i < d.effect.Count; i++)
			{
				CDebug.Logx(CDEnum.DATASET, "d.effect[" + i.ToString() + "].id = " + d.effect[i].id + "    name = " + d.effect[i].name + "    power = " + d.effect[i].power.ToString());
			}
			bool _b = string.IsNullOrEmpty(d.name);
			return d;
		}
	}
}
