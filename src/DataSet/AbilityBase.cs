using System.Runtime.Serialization;

namespace DataSet
{
	///	<summary>
	///	HP・MP を加えたアビリティの値を保持するデータ
	///	</summary>
	[DataContract]
	public class AbilityBase : AbilityData
	{
		///	<summary>
		///	HPの値
		///	</summary>
		[DataMember]	protected		int					_hp;

		///	<summary>
		///	MPの値
		///	</summary>
		[DataMember]	protected		int					_mp;

		/// <summary>
		/// HPの取得と設定
		/// </summary>
		[IgnoreDataMember] public int hp {
			get {
				return _hp;
			}
			set {
				_hp = value;
			}
		}

		/// <summary>
		/// MPの取得と設定
		/// </summary>
		[IgnoreDataMember] public int mp {
			get {
				return _mp;
			}
			set {
				_mp = value;
			}
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		public AbilityBase () {
			Init();
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="dat">設定したいAbilityBase</param>
		public AbilityBase (AbilityBase dat) {
			Set(dat);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public virtual void Init() {
			InitAD();
			_hp = DataSetDef.INIT_ABILITYBASE_HP;
			_mp = DataSetDef.INIT_ABILITYBASE_MP;
		}

		/// <summary>
		/// 引数の値をこのクラスに設定する
		/// </summary>
		/// <param name="dat">AbilityBase</param>
		public void Set ( AbilityBase dat ) {
			Set ( dat.pow , dat.def , dat.spd , dat.tec , dat.mnd , dat.she );
			_hp = dat.hp;
			_mp = dat.mp;
		}

		/// <summary>
		/// 引数の値をこのクラスの値に加算する
		/// </summary>
		/// <param name="dat">AbilityBase</param>
		public void Add ( AbilityBase dat ) {
			Add ( dat.hp , dat.mp , dat.pow , dat.def , dat.spd , dat.tec , dat.mnd , dat.she );
		}

		/// <summary>
		/// このクラスの値を引数から上昇させる
		/// </summary>
		/// <param name="hp">HPの上昇値</param>
		/// <param name="mp">MPの上昇値</param>
		/// <param name="p">攻撃力の上昇値</param>
		/// <param name="d">防御力の上昇値</param>
		/// <param name="s">素早さの上昇値</param>
		/// <param name="t">技術力の上昇値</param>
		/// <param name="m">魔力の上昇値</param>
		/// <param name="h">精神力の上昇値</param>
		public void Add ( int hp, int mp, int p, int d, int s, int t, int m, int h ) {
			AddHp(hp);
			AddMp(mp);
			Add(p, d, s, t, m, h);
		}

		/// <summary>
		/// 引数の値をこのクラスの値から減算する
		/// </summary>
		/// <param name="dat">AbilityBase</param>
		public void Sub ( AbilityBase dat ) {
			Add ( -dat.hp , -dat.mp , -dat.pow , -dat.def , -dat.spd , -dat.tec , -dat.mnd , -dat.she );
		}

		/// <summary>
		/// 各値に引数の値を乗算させる
		/// </summary>
		/// <param name="dat">乗算させるアビリティ</param>
		public void Mul ( AbilityBase dat ) {
			Mul ( dat.hp , dat.mp , dat.pow , dat.def , dat.spd , dat.tec , dat.mnd , dat.she );
		}

		/// <summary>
		/// 各値に引数の値を乗算させる
		/// </summary>
		public void Mul ( int hp, int mp, int p, int d, int s, int t, int m, int h ) {
			_hp *= hp;
			_mp *= mp;
			pow *= p;
			def *= d;
			spd *= s;
			tec *= t;
			mnd *= m;
			she *= h;
		}

		/// <summary>
		/// 各値を引数の値で除算させる
		/// </summary>
		public void Div ( int hp, int mp, int p, int d, int s, int t, int m, int h ) {
			_hp /= hp;
			_mp /= mp;
			pow /= p;
			def /= d;
			spd /= s;
			tec /= t;
			mnd /= m;
			she /= h;
		}

		/// <summary>
		/// HPを上昇させる
		/// </summary>
		/// <param name="val">HPを上昇させる値</param>
		public void AddHp ( int val ) {
			hp += val;
		}

		/// <summary>
		/// MPを上昇させる
		/// </summary>
		/// <param name="val">MPを上昇させる値</param>
		public void AddMp ( int val ) {
			mp += val;
		}
	}
}
