/*
 * Scene-start handlers for the route manager. Each starter is tagged with
 * RootManagerSceneTypeAttribute, whose first argument matches a SCENETYPE id. Starters read the
 * current node (_node) and its option strings (_option) from the base class. Before the scene
 * opens they set the shared advDataControlUser or static fields on scene controllers. They return
 * 0, or 1 in the special cases below.
 */
using CoreSystem.AdvSystem;
using DataSet;

namespace CoreSystem.RootManager{
	public class DefaultRootClass : RootManagerEventBase{

		public DefaultRootClass () {}

		public int Setinitialize () {
			// Logs the current node's guid and does nothing else.
			CDebug.Logx( CDEnum.ROOT, "DefaultRootClass.Setinitialize = {0}", _savenode.currentNode.guid );
			return 0;
		}

		/// <summary>
		/// Before each node, ADV lock flags are released unless the node is an ADV-family or movie
		/// scene, or has nodeModeType 5 or 6. In gameMode 1, SLG, Battle and Town nodes also keep
		/// their locks.
		/// </summary>
		public int OnNodePreEvent () {
			if (UserDataSet.Save.gameData.gameMode == 1) {
				if(	_node.sceneType != SCENETYPE.Adv && _node.sceneType != SCENETYPE.AdvMode && 
					_node.sceneType != SCENETYPE.AdvName && _node.sceneType != SCENETYPE.AdvNameReset &&
					_node.sceneType != SCENETYPE.Movie && _node.nodeModeType != 5 && _node.nodeModeType != 6 &&
					_node.sceneType != SCENETYPE.SLG && _node.sceneType != SCENETYPE.Battle && _node.sceneType != SCENETYPE.Town ){
					GameDataSaveSet.Instance.advDataControlUser.SetLockRelease();
				}
			} else {
				if(	_node.sceneType != SCENETYPE.Adv && _node.sceneType != SCENETYPE.AdvMode && 
					_node.sceneType != SCENETYPE.AdvName && _node.sceneType != SCENETYPE.AdvNameReset &&
					_node.sceneType != SCENETYPE.Movie && _node.nodeModeType != 5 && _node.nodeModeType != 6 ){
					GameDataSaveSet.Instance.advDataControlUser.SetLockRelease();
				}
			}
			CDebug.Logx( CDEnum.ROOT, "DefaultRootClass.OnNodePreEvent = {0}", _savenode.currentNode.guid );
			return 0;
		}

		[RootManagerSceneTypeAttribute( 3, "Title", "TitleScene" )]
		public int	SetTitleStarter(){
			return 0;
		}

		[RootManagerSceneTypeAttribute( 2, "Adv", "AdvViews" )]
		public int	SetAvgStarter(){
			// Resets the ADV state to normal mode with save/load, skip and jump all unlocked.
			AdvDataControlUser controlData	= GameDataSaveSet.Instance.advDataControlUser;
			controlData.advMode				= AdvMode.normal;
			controlData.LockSaveLoad		= false;
			controlData.LockSkip			= false;
			controlData.LockJump			= false;

			CDebug.Logx(CDEnum.ROOT, "DefaultRootClass.controlData.jumpfile = {0}", controlData.jumpfile);
			CDebug.Logx(CDEnum.ROOT, "DefaultRootClass.controlData.jumplabel = {0}", controlData.jumplabel);

			// option[0] is the script file and option[1] the jump label; empty entries keep the
			// values already in controlData.
			if( _option!=null && _option.Length>0 ){
				if( !string.IsNullOrEmpty(_option[0]) ){//filename
					controlData.filename	= _option[0];
				}
				if( _option.Length>1 && !string.IsNullOrEmpty(_option[1])){//jumplabel
					controlData.jumplabel	= _option[1];
				}

				// isLoaded is copied only when options exist. A fresh start, rather than a load,
				// rewinds indexNum to 0 so the script runs from its top.
				GameDataSaveSet.Instance.advDataControlUser.isLoaded = GameDatas.isLoaded;
				if( !GameDatas.isLoaded ){
					controlData.indexNum	= 0;
				}
			}
			return 0;
		}

		[RootManagerSceneTypeAttribute( 1, "AdvName", "AdvViews" )]
		public int	SetAvgStarterName(){
			AdvDataControlUser controlData	= GameDataSaveSet.Instance.advDataControlUser;
			controlData.advMode				= AdvMode.normal;
			controlData.LockSaveLoad		= false;
			controlData.LockSkip			= false;
			controlData.LockJump			= false;

			// The script file is the node's own name instead of an option.
			controlData.filename	= _node.Name;
			controlData.isLoaded	= GameDatas.isLoaded;
			if( !GameDatas.isLoaded ){
				controlData.indexNum	= 0;
			}

			return 0;
		}

		[RootManagerSceneTypeAttribute( 9, "AdvNameReset", "AdvViews" )]
		public int	SetAvgStarterNameReset(){
			AdvDataControlUser controlData	= GameDataSaveSet.Instance.advDataControlUser;
			// Locks are released first, so the assignments after it decide these three flags
			// whatever SetLockRelease set; jump ends up locked.
			controlData.SetLockRelease();
			controlData.advMode				= AdvMode.normal;
			controlData.LockSaveLoad		= false;
			controlData.LockSkip			= false;
			controlData.LockJump			= true;

			controlData.filename	= _node.Name;
			controlData.isLoaded	= GameDatas.isLoaded;
			if( !GameDatas.isLoaded ){
				controlData.indexNum	= 0;
			}

			return 0;
		}

