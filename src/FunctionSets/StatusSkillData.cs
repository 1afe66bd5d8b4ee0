using System.Collections.Generic;

namespace FunctionSets
{
	//--------------------------------------
	// スキル一覧・スキルツリーの表示データ
	public class StatusSkillData
	{
		public string	id = "";		// スキルID
		public string	name = "";		// 表示する名前
		public string	comment = "";	// 説明コメント
		public string	header = "";	// ヘッダーアイコン
		public string	icon = "";		// アイコン
		public string	image = "";		// 表示するイメージ
		public int		iconType = 0;	// 0:アクティブ 1:特殊 2:パッシブ
		public int		level = 0;		// 現在のスキルLv
		public int		limit = 0;		// スキルLvの上限
		public int		reqlevel = 0;	// 親から要求されるスキルLv
		public int		openlevel = 0;	// 開放に必要なキャラLv
		public int		requestskillpoint = 0;	// 1Lv上げるのに必要なスキルポイント
		public int		skillpoint = 0;	// 振り分け済みのスキルポイント
		public int		activeno = 0;	// パッシブ切替の番号
		public bool		active = false;		// パッシブが有効か
		public bool		open = false;		// ツリー上で表示されているか
		public bool		obtainable = false;	// 習得（Lvアップ）可能か
		public bool		isactive = false;	// パッシブ切替の対象か
		public bool		used = false;		// 発動スキルか
		public int[]	value = new int[1];	// 表示する値
		public int[]	pos = new int[2];	// ツリー上の位置 x,y
		public string[]	request = new string[3];	// 開放に必要なスキルID
		public int[]	requestlv = new int[3];		// 開放に必要なスキルLv
		public StatusSkillData[]	requestobj = new StatusSkillData[3];	// 開放に必要なスキル
		public string	opens = "";		// 親スキルのID(;区切り) root; なら最初から開放
		public List<StatusSkillData>	openobj = new List<StatusSkillData>();	// 親スキル

		// 習得済みか
		public bool enable
		{
			get
			{
				return level > 0;
			}
		}
	}
}
