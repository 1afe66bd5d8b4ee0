/*
 * Slot header the save/load list uses to label a slot. ToString gives index:saveName, so slot 3
 * saved under a chapter name logs as "3:" followed by that name.
 */
using System;

namespace CoreSystem
{
	/// <summary>
	/// セーブファイルの先頭に置く見出し (セーブ/ロード画面の一覧に使う)。BinaryFormatter で書く。
	/// </summary>
	[Serializable]
	public class GameDataSaveSetHeader
	{
		public	int		index;			// セーブ枠
		public	string	saveName;		// セーブ名(章名)
		public	string	image;			// サムネイル

		public	GameDataSaveSetHeader()
		{
			index = 0;
			saveName = "";
			image = "";
		}

		public	override	string	ToString()
		{
			return string.Format("{0}:{1}", index, saveName);
		}
	}
}
