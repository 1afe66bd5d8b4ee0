using System;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// カットのメッセージウィンドウ (名前、本文、顔アイコン)。
	/// </summary>
	[Serializable]
	public class ViewTextData
	{
		public	string			name;					// 名前
		public	string			text;					// 本文 ( ; で改行)
		public	string			tag;					// 話しているキャラクターのタグ
		public	string			option;					// 変換オプション ( "!face,!window" )
		public	ViewImageData	face;					// 顔アイコン
		public	bool			faceimage_enable;		// 顔アイコンを出すか
		public	int				windowimage;			// ウィンドウ画像の種類
		public	float			textsize;				// 文字の大きさ
		public	ColorSerializer	namecolor;				// 名前の色
		public	ColorSerializer	textcolor;				// 本文の色

		public ViewTextData()
		{
			name				= "";
			text				= "";
			tag					= "";
			option				= "";
			face				= new ViewImageData();
			faceimage_enable	= false;
			windowimage			= 0;
			textsize			= 28;
			namecolor			= ColorSerializer.white;
			textcolor			= ColorSerializer.white;
		}

		/// 本文の先頭から idx 文字 (文字送り)
		public string GetText(int idx)
		{
			if (idx >= text.Length)
			{
				return text;
			}
			return text.Substring(0, idx);
		}
	}
}
