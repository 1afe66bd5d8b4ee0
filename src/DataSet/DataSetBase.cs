using System.Runtime.Serialization;
using SkillConfig;

namespace DataSet
{
	/// <summary>
	/// データセットの基底クラス
	/// DataSetDef の定数・関数をそのまま使え、ユーザーデータ・機能クラスへの近道を持つ
	/// </summary>
	[DataContract]
	public class DataSetBase : DataSetDef
	{
		/// パーティの勢力：プレイヤー
		public const int PARTYDATA_PLAYER = 0;
		/// パーティの勢力：敵
		public const int PARTYDATA_ENEMY = 1;
		/// パーティの勢力数
		public const int PARTYDATA_DOM = 2;

		/// ユーザーデータ
		[IgnoreDataMember]
		public UserDataSet userData { get { return UserDataSet.Save; } }

		/// 機能クラス
		[IgnoreDataMember]
		public FunctionDataSet funcDS { get { return FunctionDataSet.Instance; } }

		/// 部隊データ
		[IgnoreDataMember]
		public DivisionDataControl divisionD { get { return userData.divisions; } }

		/// パーティデータ
		[IgnoreDataMember]
		public PartyDataControl partyD { get { return userData.partys; } }

		/// ユニットデータ
		[IgnoreDataMember]
		public UnitDataControl unitD { get { return userData.unitData; } }

		/// ユニットデータセット(マスター)
		[IgnoreDataMember]
		public LDUnitDataSet unitDS { get { return LDUnitDataSet.Instance; } }

		/// スキル検索
		[IgnoreDataMember]
		public SkillListControl skillListC { get { return userData.skillList; } }
	}
}
