/*
 * Holds the saved adventure progress: which file and label to play, the index of the next cut and
 * the cut count, flags that lock jump, save/load and skip, and the seen-scene and backlog string
 * lists. AdventureDataModel reads indexNum and indexMax here and moves indexNum forward as it
 * plays.
 */
using System;
using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャーの進行状態 (セーブデータ GameDataSaveSet.advDataControlUser)。
	/// ノードのスターターが再生するファイルと開始位置を書き、AdvViews がそれを再生する。
	/// </summary>
	[Serializable]
	public class AdvDataControlUser
	{
		public	AdvMode			advMode				= AdvMode.normal;
		public	string			filename			= "";			// 再生するシナリオファイル
		public	string			jumpfile			= "";			// 飛び先のファイル
		public	string			jumplabel			= "";			// 開始ラベル
		/// <summary>
		/// OnNext advances this before it runs the cut it read, so after a stop it already points
		/// past the shown cut.
		/// </summary>
		public	int				indexNum			= 0;			// 次に表示するカット
		public	int				indexMax			= 0;			// カット数
		public	bool			isLoaded			= false;		// セーブデータから再開した

		public	bool			LockJump			= false;		// ラベルジャンプ禁止
		public	bool			LockSaveLoad		= false;		// セーブ・ロード禁止
		public	bool			LockSkip			= false;		// スキップ禁止
		public	int				LockSkipAuto		= 0;			// 自動スキップ
		public	bool			LockJumpButton		= false;		// 飛ばしボタン禁止 (動画)
		public	bool			RecollectionMode	= false;		// 回想中

		public	List<string>	sceneLog			= new List<string>();	// 見たシーン ( "S_s0000;saveTagControl;" )
		public	List<string>	scenarioLog			= new List<string>();	// 表示した文章 (バックログ)

		/// ロックの解除
		public void SetLockRelease()
		{
			// Only the five lock fields return to their defaults; RecollectionMode is left as it
			// is.
			LockJump		= false;
			LockSaveLoad	= false;
			LockSkip		= false;
			LockSkipAuto	= 0;
			LockJumpButton	= false;
		}

		public void SetSceneLog(string t)
		{
			// Tags already present are skipped, so each tag is stored once.
			if (!sceneLog.Contains(t))
			{
				sceneLog.Add(t);
			}
		}

		public bool CheckSceneLog(string t)
		{
			return sceneLog.Contains(t);
		}

		public void ClearSceneLog()
		{
			sceneLog.Clear();
		}
	}
}
