/*
 * Holds one side of a battle: its index, unique name, leader slot, gauge and stock meter, round
 * count, skills, and a skill work object that is not serialized. The division list is not read
 * from the stored field. It is rebuilt on every access from partyD.GetDivs, using domain 0 with
 * divisionD.player when EnemyPartyData is null and domain 1 with divisionD.enemy otherwise. So
 * LEADER, DEATHL, DEATH, BATTLENUMBER, TOTALSPD and SetLeader all see the current formation.
 * CalcGauge moves the meter by a delta, carrying whole gauges into or out of stock, and returns
 * the display steps.
 */
namespace DataSet
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;
	using UnityEngine;

	[DataContract]
	public class PartyData: DataSetBase
	{
		//--------------------------------
		// メンバ変数
		//--------------------------------

		/// <summary>どのEnemyPartyDataSetを使用しているか</summary>
		[DataMember]
		protected EnemyPartyDataSet _EnemyPartyData;

		/// <summary>パーティーをPartyDataControlから操作する場合のために記述</summary>
		[DataMember]
		protected int _index;

		/// <summary>ユニーク名称。プレイヤーPartyは空</summary>
		[DataMember]
		protected string _unique;

		/// <summary>部隊</summary>
		[DataMember]
		protected List<DivisionData> _division;

		/// <summary>隊長位置</summary>
		[DataMember]
		protected int _leader;

		/// <summary>プレイヤー側とエネミー側でしか使わない（エネミー側はこのデータを作るときに、個々に計算した値を直で入れている）</summary>
		/// <remarks>ゲージの値</remarks>
		[DataMember]
		protected int _gauge;

		/// <summary>プレイヤー側とエネミー側でしか使わない（エネミー側はこのデータを作るときに、個々に計算した値を直で入れている）</summary>
		/// <remarks>ストックの値</remarks>
		[DataMember]
		protected int _stock;

		/// <summary>ラウンド数</summary>
		[DataMember]
		protected int _round;

		/// <summary>このパーティー使用可能スキル</summary>
		[DataMember]
		protected SkillConfig.SkillDataControl _skills;

		/// <summary>スキル実施時に必要</summary>
		[IgnoreDataMember]
		protected BattleSkillWork _work;

		//--------------------------------
		// パブリック変数
		//--------------------------------

		/// <summary>どのEnemyPartyDataSetを使用しているか</summary>
		[IgnoreDataMember]
		public EnemyPartyDataSet EnemyPartyData
        {
			get { return _EnemyPartyData; }
			set { _EnemyPartyData = value; }
        }

		/// <summary>PartyDataControlから操作する場合用に記述</summary>
		[IgnoreDataMember]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		/// <summary>ユニーク名称。プレイヤーPartyは空</summary>
		[IgnoreDataMember]
		public string unique
		{
			// Normalizes on read: null becomes the NULL constant, anything else goes through
			// CheckStr, and the result is written back to the field.
			get { return _unique = _unique == null ? NULL : CheckStr(_unique); }
			set { _unique = value; }
		}

		/// <summary>部隊</summary>
		[IgnoreDataMember]
		public List<DivisionData> division
		{
			get
            {
				// A new list is built on each call, so writing to its slots does not change the
				// formation. Slots are null where the stored index is not above NONINDEX or not
				// below the size of the matching divisionD list.
				List<DivisionData> ret = new List<DivisionData>();

				if (EnemyPartyData == null)
                {
					List<int> pl = partyD.GetDivs(0);

					for (int i = 0; i < pl.Count; i++)
                    {
						if (pl[i] > NONINDEX && pl[i] < divisionD.player.Count)
                        {
							ret.Add(divisionD.player[pl[i]]);
						} else
                        {
							ret.Add(null);
                        }
                    }
                } else
                {
					List<int> pl = partyD.GetDivs(1);

					for (int i = 0; i < pl.Count; i++)
					{
						if (pl[i] > NONINDEX && pl[i] < divisionD.enemy.Count)
						{
							ret.Add(divisionD.enemy[pl[i]]);
						}
						else
						{
							ret.Add(null);
						}
					}
				}

				return ret;
			}
			set { _division = value; }
		}

		/// <summary>隊長位置</summary>
		[IgnoreDataMember]
		public int leader
		{
      		get { return _leader; }
			set { _leader = value; }
		}

		/// <summary>プレイヤー側とエネミー側でしか使わない（エネミー側はこのデータを作るときに、個々に計算した値を直で入れている）</summary>
		[IgnoreDataMember]
		public int gauge
		{
			get { return _gauge; }
			set { _gauge = value; }
		}

		/// <summary>プレイヤー側とエネミー側でしか使わない（エネミー側はこのデータを作るときに、個々に計算した値を直で入れている）</summary>
		[IgnoreDataMember]
		public int stock
		{
			get { return _stock; }
			set { _stock = value; }
		}

		/// <summary>ラウンド数</summary>
		[IgnoreDataMember]
		public int round
		{
			get { return _round; }
			set { _round = value; }
		}

		/// <summary>このパーティー使用可能スキル</summary>
		[IgnoreDataMember]
		public SkillConfig.SkillDataControl skills
		{
			get { return _skills = _skills == null ? new SkillConfig.SkillDataControl() : _skills; }
			set { _skills = value; }
		}

		/// <summary>スキル実施時に必要</summary>
		[IgnoreDataMember]
		public BattleSkillWork work
        {
			get { return _work = _work == null ? new BattleSkillWork() : _work; }
			set { _work = value; }
        }
		//--------------------------------
		// コンストラクタ
		//--------------------------------
		public PartyData()
		{
			Init();
		}

		public PartyData(int partyIndex)
        {
			Init();
			_index = partyIndex;
		}

		/// <summary>
		/// Defaults shared by the two simple constructors: no enemy set, index and leader NONINDEX,
		/// gauge and stock zero through SetGauge's defaults, round zero.
		/// </summary>
		private void Init()
        {
			_EnemyPartyData = null;
			_index = NONINDEX;
			_unique = NULL;
			_division = SetList(_division, PARTYDATA_DIVISION);
			_leader = NONINDEX;
			SetGauge();
			_round = 0;
			_skills = new SkillConfig.SkillDataControl();
			_work = new BattleSkillWork();
		}

		public PartyData(PartyData dat)
		{
			Set(dat);
		}

		/// <summary>
		/// Copies through the public getters, so unique arrives normalized and division is the view
		/// rebuilt from partyD rather than the source's stored field; skills and work go through
		/// their own copy constructors.
		/// </summary>
		public void Set(PartyData dat)
		{
			_EnemyPartyData = dat.EnemyPartyData;
			_index = dat.index;
			_unique = dat.unique;
			_division = ListClassCopy<DivisionData>(dat.division);
			_leader = dat.leader;
			_gauge = dat.gauge;
			_stock = dat.stock;
			_round = dat.round;
			_skills = new SkillConfig.SkillDataControl(dat.skills);
			_work = new BattleSkillWork(dat.work);
		}

		/// <summary>
		/// Places each supplied division at slot i through funcDS.partyDataF.SetPartyData. Init is
		/// not called here, so gauge, stock and round keep the int default 0, and skills and work
		/// stay null until their getters create them.
		/// </summary>
		public PartyData(EnemyPartyDataSet dat, List<DivisionData> ddl, int idx = 0)
        {
			_EnemyPartyData = dat;
            _index = idx;
            _unique = dat.unique;
            _division = SetList(_division, PARTYDATA_DIVISION);

            if (ddl != null)
			{
				for (int i = 0; i < ddl.Count; i++)
                {
					funcDS.partyDataF.SetPartyData(this, i, ddl[i]);
				}

				if (ddl.Count > 0)
                {
					_leader = 0;
                }
			}

		}




		/// <summary>fixed リーダー部隊を返す</summary>
		/// <remarks>HPチェックなし</remarks>
		public DivisionData LEADER
		{
			get
			{
				// Returns null when the leader slot is NONINDEX or lower, is empty, or holds a
				// division whose index is NONINDEX or lower.
				if (leader <= NONINDEX || division[leader] == null || division[leader].index <= NONINDEX)
				{
					return null;
				}
				else
				{
					return division[leader];
				}
			}
		}

		/// <summary>fixed リーダーunitが全滅or存在しない</summary>
		public bool DEATHL
		{
			get
			{
				// A missing or invalid leader counts as wiped out, so callers get true rather than
				// a null reference.
				if (leader <= NONINDEX || division[leader] == null || division[leader].index <= NONINDEX)
				{ return true; }
				return division[leader].DEATH;
			}
		}

		/// <summary>fixed 全滅チェック</summary>
		public bool DEATH
		{
			get
			{
				bool ret = true;

				// Starts as true, so an empty list counts as wiped out. Only a non-null division
				// with mark set that is not DEATH can make the party alive.
				for (int i = 0; i < division.Count; i++)
                {
					if (division[i] != null && division[i].mark && !division[i].DEATH)
                    {
						ret = false;
						break;
					}
				}

				return ret;
			}
		}

		/// <summary>fixed 出現している部隊の総数(隊員数)</summary>
		public int BATTLENUMBER
        {
			get
            {
				int cnt = 0;

				for (int i = 0; i < division.Count; i++)
				{
					if (division[i] != null)
					{
						cnt++;
					}
				}

				return cnt;
			}
        }

		/// <summary>fixed 速度の総計。常に最新</summary>
		public int TOTALSPD
		{
			get
			{
				int ts = 0;
				// Summed on each read from every non-null division's status.spd.
				for(int i = 0; i < division.Count; i++)
					if(division[i] != null)
						ts += division[i].status.spd;
				return ts;
			}
		}


		/// <summary>
		/// ゲージアンドストックのセット
		/// </summary>
		/// <remarks>
		/// 初期値は全て0
		/// -1なら設定しない
		/// </remarks>
		/// <param name="gaugeVal">Gauge Val.</param>
		/// <param name="stockVal">Stock Val.</param>
		public void SetGauge(int gaugeVal = 0, int stockVal = 0)
		{
			// A negative argument keeps the current value; for example, SetGauge(-1, 3) leaves the
			// gauge alone and sets stock to 3.
			_gauge = gaugeVal > -1 ? gaugeVal : _gauge;
			_stock = stockVal > -1 ? stockVal : _stock;
		}

		/// <summary>fixed ゲージを返す</summary>
		/// <remarks>計算ゲージを返す</remarks>
		/// <returns>ゲージ値</returns>
		/// <param name="val">逆再生用</param>
		public float GetScale(int val)
        {
            // Divides a raw gauge value by 1000 for display: 250 gives 0.25, and zero or less
            // gives 0.
            if(val <= 0)
            {
                // ０時点で０階 
                return 0;
            }
			return ((float)val)/1000f;
		}

		/// <summary>ゲージを計算する</summary>
		/// <remarks>
		/// 戦闘用計算ゲージを返す
		/// </remarks>
		/// <param name="valStock">Value stock.</param>
		/// <param name="valGauge">Value gauge.</param>
		public List<float> CalcGauge (int valStock, int valGauge)
		{
			// Folds stock into one raw amount at 1000 per stock: (2, 300) becomes 2300.
			return CalcGauge(valStock * 1000 + valGauge);
		}

		public List<float> CalcGauge(int valGauge)
		{
			CDebug.Logx (CDEnum.DATASET, "CalcGauge(int valGauge(" + valGauge + "))");
			CDebug.Logx (CDEnum.DATASET, "_stock(" + _stock + ")    _gauge(" + _gauge + ")");
			// The first entry is always the scale before the change, so the list is never empty.
			List<float> ret = new List<float>{ GetScale (_gauge) };
			CDebug.Logx (CDEnum.DATASET, "gauge = " + ret [0]);

			// Draining: while the delta would take the gauge below MIN_GAUGE, one stock is spent,
			// MAX_GAUGE is added back to the delta, and 0f is appended. Taking MIN_GAUGE as 0 and
			// MAX_GAUGE as 1000, gauge 200, stock 2 and delta -500 spend one stock (delta becomes
			// 500), then the gauge becomes 700, giving [0.2, 0, 0.7].
			if (valGauge < MIN_GAUGE)
            {
				int wfg = valGauge;

				while (_gauge + wfg < MIN_GAUGE)
                {
					// With no stock left, the meter is pinned at its minimum and the loop stops.
					// The check below then skips the final append, so the list ends on a 0f or on
					// the starting value.
					if (_stock <= MIN_STOCK)
                    {
						_stock = MIN_STOCK;
						_gauge = MIN_GAUGE;

						wfg = MIN_GAUGE;
						break;
					} else
					{
						stock -= 1;
						wfg += MAX_GAUGE;
						ret.Add (0f);
						CDebug.Logx (CDEnum.DATASET, "gauge = 0f");
					}
				}

                if (!(_stock <= MIN_STOCK && _gauge <= MIN_GAUGE && wfg <= MIN_GAUGE))
                {
					_gauge += wfg;
					ret.Add(GetScale (_gauge));
				}
            }
            else
            {
                // Filling: when both gauge and stock are at maximum, nothing is added. Otherwise
                // each full MAX_GAUGE raises stock by one and appends 1. Taking MAX_GAUGE as 1000,
                // gauge 800, stock 0 and delta 700 give stock 1, gauge 500 and [0.8, 1, 0.5].
                if (!(_gauge >= MAX_GAUGE && _stock >= MAX_STOCK))
                {
                    _gauge += valGauge;

					if (_gauge >= MAX_GAUGE)
					{
						CDebug.Logx (CDEnum.DATASET, "ゲージが最大値を超えているのでstockに加算");
						while (_gauge >= MAX_GAUGE)
						{
							CDebug.Logx (CDEnum.DATASET, "_stock(" + _stock + ")    _gauge(" + _gauge + ")");
							if (_stock >= MAX_STOCK)
							{
								_stock = MAX_STOCK;
								_gauge = MAX_GAUGE;
								break;
							} else
							{
								_stock++;
								_gauge -= MAX_GAUGE;

								ret.Add(1);
								CDebug.Logx (CDEnum.DATASET, "gauge = 1f");
							}
						}
					}
				}

				CDebug.Logx (CDEnum.DATASET, "最終調整前    _stock(" + _stock + ")    _gauge(" + _gauge + ")");
				if (_stock > MAX_STOCK)
				{
					CDebug.Logx (CDEnum.DATASET, "これ以上加算できないのでゲージ、ストックともに最大値");
					_stock = MAX_STOCK;
					_gauge = MAX_GAUGE;
				}
				ret.Add(GetScale (_gauge));

                // A final scale of 0 is dropped, so an exact carry such as 800 plus 200 ends on
                // the 1 step, giving [0.8, 1]. At least two entries exist at this point, so the
                // starting value stays.
                if (ret[ret.Count - 1] == 0)
                {
	                ret.RemoveAt(ret.Count - 1);
                }

			}

			CDebug.Logx (CDEnum.DATASET, "gauge = " + ret [ret.Count - 1]);
			return ret;
		}

		/// <summary>指定したポイント数に対してのチェック</summary>
		/// <returns>ポイント数が足りなければfalse</returns>
		/// <param name="point">chk用ポイント</param>
		public bool CheckGauge(int point)
        {

			// Points are stock plus gauge divided by MAX_GAUGE, using integer division. Taking
			// MAX_GAUGE as 1000, stock 2 with gauge 999 gives 2 points, so asking for 3 returns
			// false.
			if(stock + gauge/MAX_GAUGE < point)
            {
				return false;
            }

			return true;
        }

		/// <summary>指定したポイント数に対してのチェック</summary>
		/// <returns>所持ポイント数に対する比</returns>
		public int CheckGauge()
		{
			return stock + gauge / MAX_GAUGE;
		}

		public int SetLeader (int locate) {
			// A requested slot above NONINDEX and below PARTYDATA_DIVISION is taken when it is
			// occupied and its units[0] has release 1; its DEATH state is not consulted.
			if (locate > NONINDEX
				&& locate < PARTYDATA_DIVISION
				&& division [locate] != null
				&& division [locate].units [0].release == 1
			) {
				leader = locate;
			} else {
				// Fallback: the first of the PARTYDATA_BATTLEMEMBER front slots that is occupied,
				// released and not wiped out. If none qualifies, the leader stays unchanged and is
				// returned as is.
				for (int i = 0; i < PARTYDATA_BATTLEMEMBER; i++) {
					if (division [i] != null
						&& division [i].units [0].release == 1
						&& !division [i].DEATH
					) {
						leader = i;
						break;
					}
				}
			}

			return leader;
		}
	}
}
