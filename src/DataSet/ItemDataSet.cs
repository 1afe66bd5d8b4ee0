/*
 * Defines the static master record for an item type. LDItemDataSet is the table of these records
 * that ItemData indexes by position. The constructor fills every field from DataSetDef defaults.
 * Set copies another record, giving the copy its own TacticsData objects for passive and active so
 * the two records do not share them.
 */
using System.Runtime.Serialization;

namespace DataSet {
	/// <summary>
	/// The table that ItemData.datas reads through Instance, Count and an integer index.
	/// </summary>
	public class LDItemDataSet : LDDataSetBase<LDItemDataSet, ItemDataSet> {}

	[DataContract]
	public partial class ItemDataSet : DataSetBase {
		[DataMember]
		public int		index;
		[DataMember]
		public string	id;
		[DataMember]
		public string	name;
		[DataMember]
		public int		flags;
		[DataMember]
		public int		rare;
		[DataMember]
		public int		grade;
		[DataMember]
		public int		price;
		[DataMember]
		public bool		sale;
		[DataMember]
		public bool		buy;
		[DataMember]
		public int		useing;
		/// <summary>
		/// The upper bound that ItemData.number clamps an owned count to.
		/// </summary>
		[DataMember]
		public int		limit;
		[DataMember]
		public string	comment;
		[DataMember]
		public bool		open;
		[DataMember]
		public string	openItem;
		[DataMember]
		public string	recipe;
		[DataMember]
		public string	image;
		[DataMember]
		public TacticsData passive;
		[DataMember]
		public TacticsData active;
		
		public ItemDataSet () {
			index		= DataSetDef.NONINDEX;
			id			= DataSetDef.NULL;
			name		= DataSetDef.NULL;
			flags		= DataSetDef.MIN_ITEMDATASET_FLAGS;
			rare		= DataSetDef.MIN_ITEMDATASET_RARE;
			grade		= DataSetDef.MIN_ITEMDATASET_GRADE;
			price		= DataSetDef.MIN_ITEMDATASET_PRICE;
			sale		= false;
			buy			= false;
			useing		= DataSetDef.MININDEX;
			limit		= DataSetDef.MIN_ITEMDATASET_LIMIT;
			comment		= DataSetDef.NULL;
			open		= false;
			openItem	= DataSetDef.NULL;
			recipe		= DataSetDef.NULL;
			image		= DataSetDef.NULL;
			passive     = new TacticsData();
			active		= new TacticsData();
		}
		
		public ItemDataSet (ItemDataSet dat) {
			Set(dat);
		}
		
		public void Set(ItemDataSet dat) {
			index       =  dat.index;
			id          =  dat.id;
			name        =  dat.name;
			flags       =  dat.flags;
			rare        =  dat.rare;
			grade       =  dat.grade;
			price       =  dat.price;
			sale        =  dat.sale;
			buy         =  dat.buy;
			useing      =  dat.useing;
			limit       =  dat.limit;
			comment     =  dat.comment;
			open        =  dat.open;
			openItem    =  dat.openItem;
			recipe      =  dat.recipe;
			image       =  dat.image;
			// New TacticsData objects are built here so edits to this copy's tactics do not reach
			// the source. Strings and value fields are simply assigned.
			passive		= new TacticsData(dat.passive);
			active      = new TacticsData(dat.active);
		}
	}
}
