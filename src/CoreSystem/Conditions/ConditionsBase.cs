/*
 * Abstract base for condition checks: subclasses implement GetConditions, and protected getters
 * re-fetch the user and system save data and their flag sets from the static holders on every
 * access.
 */
using DataSet;

namespace CoreSystem.Conditions {
	//--Condition基底クラス
	public abstract class ConditionsBase {
		//--条件処理
		public abstract bool GetConditions( object id );

		//--ゲーム進行データ系
		protected UserDataSet	_userData	{ get{ return UserDataSet.Save; } }
		protected SystemDataSet	_systemData	{ get{ return SystemDataSet.Save; } }
		protected DataFlagSet	_Flg		{ get{ return GameDataSaveSet.Instance.userControlDataSet.Flg; } }
		protected DataFlagSet	_sFlg		{ get{ return SystemDataSet.Save.Flg; } }

		public ConditionsBase(){}

	}

}
