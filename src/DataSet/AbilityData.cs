using UnityEngine;
using System.Runtime.Serialization;
using System.Collections.Generic;
using DataSet;

namespace DataSet {
	///	<summary>
	///	アビリティの値を保持するデータ
	///	</summary>
	[DataContract]
	public class AbilityData : DataSetBase {
		///	<summary>
		///	攻撃力アビリティの値
		///	</summary>
		[DataMember]	protected		int					_pow;

		///	<summary>
		///	防御力アビリティの値
		///	</summary>
		[DataMember]	protected		int					_def;

		///	<summary>
		///	素早さアビリティの値
		///	</summary>
		[DataMember]	protected		int					_spd;

		///	<summary>
		///	技術力アビリティの値
		///	</summary>
		[DataMember]	protected		int					_tec;

		///	<summary>
		///	魔力アビリティの値
		///	</summary>
		[DataMember]	protected		int					_mnd;

		///	<summary>
		///	精神力アビリティの値
		///	</summary>
		[DataMember]	protected		int					_she;

		/// <summary>
		/// 攻撃力の取得と設定
		/// </summary>
		[IgnoreDataMember] public int pow {
			get {
				// The properties are not serialized. The protected fields carry the data under
				// their own names, so renaming a field changes the name used in stored data.
				return _pow;
			}
			set {
				_pow = value;
			}
		}

		/// <summary>
		/// 防御力の取得と設定
		/// </summary>
		[IgnoreDataMember] public int def {
			get {
				return _def;
			}
			set {
				_def = value;
			}
		}

		/// <summary>
		/// 素早さの取得と設定
		/// </summary>
		[IgnoreDataMember] public int spd {
			get {
				return _spd;
			}
			set {
				_spd = value;
			}
		}

		/// <summary>
		/// 技術力の取得と設定
		/// </summary>
		[IgnoreDataMember] public int tec {
			get {
				return _tec;
			}
			set {
				_tec = value;
			}
		}

		/// <summary>
		/// 魔力の取得と設定
		/// </summary>
		[IgnoreDataMember] public int mnd {
			get {
				return _mnd;
			}
			set {
				_mnd = value;
			}
		}

		/// <summary>
		/// 精神力の取得と設定
		/// </summary>
		[IgnoreDataMember] public int she {
			get {
				return _she;
			}
			set {
				_she = value;
			}
		}

