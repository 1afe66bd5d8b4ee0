/*
 * A tactic reference made of an id, a name and a level, used by ItemDataSet for its passive and
 * active entries; its defaults come from DataSetDef, and Set copies all three fields.
 */
using System.Runtime.Serialization;

namespace DataSet
{
	[DataContract]
	public class TacticsData : DataSetBase
	{
		[DataMember]
		public string id;
		[DataMember]
		public string name;
		[DataMember]
		public int level;

		public TacticsData()
		{
			id = DataSetDef.NULL;
			name = DataSetDef.NULL;
			level = DataSetDef.MIN_UNITDATASET_TACTICS_LEVEL;
		}

		public TacticsData(TacticsData dat)
		{
			Set(dat);
		}

		public void Set(TacticsData dat)
		{
			id = dat.id;
			name = dat.name;
			level = dat.level;
		}
	}
}
