/*
 * Represents one combat division: its own serialized battle state (HP with barrier, MP, life,
 * status, attribute and resist lists, two skill palettes, and a backup of status, HP and MP) plus
 * a view onto the units placed in it. Those units are not stored here. On each access they are
 * looked up in the shared divisionD formation table by dominion, the dominion's current page, this
 * division's index and a position. Most getters repair their field when read, by clamping numbers
 * or creating missing objects, and store the result back. BackUpStatus and RestorStatus copy
 * status, HP and MP to and from the backup fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SkillConfig;

namespace DataSet
{
	///	<summary>
	///	部隊データ
	///	本拠(キャラクター・モンスター)と装備で編成された戦闘単位
	///	編成されているユニットは DivisionDataControl の出撃編成(divsSet)から得る
	///	</summary>
	[DataContract]
	public class DivisionData : DataSetBase
	{
		[DataMember]	protected	int				_index;			// 部隊インデックス
		[DataMember]	protected	string			_unique;		// ユニークネーム
		[DataMember]	protected	int				_dominion;		// 勢力 0:プレイヤー 1:敵
		[DataMember]	protected	int				_legion;		// パーティ内の配置位置
		[DataMember]	protected	int				_partyIndex;	// 所属パーティのインデックス(敵)
		[DataMember]	protected	bool			_mark;			// 全滅判定に数える部隊(出現している部隊)
		[DataMember]	protected	HPMPBAR			_hp;			// HP(バリア付き)
		[DataMember]	protected	HPMP			_mp;			// MP
		[DataMember]	protected	LifePoint		_life;			// ライフポイント
		[DataMember]	protected	AbilityData		_status;		// ステータス
		[DataMember]	protected	List<int>		_attribute;		// 属性値
		[DataMember]	protected	List<int>		_resist;		// 耐性値
		[DataMember]	protected	List<int>		_pallet;		// アクティブスキルパレット
		[DataMember]	protected	List<int>		_pallet2;		// アクティブスキルパレット2
		[DataMember]	protected	int				_current;		// 使用中のパレットページ
		[DataMember]	protected	AbilityData		_bkstatus;		// ステータスのバックアップ
		[DataMember]	protected	HPMPBAR			_bkhp;			// HPのバックアップ
		[DataMember]	protected	HPMP			_bkmp;			// MPのバックアップ
		/// <summary>
		/// _inability and _work are not data members, so they are not part of the serialized state.
		/// </summary>
		[IgnoreDataMember]	protected	bool		_inability;		// 戦闘不能状態
		[IgnoreDataMember]	protected	BattleSkillWork	_work;		// 本拠ユニットが居ない時の作業領域

		//==============================
		// get,set.
		//------------------------------
		[IgnoreDataMember]
		public int index
		{
			// Reading clamps _index into NONINDEX..MAXINDEX and writes it back, so this getter
			// changes the field; the setter stores any value unclamped.
			get { return _index = System.Math.Min(MAXINDEX, System.Math.Max(NONINDEX, _index)); }
			set { _index = value; }
		}
		[IgnoreDataMember]
		public string unique
		{
			// A null name becomes NULL; otherwise the field is replaced by CheckStr's result.
			get { return _unique = _unique == null ? NULL : CheckStr(_unique); }
			set { _unique = value; }
		}
		[IgnoreDataMember]
		public int dominion
		{
			get { return _dominion; }
			set { _dominion = value; }
		}
		[IgnoreDataMember]
		public int legion
		{
			get { return _legion; }
			set { _legion = value; }
		}
		[IgnoreDataMember]
		public int partyIndex
		{
			get { return _partyIndex; }
			set { _partyIndex = value; }
		}
		[IgnoreDataMember]
		public bool mark
		{
			get { return _mark; }
			set { _mark = value; }
		}
		[IgnoreDataMember]
		public HPMPBAR hp
		{
			// Missing objects are created on first read and kept, so this getter and the other
			// object getters below never return null.
			get { return _hp = _hp ?? new HPMPBAR(); }
			set { _hp = value; }
		}
		[IgnoreDataMember]
		public HPMP mp
		{
			get { return _mp = _mp ?? new HPMP(); }
			set { _mp = value; }
		}
		[IgnoreDataMember]
		public LifePoint life
		{
			get { return _life = _life ?? new LifePoint(); }
			set { _life = value; }
		}
		[IgnoreDataMember]
		public AbilityData status
		{
			get { return _status = _status ?? new AbilityData(); }
			set { _status = value; }
		}
		[IgnoreDataMember]
		public List<int> attribute
		{
			// The field is replaced by SetList's result; the fill value is 0 for attribute and
			// resist and NONINDEX for the two palettes.
			get { return _attribute = SetList(_attribute, UNITDATASET_ATTRIBUTE, 0); }
			set { _attribute = value; }
		}
		[IgnoreDataMember]
		public List<int> resist
		{
			get { return _resist = SetList(_resist, UNITDATASET_RESIST, 0); }
			set { _resist = value; }
		}
		[IgnoreDataMember]
		public List<int> pallet
		{
			get { return _pallet = SetList(_pallet, DIVISIONDATA_PALLET, NONINDEX); }
			set { _pallet = value; }
		}
		[IgnoreDataMember]
		public List<int> pallet2
		{
			get { return _pallet2 = SetList(_pallet2, DIVISIONDATA_PALLET2, NONINDEX); }
			set { _pallet2 = value; }
		}
		[IgnoreDataMember]
		public int current
		{
			// The page number is clamped into MIN_DIVISIONDATA_CURRENT..MAX_DIVISIONDATA_CURRENT
			// on read and written back.
			get { return _current = System.Math.Min(MAX_DIVISIONDATA_CURRENT, System.Math.Max(MIN_DIVISIONDATA_CURRENT, _current)); }
			set { _current = value; }
		}
		[IgnoreDataMember]
		public AbilityData bkstatus
		{
			get { return _bkstatus = _bkstatus ?? new AbilityData(); }
			set { _bkstatus = value; }
		}
		[IgnoreDataMember]
		public HPMPBAR bkhp
		{
			get { return _bkhp = _bkhp ?? new HPMPBAR(); }
			set { _bkhp = value; }
		}
		[IgnoreDataMember]
		public HPMP bkmp
		{
			get { return _bkmp = _bkmp ?? new HPMP(); }
			set { _bkmp = value; }
		}

		/// <summary>
		/// 編成されているユニット
		/// [本拠]キャラクター/モンスター、[1～]装備
		/// 現在の出撃編成ページから得る
		/// </summary>
		[IgnoreDataMember]
		public List<UnitData> units
		{
			get
			{
				// One entry per position from 0 to DIVISIONDATA_UNIT-1, null wherever GetUnit
				// finds nothing, so list index equals position; a new list is built on every read.
				List<UnitData> ret = new List<UnitData>();
				for (int i = 0; i < DIVISIONDATA_UNIT; i++)
				{
					ret.Add(GetUnit(i));
				}
				return ret;
			}
		}

		/// <summary>
		/// 作業領域
		/// 本拠ユニットの作業領域を使う
		/// </summary>
		[IgnoreDataMember]
		public BattleSkillWork work
		{
			get
			{
				// When a base unit is present, its work is used directly; otherwise the division
				// keeps its own unserialized fallback. Values written to the fallback before a
				// unit is placed are not visible through the unit afterwards.
				UnitData ud = GetUnit(DIVISIONDATACONTROL_UNIT);
				if (ud != null)
				{
					return ud.work;
				}
				return _work = _work ?? new BattleSkillWork();
			}
		}

		/// <summary>
		/// バリアーを張っているスキル
		/// </summary>
		[IgnoreDataMember]
		public SkillBase barrierSB
		{
			get
			{
				UnitData ud = GetUnit(DIVISIONDATACONTROL_UNIT);
				if (ud == null)
				{
					return null;
				}
				// Returns null when there is no base unit or when none of its skills has an id in
				// idlist_Barrier.
				return ud.skills.skills.skill.Find(a => funcDS.skillsControlF.idlist_Barrier.Contains(a.id));
			}
		}

		/// <summary>使用中のパレットページの先頭位置</summary>
		[IgnoreDataMember] public int PALLETCURRENTSTART { get { return current * DIVISIONDATA_PALLET_PAGE; } }
		/// <summary>プレイヤーの部隊</summary>
		[IgnoreDataMember] public bool PLAYER { get { if (dominion != 0) { return false; } return true; } }
		/// <summary>全滅</summary>
		[IgnoreDataMember] public bool DEATH { get { return hp.Death; } }
		/// <summary>戦闘不能状態</summary>
		[IgnoreDataMember] public bool INABILITY { get { return _inability; } set { _inability = value; } }

		//==============================
		// コンストラクタ
		//------------------------------
		public DivisionData()
		{
			Init();
		}

		/// <summary>
		/// ユニットを本拠にして部隊を作成する
		/// </summary>
		/// <param name="ud">本拠ユニット</param>
		/// <param name="idx">部隊インデックス</param>
		public DivisionData(UnitData ud, int idx)
		{
			Init();
			// Only index, unique and dominion come from the unit; legion, partyIndex and the rest
			// keep their Init defaults. ud must be non-null.
			_index = idx;
			_unique = ud.unique;
			_dominion = ud.dominion;

			// 全ての編成ページの本拠に配置
			for (int page = MIN_DIVISIONDATA_DIVSSET; page < DIVISIONDATA_DIVSSET; page++)
			{
				// Registers the unit on every page from MIN_DIVISIONDATA_DIVSSET up to but
				// excluding DIVISIONDATA_DIVSSET, so it stays this division's base unit whichever
				// page is current. The unit is then linked back by division index and position.
				divisionD.SetDivs(_dominion, page, _index, DIVISIONDATACONTROL_UNIT, ud.index);
			}
			ud.divisionIndex = _index;
			ud.divisionLocate = DIVISIONDATACONTROL_UNIT;
		}

		public DivisionData(DivisionData dat)
		{
			// Uses Set without Init. Set assigns every serialized field and _inability, while
			// _work stays null until it is first read.
			Set(dat);
		}

		private void Init()
		{
			_index = NONINDEX;
			_unique = NULL;
			_dominion = 0;
			_legion = NONINDEX;
			_partyIndex = 0;
			// A new division starts with _mark set, so it counts toward the wipe check.
			_mark = true;
			_hp = new HPMPBAR();
			_mp = new HPMP();
			_life = new LifePoint();
			_status = new AbilityData();
			_attribute = SetInitialize(UNITDATASET_ATTRIBUTE, 0);
			_resist = SetInitialize(UNITDATASET_RESIST, 0);
			_pallet = SetInitialize(DIVISIONDATA_PALLET, NONINDEX);
			_pallet2 = SetInitialize(DIVISIONDATA_PALLET2, NONINDEX);
			_current = MIN_DIVISIONDATA_CURRENT;
			_bkstatus = new AbilityData();
			_bkhp = new HPMPBAR();
			_bkmp = new HPMP();
			_inability = false;
		}

		public void Set(DivisionData dat)
		{
			// Values are read through dat's getters, so copying also clamps or fills dat's own
			// fields. Objects are rebuilt through copy constructors and lists through ListCopy.
			_index = dat.index;
			_unique = dat.unique;
			_dominion = dat.dominion;
			_legion = dat.legion;
			_partyIndex = dat.partyIndex;
			_mark = dat.mark;
			_hp = new HPMPBAR(dat.hp);
			_mp = new HPMP(dat.mp);
			_life = new LifePoint(dat.life);
			_status = new AbilityData(dat.status);
			_attribute = ListCopy(dat.attribute);
			_resist = ListCopy(dat.resist);
			_pallet = ListCopy(dat.pallet);
			_pallet2 = ListCopy(dat.pallet2);
			_current = dat.current;
			_bkstatus = new AbilityData(dat.bkstatus);
			_bkhp = new HPMPBAR(dat.bkhp);
			_bkmp = new HPMP(dat.bkmp);
			_inability = dat.INABILITY;
		}

		//==============================
		// 編成
		//------------------------------
		/// <summary>
		/// 出撃編成に指定位置があるか
		/// </summary>
		private bool CheckDivsSet(int pos)
		{
			List<List<List<List<int>>>> ds = divisionD.divsSet;
			// False for a null table, a dominion outside it, or a division index or position
			// outside the lists of the dominion's current page.
			if (ds == null || dominion < 0 || dominion >= ds.Count)
			{
				return false;
			}
			int page = divisionD.GetCurrent(dominion);
			return index > NONINDEX && index < ds[dominion][page].Count && pos > NONINDEX && pos < ds[dominion][page][index].Count;
		}

		/// <summary>
		/// 現在の出撃編成で指定位置に編成されているユニットを得る
		/// </summary>
		private UnitData GetUnit(int pos)
		{
			if (!CheckDivsSet(pos))
			{
				return null;
			}
			// Reaches the formation table only after the bounds check, using the same current page
			// that CheckDivsSet used.
			return divisionD.GetDivsUnitData(dominion, divisionD.GetCurrent(dominion), index, pos);
		}

		/// <summary>
		/// 指定位置にユニットが編成されているか
		/// </summary>
		/// <param name="pos">配置位置</param>
		public bool CheckUnits(int pos)
		{
			// True only when GetUnit returns a unit, so out-of-range positions count as empty.
			return GetUnit(pos) != null;
		}

		//==============================
		// 属性・耐性
		//------------------------------
		public void ClearAttribute()
		{
			_attribute = SetInitialize(UNITDATASET_ATTRIBUTE, 0);
		}

		public void ClearResist()
		{
			_resist = SetInitialize(UNITDATASET_RESIST, 0);
		}

		//==============================
		// ステータスのバックアップ
		//------------------------------
		/// <summary>
		/// ステータス・HP・MPをバックアップする
		/// </summary>
		public void BackUpStatus()
		{
			// Each backup field receives a new object built from the current one. Reading goes
			// through the getters, so a missing object is created first.
			_bkstatus = new AbilityData(status);
			_bkhp = new HPMPBAR(hp);
			_bkmp = new HPMP(mp);
		}

		/// <summary>
		/// バックアップからステータス・HP・MPを戻す
		/// </summary>
		public void RestorStatus()
		{
			// The live fields are rebuilt from the backups, which stay in place, so the same
			// backup can be restored more than once.
			_status = new AbilityData(bkstatus);
			_hp = new HPMPBAR(bkhp);
			_mp = new HPMP(bkmp);
		}
	}
}
