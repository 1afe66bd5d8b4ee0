/*
 * Defines the static master record for a mission: map data, chapter and type, participant slots,
 * limits, win, lose and special conditions, scenario hooks and rewards. These records are held in
 * the LDMissionDataSet table. The constructor fills every field with DataSetDef defaults. The map
 * and event lists start as five empty strings, and the character list starts as
 * MISSIONDATASET_CHARACTER slots set to NONINDEX. Set copies another record; list fields pass
 * through DataSetDef.ListCopy and reward goes through the RewardData copy constructor rather than
 * being shared by reference. LimitFree and LimitSpecial read two special values of limit.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet {
	public class LDMissionDataSet : LDDataSetBase<LDMissionDataSet, MissionDataSet> {}

	[DataContract]
	public class MissionDataSet : DataSetBase {
		[DataMember]
		public int				id;
		[DataMember]
		public string			ident;
		[DataMember]
		public string			name;
		[DataMember]
		public int        chapter;
		[DataMember]
		public string			title;
		[DataMember]
		public int        type;
		[DataMember]
		public int				category;
		[DataMember]
		public int				difficulty;
		[DataMember]
		public string			display;
		[DataMember]
		public string			mapdata;
		/// <summary>
		/// Defaults to five slots holding empty strings.
		/// </summary>
		[DataMember]
		public List<string>	mapdatas;
		[DataMember]
		public string			connect;
		[DataMember]
		public string			comment;
		/// <summary>
		/// Read by LimitFree and LimitSpecial: 0 and -1 carry special meaning there.
		/// </summary>
		[DataMember]
		public int				limit;
		[DataMember]
		public string			advanceLimit;				//前衛数上限条件
		/// <summary>
		/// Defaults to MISSIONDATASET_CHARACTER slots, each holding NONINDEX.
		/// </summary>
		[DataMember]
		public List<int>		character;
		[DataMember]
		public int				moved;
		[DataMember]
		public int				costTurn;
		[DataMember]
		public string			image;
		[DataMember]
		public int				provision;
		[DataMember]
		public int				goal;
		[DataMember]
		public int				attacks;
		[DataMember]
		public int				battleReward;
		[DataMember]
		public RewardData			reward;
		[DataMember]
		public int				conditions;
		[DataMember]
		public string			winConditions;
		[DataMember]
		public string			loseConditions;
		[DataMember]
		public string			spConditions;
		[DataMember]
		public string			challenge;
		[DataMember]
		public string			preScenario;
		[DataMember]
		public string			openScenario;
		[DataMember]
		public string			missionFace;
		[DataMember]
		public string			situation;
		[DataMember]
		public int				evbattlesIndex;
		/// <summary>
		/// Defaults to five empty strings, alongside evbattlesIndex at NONINDEX.
		/// </summary>
		[DataMember]
		public List<string>	evbattles;

		public MissionDataSet () {
			id				= 0;
			ident			= DataSetDef.NULL;
			name			= DataSetDef.NULL;
			chapter         = DataSetDef.MIN_MISSIONDATASET_CHAPTER;
			title			= DataSetDef.NULL;
			type            = DataSetDef.MIN_MISSIONDATASET_TYPE;
			category		= DataSetDef.MIN_MISSIONDATASET_CATEGORY;
			difficulty		= DataSetDef.MIN_MISSIONDATASET_DIFF;
			display			= DataSetDef.NULL;
			mapdata			= DataSetDef.NULL;
			mapdatas		= DataSetDef.SetInitialize(5, "");
			connect			= DataSetDef.NULL;
			comment			= DataSetDef.NULL;
			limit			= DataSetDef.MIN_MISSIONDATASET_LIMIT;
			advanceLimit	= DataSetDef.NULL;
			character		= DataSetDef.SetInitialize(DataSetDef.MISSIONDATASET_CHARACTER, DataSetDef.NONINDEX);
			moved			= DataSetDef.MIN_MISSIONDATASET_MOVED;
			costTurn		= DataSetDef.MIN_MISSIONDATASET_COSTTURN;
			image			= DataSetDef.NULL;
			provision		= DataSetDef.MIN_MISSIONDATASET_PROVISION;
			goal			= DataSetDef.MIN_MISSIONDATASET_PROVISION;
			attacks		 	= DataSetDef.MIN_MISSIONDATASET_ATTACKS;
			battleReward	= DataSetDef.NONINDEX;
			reward          = new RewardData();
			conditions		= 0;
			winConditions   = DataSetDef.NULL;
			loseConditions	= DataSetDef.NULL;
			spConditions	= DataSetDef.NULL;
			challenge		= DataSetDef.NULL;
			preScenario		= DataSetDef.NULL;
			openScenario	= DataSetDef.NULL;
			missionFace		= DataSetDef.NULL;
			situation		= DataSetDef.NULL;
			evbattlesIndex	= DataSetDef.NONINDEX;
			evbattles		= DataSetDef.SetInitialize(5, "");
		}

		public MissionDataSet (MissionDataSet dat) {
			Set(dat);
		}

		public void Set(MissionDataSet dat) {
			id				= dat.id;
			ident			= dat.ident;
			name			= dat.name;
			chapter         = dat.chapter;
			title			= dat.title;
			type            = dat.type;
			category		= dat.category;
			difficulty		= dat.difficulty;
			display			= dat.display;
			mapdata			= dat.mapdata;
			// Lists are passed through ListCopy and reward is rebuilt, while strings and ints are
			// assigned directly.
			mapdatas		= DataSetDef.ListCopy(dat.mapdatas);
			connect			= dat.connect;
			comment			= dat.comment;
			limit			= dat.limit;
			advanceLimit	= dat.advanceLimit;
			character		= DataSetDef.ListCopy(dat.character);
			moved			= dat.moved;
			costTurn		= dat.costTurn;
			image			= dat.image;
			provision		= dat.provision;
			goal			= dat.goal;
			attacks 		= dat.attacks;
			battleReward	= dat.battleReward;
			reward          = new RewardData(dat.reward);
			conditions		= dat.conditions;
			winConditions	= dat.winConditions;
			loseConditions	= dat.loseConditions;
			spConditions	= dat.spConditions;
			challenge		= dat.challenge;
			preScenario		= dat.preScenario;
			openScenario	= dat.openScenario;
			missionFace		= dat.missionFace;
			situation		= dat.situation;
			evbattlesIndex	= dat.evbattlesIndex;
			evbattles		= DataSetDef.ListCopy(dat.evbattles);
		}

		[IgnoreDataMember]
		public bool LimitFree {
			get {
				if (limit != 0) { return false; }
				return true;
			}
		}

		[IgnoreDataMember]
		public bool LimitSpecial {
			get {
				if (limit != -1) { return false; }
				return true;
			}
		}

		/// <summary>
		/// Assigns and returns the new difficulty, so a call can be used inside an expression.
		/// </summary>
		public int DBSetDifficulty(int diff) {
			return difficulty = diff;
		}
	}

}
