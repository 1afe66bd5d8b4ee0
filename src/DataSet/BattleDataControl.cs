/*
 * Holds the battle settings passed from the map to a battle and the result written back, as
 * serialized fields behind plain properties. Two getters correct the field on read and store the
 * correction: result is clamped into the MIN/MAX range, and field turns null into NULL.
 */
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// 戦闘データ(マップから戦闘へ渡す戦闘の設定と、戦闘の結果)
	/// </summary>
	[DataContract]
	public class BattleDataControl : DataSetBase
	{
		[DataMember]	protected	int		_result;		// 勝敗結果 0:未決着 1:勝利 -1:敗北 2,-2:中断
		[DataMember]	protected	int		_round;			// ラウンド数
		[DataMember]	protected	int		_enemyData;		// 敵パーティデータ(LDEnemyPartyDataSet)のインデックス
		[DataMember]	protected	string	_field;			// 戦場シーンファイル
		[DataMember]	protected	int		_point;			// 戦場内戦闘位置
		[DataMember]	protected	bool	_selector;		// バトルセレクタからの戦闘
		[DataMember]	protected	bool	_events;		// イベント戦闘

		[IgnoreDataMember]
		public int result
		{
			// Setting accepts any int. The clamp runs on each read and is written back, so the
			// field is corrected only once the getter runs.
			get { return _result = System.Math.Min(MAX_BATTLEDATACONTROL_RESULT, System.Math.Max(MIN_BATTLEDATACONTROL_RESULT, _result)); }
			set { _result = value; }
		}
		[IgnoreDataMember]
		public int round { get { return _round; } set { _round = value; } }
		[IgnoreDataMember]
		public int enemyData { get { return _enemyData; } set { _enemyData = value; } }
		[IgnoreDataMember]
		public string field { get { return _field = _field ?? NULL; } set { _field = value; } }
		[IgnoreDataMember]
		public int point { get { return _point; } set { _point = value; } }
		[IgnoreDataMember]
		public bool selector { get { return _selector; } set { _selector = value; } }
		[IgnoreDataMember]
		public bool events { get { return _events; } set { _events = value; } }

		public BattleDataControl()
		{
			_result = 0;
			_round = 0;
			_enemyData = 0;
			_field = NULL;
			_point = 0;
			_selector = false;
			_events = false;
		}

		/// <summary>
		/// Copies raw fields, not properties, so an unclamped result or a null field carries over
		/// as is. A null dat throws NullReferenceException.
		/// </summary>
		public BattleDataControl(BattleDataControl dat)
		{
			_result = dat._result;
			_round = dat._round;
			_enemyData = dat._enemyData;
			_field = dat._field;
			_point = dat._point;
			_selector = dat._selector;
			_events = dat._events;
		}
	}
}
