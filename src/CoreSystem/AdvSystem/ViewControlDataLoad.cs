using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// シナリオの1カット (表示の状態と、そのカットで行う命令)。
	/// command = "Text" / "Select" は表示してクリック・選択を待つ。
	/// "Jump" / "If" / "Event" / "Param" / "End" は表示せずにその場で実行する。
	/// </summary>
	[Serializable]
	public class ViewControlDataLoad
	{
		public	int						cutLine;			// シナリオファイルの行
		public	string					command;			// 命令
		public	string[]				args;				// 命令の引数
		public	ViewTextData			window;				// メッセージウィンドウ
		public	bool					window_enable;		// ウィンドウを出すか
		public	ViewAudioData			audio;				// 音
		public	List<ViewImageData>		mainimage;			// 立ち絵
		public	List<ViewImageData>		bgimage;			// 背景
		public	List<ViewSelectData>	select;				// 選択肢
		public	bool					select_enable;		// 選択肢を出すか
		public	float					wait;				// 表示前の待ち時間

		public ViewControlDataLoad()
		{
			cutLine			= 0;
			command			= "";
			args			= new string[0];
			window			= new ViewTextData();
			window_enable	= false;
			audio			= new ViewAudioData();
			mainimage		= new List<ViewImageData>();
			bgimage			= new List<ViewImageData>();
			select			= new List<ViewSelectData>();
			select_enable	= false;
			wait			= 0;
		}

		/// カットの複製 (読み込み中の状態から1カットを切り出す)
		public ViewControlDataLoad Copy()
		{
			var settings = new JsonSerializerSettings();
			settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
			return JsonConvert.DeserializeObject<ViewControlDataLoad>(JsonConvert.SerializeObject(this), settings);
		}
	}
}
