/*
 * Holds the runtime state of one character's active skill and links it to a master row in
 * LDActiveSkillDataSet.Instance through _baseIndex. Level, cooldowns and haste/slow rates are
 * stored here, while cost, recast and charge are derived from the master row through
 * CalcCostGrowth. SetRecast and SetCharge start the countdowns, and SubRecast and SubCharge wind
 * them down to a floor. CHECK_USE becomes true only when both countdowns are zero. Any member that
 * reads datas needs _baseIndex to point at a loaded master row.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using UnityEngine;
using DataSet;
using System.Linq;
using DG.Tweening;
using UnityEngine.SceneManagement;
using CoreSystem;


namespace DataSet{
//-------------------------------------------------------------------------
// ＤａｔａＳｅｔ上のアクティブスキルデータ（各キャラ共通）に情報を加えた、実データ。
//-------------------------------------------------------------------------
	public class ActiveSkillData : DataSetBase {
        /// <summary>
        /// Position of the master row in LDActiveSkillDataSet.Instance, which datas looks up on
        /// every access.
        /// </summary>
        [DataMember] protected int  _baseIndex;
        [DataMember] protected int  _index;
        [DataMember] protected int  _level;
        [DataMember] protected int  _mp;
        [DataMember] protected int  _mpRate;
        [DataMember] protected int  _recast;
        [DataMember] protected List<int>  _recastAddRate;
        [DataMember] protected int  _charge;
        [DataMember] protected int  _points;
        [DataMember] protected bool _open;
        [DataMember] protected int  _enemyLegion;

        [IgnoreDataMember]
        public ActiveSkillDataSet datas {
            get {
                // Yields null when _baseIndex is not above NONINDEX or is past the end of the
                // master table. Members that dereference datas (mp, power, InitCharge, RECAST,
                // CheckEffect) therefore need a valid index.
                if( _baseIndex > DataSetDef.NONINDEX && LDDataSetBase<LDUnitDataSet,UnitDataSet>.Instance != null && _baseIndex < LDActiveSkillDataSet.Instance.Count )
                {
                    return LDActiveSkillDataSet.Instance[_baseIndex];
                }
                return null;
            }
        }

        [IgnoreDataMember]
        public int baseIndex {
            // Clamps the stored value into [NONINDEX, MAXINDEX] and writes the clamped value back
            // on every read.
            get { return _baseIndex = System.Math.Min(DataSetDef.MAXINDEX, System.Math.Max(DataSetDef.NONINDEX, _baseIndex)); }
            set { _baseIndex = value; }
        }
        [IgnoreDataMember]
        public int index {
            get { return _index = System.Math.Min(DataSetDef.MAXINDEX, System.Math.Max(DataSetDef.NONINDEX, _index)); }
            set { _index = value; }
        }
        [IgnoreDataMember]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        [IgnoreDataMember]
        public int mp {
            // Recomputed on every read from level and datas.magic, with magic-style growth and
            // _mpRate applied, so any value given to the setter is replaced on the next read.
            get { return _mp = CalcCostGrowth(level, datas.magic, true); }
            set { _mp = value; }
        }
        [IgnoreDataMember]
        public int mpRate {
            get { return _mpRate; }
            set { _mpRate = value; }
        }
        [IgnoreDataMember]
        public int recast {
            get { return _recast; }
            set { _recast = value; }
        }
        [IgnoreDataMember]
        public List<int> recastAddRate
        {
            get
            {
                // Element 0 holds the haste rate and element 1 the slow rate. Each is clamped into
                // its own min/max range and stored back on every read.
                _recastAddRate = DataSetDef.SetList<int>(_recastAddRate,DataSetDef.ACTIVESKILLDATA_RECASTADDRATE);
                _recastAddRate[0] = System.Math.Min(DataSetDef.MAX_ACTIVESKILLDATA_RECASTADDRATE_HASTE,
                                System.Math.Max(DataSetDef.MIN_ACTIVESKILLDATA_RECASTADDRATE_HASTE, _recastAddRate[0]));
                _recastAddRate[1] = System.Math.Min(DataSetDef.MAX_ACTIVESKILLDATA_RECASTADDRATE_SLOW,
                                System.Math.Max(DataSetDef.MIN_ACTIVESKILLDATA_RECASTADDRATE_SLOW, _recastAddRate[1]));
                return _recastAddRate;
            }
            set { _recastAddRate = value; }
        }
        [IgnoreDataMember]
        public int charge {
            get { return _charge; }
            set { _charge = value; }
        }
        [IgnoreDataMember]
        public int power {
            get { return datas.power; }
        }
        [IgnoreDataMember]
        public int points {
            get { return _points; }
            set { _points = value; }
        }
        [IgnoreDataMember]
        public bool open {
            get { return _open; }
            set { _open = value; }
        }
        [IgnoreDataMember]
        public int enemyLegion {
            get { return _enemyLegion; }
            set { _enemyLegion = value; }
        }

        //-----------
        //　ctor
        //-----------
		public ActiveSkillData()
		{
            _baseIndex              = DataSetDef.NONINDEX;
			_index					= DataSetDef.NONINDEX;
			_level					= 0;
			_mp						= 0;
            // A rate of 1 makes the multiplication in CalcCostGrowth leave the magic cost
            // unchanged.
            _mpRate                 = 1;
			InitRecast();
			_charge 				= 0;
            _points                 = 0;
            _open                   = false;
            _enemyLegion            = DataSetDef.NONINDEX;
		}

		//	コピー用ctor
		public ActiveSkillData(ActiveSkillData dat){
			Set(dat);
		}

		//	コピー用set
		public void Set(ActiveSkillData dat){
			_baseIndex              = dat.baseIndex;
			_index					= dat.index;
			_level					= dat.level;
            // _mp is not copied because mp is recomputed on read, and the rate goes back to 1
            // instead of taking the source's value.
            _mpRate                 = 1;
			_recast 				= dat.recast;
            _recastAddRate          = DataSetDef.ListCopy(dat.recastAddRate);
			_charge 				= dat.charge;
			_points 				= dat.points;
            _open                   = dat.open;
            _enemyLegion            = dat.enemyLegion;
        }

        //-----------------
		//　生成ctor
        //-----------------
        public ActiveSkillData( ActiveSkillDataSet dat, int baseIdx, int idx=-1, int lv=0, int leg=-1)
		{
            // When baseIdx is not above NONINDEX, the master row's own index is used as the link.
            _baseIndex              = (baseIdx > DataSetDef.NONINDEX) ? baseIdx : dat.index;
			_index					= idx;
			_level					= lv;
            _mpRate                 = 1;
			InitRecast();
			// InitCharge reads datas, so it only works because _baseIndex has already been
			// assigned above.
			InitCharge();
            _open                   = false;
            _enemyLegion            = leg;
		}

        //---------------------
        //　リキャスト・チャージ回りの処理
        //---------------------
		public void InitRecast()
		{
			_recast = 0;
            ClearRecastAddRate();
		}

		public void InitCharge()
		{
			// The countdown starts at the full charge cost for the current level, so CHECK_USE
			// stays false until it is reduced to zero.
			_charge = CalcCostGrowth(level, datas.charge);
		}

		public void InitRecastCharge()
		{
			InitRecast();
			InitCharge();
		 }

        //	コストの増加計算
		public int CalcCostGrowth(int lv, CostGrowthBase dat, bool magicFlg = false)
		{
			int cost = 0;

			// At level 0 or 1, or with zero growth, the base cost applies with no adjustment.
			if( dat.growth == 0 || lv <= 1) {
				cost = dat.cost;
			}
			else {
				// Growth is a percentage per level above 1, truncated by integer division. For
				// example, cost 100, growth 10 and lv 3 give bf = 100*10*2/100 = 20, so magic
				// becomes 120 and recast or charge becomes 80.
				var bf = (int)((dat.cost * dat.growth * (lv-1))/100);
				if( magicFlg ) {
					cost = dat.cost + bf;
				}
				else {
					// Non-magic costs shrink with level but never drop below 1.
					cost = (dat.cost - bf) > 1 ? dat.cost - bf : 1;
				}
			}

			if (magicFlg) {
				// Only magic costs are scaled, and the scaling happens after growth; a rate of 2
				// turns 120 into 240.
				cost *= _mpRate;
			}
			return cost;
		}

		public int RECASTBASE  {
			get { return CalcCostGrowth(level, datas.recast);}
		}
		public int RECAST {
			get {
				double rb = RECASTBASE;

                DataSetDef.SetInitialize<double>(DataSetDef.ACTIVESKILLDATA_RECASTADDRATE, 0);
                // r is slow minus haste, in per-mille, clamped to the combined range before it is
                // applied.
                var r = recastAddRate[1] - recastAddRate[0];

                r = System.Math.Min(DataSetDef.MAX_ACTIVESKILLDATA_RECASTADDRATE_HASTESLOW,
                    System.Math.Max(DataSetDef.MIN_ACTIVESKILLDATA_RECASTADDRATE_HASTESLOW,r));

                // For example, RECASTBASE 30 with r = 200 gives 30 + 30*200/1000 = 36. RECASTBASE
                // 25 with r = 100 gives 27.5, which rounds away from zero to 28.
                double mn = rb + rb * r / 1000d;
                mn = System.Math.Round(mn, MidpointRounding.AwayFromZero);

                CDebug.Logx(CDEnum.DATASET, datas.id + "(" + datas.name + ")  RECASTBASE = " + RECASTBASE);
                CDebug.Logx(CDEnum.DATASET, "ヘイスト・スロー反映値（-600～2000）" + r);
                CDebug.Logx(CDEnum.DATASET, "現在のリキャスト値（ヘイスト・スロー反映）\u3000" + ((int)mn));
                return (int)mn;
            }
		}
		public int CHARGE {
			get { return CalcCostGrowth(level, datas.charge); }
		 }

		public int SetRecast()
		{
            CDebug.Logx(CDEnum.DATASET, "SetRecast()    "+ datas.name+"    recast = " + recast+"    RECAST = "+RECAST);
            _recast = RECASTBASE;			// RECASTではなく、RECASTBASEの設定に戻す
            // One is added to a positive base, so RECASTBASE 5 starts the countdown at 6, while a
            // base of 0 leaves the skill ready.
            _recast = (_recast > 0) ? _recast + 1 : 0;
            // ヘイスト・スローを引いた値はリキャストには入らず、デッキの取りだした時に
            // 取り出す処理に記述する。
            CDebug.Logx(CDEnum.DATASET, "recast = " + recast);
            return _recast;
        }
		public int SetCharge() {
			// A partly used charge that differs from the full CHARGE is kept. Zero, or a value
			// equal to CHARGE, is reset to CHARGE. With CHARGE 10, a value of 4 stays 4 and a
			// value of 0 becomes 10.
			return _charge = (_charge > 0 && _charge != CHARGE) ? _charge : CHARGE;
		}
        public bool CHECK_USE {
            // ひとつでも実行不可状態の場合はfalse
            get { if (_recast != 0 || _charge != 0) return false; return true; }
        }

        public int AddRecast( int val) {
			return recast += val;
		}
		public int SubRecast( int sub, int limit = 0) {
			CDebug.Logx(CDEnum.DATASET,"SubRecast()  recast = " + recast + "    sub = " + sub + "    limit = " + limit);
			// The countdown stops at limit rather than going below it. Recast 10, sub 3, limit 0
			// gives 7; recast 3, sub 3 gives 0, because 3 > 3 is false.
			recast = (recast > (sub + limit)) ? (recast - sub) : limit;
			return recast;
		}

        public void AddRecastRate( int idx, int addrate)
        {
            // Indexes outside the list are ignored. Rates add up here and are only clamped when
            // recastAddRate is read.
            if( idx > DataSetDef.NONINDEX  && idx < _recastAddRate.Count){
                _recastAddRate[idx] += addrate;
            }
        }

        public void SetRecastRate(List<int> setRate)
        {
            // Nothing is changed unless the list has exactly ACTIVESKILLDATA_RECASTADDRATE
            // entries.
            if( setRate.Count == DataSetDef.ACTIVESKILLDATA_RECASTADDRATE) {
                for(int i=0;i<DataSetDef.ACTIVESKILLDATA_RECASTADDRATE;i++) {
                    SetRecastRate(i, setRate[i]);
                }
            }
        }
        public void SetRecastRate( int idx, int setRate)
        {
            // Overwrites one rate directly; clamping happens only when recastAddRate is read.
            _recastAddRate[idx] = setRate;
        }

        public void ClearRecastAddRate()
        {
            // Resets every slot to the minimum haste value.
            _recastAddRate = DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATA_RECASTADDRATE, DataSetDef.MIN_ACTIVESKILLDATA_RECASTADDRATE_HASTE);
        }

        public int AddSubRecast( int val, int limit = 0) {
			// A positive val shortens the recast and a negative val lengthens it by its size; 0
			// returns 0 with no change. SubRecast runs here with its default floor of 0.
			if( val > 0 ) return SubRecast( val);
			if( val < 0 ) return AddRecast( -val);
			return val;
		}

		public int AddCharge( int val) {
			return charge += val;
		}
		public int SubCharge( int sub, int limit = 0) {
			// Uses the same floor rule as SubRecast: charge 5, sub 2 gives 3; charge 2, sub 5
			// gives limit.
			return charge = ((charge > sub + limit)) ? charge - sub : limit;
		}

        // idチェック
        public bool CheckEffect( string chkid) {
            // True when any effect in the master row has the given id.
            if (datas.effect.Find((a) => { return (a.id == chkid); }) == null) return false;
            return true;
        }
    }
}
