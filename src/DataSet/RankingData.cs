/*
 * Keeps a unit's battle tallies: attacks, repairs, kills, deaths and resuscitations, plus a
 * breakdown of kills by enemy type. Each counter's getter clamps the stored value to its
 * DataSetDef minimum and maximum and writes the result back. A value passed to a setter therefore
 * stays stored raw until the next read. Set copies through those getters, so a copy always holds
 * clamped counters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet {
	[DataContract]
	public class RankingData : DataSetBase {
		#region Variable
		[DataMember]
		private	int		        _attack;
		[DataMember]
		private	int				_repair;
		[DataMember]
		private	int				_kill;
		[DataMember]
		private	int				_dead;
		[DataMember]
		private int             _resuscitation;
		[DataMember]
		protected	List<int>	_killCount;			// 撃墜敵タイプ別内訳

		#endregion
		#region Propaty
		[IgnoreDataMember]
		public int	attack {
			// For example, if the maximum were 9999, a stored 12000 would read as 9999, and 9999
			// would also be written back. The other counters follow the same pattern with their
			// own bounds.
			get { return _attack = Math.Min(DataSetDef.MAX_RANKINGDATA_ATTACK, Math.Max(DataSetDef.MIN_RANKINGDATA_ATTACK, _attack)); }
			set { _attack = value; }
		}
		[IgnoreDataMember]
		public int	repair {
			get {return _repair = Math.Min(DataSetDef.MAX_RANKINGDATA_REPAIR, Math.Max(DataSetDef.MIN_RANKINGDATA_REPAIR, _repair)); }
			set { _repair = value; }
		}
		[IgnoreDataMember]
		public int	kill {
			get { return _kill = Math.Min(DataSetDef.MAX_RANKINGDATA_KILL, Math.Max(DataSetDef.MIN_RANKINGDATA_KILL, _kill)); }
			set { _kill = value; }
		}
		[IgnoreDataMember]
		public int	dead {
			get { return _dead = Math.Min(DataSetDef.MAX_RANKINGDATA_DEAD, Math.Max(DataSetDef.MIN_RANKINGDATA_DEAD, _dead)); }
			set { _dead = value; }
		}
		[IgnoreDataMember]
		public int resuscitation {
			get { return _resuscitation = Math.Min(DataSetDef.MAX_RANKINGDATA_RESUSCITATION, Math.Max(DataSetDef.MIN_RANKINGDATA_RESUSCITATION, _resuscitation)); }
			set { _resuscitation = value; }
		}
		[IgnoreDataMember]
		public List<int>	killCount {
			get {
				// Each read replaces _killCount with what SetList returns for size
				// RANKINGDATA_KILLCOUNT and fill MIN_RANKINGDATA_KILLCOUNT. Callers should use the
				// returned list, which need not be the one passed to the setter.
				_killCount = DataSetDef.SetList(_killCount, DataSetDef.RANKINGDATA_KILLCOUNT, DataSetDef.MIN_RANKINGDATA_KILLCOUNT);
				return _killCount;
			}
			set { _killCount = value;  }
		}
		#endregion

		#region Create
		public RankingData () {
			_attack			= DataSetDef.MIN_RANKINGDATA_ATTACK;
			_repair			= DataSetDef.MIN_RANKINGDATA_REPAIR;
			_kill			= DataSetDef.MIN_RANKINGDATA_KILL;
			_dead			= DataSetDef.MIN_RANKINGDATA_DEAD;
			_resuscitation  = DataSetDef.MIN_RANKINGDATA_RESUSCITATION;
			_killCount		= DataSetDef.SetInitialize(DataSetDef.RANKINGDATA_KILLCOUNT, DataSetDef.MIN_RANKINGDATA_KILLCOUNT);
		}
		public RankingData (RankingData dat) {
			Set(dat);
		}

		public void Set(RankingData dat) {
			_attack			= dat.attack;
			_repair			= dat.repair;
			_kill			= dat.kill;
			_dead			= dat.dead;
			_resuscitation  = dat.resuscitation;
			// The list is read through its normalizing getter before it is copied.
			_killCount		= DataSetDef.ListCopy(dat.killCount);
		}
		#endregion
	}
}
