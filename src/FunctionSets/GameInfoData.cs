namespace FunctionSets
{
	//--------------------------------------
	// ゲーム進行情報の表示データ
	public class GameInfoData
	{
		public string	chapter = "";			// セーブ名（章）
		public string	chapterText = "";		// 受注中のミッション名
		public string	difficultyText = "";	// 難易度の名前
		public int		turn = 0;				// 経過ターン数
		public StatusValueData	difficulty = new StatusValueData();		// 難易度
		public StatusValueData	difficulty2 = new StatusValueData();	// 難易度詳細（狂化値）
		public StatusValueData	guild = new StatusValueData();			// ギルドランク
		public StatusValueData	gold = new StatusValueData();			// 所持金
		public StatusValueData	items0 = new StatusValueData();			// 所持品（鞄）
		public StatusValueData	items1 = new StatusValueData();			// 所持品（倉庫）
		public int[]	skills = new int[2];	// スキル E0101・E0102 の値
		public int[]	guilds = new int[4];	// ギルドクエストの状態
		public MissionsData	mission = null;		// 受注中のミッション
	}
}
