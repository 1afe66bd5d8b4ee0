/*
 * Keeps the single option set in memory and in optiondata.dat under the save folder. Save loads it
 * on first use. LoadData falls back to a fresh default set when the file is missing or reads as
 * null. SetData and SaveData write the current options back to the file.
 */
namespace CoreSystem
{
	/// <summary>
	/// オプション設定の保存 (セーブフォルダの optiondata.dat)。
	/// </summary>
	public static class OptionSaveSet
	{
		const	string	FILE = "optiondata.dat";

		static	OptionDataSet	_save;

		/// 現在のオプション(初めて使う時に読み込む)
		public	static	OptionDataSet	Save
		{
			get
			{
				if (_save == null)
				{
					LoadData();
				}
				return _save;
			}
		}

		/// 保存したオプションを読み込む(なければ初期値)。起動時に GameStarter が呼ぶ
		public	static	void	LoadData()
		{
			string path = BinaryLoad.GetSavePath(FILE);
			// Cleared first so that a missing file or a null read falls through to the default set
			// below.
			_save = null;
			if (BinaryLoad.CheckData(path))
			{
				_save = BinaryLoad.ReadToJsonSave<OptionDataSet>(path);
			}
			if (_save == null)
			{
				_save = new OptionDataSet();
			}
			CDebug.Logx(CDEnum.CORE, "OptionSaveSet.LoadData optionDialog = {0}", _save.defaultOption.optionDialog);
		}

		/// オプションを置き換えて保存する
		public	static	void	SetData(OptionDataSet dat)
		{
			_save = dat;
			SaveData();
		}

		public	static	void	SaveData()
		{
			BinaryLoad.CreateSaveDirectory();
			// This goes through Save, so calling it before any load first reads or creates the
			// options.
			BinaryLoad.WriteToJsonSave(Save, BinaryLoad.GetSavePath(FILE));
		}
	}
}
