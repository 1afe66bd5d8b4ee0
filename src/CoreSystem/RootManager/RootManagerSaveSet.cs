using System;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ストーリーグラフの進行状態 (セーブデータ GameDataSaveSet.rootManagerSaveSet)。
	/// </summary>
	[Serializable]
	public class RootManagerSaveSet
	{
		public	RootNode	currentNode;					// 現在のノード
		public	string		file;							// 現在のノードファイル
		public	string		SaveName;						// セーブ名 (章名)
		public	string		SaveSubName;					// セーブ副名
		public	string		over;							// このノードを離れる時に優先する分岐ラベル
		public	string[]	overflag;						// 解除されるまで優先する分岐ラベル ( "gameover" )

		public RootManagerSaveSet()
		{
			currentNode	= new RootNode();
			file		= "";
			SaveName	= "";
			SaveSubName	= "";
			over		= "";
			overflag	= new string[] { "", "", "", "" };
		}
	}
}
