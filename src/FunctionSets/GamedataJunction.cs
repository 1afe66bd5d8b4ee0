namespace FunctionSets
{
	//--------------------------------------
	// ゲーム進行情報のデータセット
	public abstract class GamedataJunction : FunctionDataSets.FunctionDataSetBase
	{
		//--------------------------------------
		// ゲーム進行情報の取得
		public abstract GameInfoData GetGameInfoData();
	}
}
