/*
 * Root of the save data, reached through the static Save property. The first read creates a new
 * game from the loaded master data. Fields marked DataMember are serialized. The public properties
 * are excluded from serialization and recreate any field that is null, so data loaded without a
 * member still yields an empty object. After creation, after deserialization and at game start,
 * UpdateDic rebuilds the lookup dictionaries and the per-character skill lists. Skill search lives
 * in a static field and is not saved.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataSet;
using SkillConfig;

/// <summary>
/// ユーザーデータ(セーブデータのルート)
/// ゲームデータ・部隊・パーティ・ユニット・スキル・アイテム・魔石・マップ・ヒロインを持つ
/// </summary>
[DataContract]
public class UserDataSet
{
	/// <summary>
	/// Shared instance. It is null until first read or until loaded data is assigned through Save.
	/// </summary>
	static UserDataSet _save = null;

	/// <summary>
	/// ユーザーデータ
	/// 無ければ新しいゲームのデータを作成する
	/// </summary>
	public static UserDataSet Save
	{
		// Reading Save while this is null builds a fresh game. Assigning null here makes the next
		// read start a new game.
		get
		{
			if (_save == null)
			{
				_save = new UserDataSet();
				_save.CreateNewGame();
			}
			return _save;
		}
		set { _save = value; }
	}

	/// <summary>
	/// スキル毎の文字列(スキルインデックス、文字列)
	/// </summary>
	public static Dictionary<int, List<string>> skillsStrDic = new Dictionary<int, List<string>>();

	/// <summary>
	/// スキル検索(スキルクラスの一覧、セーブしない)
	/// </summary>
	static SkillListControl _skillList = null;

	/// <summary>
	/// Only these fields are written to the save data. The matching properties carry
	/// IgnoreDataMember, so nothing is stored twice.
	/// </summary>
	[DataMember]	GameData				_gameData;
	[DataMember]	DivisionDataControl		_divisions;
	[DataMember]	PartyDataControl		_partys;
	[DataMember]	UnitDataControl			_unitData;
	[DataMember]	ActiveSkillDataControl	_activeSkill;
	[DataMember]	ItemDataControl			_itemData;
	[DataMember]	MStoneDataControl		_mstoneData;
	[DataMember]	MapDataControl			_mapData;
	[DataMember]	List<HeroineData>		_heroineData;
	[DataMember]	int						_initialActiveSkillDataCount;

	/// <summary>ゲームデータ</summary>
	[IgnoreDataMember]
	public GameData gameData { get { return _gameData = _gameData ?? new GameData(); } set { _gameData = value; } }
	/// <summary>部隊データ</summary>
	[IgnoreDataMember]
	public DivisionDataControl divisions { get { return _divisions = _divisions ?? new DivisionDataControl(); } set { _divisions = value; } }
	/// <summary>パーティデータ</summary>
	[IgnoreDataMember]
	public PartyDataControl partys { get { return _partys = _partys ?? new PartyDataControl(); } set { _partys = value; } }
	/// <summary>ユニットデータ</summary>
	[IgnoreDataMember]
	public UnitDataControl unitData { get { return _unitData = _unitData ?? new UnitDataControl(); } set { _unitData = value; } }
	/// <summary>アクティブスキルデータ</summary>
	[IgnoreDataMember]
	public ActiveSkillDataControl activeSkill { get { return _activeSkill = _activeSkill ?? new ActiveSkillDataControl(); } set { _activeSkill = value; } }
	/// <summary>アイテムデータ</summary>
	[IgnoreDataMember]
	public ItemDataControl itemData { get { return _itemData = _itemData ?? new ItemDataControl(); } set { _itemData = value; } }
	/// <summary>魔石データ</summary>
	[IgnoreDataMember]
	public MStoneDataControl mstoneData { get { return _mstoneData = _mstoneData ?? new MStoneDataControl(); } set { _mstoneData = value; } }
	/// <summary>マップデータ</summary>
	[IgnoreDataMember]
	public MapDataControl mapData { get { return _mapData = _mapData ?? new MapDataControl(); } set { _mapData = value; } }
	/// <summary>ヒロインデータ</summary>
	[IgnoreDataMember]
	public List<HeroineData> heroineData { get { return _heroineData = _heroineData ?? new List<HeroineData>(); } set { _heroineData = value; } }
	/// <summary>ゲーム開始時に作成したアクティブスキルの数(これ以降は敵のスキル)</summary>
	[IgnoreDataMember]
	public int initialActiveSkillDataCount { get { return _initialActiveSkillDataCount; } set { _initialActiveSkillDataCount = value; } }
	/// <summary>スキル検索</summary>
	[IgnoreDataMember]
	public SkillListControl skillList { get { return _skillList = _skillList ?? new SkillListControl(); } }

	/// <summary>
	/// The constructor leaves every field non-null with an active skill count of zero.
	/// CreateNewGame fills the fields afterwards.
	/// </summary>
	public UserDataSet()
	{
		_gameData = new GameData();
		_divisions = new DivisionDataControl();
		_partys = new PartyDataControl();
		_unitData = new UnitDataControl();
		_activeSkill = new ActiveSkillDataControl();
		_itemData = new ItemDataControl();
		_mstoneData = new MStoneDataControl();
		_mapData = new MapDataControl();
		_heroineData = new List<HeroineData>();
		_initialActiveSkillDataCount = 0;
	}

	/// <summary>
	/// 新しいゲームのデータをマスターデータから作成する
	/// </summary>
	void CreateNewGame()
	{
		CDebug.Logx(CDEnum.DATASET, "UserDataSet.CreateNewGame");
		// Each block runs only when its master data instance exists. Missing master data leaves
		// that part empty instead of failing.
		if (LDItemDataSet.Instance != null)
		{
			itemData.Set(LDItemDataSet.Instance);
		}
		if (LDActiveSkillDataSet.Instance != null)
		{
			activeSkill.CreatActiveSkillData(LDActiveSkillDataSet.Instance);
			// The count is taken right after the skills are created from master data, so it marks
			// where they end in the skills list.
			initialActiveSkillDataCount = activeSkill.skills.Count;
		}
		if (LDMStoneDataSet.Instance != null)
		{
			mstoneData.CreatMStoneData(LDMStoneDataSet.Instance);
		}
		if (FunctionDataSet.Instance != null)
		{
			// Unit data is created through FunctionDataSet, not through the unitData field
			// directly.
			FunctionDataSet.Instance.unitDataF.CreateUnitData();
		}
		// Lookups are built only after all data above exists, because UpdateDic reads the active
		// skills, the items and the player units.
		UpdateDic();
	}

	/// <summary>
	/// セーブデータ読み込み後
	/// </summary>
	[OnDeserialized]
	void OnDeserialized(StreamingContext context)
	{
		// Runs after the serializer has filled the fields, so the lookups match the loaded data.
		UpdateDic();
	}

	/// <summary>
	/// 検索用の辞書と、キャラクター毎のスキル一覧を更新する
	/// </summary>
	void UpdateDic()
	{
		// Both dictionaries are refreshed before the skill lists are rebuilt.
		activeSkill.UpdateActiveDic();
		itemData.UpdateActiveDic();
		activeSkill.GetActiveSkillDataNew();
		// Initial skill lists are built only for player units, by unit id.
		foreach (UnitData ud in unitData.player)
		{
			activeSkill.GetActiveSkillDataInit(ud.unitDatas.id);
		}
	}

	/// <summary>
	/// ゲーム開始(ゲーム設定の反映後)
	/// </summary>
	public void OnGameStart()
	{
		CDebug.Logx(CDEnum.DATASET, "UserDataSet.OnGameStart difficulty={0} difficulty2={1} gameMode={2}", gameData.difficulty, gameData.difficulty2, gameData.gameMode);
		// Rebuilds the lookups again so the applied game settings are reflected.
		UpdateDic();
	}

	/// <summary>
	/// 敵パーティデータを読み込む
	/// </summary>
	public void ReadEnemyPartyDataSet()
	{
		LDEnemyPartyDataSet.ReadDataSet();
	}

	/// <summary>
	/// 宝箱データを読み込む
	/// </summary>
	public void ReadTreasureBoxDataSet()
	{
		LDTreasureBoxDataSet.ReadDataSet();
	}
}
