/*
 * Writes, reads and checks save slots, and keeps a table of debug switches. Saving copies the user
 * data and active scene name into the live GameDataSaveSet, builds a header from the chapter name,
 * writes both to the slot path, and then also writes the system data. Loading replaces the
 * GameDataSaveSet instance and UserDataSet.Save with what was read and sets isLoaded. A slot with
 * no file leaves everything unchanged.
 */
using UnityEngine.SceneManagement;

namespace CoreSystem
{
	/// <summary>
	/// <para>セーブ枠の書き込みと読み込み、デバッグスイッチ。</para>
	/// <para>セーブファイル(userdata{枠}.dat) = GameDataSaveSetHeader + GameDataSaveSet(ユーザーデータを含む)。</para>
	/// <para>読み込むと isLoaded が立つ(再開するノードのイベントが自動セーブなどを飛ばす)。</para>
	/// </summary>
	public class GameDatas
	{
		const	int		DEBUGSWITCH_MAX = 32;

		static	GameDatas	_instance;

		public	static	GameDatas	Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GameDatas();
				}
				return _instance;
			}
		}

		/// セーブデータを読み込んで再開したところ
		public	static	bool	isLoaded = false;

		/// デバッグスイッチ
		public	static	bool[]	debugSwitch = new bool[DEBUGSWITCH_MAX];

		public	static	void	SetDebugSwitchReverse(int n)
		{
			// n must be 0 to 31 (DEBUGSWITCH_MAX - 1), here and in SetDebugSwitch; any other index
			// throws IndexOutOfRangeException.
			debugSwitch[n] = !debugSwitch[n];
			CDebug.Logx(CDEnum.CORE, "GameDatas.debugSwitch[{0}] = {1}", n, debugSwitch[n]);
		}

		public	static	void	SetDebugSwitch(int n, bool b)
		{
			debugSwitch[n] = b;
			CDebug.Logx(CDEnum.CORE, "GameDatas.debugSwitch[{0}] = {1}", n, debugSwitch[n]);
		}

		//---------------------------------------------------------------------------
		// セーブ枠
		//---------------------------------------------------------------------------
		/// <summary>
		/// セーブ枠に書く。image はサムネイルのパス。システムデータも保存する。
		/// </summary>
		public	void	SaveUserDatasCall(int slot, string image)
		{
			GameDataSaveSet set = GameDataSaveSet.Instance;
			// The user data and active scene are copied into the set first, so the file records
			// them as they are at this save.
			set.userDataSet = UserDataSet.Save;
			set.sceneName = SceneManager.GetActiveScene().name;

			GameDataSaveSetHeader head = new GameDataSaveSetHeader();
			head.index = slot;
			head.saveName = set.rootManagerSaveSet.SaveName;
			head.image = image;

			// The save folder is created before writing, so the first save has a folder to go
			// into.
			BinaryLoad.CreateSaveDirectory();
			BinaryLoad.WriteToJsonSaveData(head, set, BinaryLoad.GetSaveUserPath(slot));
			// System data is written with every slot save, so read scenes and system flags on disk
			// match the moment of the save.
			SystemDataSet.SaveData();
			CDebug.Logx(CDEnum.CORE, "GameDatas.SaveUserDatasCall({0}) = {1}", slot, head.saveName);
		}

		/// <summary>
		/// セーブ枠を読み込み、遊んでいるデータを置き換える。
		/// </summary>
		public	void	LoadUserDatas(int slot)
		{
			string path = BinaryLoad.GetSaveUserPath(slot);
			if (!BinaryLoad.CheckData(path))
			{
				CDebug.Logx(CDEnum.CORE, "GameDatas.LoadUserDatas({0}) no data", slot);
				// An empty slot changes nothing, and isLoaded keeps its old value.
				return;
			}
			GameDataSaveSet set = BinaryLoad.ReadToJsonSaveData(path);
			// The new set is installed before returning, because callers such as
			// SaveLoadMode.LoadGame read GameDataSaveSet.Instance right after this call.
			GameDataSaveSet.SetInstance(set);
			UserDataSet.Save = set.userDataSet;
			isLoaded = true;
			CDebug.Logx(CDEnum.CORE, "GameDatas.LoadUserDatas({0}) = {1}:{2}", slot, set.rootManagerSaveSet.file, set.rootManagerSaveSet.SaveName);
		}

		/// セーブ枠にデータがあるか
		public	bool	CheckUserDatas(int slot)
		{
			return BinaryLoad.CheckData(BinaryLoad.GetSaveUserPath(slot));
		}

		/// セーブ枠の見出し(なければ null)
		public	GameDataSaveSetHeader	GetUserDatasHeader(int slot)
		{
			GameDataSaveSetHeader head = null;
			if (CheckUserDatas(slot))
			{
				head = BinaryLoad.ReadToJsonSaveHead(BinaryLoad.GetSaveUserPath(slot));
			}
			return head;
		}

		/// <summary>
		/// クリア後に始め直す時、ユーザーフラグを消す。
		/// </summary>
		public	void	ProcessClearUserFlag()
		{
			// Only the per-slot user flags are cleared; the system flags in SystemDataSet stay as
			// they are.
			GameDataSaveSet.Instance.userControlDataSet.Flg.Clear();
			CDebug.Logx(CDEnum.CORE, "GameDatas.ProcessClearUserFlag");
		}
	}
}
