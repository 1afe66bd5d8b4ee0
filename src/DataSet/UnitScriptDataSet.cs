/*
 * Holds one unit's text entries, one string or list of strings per situation, together with an
 * integer key and a name, and plugs into a CSV loader through LDUnitScriptDataSet. Raw CSV lines
 * first pass through UnitScriptDataSetPreProcess, which checks the key and name columns and logs
 * problems. Decoded objects then pass through UnitScriptDataSetPostProcess. Every public property
 * normalizes its backing field when read and writes the normalized value back, so reading the data
 * changes stored state. Set reads its source only through these properties, so copying also
 * normalizes the source.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

using DataSet;

namespace DataSet {
	///	<summary>
	///	Definition
	///	</summary>
	public class LDUnitScriptDataSet: LDDataSetBase<LDUnitScriptDataSet,UnitScriptDataSet>{}


	///	<summary>
	///	import
	///		UnitScriptDataSet
	///	</summary>
	[DataContract]
	public class UnitScriptDataSet: DataSetBase {
		/// <summary>
		/// Integer key of the row. It is not clamped when stored, only when read through index.
		/// </summary>
		[DataMember]	protected		int					_index;				// 0

		///	<summary>
		///	ユニット名
		///	</summary>
		[DataMember]	protected		string				_name;				// 1

		///	<summary>
		///	攻撃スクリプト
		///	</summary>
		[DataMember]	protected		List<string>		_attack;			// 2 - 7

		///	<summary>
		///	スペシャル時セリフ
		///	</summary>
		[DataMember]	protected		List<string>		_speciality;		// 8 - 13

		///	<summary>
		///	被ダメージ時
		///	</summary>
		[DataMember]	protected		List<string>		_hit;				// 14 - 19

		///	<summary>
		///	回復受けた時
		///	</summary>
		[DataMember]	protected		List<string>		_cure;				// 20 - 22

		///	<summary>
		///	相手を撃破時
		///	</summary>
		[DataMember]	protected		List<string>		_halfline;			// 23 - 36

		///	<summary>
		///	撃破受けた時
		///	</summary>
		[DataMember]	protected		List<string>		_dead;				// 37 - 49

		///	<summary>
		///	戦闘開始時
		///	</summary>
		[DataMember]	protected		List<string>		_inBattle;			// 50 - 55

		///	<summary>
		///	勝利時
		///	</summary>
		[DataMember]	protected		List<string>		_winner;			// 56 - 58

		///	<summary>
		///	対象が変更時
		///	</summary>
		[DataMember]	protected		string				_change;			// 59

		///	<summary>
		///	召喚された時
		///	</summary>
		[DataMember]	protected		List<string>		_summon;			// 60 - 65

		///	<summary>
		///	迷宮で
		///	</summary>
		[DataMember]	protected		List<string>		_inDungeon;			// 66 - 67

		///	<summary>
		///	特定のイベント
		///	</summary>
		[DataMember]	protected		List<string>		_events;			// 68 - 74

		///	<summary>
		///	宝箱発見
		///	</summary>
		[DataMember]	protected		List<string>		_treasure;			// 75 - 78

		///	<summary>
		///	野営
		///	</summary>
		[DataMember]	protected		List<string>		_camp;				// 79 - 81

		///	<summary>
		///	ゴール時
		///	</summary>
		[DataMember]	protected		List<string>		_goal;				// 82 - 85

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				int					index{
			get {
				// Clamps the stored key into the range NONINDEX to MAXINDEX and stores the clamped
				// value back, so an out-of-range value given to the setter lasts only until the
				// next read.
				return _index = Math.Min( DataSetDef.MAXINDEX,Math.Max( DataSetDef.NONINDEX , _index ) );
			}
			set {
				_index = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				string				name{
			get {
				// Replaces a null name with DataSetDef.NULL and keeps the replacement in _name, so
				// later reads skip the check.
				return _name = _name == null ? DataSetDef.NULL : _name;
			}
			set {
				_name = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		attack{
			get {
				// Passes the stored list, its count constant UNITSCRIPTDATASET_ATTACK and
				// DataSetDef.NULL to SetList, and stores whatever SetList returns back in _attack.
				// Every list property below follows the same pattern with its own count constant.
				return _attack = DataSetDef.SetList<string>(_attack,DataSetDef.UNITSCRIPTDATASET_ATTACK,DataSetDef.NULL);
			}
			set {
				_attack = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		speciality{
			get {
				return _speciality = DataSetDef.SetList<string>(_speciality,DataSetDef.UNITSCRIPTDATASET_SPECIALITY,DataSetDef.NULL);
			}
			set {
				_speciality = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		hit{
			get {
				return _hit = DataSetDef.SetList<string>(_hit,DataSetDef.UNITSCRIPTDATASET_HIT,DataSetDef.NULL);
			}
			set {
				_hit = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		cure{
			get {
				return _cure = DataSetDef.SetList<string>(_cure,DataSetDef.UNITSCRIPTDATASET_CURE,DataSetDef.NULL);
			}
			set {
				_cure = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		halfline{
			get {
				return _halfline = DataSetDef.SetList<string>(_halfline,DataSetDef.UNITSCRIPTDATASET_HALFLINE,DataSetDef.NULL);
			}
			set {
				_halfline = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		dead{
			get {
				return _dead = DataSetDef.SetList<string>(_dead,DataSetDef.UNITSCRIPTDATASET_DEAD,DataSetDef.NULL);
			}
			set {
				_dead = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		inBattle{
			get {
				return _inBattle = DataSetDef.SetList<string>(_inBattle,DataSetDef.UNITSCRIPTDATASET_INBATTLE,DataSetDef.NULL);
			}
			set {
				_inBattle = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		winner{
			get {
				return _winner = DataSetDef.SetList<string>(_winner,DataSetDef.UNITSCRIPTDATASET_WINNER,DataSetDef.NULL);
			}
			set {
				_winner = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				string				change{
			get {
				// Uses the same null replacement as name, for the single text stored in _change.
				return _change = _change == null ? DataSetDef.NULL : _change;
			}
			set {
				_change = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		summon{
			get {
				return _summon = DataSetDef.SetList<string>(_summon,DataSetDef.UNITSCRIPTDATASET_SUMMON,DataSetDef.NULL);
			}
			set {
				_summon = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		inDungeon{
			get {
				return _inDungeon = DataSetDef.SetList<string>(_inDungeon,DataSetDef.UNITSCRIPTDATASET_INDUNGEON,DataSetDef.NULL);
			}
			set {
				_inDungeon = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		events{
			get {
				return _events = DataSetDef.SetList<string>(_events,DataSetDef.UNITSCRIPTDATASET_EVENTS,DataSetDef.NULL);
			}
			set {
				_events = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		treasure{
			get {
				return _treasure = DataSetDef.SetList<string>(_treasure,DataSetDef.UNITSCRIPTDATASET_TREASURE,DataSetDef.NULL);
			}
			set {
				_treasure = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		camp{
			get {
				return _camp = DataSetDef.SetList<string>(_camp,DataSetDef.UNITSCRIPTDATASET_CAMP,DataSetDef.NULL);
			}
			set {
				_camp = value;
			}
		}

		///	<summary>
		///	アクセサ
		///	</summary>
		[IgnoreDataMember] public				List<string>		goal{
			get {
				return _goal = DataSetDef.SetList<string>(_goal,DataSetDef.UNITSCRIPTDATASET_GOAL,DataSetDef.NULL);
			}
			set {
				_goal = value;
			}
		}

		///	<summary>
		///	Initialize Constructor
		///	</summary>
		public UnitScriptDataSet() {
			// Assigns the backing fields directly instead of going through the properties. Each
			// list is built with SetInitialize from the same count constant and DataSetDef.NULL
			// that its getter later hands to SetList.
			_index			= DataSetDef.NONINDEX;												// 0
			_name			= DataSetDef.NULL;													// 1
			_attack			= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_ATTACK,DataSetDef.NULL);			// 2 - 7
			_speciality		= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_SPECIALITY,DataSetDef.NULL);		// 8 - 13
			_hit			= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_HIT,DataSetDef.NULL);				// 14 - 19
			_cure			= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_CURE,DataSetDef.NULL);				// 20 - 22
			_halfline		= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_HALFLINE,DataSetDef.NULL);			// 23 - 36
			_dead			= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_DEAD,DataSetDef.NULL);				// 37 - 49
			_inBattle		= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_INBATTLE,DataSetDef.NULL);			// 50 - 55
			_winner			= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_WINNER,DataSetDef.NULL);			// 56 - 58
			_change			= DataSetDef.NULL;													// 59
			_summon			= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_SUMMON,DataSetDef.NULL);			// 60 - 65
			_inDungeon		= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_INDUNGEON,DataSetDef.NULL);			// 66 - 67
			_events			= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_EVENTS,DataSetDef.NULL);			// 68 - 74
			_treasure		= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_TREASURE,DataSetDef.NULL);			// 75 - 78
			_camp			= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_CAMP,DataSetDef.NULL);				// 79 - 81
			_goal			= DataSetDef.SetInitialize<string>(DataSetDef.UNITSCRIPTDATASET_GOAL,DataSetDef.NULL);				// 82 - 85
		}

		///	<summary>
		///	Set Constructor
		///	</summary>
		public UnitScriptDataSet( UnitScriptDataSet dat ) {
			// The copy constructor does not run the default initialization. Set assigns every
			// field, so none is left at its language default.
			Set( dat );
		}

		///	<summary>
		///	Copy
		///	</summary>
		public void Set( UnitScriptDataSet dat ) {
			// Reads dat through its properties rather than its fields, so the copied key is
			// already clamped, null texts are already replaced, and each list has already been
			// through SetList. These reads also write the normalized values back into dat. Lists
			// go through ListCopy rather than being assigned directly.
			_index			= dat.index;													// 0
			_name			= dat.name;														// 1
			_attack			= DataSetDef.ListCopy<string>(dat.attack);						// 2 - 7
			_speciality		= DataSetDef.ListCopy<string>(dat.speciality);					// 8 - 13
			_hit			= DataSetDef.ListCopy<string>(dat.hit);							// 14 - 19
			_cure			= DataSetDef.ListCopy<string>(dat.cure);						// 20 - 22
			_halfline		= DataSetDef.ListCopy<string>(dat.halfline);					// 23 - 36
			_dead			= DataSetDef.ListCopy<string>(dat.dead);						// 37 - 49
			_inBattle		= DataSetDef.ListCopy<string>(dat.inBattle);					// 50 - 55
			_winner			= DataSetDef.ListCopy<string>(dat.winner);						// 56 - 58
			_change			= dat.change;													// 59
			_summon			= DataSetDef.ListCopy<string>(dat.summon);						// 60 - 65
			_inDungeon		= DataSetDef.ListCopy<string>(dat.inDungeon);					// 66 - 67
			_events			= DataSetDef.ListCopy<string>(dat.events);						// 68 - 74
			_treasure		= DataSetDef.ListCopy<string>(dat.treasure);					// 75 - 78
			_camp			= DataSetDef.ListCopy<string>(dat.camp);						// 79 - 81
			_goal			= DataSetDef.ListCopy<string>(dat.goal);						// 82 - 85
		}

	} // class


	/// <summary>
	///	PreDecode
	/// </summary>
	[CsvPreDecoderEvent( "LDUnitScriptDataSet" )]
	public class UnitScriptDataSetPreProcess : CsvPrePostProcessBass {
		/// <summary>
		/// Column positions in a raw CSV line. Column 0 is checked for a '#' marker, so the key and
		/// name sit one column later than the field order noted on the data fields.
		/// </summary>
		private const int CONST_INDEX		= 1;
		private const int CONST_NAME		= 2;

		/// <summary>
		/// Format text for the first error entry. It is filled with the raw key and name columns
		/// and wrapped in Unity rich-text color tags.
		/// </summary>
		private string errStr = "<color=red>エラー　_index = {0}    _name = {1}</color>";

		public override object OnProcess(object obj) {
			// Receives one raw CSV line as a string. Any other object becomes null through the as
			// cast and is returned as null.
			string data				= obj as string;	// データを分割して必要に応じて超過している分を削除する
			List<string> _list		= new List<string>();
			List<string> _err		= new List<string>();
			string rStr				= data;

			// A line whose first column is non-empty and contains '#' skips validation entirely.
			// An empty first column, or one without '#', is validated.
			if(!string.IsNullOrEmpty(data)){
				// 文字の生成
				_list.AddRange(data.Split(','));

				// エラー文の生成
				if(string.IsNullOrEmpty(_list[0])||_list[0].IndexOf("#")==-1){
				
					// This header entry is added for every validated line, which is why the check
					// below compares the count with 1 rather than 0. Reading columns 1 and 2 needs
					// at least three comma-separated fields; a shorter line throws
					// ArgumentOutOfRangeException.
					_err.Add(string.Format(errStr,_list[CONST_INDEX],_list[CONST_NAME]));

					// 各項目のエラー
					if(string.IsNullOrEmpty(_list[CONST_INDEX]) 
					   || int.Parse(_list[CONST_INDEX]) < DataSetDef.MININDEX 
					   || int.Parse(_list[CONST_INDEX]) > DataSetDef.MAXINDEX)	{
						
						// Reached for an empty key or one outside MININDEX to MAXINDEX. A key that
						// is not an integer makes int.Parse throw FormatException before this
						// point.
						_err.Add("　　　　<color=yellow>_index = " +_list[CONST_INDEX]+ "　は空白もしくは不正な値です</color>");
					}

					// 各項目のエラー
					if(string.IsNullOrEmpty(_list[CONST_NAME]))	{
						_err.Add("　　　　<color=yellow>_nameが空白です</color>");	
					}
				}

				// More than one entry means a column check failed beyond the header. In that case
				// every entry is logged in order, and the line is returned as it came in.
				if(_err.Count > 1){
					foreach(string e in _err){
						CDebug.Logx(CDEnum.DATASET,e);
					}
				}else{
					// Rejoining the split fields with the same comma separator yields text
					// identical to data.
					rStr = string.Join(",",_list.ToArray());
				}
			}

			// A null or empty input reaches here unchanged and without any logging.
			return rStr;
		}

	} // class


	/// <summary>
	///	PostDecode
	/// </summary>
	[CsvPostDecoderEvent( "LDUnitScriptDataSet" )]
	public class UnitScriptDataSetPostProcess : CsvPrePostProcessBass {
		public override object OnProcess(object obj) {
			UnitScriptDataSet data		= obj as UnitScriptDataSet;

			// Reading name replaces a null _name with DataSetDef.NULL before the test. If the cast
			// above produced null, this read throws NullReferenceException.
			if(string.IsNullOrEmpty(data.name) == false) {
				
			}

			// Returns the same object it received, not a copy.
			return data;
		}

	} // class

} // namespace DataSet
