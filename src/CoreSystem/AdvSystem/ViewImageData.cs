using System;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// カットの画像1枚 (立ち絵 Sprite_N、背景 BgSprite_N、顔アイコン)。
	/// </summary>
	[Serializable]
	public class ViewImageData
	{
		public	int					id;					// 表示枠 (Sprite_N の N。10以上は非表示の控え)
		public	string				tag;				// キャラクター名
		public	string				image;				// 画像ファイル
		public	string[]			addimage;			// 重ねる画像 (表情 add0, add1)
		public	bool				enable;				// 表示するか
		public	int					abs;				// 重なり順
		public	TransformSerializer	transform;			// 位置・回転・拡大
		public	ColorSerializer		color;				// 色

		public ViewImageData()
		{
			id			= 0;
			tag			= "";
			image		= "";
			addimage	= new string[] { "", "" };
			enable		= false;
			abs			= 0;
			transform	= new TransformSerializer();
			color		= new ColorSerializer();
		}
	}
}
