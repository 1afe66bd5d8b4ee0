/*
 * Bundles everything one save slot stores: the story-graph position, per-slot flags and cutin
 * queue, progress, user data and the saved scene name. A lazily created static instance is the set
 * currently in play. Loading swaps in a whole new object through SetInstance rather than copying
 * values into the old one.
 */
using System.Runtime.Serialization;
using CoreSystem.AdvSystem;
using CoreSystem.RootManager;

namespace CoreSystem
{
	/// <summary>
	/// セーブ枠ひとつ分のデータ。BinaryLoad が JSON にしてセーブファイルに書く。
	/// GameDataSaveSet.Instance が遊んでいるデータ。
	/// </summary>
	[DataContract]
	public class GameDataSaveSet
	{
		static	GameDataSaveSet	_instance;

		public	static	GameDataSaveSet	Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GameDataSaveSet();
				}
				return _instance;
			}
		}

		[DataMember]public	AdvDataControlUser		advDataControlUser;
		[DataMember]public	UserControlDataSet		userControlDataSet;
		[DataMember]public	UserGameData			userGameData;
		[DataMember]public	RootManagerSaveSet		rootManagerSaveSet;
		[DataMember]public	UserDataSet				userDataSet;		// ユーザーデータ (UserDataSet.Save)
		[DataMember]public	string					sceneName;			// セーブしたシーン

		public	GameDataSaveSet()
		{
			advDataControlUser = new AdvDataControlUser();
			userControlDataSet = new UserControlDataSet();
			userGameData = new UserGameData();
			rootManagerSaveSet = new RootManagerSaveSet();
			// Left null here; GameDatas.SaveUserDatasCall fills it from UserDataSet.Save just
			// before each write.
			userDataSet = null;
			sceneName = "";
		}

		/// 読み込んだデータに置き換える
		public	static	void	SetInstance(GameDataSaveSet set)
		{
			// Any reference taken earlier from Instance or its members keeps pointing at the old
			// set after this swap.
			_instance = set;
		}
	}
}
