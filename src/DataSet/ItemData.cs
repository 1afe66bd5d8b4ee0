/*
 * Holds one owned item's state (count, open flag, install, inbox and cost values, ids) and links
 * it to its master definition by position through baseIndex. The datas getter resolves that
 * position against the LDItemDataSet table, and name and number read through it. Because datas
 * returns null for any out-of-range index, both of those fall back instead of throwing. Set copies
 * another instance field by field, reading number through its clamping getter.
 */
using System;
using System.Runtime.Serialization;

namespace DataSet {
	[DataContract]
	public class ItemData : DataSetBase {
		#region Variable
		[DataMember]
		protected int _baseIndex;
		[DataMember]
		private	string	_id;
		[DataMember]
		private	string  _uid;
		[DataMember]
		private	bool	_open;
		[DataMember]
		private	int		_number;
		[DataMember]
		private	int     _install;
		[DataMember]
		private	int     _inbox;
		[DataMember]
		private	int     _cost;

		#endregion
		#region Propaty
		[IgnoreDataMember]
		public ItemDataSet	datas {
			get {
				// An index at or below NONINDEX, or past the end of the table, has no master row,
				// so null is returned. The constructors' default of -1 usually lands here.
				if (baseIndex <= DataSetDef.NONINDEX || baseIndex >= LDItemDataSet.Instance.Count) {
					return null;
				}
				return LDItemDataSet.Instance[baseIndex];
			} 
		}
		[IgnoreDataMember]
		public int	baseIndex {
			get { return _baseIndex; }
			set { _baseIndex = value; }
		}
		[IgnoreDataMember]
		public string	id {
			get { return _id; }
			set { _id = value; }
		}
		[IgnoreDataMember]
		public string	uid {
			get { return _uid; }
			set { _uid = value; }
		}
		[IgnoreDataMember]
		public string	name {
			// The fallback is DataSetDef.NULL whether the master row is missing or its name is
			// null.
			get { ItemDataSet d = datas; return (d != null ? d.name : null) ?? DataSetDef.NULL; }
		}
		[IgnoreDataMember]
		public bool	open {
			get { return _open; }
			set { _open = value; }
		}
		[IgnoreDataMember]
		public int	number {
			// Clamps to 0 through the master row's limit and stores the result. For example, with
			// limit 99, a stored 120 becomes 99 and -5 becomes 0. Without a master row, the raw
			// value is returned unclamped.
			get { ItemDataSet d = datas; if (d == null) { return _number; } return _number = Math.Min(d.limit, Math.Max(0, _number)); }
			set { _number = value; }
		}
		[IgnoreDataMember]
		public int	install {
			get { return _install; }
			set { _install = value; }
		}
		[IgnoreDataMember]
		public int	inbox {
			get { return _inbox; }
			set { _inbox = value; }
		}
		[IgnoreDataMember]
		public int	cost {
			get { return _cost; }
			set { _cost = value; }
		}
		[IgnoreDataMember]
		public int COUNT {
			get { return number; }
		}
		#endregion

		#region Create
		public ItemData () {
			_baseIndex	= -1;
			_id			= "";
			_uid		= "";
			_open		= false;
			_number		= 0;
			_install    = 0;
			_cost       = 0;
			_inbox		= 0;
		}
		public ItemData (int index = -1) {
			_baseIndex	= index;
			_id			= "";
			_uid		= "";
			_open		= false;
			_number		= 0;
			_install    = 0;
			_cost       = 0;
			_inbox		= 0;
		}
		public ItemData (ItemData dat) {
			Set(dat);
		}
		
		/// <summary>
		/// number is read through its getter, so the copy gets a value already clamped against the
		/// source's master row, and that clamp is also written back into the source. A null
		/// argument throws.
		/// </summary>
		public void Set(ItemData dat) {
			_baseIndex	= dat.baseIndex;
			_id			= dat.id;
			_uid		= dat.uid;
			_open		= dat.open;
			_number		= dat.number;
			_install    = dat.install;
			_cost       = dat.cost;
			_inbox		= dat._inbox;
		}
		#endregion
	}
}
