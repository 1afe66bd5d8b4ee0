/*
 * Holds per-stage integer lists and three grouped coefficient objects for a battle skill work
 * record, exposed as properties that are all kept out of data contract serialization by
 * [IgnoreDataMember]. The three AbilityBaseLP properties create their object lazily on first read,
 * so they never hand back null. Each CalcA and CalcB list property routes its backing field
 * through DataSetDef.SetList with the argument 2 on every read and stores the result back before
 * returning it, while its setter stores the given list untouched. No property depends on another,
 * so they can be read or set in any order. The one coupling is that an assigned list reaches
 * readers only in the form SetList returns on the next read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// 活性状態のみ更新する戦闘用スキルワーク
	/// </summary>
	public partial class BattleSkillWork : DataSetBase
	{
		/// <summary>
		/// 補正をまとめて取得する
		/// </summary>
		[IgnoreDataMember] public AbilityBaseLP statusCoeff
		{
			// On a null backing field, ??= builds a new AbilityBaseLP, stores it and returns it;
			// later reads return that same stored instance, so changes made through the returned
			// object persist. Example: after statusCoeff = null, the first read creates object X
			// and the second read returns X again.
			get => _statusCoeff ??= new AbilityBaseLP();
			// Values are stored as given, including null; a null here never reaches readers,
			// because the next read replaces it with a fresh default AbilityBaseLP and any earlier
			// coefficients are lost.
			set => _statusCoeff = value;
		}
		/// <summary>
		/// 補正をまとめて取得する
		/// </summary>
		[IgnoreDataMember] public AbilityBaseLP statusCoeffB
		{
			// Same lazy pattern as statusCoeff but on its own backing field, so creating,
			// replacing or clearing one of the three coefficient objects never touches the others.
			get => _statusCoeffB ??= new AbilityBaseLP();
			// Assigning the same AbilityBaseLP instance here and to statusCoeff makes both
			// properties share it, so an edit through one shows through the other.
			set => _statusCoeffB = value;
		}
		/// <summary>
		/// 補正をまとめて取得する
		/// </summary>
		[IgnoreDataMember] public AbilityBaseLP statusCoeffC
		{
			// Third independent coefficient slot; reading it allocates only its own object and
			// leaves the statusCoeff and statusCoeffB fields as they were.
			get => _statusCoeffC ??= new AbilityBaseLP();
			// As with the other two, the setter runs no check and creates nothing; creation
			// happens only in the getter.
			set => _statusCoeffC = value;
		}

		/// <summary>計算段階=0000</summary>
		[IgnoreDataMember] public List<int> CalcA0000
		{
			// Reading is not free of side effects: every get calls SetList and overwrites the
			// backing field, so even evaluating the property, for example in a debugger watch,
			// updates stored state.
			get
			{
				// The current field value and the fixed argument 2 go to SetList, and its result
				// replaces the field. Example: after CalcA0000 = L, a read stores SetList(L, 2) as
				// R; the next read passes R, not L.
				_CalcA0000 = DataSetDef.SetList( _CalcA0000, 2 );
				// The stored reference itself is returned, not a copy made here, so adding to or
				// changing elements of the returned list alters what the next read passes to
				// SetList.
				return _CalcA0000;
			}
			// Assignment bypasses SetList; the list given is held unchanged, including null, and
			// only reaches callers after the next read has run it through SetList.
			set => _CalcA0000 = value;
		}
		/// <summary>計算段階=0101</summary>
		[IgnoreDataMember] public List<int> CalcA0101
		{
			get
			{
				// CalcA0101 and CalcB0101 share a stage code but have separate backing fields, so
				// setting or reading one never changes the other.
				_CalcA0101 = DataSetDef.SetList( _CalcA0101, 2 );
				return _CalcA0101;
			}
			set => _CalcA0101 = value;
		}
		/// <summary>計算段階=0102</summary>
		[IgnoreDataMember] public List<int> CalcA0102
		{
			get
			{
				_CalcA0102 = DataSetDef.SetList( _CalcA0102, 2 );
				return _CalcA0102;
			}
			set => _CalcA0102 = value;
		}
		/// <summary>計算段階=0201</summary>
		[IgnoreDataMember] public List<int> CalcA0201
		{
			get
			{
				_CalcA0201 = DataSetDef.SetList( _CalcA0201, 2 );
				return _CalcA0201;
			}
			set => _CalcA0201 = value;
		}
		/// <summary>計算段階=0202</summary>
		[IgnoreDataMember] public List<int> CalcA0202
		{
			get
			{
				// Assigning one List<int> instance to two of these properties makes them share
				// that list for as long as SetList hands the same reference back, so element edits
				// through one property appear in the other.
				_CalcA0202 = DataSetDef.SetList( _CalcA0202, 2 );
				return _CalcA0202;
			}
			set => _CalcA0202 = value;
		}
		/// <summary>計算段階=0301</summary>
		[IgnoreDataMember] public List<int> CalcA0301
		{
			get
			{
				_CalcA0301 = DataSetDef.SetList( _CalcA0301, 2 );
				return _CalcA0301;
			}
			set => _CalcA0301 = value;
		}
		/// <summary>計算段階=0302</summary>
		[IgnoreDataMember] public List<int> CalcA0302
		{
			get
			{
				_CalcA0302 = DataSetDef.SetList( _CalcA0302, 2 );
				return _CalcA0302;
			}
			set => _CalcA0302 = value;
		}
		/// <summary>計算段階=0303</summary>
		[IgnoreDataMember] public List<int> CalcA0303
		{
			get
			{
				// The argument 2 matches every other Calc getter here; altering it in one property
				// alone would make that stage the only one passing a different value to SetList.
				_CalcA0303 = DataSetDef.SetList( _CalcA0303, 2 );
				return _CalcA0303;
			}
			set => _CalcA0303 = value;
		}
		/// <summary>計算段階=0304</summary>
		[IgnoreDataMember] public List<int> CalcA0304
		{
			get
			{
				_CalcA0304 = DataSetDef.SetList( _CalcA0304, 2 );
				return _CalcA0304;
			}
			set => _CalcA0304 = value;
		}
		/// <summary>計算段階=0305</summary>
		[IgnoreDataMember] public List<int> CalcA0305
		{
			get
			{
				_CalcA0305 = DataSetDef.SetList( _CalcA0305, 2 );
				return _CalcA0305;
			}
			set => _CalcA0305 = value;
		}
		/// <summary>計算段階=0401</summary>
		[IgnoreDataMember] public List<int> CalcA0401
		{
			get
			{
				// Each get touches only its own field, so reading CalcA0401 before or after any
				// other stage property gives the same results.
				_CalcA0401 = DataSetDef.SetList( _CalcA0401, 2 );
				return _CalcA0401;
			}
			set => _CalcA0401 = value;
		}
		/// <summary>計算段階=0402</summary>
		[IgnoreDataMember] public List<int> CalcA0402
		{
			get
			{
				_CalcA0402 = DataSetDef.SetList( _CalcA0402, 2 );
				return _CalcA0402;
			}
			set => _CalcA0402 = value;
		}
		/// <summary>計算段階=0403</summary>
		[IgnoreDataMember] public List<int> CalcA0403
		{
			get
			{
				_CalcA0403 = DataSetDef.SetList( _CalcA0403, 2 );
				return _CalcA0403;
			}
			set => _CalcA0403 = value;
		}
		/// <summary>計算段階=0404</summary>
		[IgnoreDataMember] public List<int> CalcA0404
		{
			get
			{
				_CalcA0404 = DataSetDef.SetList( _CalcA0404, 2 );
				return _CalcA0404;
			}
			set => _CalcA0404 = value;
		}
		/// <summary>計算段階=0501</summary>
		[IgnoreDataMember] public List<int> CalcA0501
		{
			get
			{
				_CalcA0501 = DataSetDef.SetList( _CalcA0501, 2 );
				return _CalcA0501;
			}
			set => _CalcA0501 = value;
		}
		/// <summary>計算段階=0502</summary>
		[IgnoreDataMember] public List<int> CalcA0502
		{
			get
			{
				// Stage group 05 is the largest in the A series, with twelve lists from 0501 to
				// 0512, each with its own field and no link between them.
				_CalcA0502 = DataSetDef.SetList( _CalcA0502, 2 );
				return _CalcA0502;
			}
			set => _CalcA0502 = value;
		}
		/// <summary>計算段階=0503</summary>
		[IgnoreDataMember] public List<int> CalcA0503
		{
			get
			{
				_CalcA0503 = DataSetDef.SetList( _CalcA0503, 2 );
				return _CalcA0503;
			}
			set => _CalcA0503 = value;
		}
		/// <summary>計算段階=0504</summary>
		[IgnoreDataMember] public List<int> CalcA0504
		{
			get
			{
				_CalcA0504 = DataSetDef.SetList( _CalcA0504, 2 );
				return _CalcA0504;
			}
			set => _CalcA0504 = value;
		}
		/// <summary>計算段階=0505</summary>
		[IgnoreDataMember] public List<int> CalcA0505
		{
			get
			{
				_CalcA0505 = DataSetDef.SetList( _CalcA0505, 2 );
				return _CalcA0505;
			}
			set => _CalcA0505 = value;
		}
		/// <summary>計算段階=0506</summary>
		[IgnoreDataMember] public List<int> CalcA0506
		{
			get
			{
				_CalcA0506 = DataSetDef.SetList( _CalcA0506, 2 );
				return _CalcA0506;
			}
			set => _CalcA0506 = value;
		}
		/// <summary>計算段階=0507</summary>
		[IgnoreDataMember] public List<int> CalcA0507
		{
			get
			{
				_CalcA0507 = DataSetDef.SetList( _CalcA0507, 2 );
				return _CalcA0507;
			}
			set => _CalcA0507 = value;
		}
		/// <summary>計算段階=0508</summary>
		[IgnoreDataMember] public List<int> CalcA0508
		{
			get
			{
				_CalcA0508 = DataSetDef.SetList( _CalcA0508, 2 );
				return _CalcA0508;
			}
			set => _CalcA0508 = value;
		}
		/// <summary>計算段階=0509</summary>
		[IgnoreDataMember] public List<int> CalcA0509
		{
			get
			{
				_CalcA0509 = DataSetDef.SetList( _CalcA0509, 2 );
				return _CalcA0509;
			}
			set => _CalcA0509 = value;
		}
		/// <summary>計算段階=0510</summary>
		[IgnoreDataMember] public List<int> CalcA0510
		{
			get
			{
				// No length or value checks are made on the list here; whatever SetList returns is
				// passed straight to the caller.
				_CalcA0510 = DataSetDef.SetList( _CalcA0510, 2 );
				return _CalcA0510;
			}
			set => _CalcA0510 = value;
		}
		/// <summary>計算段階=0511</summary>
		[IgnoreDataMember] public List<int> CalcA0511
		{
			get
			{
				_CalcA0511 = DataSetDef.SetList( _CalcA0511, 2 );
				return _CalcA0511;
			}
			set => _CalcA0511 = value;
		}
		/// <summary>計算段階=0512</summary>
		[IgnoreDataMember] public List<int> CalcA0512
		{
			get
			{
				_CalcA0512 = DataSetDef.SetList( _CalcA0512, 2 );
				return _CalcA0512;
			}
			set => _CalcA0512 = value;
		}
		/// <summary>計算段階=0601</summary>
		[IgnoreDataMember] public List<int> CalcA0601
		{
			get
			{
				// Group 06 in the A series holds only this one list, while the B series has three
				// for that group, 0601 to 0603.
				_CalcA0601 = DataSetDef.SetList( _CalcA0601, 2 );
				return _CalcA0601;
			}
			set => _CalcA0601 = value;
		}
		/// <summary>計算段階=0701</summary>
		[IgnoreDataMember] public List<int> CalcA0701
		{
			get
			{
				_CalcA0701 = DataSetDef.SetList( _CalcA0701, 2 );
				return _CalcA0701;
			}
			set => _CalcA0701 = value;
		}
		/// <summary>計算段階=0702</summary>
		[IgnoreDataMember] public List<int> CalcA0702
		{
			get
			{
				_CalcA0702 = DataSetDef.SetList( _CalcA0702, 2 );
				return _CalcA0702;
			}
			set => _CalcA0702 = value;
		}
		/// <summary>計算段階=0801</summary>
		[IgnoreDataMember] public List<int> CalcA0801
		{
			get
			{
				_CalcA0801 = DataSetDef.SetList( _CalcA0801, 2 );
				return _CalcA0801;
			}
			set => _CalcA0801 = value;
		}
		/// <summary>計算段階=0802</summary>
		[IgnoreDataMember] public List<int> CalcA0802
		{
			get
			{
				_CalcA0802 = DataSetDef.SetList( _CalcA0802, 2 );
				return _CalcA0802;
			}
			set => _CalcA0802 = value;
		}
		/// <summary>計算段階=0901</summary>
		[IgnoreDataMember] public List<int> CalcA0901
		{
			get
			{
				_CalcA0901 = DataSetDef.SetList( _CalcA0901, 2 );
				return _CalcA0901;
			}
			set => _CalcA0901 = value;
		}
		/// <summary>計算段階=0902</summary>
		[IgnoreDataMember] public List<int> CalcA0902
		{
			get
			{
				_CalcA0902 = DataSetDef.SetList( _CalcA0902, 2 );
				return _CalcA0902;
			}
			set => _CalcA0902 = value;
		}
		/// <summary>計算段階=0903</summary>
		[IgnoreDataMember] public List<int> CalcA0903
		{
			get
			{
				_CalcA0903 = DataSetDef.SetList( _CalcA0903, 2 );
				return _CalcA0903;
			}
			set => _CalcA0903 = value;
		}
		/// <summary>計算段階=0904</summary>
		[IgnoreDataMember] public List<int> CalcA0904
		{
			get
			{
				_CalcA0904 = DataSetDef.SetList( _CalcA0904, 2 );
				return _CalcA0904;
			}
			set => _CalcA0904 = value;
		}
		/// <summary>計算段階=1001</summary>
		[IgnoreDataMember] public List<int> CalcA1001
		{
			get
			{
				// The A series stops at group 10 with 1001 and 1002, whereas the B series goes on
				// to 1101, 1102 and 1201; there is no CalcA property for those later stage codes.
				_CalcA1001 = DataSetDef.SetList( _CalcA1001, 2 );
				return _CalcA1001;
			}
			set => _CalcA1001 = value;
		}
		/// <summary>計算段階=1002</summary>
		[IgnoreDataMember] public List<int> CalcA1002
		{
			get
			{
				_CalcA1002 = DataSetDef.SetList( _CalcA1002, 2 );
				return _CalcA1002;
			}
			// Replacing this list drops the reference to the previous one; callers that kept the
			// old list keep editing a list this property no longer holds.
			set => _CalcA1002 = value;
		}
		/// <summary>計算段階=0000(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0000
		{
			// The doc comment gives meanings to 0 and -1 for the B series, but these accessors
			// never look at element values themselves; they neither inspect nor enforce those
			// markers.
			get
			{
				// B lists go through the same SetList call with 2 as the A lists, so both series
				// behave identically on read and differ only in field and name.
				_CalcB0000 = DataSetDef.SetList( _CalcB0000, 2 );
				return _CalcB0000;
			}
			set => _CalcB0000 = value;
		}
		/// <summary>計算段階=0101(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0101
		{
			get
			{
				_CalcB0101 = DataSetDef.SetList( _CalcB0101, 2 );
				return _CalcB0101;
			}
			set => _CalcB0101 = value;
		}
		/// <summary>計算段階=0102(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0102
		{
			get
			{
				_CalcB0102 = DataSetDef.SetList( _CalcB0102, 2 );
				return _CalcB0102;
			}
			set => _CalcB0102 = value;
		}
		/// <summary>計算段階=0103(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0103
		{
			get
			{
				_CalcB0103 = DataSetDef.SetList( _CalcB0103, 2 );
				return _CalcB0103;
			}
			set => _CalcB0103 = value;
		}
		/// <summary>計算段階=0104(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0104
		{
			get
			{
				_CalcB0104 = DataSetDef.SetList( _CalcB0104, 2 );
				return _CalcB0104;
			}
			set => _CalcB0104 = value;
		}
		/// <summary>計算段階=0105(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0105
		{
			get
			{
				_CalcB0105 = DataSetDef.SetList( _CalcB0105, 2 );
				return _CalcB0105;
			}
			set => _CalcB0105 = value;
		}
		/// <summary>計算段階=0106(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0106
		{
			get
			{
				// Group 01 of the B series holds eleven stage lists, 0101 to 0111, against two in
				// the A series.
				_CalcB0106 = DataSetDef.SetList( _CalcB0106, 2 );
				return _CalcB0106;
			}
			set => _CalcB0106 = value;
		}
		/// <summary>計算段階=0107(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0107
		{
			get
			{
				_CalcB0107 = DataSetDef.SetList( _CalcB0107, 2 );
				return _CalcB0107;
			}
			set => _CalcB0107 = value;
		}
		/// <summary>計算段階=0108(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0108
		{
			get
			{
				_CalcB0108 = DataSetDef.SetList( _CalcB0108, 2 );
				return _CalcB0108;
			}
			set => _CalcB0108 = value;
		}
		/// <summary>計算段階=0109(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0109
		{
			get
			{
				_CalcB0109 = DataSetDef.SetList( _CalcB0109, 2 );
				return _CalcB0109;
			}
			set => _CalcB0109 = value;
		}
		/// <summary>計算段階=0110(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0110
		{
			get
			{
				_CalcB0110 = DataSetDef.SetList( _CalcB0110, 2 );
				return _CalcB0110;
			}
			set => _CalcB0110 = value;
		}
		/// <summary>計算段階=0111(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0111
		{
			get
			{
				_CalcB0111 = DataSetDef.SetList( _CalcB0111, 2 );
				return _CalcB0111;
			}
			set => _CalcB0111 = value;
		}
		/// <summary>計算段階=0201(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0201
		{
			get
			{
				_CalcB0201 = DataSetDef.SetList( _CalcB0201, 2 );
				return _CalcB0201;
			}
			set => _CalcB0201 = value;
		}
		/// <summary>計算段階=0202(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0202
		{
			get
			{
				_CalcB0202 = DataSetDef.SetList( _CalcB0202, 2 );
				return _CalcB0202;
			}
			set => _CalcB0202 = value;
		}
		/// <summary>計算段階=0203(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0203
		{
			get
			{
				_CalcB0203 = DataSetDef.SetList( _CalcB0203, 2 );
				return _CalcB0203;
			}
			set => _CalcB0203 = value;
		}
		/// <summary>計算段階=0204(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0204
		{
			get
			{
				_CalcB0204 = DataSetDef.SetList( _CalcB0204, 2 );
				return _CalcB0204;
			}
			set => _CalcB0204 = value;
		}
		/// <summary>計算段階=0205(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0205
		{
			get
			{
				_CalcB0205 = DataSetDef.SetList( _CalcB0205, 2 );
				return _CalcB0205;
			}
			set => _CalcB0205 = value;
		}
		/// <summary>計算段階=0206(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0206
		{
			get
			{
				_CalcB0206 = DataSetDef.SetList( _CalcB0206, 2 );
				return _CalcB0206;
			}
			set => _CalcB0206 = value;
		}
		/// <summary>計算段階=0207(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0207
		{
			get
			{
				_CalcB0207 = DataSetDef.SetList( _CalcB0207, 2 );
				return _CalcB0207;
			}
			set => _CalcB0207 = value;
		}
		/// <summary>計算段階=0301(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0301
		{
			get
			{
				// Unlike the A series, which has 0301 to 0305, the B series has only 0301 and 0302
				// in group 03.
				_CalcB0301 = DataSetDef.SetList( _CalcB0301, 2 );
				return _CalcB0301;
			}
			set => _CalcB0301 = value;
		}
		/// <summary>計算段階=0302(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0302
		{
			get
			{
				_CalcB0302 = DataSetDef.SetList( _CalcB0302, 2 );
				return _CalcB0302;
			}
			set => _CalcB0302 = value;
		}
		/// <summary>計算段階=0401(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0401
		{
			get
			{
				_CalcB0401 = DataSetDef.SetList( _CalcB0401, 2 );
				return _CalcB0401;
			}
			set => _CalcB0401 = value;
		}
		/// <summary>計算段階=0402(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0402
		{
			get
			{
				_CalcB0402 = DataSetDef.SetList( _CalcB0402, 2 );
				return _CalcB0402;
			}
			set => _CalcB0402 = value;
		}
		/// <summary>計算段階=0403(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0403
		{
			get
			{
				_CalcB0403 = DataSetDef.SetList( _CalcB0403, 2 );
				return _CalcB0403;
			}
			set => _CalcB0403 = value;
		}
		/// <summary>計算段階=0404(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0404
		{
			get
			{
				_CalcB0404 = DataSetDef.SetList( _CalcB0404, 2 );
				return _CalcB0404;
			}
			set => _CalcB0404 = value;
		}
		/// <summary>計算段階=0501(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0501
		{
			get
			{
				// A null assigned through the setter is exactly what the next read passes to
				// SetList; the getter adds no null check of its own before that call.
				_CalcB0501 = DataSetDef.SetList( _CalcB0501, 2 );
				return _CalcB0501;
			}
			set => _CalcB0501 = value;
		}
		/// <summary>計算段階=0502(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0502
		{
			get
			{
				_CalcB0502 = DataSetDef.SetList( _CalcB0502, 2 );
				return _CalcB0502;
			}
			set => _CalcB0502 = value;
		}
		/// <summary>計算段階=0601(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0601
		{
			get
			{
				_CalcB0601 = DataSetDef.SetList( _CalcB0601, 2 );
				return _CalcB0601;
			}
			set => _CalcB0601 = value;
		}
		/// <summary>計算段階=0602(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0602
		{
			get
			{
				_CalcB0602 = DataSetDef.SetList( _CalcB0602, 2 );
				return _CalcB0602;
			}
			set => _CalcB0602 = value;
		}
		/// <summary>計算段階=0603(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0603
		{
			get
			{
				_CalcB0603 = DataSetDef.SetList( _CalcB0603, 2 );
				return _CalcB0603;
			}
			set => _CalcB0603 = value;
		}
		/// <summary>計算段階=0701(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0701
		{
			get
			{
				_CalcB0701 = DataSetDef.SetList( _CalcB0701, 2 );
				return _CalcB0701;
			}
			set => _CalcB0701 = value;
		}
		/// <summary>計算段階=0702(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0702
		{
			get
			{
				_CalcB0702 = DataSetDef.SetList( _CalcB0702, 2 );
				return _CalcB0702;
			}
			set => _CalcB0702 = value;
		}
		/// <summary>計算段階=0801(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0801
		{
			get
			{
				_CalcB0801 = DataSetDef.SetList( _CalcB0801, 2 );
				return _CalcB0801;
			}
			set => _CalcB0801 = value;
		}
		/// <summary>計算段階=0802(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0802
		{
			get
			{
				// The write-back matters whenever SetList returns a different list: without it,
				// that list would be returned once and then lost, and the next read would start
				// again from the old field value.
				_CalcB0802 = DataSetDef.SetList( _CalcB0802, 2 );
				return _CalcB0802;
			}
			set => _CalcB0802 = value;
		}
		/// <summary>計算段階=0803(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0803
		{
			get
			{
				_CalcB0803 = DataSetDef.SetList( _CalcB0803, 2 );
				return _CalcB0803;
			}
			set => _CalcB0803 = value;
		}
		/// <summary>計算段階=0804(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0804
		{
			get
			{
				_CalcB0804 = DataSetDef.SetList( _CalcB0804, 2 );
				return _CalcB0804;
			}
			set => _CalcB0804 = value;
		}
		/// <summary>計算段階=0805(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0805
		{
			get
			{
				_CalcB0805 = DataSetDef.SetList( _CalcB0805, 2 );
				return _CalcB0805;
			}
			set => _CalcB0805 = value;
		}
		/// <summary>計算段階=0806(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0806
		{
			get
			{
				_CalcB0806 = DataSetDef.SetList( _CalcB0806, 2 );
				return _CalcB0806;
			}
			set => _CalcB0806 = value;
		}
		/// <summary>計算段階=0807(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0807
		{
			get
			{
				_CalcB0807 = DataSetDef.SetList( _CalcB0807, 2 );
				return _CalcB0807;
			}
			set => _CalcB0807 = value;
		}
		/// <summary>計算段階=0808(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0808
		{
			get
			{
				_CalcB0808 = DataSetDef.SetList( _CalcB0808, 2 );
				return _CalcB0808;
			}
			set => _CalcB0808 = value;
		}
		/// <summary>計算段階=0901(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0901
		{
			get
			{
				_CalcB0901 = DataSetDef.SetList( _CalcB0901, 2 );
				return _CalcB0901;
			}
			set => _CalcB0901 = value;
		}
		/// <summary>計算段階=0902(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0902
		{
			get
			{
				_CalcB0902 = DataSetDef.SetList( _CalcB0902, 2 );
				return _CalcB0902;
			}
			set => _CalcB0902 = value;
		}
		/// <summary>計算段階=0903(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0903
		{
			get
			{
				_CalcB0903 = DataSetDef.SetList( _CalcB0903, 2 );
				return _CalcB0903;
			}
			set => _CalcB0903 = value;
		}
		/// <summary>計算段階=0904(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0904
		{
			get
			{
				_CalcB0904 = DataSetDef.SetList( _CalcB0904, 2 );
				return _CalcB0904;
			}
			set => _CalcB0904 = value;
		}
		/// <summary>計算段階=0905(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0905
		{
			get
			{
				_CalcB0905 = DataSetDef.SetList( _CalcB0905, 2 );
				return _CalcB0905;
			}
			set => _CalcB0905 = value;
		}
		/// <summary>計算段階=0906(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0906
		{
			get
			{
				_CalcB0906 = DataSetDef.SetList( _CalcB0906, 2 );
				return _CalcB0906;
			}
			set => _CalcB0906 = value;
		}
		/// <summary>計算段階=0907(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0907
		{
			get
			{
				_CalcB0907 = DataSetDef.SetList( _CalcB0907, 2 );
				return _CalcB0907;
			}
			set => _CalcB0907 = value;
		}
		/// <summary>計算段階=0908(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB0908
		{
			get
			{
				_CalcB0908 = DataSetDef.SetList( _CalcB0908, 2 );
				return _CalcB0908;
			}
			set => _CalcB0908 = value;
		}
		/// <summary>計算段階=1001(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1001
		{
			get
			{
				_CalcB1001 = DataSetDef.SetList( _CalcB1001, 2 );
				return _CalcB1001;
			}
			set => _CalcB1001 = value;
		}
		/// <summary>計算段階=1002(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1002
		{
			get
			{
				_CalcB1002 = DataSetDef.SetList( _CalcB1002, 2 );
				return _CalcB1002;
			}
			set => _CalcB1002 = value;
		}
		/// <summary>計算段階=1003(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1003
		{
			get
			{
				_CalcB1003 = DataSetDef.SetList( _CalcB1003, 2 );
				return _CalcB1003;
			}
			set => _CalcB1003 = value;
		}
		/// <summary>計算段階=1004(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1004
		{
			get
			{
				_CalcB1004 = DataSetDef.SetList( _CalcB1004, 2 );
				return _CalcB1004;
			}
			set => _CalcB1004 = value;
		}
		/// <summary>計算段階=1005(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1005
		{
			get
			{
				_CalcB1005 = DataSetDef.SetList( _CalcB1005, 2 );
				return _CalcB1005;
			}
			set => _CalcB1005 = value;
		}
		/// <summary>計算段階=1006(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1006
		{
			get
			{
				_CalcB1006 = DataSetDef.SetList( _CalcB1006, 2 );
				return _CalcB1006;
			}
			set => _CalcB1006 = value;
		}
		/// <summary>計算段階=1007(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1007
		{
			get
			{
				_CalcB1007 = DataSetDef.SetList( _CalcB1007, 2 );
				return _CalcB1007;
			}
			set => _CalcB1007 = value;
		}
		/// <summary>計算段階=1008(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1008
		{
			get
			{
				_CalcB1008 = DataSetDef.SetList( _CalcB1008, 2 );
				return _CalcB1008;
			}
			set => _CalcB1008 = value;
		}
		/// <summary>計算段階=1101(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1101
		{
			get
			{
				_CalcB1101 = DataSetDef.SetList( _CalcB1101, 2 );
				return _CalcB1101;
			}
			set => _CalcB1101 = value;
		}
		/// <summary>計算段階=1102(0=そこで中断-1=歩数千更新)</summary>
		[IgnoreDataMember] public List<int> CalcB1102
		{
			// Although its doc comment describes -1 differently from the other B stages, this
			// getter and setter match the rest exactly; these accessors give its values no special
			// handling.
			get
			{
				_CalcB1102 = DataSetDef.SetList( _CalcB1102, 2 );
				return _CalcB1102;
			}
			set => _CalcB1102 = value;
		}
		/// <summary>計算段階=1201(0=そこで中断-1=歩数は進めず中断)</summary>
		[IgnoreDataMember] public List<int> CalcB1201
		{
			// CalcB1201 is the only stage in group 12 in either series, and like every other list
			// here it is excluded from data contract serialization.
			get
			{
				_CalcB1201 = DataSetDef.SetList( _CalcB1201, 2 );
				return _CalcB1201;
			}
			// Setting it to the list it already holds still just stores the reference; any change
			// comes from SetList on the following read.
			set => _CalcB1201 = value;
		}
	}
}
