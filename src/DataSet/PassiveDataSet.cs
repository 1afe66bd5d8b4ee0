/*
 * Defines the static master record for a passive ability: an id, name, type, comment and a list of
 * SkillData effects. These records are held in the LDPassiveDataSet table. The effect list is
 * created with ACTIVESKILLDATASET_EFFECT entries. Set passes the effects through
 * DataSetDef.ListClassCopy instead of assigning the source's list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet {
	public class LDPassiveDataSet : LDDataSetBase<LDPassiveDataSet, PassiveDataSet> {}

	[DataContract]
	public class PassiveDataSet : DataSetBase {
		[DataMember]
		public int		index;
		[DataMember]
		public string	id;
		[DataMember]
		public string	name;
		[DataMember]
		public List<SkillData> effect;
		[DataMember]
		public int		type;
		[DataMember]
		public string	comment;
		
		public PassiveDataSet () {
			index	= DataSetDef.NONINDEX;
			id		= DataSetDef.NULL;
			name	= DataSetDef.NULL;
			effect	= DataSetDef.SetInitialize<SkillData>(DataSetDef.ACTIVESKILLDATASET_EFFECT);
			type	= DataSetDef.MIN_PASSIVEDATASET_TYPE;
			comment	= DataSetDef.NULL;
		}
		
		public PassiveDataSet (PassiveDataSet dat) {
			Set(dat);
		}
		
		public void Set(PassiveDataSet dat) {
			index	= dat.index;
			id		= dat.id;
			name	= dat.name;
			effect	= DataSetDef.ListClassCopy(dat.effect);
			type	= dat.type;
			comment	= dat.comment;
		}
	}
}
