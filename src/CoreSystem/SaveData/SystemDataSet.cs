/*
 * Holds records that outlive any one save slot, the ADV read state and system flags, in
 * systemdata.dat. Save loads them on first access and uses a fresh empty set when the file is
 * missing or reads as null. SaveData writes whatever Save holds.
 */
using System.Runtime.Serialization;
using CoreSystem.AdvSystem;

namespace CoreSystem
{
	/// <summary>
	/// セーブ枠によらないシステムの記録 (既読シーン、BGM、画像、システムフラグ)。
	/// セーブフォルダの systemdata.dat に保存する。
	/// </summary>
	[DataContract]
	public class SystemDataSet
	{
		const	string	FILE = "systemdata.dat";

		static	SystemDataSet	_save;

		/// 現在のシステムデータ(初めて使う時に読み込む)
		public	static	SystemDataSet	Save
		{
			get
			{
				if (_save == null)
				{
					string path = BinaryLoad.GetSavePath(FILE);
					if (BinaryLoad.CheckData(path))
					{
						_save = BinaryLoad.ReadToJsonSave<SystemDataSet>(path);
					}
					if (_save == null)
					{
						_save = new SystemDataSet();
					}
				}
				return _save;
			}
		}

		[DataMember]public	AdvDataControl	advDataControl;
		[DataMember]public	DataFlagSet		Flg;

		/// <summary>
		/// A new set starts with empty flags and fresh ADV data. This is also what a player with no
		/// systemdata.dat gets.
		/// </summary>
		public	SystemDataSet()
		{
			advDataControl = new AdvDataControl();
			Flg = new DataFlagSet();
		}

		public	static	void	SaveData()
		{
			BinaryLoad.CreateSaveDirectory();
			BinaryLoad.WriteToJsonSave(Save, BinaryLoad.GetSavePath(FILE));
		}
	}
}
