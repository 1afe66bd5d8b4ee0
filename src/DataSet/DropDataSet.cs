/*
 * Holds one post-battle drop entry as DataContract fields: experience, gold, resource amounts, and
 * separate lists of item and equipment drops. The parameterless constructor fills defaults from
 * DataSetDef. The copy constructor and Set take another entry field by field, passing each list
 * through DataSetDef.ListCopy or DataSetDef.ListClassCopy. DropItem describes one drop line and is
 * copied the same way.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary> バトル後のドロップをまとめて定義する </summary>
    [DataContract]
	public class DropDataSet : DataSetBase
	{ 
		[DataMember]
		public int index;
		
		[DataMember]
		public string id;

		[DataMember]
		public int exp;
		
		[DataMember]
		public int gold;
		
		[DataMember]
		public List<int> resource;

		[DataMember]
		public List<DropItem> dropItem;
		
		[DataMember]
		public List<DropItem> dropEquip;

		public DropDataSet()
		{

			this.index = DataSetDef.NONINDEX;
			this.id    = DataSetDef.NULL;
			this.exp   = 0;
			this.gold  = 0;
			
			// The result of DataSetDef.SetInitialize is cast to List<int>, so a different returned
			// type throws InvalidCastException here.
			this.resource = (List<int>)DataSetDef.SetInitialize(DataSetDef.DROPDATASET_RESOURCE, 0);
			this.dropItem = (List<DropItem>)DataSetDef.SetInitialize<DropItem>(DataSetDef.DROPDATASET_DROPITEM);
			this.dropEquip = (List<DropItem>)DataSetDef.SetInitialize<DropItem>(DataSetDef.DROPDATASET_DROPEQUIP);
		}
		
		public DropDataSet(DropDataSet dat)
		{
			// Delegates to Set, so dat must not be null, or Set throws on its first read.
			this.Set(dat);
		}
		
		public void Set(DropDataSet dat)
		{
			this.index = dat.index;
			this.id    = dat.id;
			this.exp   = dat.exp;
			this.gold  = dat.gold;
			this.resource = DataSetDef.ListCopy(dat.resource);
			this.dropItem = DataSetDef.ListClassCopy(dat.dropItem);
			this.dropEquip = DataSetDef.ListClassCopy(dat.dropEquip);
		}

	}

    /// <summary> ドロップアイテム/装備を定義する</summary>
    public class DropItem
    {
        [DataMember]
        public string id;

        [DataMember]
        public string name;

        [DataMember]
        public int rate;

        [DataMember]
        public int number;

        /// <summary> 1で永久獲得。通常戦闘中は永久獲得で固定</summary>
        [DataMember]
        public int method;

        /// <summary>
        /// Marked IgnoreDataMember, so it is not serialised; Set still copies it between instances.
        /// </summary>
        [IgnoreDataMember]
        public int type;
      

        public DropItem()
        {
            this.id = DataSetDef.NULL;
            this.name = DataSetDef.NULL;
            this.rate = 0;
            this.number = 0;
            this.method = 0;
            this.type = 0;
        }
        public DropItem(DropItem dat)
        {
            this.Set(dat);
        }
        public void Set(DropItem dat)
        {
            this.id = dat.id;
            this.name = dat.name;
            this.rate = dat.rate;
            this.number = dat.number;
            this.method = dat.method;
            this.type = dat.type;
        }

    }

}
