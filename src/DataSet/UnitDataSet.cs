/*
 * Defines the data-contract record for one unit: identity, classification, ability blocks, skill
 * lists, resistances, display assets and battle text. The default constructor fills every field
 * from DataSetDef constants and sized lists. The copy constructor and Set copy every declared
 * field from another record, rebuilding the three ability objects through their copy constructors
 * and taking lists through DataSetDef copy helpers. GetActiveSkillIdEnemy builds a skill key
 * tagged with a battle position.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// ユニットデータセットクラスデータ
	/// </summary>
	[DataContract]
	public class UnitDataSet : DataSetBase
	{
		/// <summary>
		/// Matched against a unit's baseIndex by LDUnitDataSet.GetUnit; defaults to
		/// DataSetDef.NONINDEX.
		/// </summary>
		[DataMember]
		public int index;
		[DataMember]
		public string id;
		[DataMember]
		public string name;
		[DataMember]
		public string memo;
		[DataMember]
		public string size;
		[DataMember]
		public string recipe;
		[DataMember]
		public string permission;
		[DataMember]
		public string type;
		[DataMember]
		public string category;
		[DataMember]
		public int rarity;
		[DataMember]
		public string stoneType;
		[DataMember]
		public int limit;
		[DataMember]
		public int coefficient;
		[DataMember]
		public int job;
		[DataMember]
		public int frequency;	//				<=ここまでは全データ
		[DataMember]
		public int hate;
		[DataMember]
		public int trapDecrease;
		[DataMember]
		public string droprate;
		[DataMember]
		public string tribe;
		[DataMember]
		public string special;
		[DataMember]
		public AbilityBase basic;
		[DataMember]
		public AbilityBase growth;
		[DataMember]
		public EigenvaluBase eigenvalu;
		[DataMember]
		public int soul;
		[DataMember]
		public List<SkillData> passive;
		[DataMember]
		public List<TacticsData> active;
		[DataMember]
		public int ai;
		[DataMember]
		public List<int> resist;	//			<=ここまではテキストインポートあり
		[DataMember]
		public List<int> attribute;
		[DataMember]
		public List<string> weakness;
		[DataMember]
		public int price;
		[DataMember]
		public bool used;
		[DataMember]
		public bool buy;
		[DataMember]
		public int hit;
		[DataMember]
		public string image;
		[DataMember]
		public List<string> sd;
		[DataMember]
		public List<int> offset;
		[DataMember]
		public string comment;
		[DataMember]
		public List<string> attack;
		[DataMember]
		public List<string> script;
		[DataMember]
		public List<string> winComm;
		[DataMember]
		public string entryComm;

		/// <summary>
		/// Sized lists come from DataSetDef.SetInitialize with a count constant and, for value
		/// lists, a fill value; used and buy start true, while price and hit start at zero.
		/// Deserialization by DataContractSerializer does not run this constructor.
		/// </summary>
		public UnitDataSet ()
		{
			index = DataSetDef.NONINDEX;
			id		= DataSetDef.NULL;
			name	= DataSetDef.NULL;
			recipe	= DataSetDef.NULL;
			permission = DataSetDef.NULL;
			type	= DataSetDef.NULL;
			category = DataSetDef.NULL;
			rarity	= DataSetDef.MIN_UNITDATASET_RARITY;
			stoneType = DataSetDef.NULL;
			limit	= DataSetDef.MIN_UNITDATASET_LIMIT;
			coefficient = DataSetDef.INIT_UNITDATASET_COEFFICIENT;
			job		= DataSetDef.MIN_JOB;
			frequency = DataSetDef.MIN_UNITDATASET_FREQUENCY;
			hate 	= DataSetDef.MIN_UNITDATASET_HATE;
			trapDecrease = DataSetDef.MIN_UNITDATASET_TRAPDECREASE;
			droprate = DataSetDef.NULL;
			tribe = DataSetDef.NULL;
			special = DataSetDef.NULL;
			basic	= new AbilityBase();
			growth	= new AbilityBase();
			eigenvalu = new EigenvaluBase();
			soul	= DataSetDef.INIT_UNITDATASET_SOUL;
			// passive and active are sized by UNITDATASET_PASSIVE and UNITDATASET_ACTIVE;
			// GetActiveSkillIdEnemy treats UNITDATASET_ACTIVE as the upper bound for activeIndex.
			passive = DataSetDef.SetInitialize<SkillData>(DataSetDef.UNITDATASET_PASSIVE);
			active	= DataSetDef.SetInitialize<TacticsData>(DataSetDef.UNITDATASET_ACTIVE);
			ai		= DataSetDef.INIT_UNITDATASET_AI;
			resist 	= DataSetDef.SetInitialize<int>(DataSetDef.UNITDATASET_RESIST,0);
			attribute = DataSetDef.SetInitialize<int>(DataSetDef.UNITDATASET_ATTRIBUTE,0);
			weakness = DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_WEAKNESS,DataSetDef.NULL);
			price = 0;
			used = true;
			buy = true;
			size = DataSetDef.NULL;
			hit = 0;
			image = DataSetDef.NULL;
			sd	  = DataSetDef.SetInitialize <string>(DataSetDef.UNITDATASET_SD		, DataSetDef.NULL);
			offset= DataSetDef.SetInitialize<int>(DataSetDef.UNITDATASET_OFFSET		, 0);
			comment = DataSetDef.NULL;
			attack= DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_ATTACK	, DataSetDef.NULL);
			script= DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_SCRIPT	, DataSetDef.NULL);
			winComm 	= DataSetDef.SetInitialize<string>(DataSetDef.UNITDATASET_WINCOMM , DataSetDef.NULL);
			entryComm = DataSetDef.NULL;
			memo = DataSetDef.NULL;
		}

		/// <summary>
		/// Skips the default constructor, so every field, including each list, is taken from dat
		/// through Set.
		/// </summary>
		public UnitDataSet (UnitDataSet dat)
		{
			Set(dat);
		}

		public void Set (UnitDataSet dat)
		{
			index	= dat.index;
			id		= dat.id;
			name	= dat.name;
			recipe	= dat.recipe;
			permission = dat.permission;
			type	= dat.type;
			category = dat.category;
			rarity	= dat.rarity;
			stoneType = dat.stoneType;
			limit		= dat.limit;
			coefficient = dat.coefficient;
			job			= dat.job;
			frequency	= dat.frequency;
			hate 		= dat.hate;
			trapDecrease = dat.trapDecrease;
			droprate = dat.droprate;
			tribe = dat.tribe;
			special = dat.special;
			// Each ability object is created with new from dat's, so later edits to basic, growth
			// or eigenvalu here do not reach dat's objects.
			basic	= new AbilityBase(dat.basic);
			growth	= new AbilityBase(dat.growth);
			eigenvalu = new EigenvaluBase(dat.eigenvalu);
			soul		= dat.soul;
			// Class-typed skill lists use ListClassCopy, while value and string lists use
			// ListCopy.
			passive  = DataSetDef.ListClassCopy<SkillData> (dat.passive);
			active 	 = DataSetDef.ListClassCopy<TacticsData> (dat.active);
			ai		= dat.ai;
			resist 	 = DataSetDef.ListCopy<int> (dat.resist);
			attribute= DataSetDef.ListCopy<int> (dat.attribute);
			weakness = DataSetDef.ListCopy<string> (dat.weakness);
			price = dat.price;
			used = dat.used;
			buy = dat.buy;
			size = dat.size;
			hit = dat.hit;
			image = dat.image;
			sd		= DataSetDef.ListCopy<string> (dat.sd);
			offset 	= DataSetDef.ListCopy<int> (dat.offset);
			comment = dat.comment;
			attack	= DataSetDef.ListCopy<string> (dat.attack);
			script	= DataSetDef.ListCopy<string> (dat.script);
			winComm 	= DataSetDef.ListCopy<string> (dat.winComm);
			entryComm = dat.entryComm;
			memo = dat.memo;
		}
		/// <summary>
		/// バトルグループメンバー内で使用するIDのみ
		/// </summary>
		/// <returns>The active skill identifier enemy.</returns>
		/// <param name="locate">Locate.</param>
		/// <param name="activeIndex">Active index.</param>
		public string GetActiveSkillIdEnemy(int locate, int activeIndex)
		{
			// Stays DataSetDef.NULL unless every check below passes.
			string ret = DataSetDef.NULL;
			// Both ranges are exclusive: locate must lie strictly between NONINDEX and
			// PARTYDATA_BATTLEMEMBER_ENEMY, and activeIndex strictly between NONINDEX and
			// UNITDATASET_ACTIVE. Because && stops at the first false test, active is indexed only
			// after activeIndex passes both bounds, and an entry whose id equals DataSetDef.NULL
			// yields NULL.
			if (locate > DataSetDef.NONINDEX
				&& locate < DataSetDef.PARTYDATA_BATTLEMEMBER_ENEMY
				&& activeIndex > DataSetDef.NONINDEX
				&& activeIndex < DataSetDef.UNITDATASET_ACTIVE
				&& active[activeIndex].id != DataSetDef.NULL)
			{
				// The key joins skill id and position with '@'; for a skill id "fire" at locate 2
				// the result is "fire@2".
				ret = active[activeIndex].id + "@" + locate.ToString();
			}
			return ret;
		}
	}
}
