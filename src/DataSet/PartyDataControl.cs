/*
 * Keeps the player party, the enemy parties, and a formation table that maps each battle position
 * to a division index. The table is indexed by domain, page, variant and position, and NONINDEX
 * marks an empty position. The player always reads variant 0; the enemy reads variant
 * enemyPartyPos. currentDivsSet picks the page for each domain, and the methods that take no page
 * go through it. The table exists only after InitDivsSet, which the default constructor runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace DataSet
{
	[DataContract]
	public class PartyDataControl : DataSetBase
	{
		//--------------------------------
	    // メンバ変数
	    //--------------------------------

		/// <summary>プレイヤー側パーティーデータ</summary>
		[DataMember]
		private PartyData _player;

		/// <summary>敵パーティーデータ。複数指定</summary>
		[DataMember]
		private List<PartyData> _enemy;

		/// <summary>プレイヤーと敵、それぞれ現在使用中の編成><sub>(Index:プレイヤー（[0]）か敵（[1]）か, Val:使用中の編成データ)</sub></summary>
		[DataMember]
		private List<int> _currentDivsSet;

		/// <summary>部隊配置編成のセット
		/// <br/><sub>(Ix:プレイヤー[0]/敵[1], Ix:編成データ番号, Ix:敵編成「ハードモード」想定データ, Hv:部隊位置別データ)</sub>
		/// <br/>data_ptpt_ddst
		/// </summary>
		[DataMember]
		private List<List<List<List<int>>>> _divsSet;

		/// <summary>_divsSetの編成数格納用。エネミー側のみ。プレイヤー側の値固定の場合は冗長。</summary>
		[DataMember]
		private int _enemyPartyPos;

		//--------------------------------
		// プロパティ
		//--------------------------------

		/// <summary>プレイヤー側パーティーデータ</summary>
		[IgnoreDataMember]
		public PartyData player
		{
			get { return _player = _player == null ? new PartyData(0) : _player; }
			set { _player = value; }
		}

		/// <summary>敵パーティーデータ。複数指定</summary>
		[IgnoreDataMember]
		public List<PartyData> enemy
		{
			get { return _enemy = _enemy == null ? new List<PartyData>() : _enemy; }
			set { _enemy = value; }
		}

		/// <summary>プレイヤーと敵、それぞれ現在使用中の編成><sub>(Index:プレイヤー（[0]）か敵（[1]）か, Val:使用中の編成データ)</sub></summary>
		[IgnoreDataMember]
		public List<int> currentDivsSet
		{
			get
			{
				// Repaired on every read: the list is sized to PARTYDATA_DOM, an out-of-range
				// player page falls back to MIN_PARTYDATA_DIVSSET, and the enemy page is forced to
				// 0, so no other enemy page is ever selected here.
				_currentDivsSet = SetList(_currentDivsSet, PARTYDATA_DOM);

				_currentDivsSet[PARTYDATA_PLAYER] = _currentDivsSet[PARTYDATA_PLAYER] >= MIN_PARTYDATA_DIVSSET
					&& _currentDivsSet[PARTYDATA_PLAYER] < PARTYDATA_DIVSSET
					? _currentDivsSet[PARTYDATA_PLAYER]
					: MIN_PARTYDATA_DIVSSET;

				_currentDivsSet[PARTYDATA_ENEMY] = 0;

				return _currentDivsSet;
			}

			set { _currentDivsSet = value; }
		}

		/// <summary>部隊配置編成のセット
		/// <br/><sub>(Ix:プレイヤー[0]/敵[1], Ix:編成データ番号, Ix:敵編成「ハードモード」想定データ, Hv:部隊位置別データ)</sub>
		/// <br/>data_ptpt_ddst
		/// <br/>divs: 部隊配置編成
		/// </summary>
		[IgnoreDataMember]
		public List<List<List<List<int>>>> divsSet
		{
			get { return _divsSet; }
			set { _divsSet = value; }
		}

		/// <summary>_divsSetの編成数格納用。エネミー側のみ。プレイヤー側の値固定の場合は冗長。</summary>
		[IgnoreDataMember]
		public int enemyPartyPos
		{
			get { return _enemyPartyPos; }
			private set { _enemyPartyPos = value; }
		}

		//--------------------------------
		// コンストラクタ
		//--------------------------------
		public PartyDataControl()
		{

			_player = new PartyData(0);

			// "_divsSet"初期化
			InitDivsSet();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSet.PartyDataControl"/> class.
		/// </summary>
		public PartyDataControl(PartyDataControl dat)
		{
			Set(dat);
		}

		/// <summary>
		/// Copy the specified dat.
		/// </summary>
		/// <param name="dat">Dat.</param>
		public void Set(PartyDataControl dat)
		{
			// Each party is copied with its copy constructor, and every position list in the table
			// goes into a new list, so edits to the copy leave the source alone. Reading dat.enemy
			// gives the source an empty list if it had none.
			_player = new PartyData(dat._player);
			_enemy = new List<PartyData>();
			foreach (PartyData enemy in dat.enemy)
			{
				_enemy.Add(new PartyData(enemy));
			}
			_currentDivsSet = dat._currentDivsSet == null ? null : new List<int>(dat._currentDivsSet);
			_divsSet = dat._divsSet == null ? null
				: dat._divsSet.Select(a => a.Select(b => b.Select(c => c == null ? null : new List<int>(c)).ToList()).ToList()).ToList();
			_enemyPartyPos = dat._enemyPartyPos;
		}

		/// <summary>
		/// 編成 ds
		/// 新規編成を作るのはここ以外禁止
		/// </summary>
		public void InitDivsSet()
		{
			// Rebuilds the whole table: PARTYDATA_DOM domains, each filled by InitDivsSet(no),
			// then the enemy variant reset to 0.
			_divsSet = new List<List<List<List<int>>>>();
			// ds: 部隊配置編成
			_divsSet = SetList(_divsSet, PARTYDATA_DOM);	// プレイヤー：編成初期数, 敵：初期の敵を１編成と計上
			for (int i = 0; i < _divsSet.Count; i++)
			{
				InitDivsSet(i);
			}

			enemyPartyPos = 0;
		}


		/// <summary>指定した編成 ds の初期化をする</summary>
		/// <remarks>指定したものが "PARTYDATA_PLAYER" -> プレイヤー編成、"PARTYDATA_ENEMY" -> 敵編成</remarks>
		public void InitDivsSet(int no)
		{
			// Every page of the domain is replaced by a list holding exactly one variant, so only
			// variant 0 is valid until AddDivsSet appends more.
			_divsSet[no] = SetList(_divsSet[no], PARTYDATA_DIVSSET);
			for (int i = 0; i < PARTYDATA_DIVSSET; i++)
			{
				_divsSet[no][i] = new List<List<int>>();

				AddDivsSet(_divsSet[no][i]);
			}

			// 敵編成変更数(_divsSetの編成数格納用)
			if (no != PARTYDATA_PLAYER)
			{
				enemyPartyPos = 0;
			}
		}
		
		
		/// <summary>fixed ds 部隊配置編成を置換が激しくコレクションに対し削除の動きがないので新規作るだけ</summary>
		public void AddDivsSet(List<List<int>> ds)
		{
			// Appends one variant whose PARTYDATA_DIVISION positions all hold NONINDEX, keeping
			// the existing variants.
			ds.Add(new List<int>());
			ds[ds.Count - 1] = SetList(ds[ds.Count - 1], PARTYDATA_DIVISION, NONINDEX);
		}


		/// <summary>UNITDATAの敵エクセルデータのチェンジ対応用に追加</summary>
		/// <remarks> partyData.ClearEnemyParty() メソッドは
		/// partyDataControlにおけるenemyPartyデータとdivsの初期化</remarks>
		public void ClearEnemyParty()
		{
			// Leaves the enemy domain with one empty variant per page and removes every enemy
			// party.
			InitDivsSet(PARTYDATA_ENEMY);

			enemy.Clear();
		}

		public void SetEnemyPartyPos(int partyPos)
		{
			// Not range-checked; the value must be below the variant count of the enemy pages read
			// later, or the indexers in GetDivs, GetDivsIndex and SetDivs go out of range.
			enemyPartyPos = partyPos;
		}

		// ------------------------------
		// "DivsSet"関連メソッド
		// ------------------------------

		/// <summary>指定したドメインにおける、現在の編成 ds をリストで返す</summary>
		/// <param name="dom">プレイヤー側：　"PARTYDATA_PLAYER"、敵側："PARTYDATA_ENEMY"</param>
		public List<int> GetDivs(int dom)
		{
			if (dom < PARTYDATA_PLAYER || dom > PARTYDATA_ENEMY)
			{ return null; }

			return GetDivs(dom, currentDivsSet[dom]);
		}


		/// <summary>指定したドメインにおける、指定したページの編成 ds をリストで返す</summary>
		/// <param name="dom">プレイヤー側：　"PARTYDATA_PLAYER"、敵側："PARTYDATA_ENEMY"</param>
		/// <param name="page">指定した編成</param>
		public List<int> GetDivs(int dom, int page)
		{
			// Returns the stored list itself, so a caller's edits change the table; a page out of
			// range or an unknown domain gives null.
			if (page < MIN_PARTYDATA_DIVSSET || page >= PARTYDATA_DIVSSET)
			{ return null; }

			switch (dom)
			{
				case PARTYDATA_PLAYER: return divsSet[dom][page][0];
				case PARTYDATA_ENEMY: return divsSet[dom][page][enemyPartyPos];
			}

			return null;
		}


		/// <summary>fixed 指定したドメインにおける、現在の編成 ds への index を返す</summary>
		/// <param name="dom">プレイヤー側：　"PARTYDATA_PLAYER"、敵側："PARTYDATA_ENEMY"</param>
		public int GetDivsIndex(int dom, int ddIndex)
		{
			return GetDivsIndex(dom, currentDivsSet[dom], ddIndex);
		}


		/// <summary>fixed 指定したドメインにおける、指定したページの編成 ds への index を返す</summary>
		/// <param name="dom">プレイヤー側：　"PARTYDATA_PLAYER"、敵側："PARTYDATA_ENEMY"</param>
		/// <param name="page">指定した編成</param>
		public int GetDivsIndex(int dom, int page, int ddIndex)
		{
			if (page < MIN_PARTYDATA_DIVSSET || page >= PARTYDATA_DIVSSET)
			{ return NONINDEX; }

			switch (dom)
			{
				// FindIndex gives -1 when ddIndex is not placed, while a bad page or domain
				// returns NONINDEX.
				case PARTYDATA_PLAYER: return divsSet[dom][page][0].FindIndex (a => a == ddIndex);
				case PARTYDATA_ENEMY: return divsSet[dom][page][enemyPartyPos].FindIndex (a => a == ddIndex);
			}

			return NONINDEX;
		}


		/// <summary>fixed 指定したドメインにおける、現在の編成 ds への index 値をリストで返す</summary>
		/// <remarks>全て返すかはflgAllによる</remarks>
		/// <param name="dom">プレイヤー側：　"PARTYDATA_PLAYER"、敵側："PARTYDATA_ENEMY"</param>
		/// <param name="flgAll">true: 全部返す、false 隊員に関わる部分のみ</param>
		public List<int> GetDivsIndexAll(int dom, bool flgAll)
		{
			return GetDivsIndexAll(dom, currentDivsSet[dom], flgAll);
		}

		/// <summary>fixed 指定したドメインにおける、指定したページの編成 ds への index 値をリストで返す</summary>
		/// <remarks>全て返すかはflgAllによる</remarks>
		/// <param name="dom">プレイヤー側：　"PARTYDATA_PLAYER"、敵側："PARTYDATA_ENEMY"</param>
		/// <param name="page">指定した編成</param>
		/// <param name="flgAll">true: 全部返す、false 隊員に関わる部分のみ</param>
		public List<int> GetDivsIndexAll(int dom, int page, bool flgAll)
		{
			List<int> ret = new List<int>();
			// Returns positions, not division indexes. It scans the first PARTYDATA_DIVISION
			// slots, or only PARTYDATA_BATTLEMEMBER when flgAll is false; stored [3, NONINDEX, 5]
			// gives [0, 2]. The page is not range-checked here.
			int lv = flgAll == true ? PARTYDATA_DIVISION : PARTYDATA_BATTLEMEMBER;

			var wk = dom == PARTYDATA_PLAYER ? divsSet[dom][page][0] : divsSet[dom][page][enemyPartyPos];

			for (int i = 0; i < lv; i++)
			{
				if (wk[i] > NONINDEX)
				{
					ret.Add(i);
				}
			}
			return ret;
		}



		/// <summary>プレイヤーの配置をクリアするのに使う。主に味方配置読み込むときに使う</summary>
		public void ClearPlayerDivs()
		{
			divsSet[PARTYDATA_PLAYER][currentDivsSet[PARTYDATA_PLAYER]][0] = SetList(divsSet[PARTYDATA_PLAYER][currentDivsSet[PARTYDATA_PLAYER]][0],
				PARTYDATA_DIVISION,
				NONINDEX
			);
		}


		/// <summary>指定したドメインの現在の編成 ds を編集する</summary>
		public void SetDivs(int dom, int pos, int setIndex)
		{
			SetDivs(dom, currentDivsSet[dom], pos, setIndex);
		}


		/// <summary>指定したドメインの現在の編成 ds を編集する</summary>
		public void SetDivs(int dom, int page, int pos, int setIndex)
		{
			// An out-of-range page or position is ignored without error, and any domain other than
			// PARTYDATA_PLAYER writes into the enemy variant.
			if (page >= MIN_PARTYDATA_DIVSSET && page < PARTYDATA_DIVSSET && pos >= MIN_PARTYDATA_POSITION && pos < PARTYDATA_DIVISION)
			{
				switch (dom)
				{
					case PARTYDATA_PLAYER: divsSet[dom][page][0][pos] = setIndex; break;
					default: divsSet[dom][page][enemyPartyPos][pos] = setIndex; break;
				}
			}
		}

		/// <summary>DivsSetがTypeとして扱わない対策</summary>
		[DataContract]
		public class DivsSetList : List<List<List<List<int>>>>
		{
		}
			

	}

}