		[RootManagerSceneTypeAttribute( 7, "AdvMode", "AdvViews" )]
		public int	SetAvgStarterMode(){
			AdvDataControlUser controlData	= GameDataSaveSet.Instance.advDataControlUser;
			// Unlike the other ADV starters, the lock flags are left as SetLockRelease leaves
			// them.
			controlData.SetLockRelease();
			controlData.advMode				= AdvMode.normal;	//通常モードのみ
			controlData.filename			= _node.Name;

			CDebug.Logx(CDEnum.ROOT, "DefaultRootClass.controlData.jumpfile = {0}", controlData.jumpfile);
			CDebug.Logx(CDEnum.ROOT, "DefaultRootClass.controlData.jumplabel = {0}", controlData.jumplabel);
			controlData.isLoaded	= GameDatas.isLoaded;
			if( !GameDatas.isLoaded ){
				controlData.indexNum = 0;
			}

			return 0;
		}

		#region bouns Starter
		[RootManagerSceneTypeAttribute( 6, "Bonus", "ExtraScene" )]
		public int	OnSpecialStarter(){
			return 0;
		}
		#endregion ボーナスシーンスターター

		#region Mission Starter
		[RootManagerSceneTypeAttribute( 10, "Mission", "MissionScene" )]
		public int	OnMainMenuStarter(){
			return 0;
		}
		#endregion ミッションスターター

		#region dgn Starter
		public int	onDgnStarter(){
			return 0;
		}
		#endregion ダンジョンスターター

		#region slg Starter
		[RootManagerSceneTypeAttribute( 11, "SLG", "MapScene" )]
		public int	OnSlgStarter(){
			if( _option!=null && _option.Length>0 ){
				// int.Parse throws FormatException for non-numeric option text.
				int stage		= int.Parse(_option[0]);
			}
			return 0;
		}
		#endregion SLGスターター

		#region battle Starter
		[RootManagerSceneTypeAttribute( 12, "Battle", "BattleScene" )]
		public int	OnBattleStarter(){
			// In gameMode 1 it returns 1 before reading options. Otherwise option[0] must parse as
			// an integer enemy id, which is passed to SetEventEnemyData with true.
			if( UserDataSet.Save.gameData.gameMode == 1 ){
				return 1;
			} else {
				if( _option!=null && _option.Length>0 ){
					int EnemyID		= int.Parse(_option[0]);
					FunctionSet.Instance.gameloop.SetEventEnemyData( EnemyID, true );
				}
			}
			return 0;
		}
		#endregion バトルスターター

		#region RPG Starter
		[RootManagerSceneTypeAttribute( 13, "RPG", "MapScene2" )]
		public int	OnRpgStarter(){
			if( UserDataSet.Save.gameData.gameMode == 1 ){
				return 1;
			} else {
				if( _option!=null && _option.Length>0 ){
					int stage		= int.Parse(_option[0]);
				}
			}
			return 0;
		}
		#endregion RPGスターター

		#region Top Starter
		[RootManagerSceneTypeAttribute( 14, "Town", "FrontScene" )]
		public int	onTopStarter(){
			if( _option!=null && _option.Length>0 ){
				// option[0] holds "bgm,bg,char", e.g. "bgm01, 2, 3" gives selectBGM "bgm01",
				// selectBG 2 and selectChar 3. Fewer than three parts throws
				// IndexOutOfRangeException, and the last two must be integers.
				var sp			= _option[0].Split(',');
				SceneBottomMenuHandler.selectBGM = sp[0].Trim();
				SceneBottomMenuHandler.selectBG  = int.Parse(sp[1].Trim());
				SceneBottomMenuHandler.selectChar= int.Parse(sp[2].Trim());
			}
			return 0;
		}
		#endregion

		#region MissionResult Starter
		[RootManagerSceneTypeAttribute( 15, "MissionResult", "MissionResultScene" )]
		public int	onMissionResultStarter(){
			return 0;
		}
		#endregion

		#region Movie Starter
		[RootManagerSceneTypeAttribute( 4, "Movie", "MoviePlay" )]
		public int	SetMovieStarter(){
			// _option must be non-null here, since Length is read without a null check. Trailing
			// semicolons are stripped, e.g. "op01;;" becomes "op01".
			if( _option.Length!=0 && _option[0]!="" ) {
				MoviePlayControl.movieName = _option[0].TrimEnd(';');
			}
			// A locked jump button makes this starter return 1 after the movie name is set.
			if( GameDataSaveSet.Instance.advDataControlUser.LockJumpButton ){
				return 1;
			}
			return 0;
		}
		#endregion Movieスターター

		#region Splash Starter
		[RootManagerSceneTypeAttribute( 5, "Splash", "SplashScene" )]
		public int	SetSplashSceneStarter(){
			// Image and duration are set only as a pair, with the duration parsed by float.Parse.
			// A third, non-empty option adds a sound file.
			if( _option.Length>1 && _option[0]!="" && _option[1]!="" ){
				SplashSceneControl.imageFile = _option[0];
				SplashSceneControl.duration = float.Parse( _option[1] );
			}
			if( _option.Length > 2 && _option[2]!="" ) {
				SplashSceneControl.soundFile = _option[2];
			}
			return 0;
		}
		#endregion Splashスターター

	}

}
