using System.Runtime.Serialization;

namespace DataSet
{
	///	<summary>
	///	ライフポイントを加えたアビリティの値を保持するデータ(戦闘中の補正値)
	///	</summary>
	[DataContract]
	public class AbilityBaseLP : AbilityBase
	{
		///	<summary>
		///	ライフポイントの値
		///	</summary>
		[DataMember]	protected		int					_lifePoint;

		/// <summary>
		/// コンストラクター
		/// </summary>
		public AbilityBaseLP () {
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Init() {
			base.Init();
			_lifePoint = DataSetDef.INIT_ABILITYBASELP_LIFEPOINT;
		}

		/// <summary>
		/// 引数の値をこのクラスに設定する
		/// </summary>
		/// <param name="dat">AbilityBaseLP</param>
		public void Set ( AbilityBaseLP dat ) {
			base.Set(dat);
			_lifePoint = dat._lifePoint;
		}

		/// <summary>
		/// ライフポイントを上昇させる
		/// </summary>
		/// <param name="val">ライフポイントを上昇させる値</param>
		public void AddLife ( int val ) {
			_lifePoint += val;
		}
	}
}