		/// <summary>
		/// コンストラクター 
		/// </summary>
		public AbilityData () {
			InitAD();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void InitAD() {
			// Only the constructor without arguments runs this. DataContractSerializer does not
			// run constructors when it reads this type, so these defaults are not applied then,
			// and fields absent from the data stay 0.
			_pow = DataSetDef.INIT_ABILITYDATA_POW;
			_def = DataSetDef.INIT_ABILITYDATA_DEF;
			_spd = DataSetDef.INIT_ABILITYDATA_SPD;
			_tec = DataSetDef.INIT_ABILITYDATA_TEC;
			_mnd = DataSetDef.INIT_ABILITYDATA_MND;
			_she = DataSetDef.INIT_ABILITYDATA_SHE;
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="dat">設定したいAbilityData</param>
		public AbilityData (AbilityData dat) {
			// dat must not be null, because reading dat.pow would throw.
			Set ( dat.pow , dat.def , dat.spd , dat.tec , dat.mnd , dat.she );
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="p">攻撃力を設定する値</param>
		/// <param name="d">防御力を設定する値</param>
		/// <param name="s">素早さを設定する値</param>
		/// <param name="t">技術力を設定する値</param>
		/// <param name="m">魔力を設定する値</param>
		/// <param name="h">精神力を設定する値</param>
		public AbilityData (int p, int d, int s, int t, int m, int h) {
			Set(p,d,s,t,m,h);
		}

		/// <summary>
		/// 引数から各アビリティの上昇値を取得し、このクラスの値を変更させる
		/// </summary>
		/// <param name="dat">AbilityData</param>
		public void Set ( AbilityData dat ) {
			Set ( dat.pow , dat.def , dat.spd , dat.tec , dat.mnd , dat.she );
		}

		/// <summary>
		/// このクラスの値を変更させる
		/// </summary>
		/// <param name="p">攻撃力を設定する値</param>
		/// <param name="d">防御力を設定する値</param>
		/// <param name="s">素早さを設定する値</param>
		/// <param name="t">技術力を設定する値</param>
		/// <param name="m">魔力を設定する値</param>
		/// <param name="h">精神力を設定する値</param>
		public void Set(int p, int d, int s, int t, int m, int h) {
			// All six fields are overwritten here, so the copying constructors need no InitAD
			// first.
			_pow = p;
			_def = d;
			_spd = s;
			_tec = t;
			_mnd = m;
			_she = h;
		}

		/// <summary>
		/// 引数から各アビリティの上昇値を取得し、このクラスの、アビリティの値を引数から上昇させる
		/// </summary>
		/// <param name="dat">AbilityData</param>
		public void Add ( AbilityData dat ) {
			Add ( dat.pow , dat.def , dat.spd , dat.tec , dat.mnd , dat.she );
		}

		/// <summary>
		/// このクラスの、アビリティの値を引数から上昇させる
		/// </summary>
		/// <param name="p">攻撃力の上昇値</param>
		/// <param name="d">防御力の上昇値</param>
		/// <param name="s">素早さの上昇値</param>
		/// <param name="t">技術力の上昇値</param>
		/// <param name="m">魔力の上昇値</param>
		/// <param name="h">精神力の上昇値</param>
		public void Add(int p, int d, int s, int t, int m, int h) {
			AddPow(p);
			AddDef(d);
			AddSpd(s);
			AddTec(t);
			AddMnd(m);
			AddShe(h);
		}

		/// <summary>
		/// 全てのアビリティをまとめて上昇させる
		/// </summary>
		/// <param name="val">アビリティの上昇量</param>
		public void Add ( int val ) {
			Add ( val , val , val , val , val , val );
		}

		/// <summary>
		/// 全てのアビリティをまとめて減少させる
		/// </summary>
		/// <param name="dat">減少するアビリティ</param>
		public void Sub ( AbilityData dat ) {
			// Subtraction is done as addition of negated values, so Sub(dat) undoes Add(dat) as
			// long as no clamp ran in between.
			Add ( -dat.pow , -dat.def , -dat.spd , -dat.tec , -dat.mnd , -dat.she );
		}

		/// <summary>
		/// 全てのアビリティを減少させる
		/// </summary>
		/// <param name="p">攻撃力の減少値</param>
		/// <param name="d">防御力の減少値</param>
		/// <param name="s">素早さの減少値</param>
		/// <param name="t">技術力の減少値</param>
		/// <param name="m">魔力の減少値</param>
		/// <param name="h">精神力の減少値</param>
		public void Sub ( int p, int d, int s, int t, int m, int h ) {
			Add ( -p, -d, -s, -t, -m, -h );
		}

		/// <summary>
		/// 全てのアビリティをまとめて減少させる
		/// </summary>
		/// <param name="val">全体減少量</param>
		public void Sub ( int val ) {
			Add ( -val, -val, -val, -val, -val, -val );
		}

		/// <summary>
		/// 攻撃力を上昇させる
		/// </summary>
		/// <param name="val">攻撃力を上昇させる値</param>
		public void AddPow ( int val ) {
			pow += val;
		}

		/// <summary>
		/// 防御力を上昇させる
		/// </summary>
		/// <param name="val">防御力を上昇させる値</param>
		public void AddDef ( int val ) {
			def += val;
		}

		/// <summary>
		/// 素早さを上昇させる
		/// </summary>
		/// <param name="val">素早さを上昇させる値</param>
		public void AddSpd ( int val ) {
			spd += val;
		}

		/// <summary>
		/// 技術力を上昇させる
		/// </summary>
		/// <param name="val">技術力を上昇させる値</param>
		public void AddTec ( int val ) {
			tec += val;
		}

		/// <summary>
		/// 魔力を上昇させる
		/// </summary>
		/// <param name="val">魔力を上昇させる値</param>
		public void AddMnd ( int val ) {
			mnd += val;
		}

		/// <summary>
		/// 精神力を上昇させる
		/// </summary>
		/// <param name="val">精神力を上昇させる値</param>
		public void AddShe ( int val ) {
			she += val;
		}

		/// <summary>
		/// 各アビリティに係数を乗算させる
		/// </summary>
		/// <param name="p">乗算させる値</param>
		/// <param name="d">乗算させる値</param>
		/// <param name="s">乗算させる値</param>
		/// <param name="t">乗算させる値</param>
		/// <param name="m">乗算させる値</param>
		/// <param name="h">乗算させる値</param>
		public void Mul(DOUBLE p, DOUBLE d, DOUBLE s, DOUBLE t, DOUBLE m, DOUBLE h) {
			MulPow(p);
			MulDef(d);
			MulSpd(s);
			MulTec(t);
			MulMnd(m);
			MulShe(h);
		}

		/// <summary>
		/// すべてのアビリティへ係数を乗算させる
		/// </summary>
		/// <param name="val">乗算させる値</param>
		public void Mul ( DOUBLE val ) {
			Mul ( val , val , val , val , val , val );
		}

		/// <summary>
		/// アビリティの値にアビリティを乗算させる
		/// </summary>
		/// <param name="val">乗算させるアビリティ</param>
		public void Mul ( AbilityData val ) {
			// Each ability is multiplied by the matching ability of val, so pow 3 with val.pow 4
			// gives 12. The result is not clamped.
			Mul( (DOUBLE)val.pow , (DOUBLE)val.def , (DOUBLE)val.spd , (DOUBLE)val.tec , (DOUBLE)val.mnd , (DOUBLE)val.she );
		}

		/// <summary>
		/// 攻撃力へ係数を乗算させる
		/// </summary>
		/// <param name="val">乗算させる係数</param>
		public void MulPow(DOUBLE val) {
			// The cast drops the fraction toward zero, so a factor under 1 can leave 0, and a
			// negative factor leaves a negative value. Nothing here clamps the result.
			pow = (int)(pow * val);
		}

		/// <summary>
		/// 防御力へ係数を乗算させる
		/// </summary>
		/// <param name="val">乗算させる係数</param>
		public void MulDef(DOUBLE val) {
			def = (int)(def * val);
		}

		/// <summary>
		/// 素早さへ係数を乗算させる
		/// </summary>
		/// <param name="val">乗算させる係数</param>
		public void MulSpd(DOUBLE val) {
			spd = (int)(spd * val);
		}

		/// <summary>
		/// 技術力へ係数を乗算させる
		/// </summary>
		/// <param name="val">乗算させる係数</param>
		public void MulTec(DOUBLE val) {
			tec = (int)(tec * val);
		}

		/// <summary>
		/// 魔力へ係数を乗算させる
		/// </summary>
		/// <param name="val">乗算させる係数</param>
		public void MulMnd(DOUBLE val) {
			mnd = (int)(mnd * val);
		}

		/// <summary>
		/// 精神力へ係数を乗算させる
		/// </summary>
		/// <param name="val">乗算させる係数</param>
		public void MulShe(DOUBLE val) {
			she = (int)(she * val);
		}

		/// <summary>
		/// 各アビリティにパーセント値から計算した係数を乗算させる
		/// </summary>
		/// <param name="p">攻撃力をパーセントで</param>
		/// <param name="d">防御力をパーセントで</param>
		/// <param name="s">素早さをパーセントで</param>
		/// <param name="t">技術力をパーセントで</param>
		/// <param name="m">魔力をパーセントで</param>
		/// <param name="h">精神力をパーセントで</param>
		public void MulPer( int p, int d, int s, int t, int m, int h ) {
			MulPerPow( p );
			MulPerDef( d );
			MulPerSpd( s );
			MulPerTec( t );
			MulPerMnd( m );
			MulPerShe( h );

			// This also lifts negative results to 1. With a percent of 0, every ability ends at 1,
			// not 0.
			Limit1All();// 万が一何かの拍子で0になってしまった場合、1にする
		}

		/// <summary>
		/// 各アビリティへパーセントから計算した係数を乗算させる
		/// </summary>
		/// <param name="per">パーセント値</param>
		public void MulPer ( int per ) {
			// The same percent is applied to all six, and the six-argument MulPer then raises any
			// result below 1 to 1.
			MulPer ( per , per , per , per , per , per );
		}

		/// <summary>
		/// 攻撃力へ係数を乗算させる
		/// </summary>
		/// <param name="per">乗算させる係数</param>
		public void MulPerPow( int per ) {
			// Percent scaling multiplies by per and divides by 100, and the cast drops the
			// fraction toward zero. For example, pow 7 at 150 gives 10.5 and is stored as 10.
			// Calling this directly skips the floor of 1 that MulPer applies afterwards.
			pow = (int)((DOUBLE)pow * (DOUBLE)per / 100d);
		}

		/// <summary>
		/// 防御力へ係数を乗算させる
		/// </summary>
		/// <param name="per">乗算させる係数</param>
		public void MulPerDef( int per ) {
			def = (int)((DOUBLE)def * (DOUBLE)per / 100d);
		}

		/// <summary>
		/// 素早さへ係数を乗算させる
		/// </summary>
		/// <param name="per">乗算させる係数</param>
		public void MulPerSpd( int per ) {
			spd = (int)((DOUBLE)spd * (DOUBLE)per / 100d);
		}

		/// <summary>
		/// 技術力へ係数を乗算させる
		/// </summary>
		/// <param name="per">乗算させる係数</param>
		public void MulPerTec( int per ) {
			tec = (int)((DOUBLE)tec * (DOUBLE)per / 100d);
		}

		/// <summary>
		/// 魔力へ係数を乗算させる
		/// </summary>
		/// <param name="per">乗算させる係数</param>
		public void MulPerMnd( int per ) {
			mnd = (int)((DOUBLE)mnd * (DOUBLE)per / 100d);
		}

		/// <summary>
		/// 精神力へ係数を乗算させる
		/// </summary>
		/// <param name="per">乗算させる係数</param>
		public void MulPerShe( int per ) {
			she = (int)((DOUBLE)she * (DOUBLE)per / 100d);
		}

		/// <summary>
		/// 各アビリティへ係数で除算させる
		/// </summary>
		/// <param name="p">攻撃力を除算する値</param>
		/// <param name="d">防御力を除算する値</param>
		/// <param name="s">素早さを除算する値</param>
		/// <param name="t">技術力を除算する値</param>
		/// <param name="m">魔力を除算する値</param>
		/// <param name="h">精神力を除算する値</param>
		public void Div(DOUBLE p, DOUBLE d, DOUBLE s, DOUBLE t, DOUBLE m, DOUBLE h) {
			DivPow(p);
			DivDef(d);
			DivSpd(s);
			DivTec(t);
			DivMnd(m);
			DivShe(h);
		}

		/// <summary>
		/// 各アビリティへ係数で除算させる
		/// </summary>
		/// <param name="val">除算させる係数</param>
		public void Div ( DOUBLE val ) {
			Div ( val , val , val , val , val , val );
		}

		/// <summary>
		/// 攻撃力へ係数で除算させる
		/// </summary>
		/// <param name="val">除算させる係数</param>
		public void DivPow(DOUBLE val) {
			// The result is truncated toward zero, so 7 divided by 2 gives 3. No floor of 1 is
			// applied.
			pow = (int)(pow / val);
		}

		/// <summary>
		/// 防御力へ係数で除算させる
		/// </summary>
		/// <param name="val">除算させる係数</param>
		public void DivDef(DOUBLE val) {
			def = (int)(def / val);
		}

		/// <summary>
		/// 素早さへ係数で除算させる
		/// </summary>
		/// <param name="val">除算させる係数</param>
		public void DivSpd(DOUBLE val) {
			spd = (int)(spd / val);
		}

		/// <summary>
		/// 技術力へ係数で除算させる
		/// </summary>
		/// <param name="val">除算させる係数</param>
		public void DivTec(DOUBLE val) {
			tec = (int)(tec / val);
		}

		/// <summary>
		/// 魔力へ係数で除算させる
		/// </summary>
		/// <param name="val">除算させる係数</param>
		public void DivMnd(DOUBLE val) {
			mnd = (int)(mnd / val);
		}

		/// <summary>
		/// 精神力へ係数で除算させる
		/// </summary>
		/// <param name="val">除算させる係数</param>
		public void DivShe(DOUBLE val) {
			she = (int)(she / val);
		}

		/// <summary>
		/// 強化魔法で上昇させる
		/// </summary>
		/// <param name="mag">強化魔法の係数</param>
		public void EncMag(DOUBLE mag) {
			// This is the same arithmetic as Mul with one factor. Each value is truncated toward
			// zero, so 10 × 1.25 = 12.5 is stored as 12. No floor of 1 is applied, unlike MulPer.
			pow = (int)(pow * mag);
			def = (int)(def * mag);
			spd = (int)(spd * mag);
			tec = (int)(tec * mag);
			mnd = (int)(mnd * mag);
			she = (int)(she * mag);
		}

		/// <summary>
		/// 全てのアビリティを半分にする
		/// </summary>
		public void HalfAll() {
			// Integer halving drops the remainder, so 5 becomes 2 and 1 becomes 0 until the clamp
			// below returns it to 1.
			pow /= 2;
			def /= 2;
			spd /= 2;
			tec /= 2;
			mnd /= 2;
			she /= 2;

			Limit1All();// 万が一何かの拍子で0になってしまった場合、1にする
		}

		///	<summary>
		///	1以下の値を1にする
		///	</summary>
		public void Limit1All(){
			pow = (pow<1)?1:pow;
			def = (def<1)?1:def;
			spd = (spd<1)?1:spd;
			tec = (tec<1)?1:tec;
			mnd = (mnd<1)?1:mnd;
			she = (she<1)?1:she;
		}

		/// <summary>
		/// The order is pow, def, spd, tec, mnd, she, and code that reads the list by index depends
		/// on it. A new list is built on each call, so changing it leaves this object unchanged.
		/// </summary>
		public List<int> GetList(){
			List<int> rtAbi = new List<int>();
			rtAbi.Add(pow);	
			rtAbi.Add(def);
			rtAbi.Add(spd);
			rtAbi.Add(tec);
			rtAbi.Add(mnd);
			rtAbi.Add(she);
			return rtAbi;
		}

	} // cs
} // DataSet
