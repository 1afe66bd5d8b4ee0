/*
 * Describes one skill: power, accuracy, a growth list, a counter power multiplier and an attack
 * range. GetPower scales power and accuracy linearly with level using the first two growth
 * entries. GetDispVal hands that pair, together with the id, to DataSetDef.GetDispVal. The id and
 * name getters replace a null with DataSetDef.NULL and store it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet {
	[DataContract]
	public class SkillData : DataSetBase {
		#region Variable
		[DataMember]
		protected	string			_id;					// スキルID文字列
		[DataMember]
		protected	string			_name;					// スキル名
		[DataMember]
		protected	int			_power;					// 威力
		[DataMember]
		protected	int			_accuracy;				// 命中補正
		[DataMember]
		protected	List<int>	_growth;				// 威力、命中補正成長カーブ
		[DataMember]
		protected	int			_powered;				// カウンター威力倍率
		[DataMember]
		protected	int			_scope;					// 攻撃射程

		#endregion
		#region Propaty
		[IgnoreDataMember]
		public string id {
			// A null id is replaced with DataSetDef.NULL and stored, so later reads need no null
			// check; name below works the same way.
			get { return _id = _id ?? DataSetDef.NULL; }
			set { _id = value;  }
		}
		[IgnoreDataMember]
		public string name {
			get { return _name = _name ?? DataSetDef.NULL; }
			set { _name = value;  }
		}
		[IgnoreDataMember]
		public int power {
			get { return _power; }
			set { _power = value; }
		}
		[IgnoreDataMember]
		public int accuracy {
			get { return _accuracy; }
			set { _accuracy = value; }
		}
		[IgnoreDataMember]
		public List<int> growth {
			get { return _growth; }
			set { _growth = value; }
		}
		[IgnoreDataMember]
		public int powered {                        // カウンター威力倍率
			get { return _powered; }
			set { _powered = value; }
		}
		[IgnoreDataMember]
		public int scope {
			get { return _scope; }
			set { _scope = value; }
		}
		#endregion
		
		#region Create
		public SkillData () {
			_id			= DataSetDef.NULL;
			_name		= DataSetDef.NULL;
			_power		= DataSetDef.INIT_SKILLDATA_POWER;
			_accuracy	= DataSetDef.INIT_SKILLDATA_ACCURACY;
			_growth		= DataSetDef.SetInitialize(DataSetDef.SKILLDATA_GROWTH, DataSetDef.INIT_SKILLDATA_GROWTH);
			_powered	= 0;
			_scope		= 0;
		}

		public SkillData (SkillData dat) {
			Set(dat);
		}

		public void Set(SkillData dat) {
			_id			= dat.id;
			_name		= dat.name;
			_power		= dat.power;
			_accuracy	= dat.accuracy;	
			// The growth list is passed through ListCopy. powered and scope are assigned through
			// their properties, which have the same effect here as writing the fields.
			_growth		= DataSetDef.ListCopy(dat.growth);
			powered		= dat.powered;
			scope		= dat.scope;
		}
		#endregion
		#region Function

		/// <summary>
		/// Returns [power, accuracy] at level lvl. For example, power 50, growth[0] 5 and lvl 3
		/// give 50 + 5*2 = 60. Level 1 gives the base values, and growth must hold at least two
		/// entries.
		/// </summary>
		public List<int> GetPower(int lvl) {
			List<int>	pow = DataSetDef.SetInitialize(2, 0);

			pow[0] += power    + growth[0] * (lvl - 1);
			pow[1] += accuracy + growth[1] * (lvl - 1);
			return pow;
		}

		public int GetDispVal(int lvl) {
			List<int> tmp = GetPower(lvl);

			// The id is passed along with both scaled values; how they combine into the display
			// value is decided by DataSetDef.GetDispVal.
			return DataSetDef.GetDispVal(id, tmp[0], tmp[1]);
		}
		#endregion
	}
}
