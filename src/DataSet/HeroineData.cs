/*
 * Holds one heroine's affection, status and individual-scenario state in protected DataContract
 * fields that the public properties wrap. The constructor sets the strings to NULL. When advId or
 * lastScenario is null, its getter writes NULL back and returns it, so later reads and
 * serialization also see NULL. SetStatusData returns this so calls can be chained.
 */
using System.Runtime.Serialization;

namespace DataSet
{
	///	<summary>
	///	ヒロインデータ(好感度と個別シナリオの状態)
	///	</summary>
	[DataContract]
	public class HeroineData : DataSetBase
	{
		[DataMember]	protected	string	_advId;					// ADVでのキャラクターID(a～g)
		[DataMember]	protected	int		_status;				// 状態(ENUM_HEROINE_STATUS)
		[DataMember]	protected	int		_love;					// 好感度
		[DataMember]	protected	bool	_scenarioSelectable;	// 個別シナリオが選択できるか
		[DataMember]	protected	string	_lastScenario;			// 最後に見た個別シナリオ

		[IgnoreDataMember]
		public string advId { get { return _advId = _advId ?? NULL; } set { _advId = value; } }
		[IgnoreDataMember]
		public int love { get { return _love; } set { _love = value; } }
		[IgnoreDataMember]
		public bool scenarioSelectable { get { return _scenarioSelectable; } set { _scenarioSelectable = value; } }
		[IgnoreDataMember]
		public string lastScenario { get { return _lastScenario = _lastScenario ?? NULL; } set { _lastScenario = value; } }

		public HeroineData()
		{
			_advId = NULL;
			_status = 0;
			_love = 0;
			_scenarioSelectable = false;
			_lastScenario = NULL;
		}

		/// <summary>
		/// 状態を設定する
		/// </summary>
		/// <param name="status">状態(ENUM_HEROINE_STATUS)</param>
		/// <returns>自身</returns>
		public HeroineData SetStatusData(int status)
		{
			_status = status;
			return this;
		}
	}
}
