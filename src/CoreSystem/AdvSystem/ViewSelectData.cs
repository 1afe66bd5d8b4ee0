using System;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// 選択肢1つ。
	/// </summary>
	[Serializable]
	public class ViewSelectData
	{
		public	string	text	= "";					// 表示
		public	string	label	= "";					// 飛び先ラベル
		public	bool	enable	= true;					// 選べるか
	}
}
