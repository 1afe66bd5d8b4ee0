/*
 * Defines the static master record for a crafting recipe. It holds the unlock criteria (open
 * level, open item, open scenario, open flag), a required item, resource amounts and material
 * entries. These records are held in the LDRecipeDataSet table. The resource and material lists
 * are both sized by RECIPEDATASET_RESOURCE. MaterialData pairs a material id with a cost. Set
 * copies the lists through DataSetDef helpers rather than sharing them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet {
	public class LDRecipeDataSet : LDDataSetBase<LDRecipeDataSet, RecipeDataSet> {}

	[DataContract]
	public class RecipeDataSet : DataSetBase {
		[DataMember]
		public int				index;
		[DataMember]
		public string			id;
		[DataMember]
		public string			name;
		[DataMember]
		public int        openLevel;
		[DataMember]
		public string			openItem;
		[DataMember]
		public string			openScenario;
		[DataMember]
		public bool				open;
		[DataMember]
		public string			requireItem;
		[DataMember]
		public List<int>		resource;
		[DataMember]
		public List<MaterialData>	material;
		
		public RecipeDataSet () {
			index			= DataSetDef.NONINDEX;
			id				= DataSetDef.NULL;
			name			= DataSetDef.NULL;
			openLevel		= 0;
			openItem		= DataSetDef.NULL;
			openScenario	= DataSetDef.NULL;
			open			= false;
			requireItem		= DataSetDef.NULL;
			// Every resource amount starts at 0.
			resource		= DataSetDef.SetInitialize(DataSetDef.RECIPEDATASET_RESOURCE, 0);
			material		= DataSetDef.SetInitialize<MaterialData>(DataSetDef.RECIPEDATASET_RESOURCE);
		}
		
		public RecipeDataSet (RecipeDataSet dat) {
			Set(dat);
		}
		
		public void Set(RecipeDataSet dat) {
			index			= dat.index;	
			id				= dat.id;
			name			= dat.name;
			openLevel		= dat.openLevel;
			openItem		= dat.openItem;
			openScenario	= dat.openScenario;
			open			= dat.open;
			requireItem		= dat.requireItem;
			resource		= DataSetDef.ListCopy(dat.resource);
			// The material entries go through ListClassCopy, while the int resource list goes
			// through ListCopy.
			material		= DataSetDef.ListClassCopy(dat.material);
		}
	}

	/// <summary>
	/// One material entry made of an id and a cost. The copy constructor delegates to Set.
	/// </summary>
	public class MaterialData {
		[DataMember]
		public	string	id;
		[DataMember]
		public	int		cost;

		public MaterialData () {
			id		= DataSetDef.NULL;
			cost	= 0;
		}

		public MaterialData (MaterialData dat) {
			Set(dat);
		}

		public void Set(MaterialData dat) {
			id		= dat.id;
			cost	= dat.cost;
		}
	}
}
