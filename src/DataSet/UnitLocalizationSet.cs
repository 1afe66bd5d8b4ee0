using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

using DataSet;

namespace DataSet {
	///	<summary>
	///	import
	///		UnitLocalizationSet
	///	</summary>
	[DataContract]
	public class UnitLocalizationSet: DataSetBase {
		///	<summary>
		///	Int Key Num
		///	</summary>
		[DataMember]			public int					index;				// 0

		///	<summary>
		///	ID
		///	</summary>
		[DataMember]			public string				id;					// 1

		///	<summary>
		///	名前
		///	</summary>
		[DataMember]			public LocalizeData			name;				// 2

		///	<summary>
		///	解説
		///	</summary>
		[DataMember]			public LocalizeData			comment;			// 3

		///	<summary>
		///	攻撃
		///	</summary>
		[DataMember]			public List<LocalizeData>	attack;				// 4 - 9

		///	<summary>
		///	スクリプト
		///	</summary>
		[DataMember]			public List<LocalizeData>	script;				// 10 - 12

		///	<summary>
		///	勝利コメント
		///	</summary>
		[DataMember]			public List<LocalizeData>	winComm;			// 13 - 18

		///	<summary>
		///	登場
		///	</summary>
		[DataMember]			public LocalizeData			entryComm;			// 19

		///	<summary>
		///	メモ 
		///	</summary>
		[DataMember]			public string				memo;				// 20

		///	<summary>
		///	Initialize Constructor
		///	</summary>
		public UnitLocalizationSet() {
			id			= DataSetDef.NULL;			// 1
			name		= new LocalizeData();		// 2
			comment		= new LocalizeData();		// 3
			// The list lengths come from DataSetDef constants. The column spans in the trailing
			// comments (4 - 9, 10 - 12, 13 - 18) must stay in step with those lengths, or the
			// fields after each list move to other columns.
			attack		= DataSetDef.SetInitialize<LocalizeData>(DataSetDef.UNITLOCALIZATIONSET_ATTACK);			// 4 - 9
			script		= DataSetDef.SetInitialize<LocalizeData>(DataSetDef.UNITLOCALIZATIONSET_SCRIPT);		// 10 - 12
			winComm		= DataSetDef.SetInitialize<LocalizeData>(DataSetDef.UNITLOCALIZATIONSET_WINCOMM);		// 13 - 18
			entryComm	= new LocalizeData();		// 19
			memo		= DataSetDef.NULL;			// 20
		}

		///	<summary>
		///	Set Constructor
		///	</summary>
		public UnitLocalizationSet( UnitLocalizationSet dat ) {
			// dat must be non-null, because Set reads its fields directly.
			Set( dat );
		}

		///	<summary>
		///	Copy
		///	</summary>
		public void Set( UnitLocalizationSet dat ) {
			index		= dat.index;									// 0
			id			= dat.id;										// 1
			// name, comment and entryComm are new LocalizeData objects built from dat's, so
			// changing them on this set does not touch dat.
			name		= new LocalizeData( dat.name );					// 2
			comment		= new LocalizeData( dat.comment );				// 3
			attack		= DataSetDef.ListClassCopy<LocalizeData>(dat.attack);			// 4 - 9
			script		= DataSetDef.ListClassCopy<LocalizeData>(dat.script);			// 10 - 12
			winComm		= DataSetDef.ListClassCopy<LocalizeData>(dat.winComm);			// 13 - 18
			entryComm	= new LocalizeData( dat.entryComm );			// 19
			memo		= dat.memo;										// 20
		}

	} // class



} // namespace DataSet
