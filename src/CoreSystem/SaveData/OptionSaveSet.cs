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
					string path = BinaryLoad.GetSavePath(FILE);
					if (BinaryLoad.CheckData(path))
					{
						_save = BinaryLoad.ReadToJsonSave<OptionDataSet>(path);
					}
					if (_save == null)
					{
						_save = new OptionDataSet();
					}
				}
				return _save;
			}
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
			BinaryLoad.WriteToJsonSave(Save, BinaryLoad.GetSavePath(FILE));
		}
	}
}
