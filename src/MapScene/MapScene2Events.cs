/*
 * Relays map-scene events to the shared game loop reached through FunctionSet.Instance, and most
 * handlers also write a MAP-category debug line. Most handlers forward straight to the matching
 * GameLoopEvents method. Some only log, and a few do work of their own. The turn end advances the
 * saved quest turn and passes it to item use. Item pickup turns the returned item list into a
 * queued information cut-in. The constructors only store drawer references, and no method here
 * keeps other state between calls.
 */
using DataSet;

namespace MapScene
{
    /// <summary>
    /// MapScene2Events
    /// </summary>
    public class MapScene2Events
    {
        /// <summary>
        /// EndState
        /// </summary>
        public enum EndState
        {
            /// <summary>
            /// Outcome of a map check, logged and passed unchanged to the game loop by OnEndCheck.
            /// </summary>
            PlayerBattle,
            EnemyBattle,
            PlayerHeld,
            EnemyHeld,
            TrunEnd,
        }

        /// <summary>
        /// Looked up through FunctionSet.Instance on every access rather than cached, so each call
        /// reaches whatever game loop the singleton holds at that moment.
        /// </summary>
        FunctionSets.GameLoopEvents _gameloop { get { return FunctionSet.Instance.gameloop; } }

        private TargetDrawer       _TargetDrawer;
        private LineDrawer         _LineDrawer;
        private EnemyDrawer        _EnemyDrawer;

        /// <summary>
        /// Each constructor fills the target drawer plus one other drawer; the drawer not passed
        /// stays null.
        /// </summary>
        public MapScene2Events(TargetDrawer td, LineDrawer ld)
        {
            _TargetDrawer = td;
            _LineDrawer = ld;
        }
        public MapScene2Events(TargetDrawer td, EnemyDrawer ed)
        {
            _TargetDrawer = td;
            _EnemyDrawer = ed;
        }
        public void OnSceneLoaded()
        {
            CDebug.Logx(CDEnum.MAP, "MapScene2Events.OnSceneLoaded");

        }


        public void OnOpen( bool ev )
        {
            CDebug.Logx(CDEnum.MAP, "MapScene2Events.OnOpen({0})",ev);


        }
        public void OnMapSceneStart(bool ev)
        {
            CDebug.Logx(CDEnum.MAP, "MapScene2Events.OnMapSceneStart({0})", ev);
            _gameloop.OnMapSceneStart(ev);

        }
        /// <summary>
        /// The win value is only written to the log; the game loop's OnMapSceneEnd takes no
        /// argument.
        /// </summary>
        public void OnMapSceneEnd( int win )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnMapSceneEnd({0})",win);
            _gameloop.OnMapSceneEnd();

        }

        public void OnMissionStart()
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnMissionStart()");
            _gameloop.OnMissionStart();

        }

        public void OnTurnStart()
        {
            // Unlike the other forwarding handlers, this one writes no debug line.
            _gameloop.OnTurnStart();


        }
        public void OnTurnEnd()
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnTurnEnd()");
            // The counter is increased before the item-use and game-loop calls, so both see the
            // new turn: a save at turn 3 makes OnTurnUsed receive 4.
            UserDataSet.Save.gameData.QuestTurn++;
            FunctionSet.Instance.itemUse.OnTurnUsed(UserDataSet.Save.gameData.QuestTurn);
            _gameloop.OnTurnEnd();

        }
        public void OnReTurnStart()
        {
        }

        public void OnOpenRestartStart( bool ev )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnOpenRestartStart({0})",ev);
        }
        public void OnOpenRestartEnd( bool ev )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnOpenRestartEnd({0})",ev);
        }

        public void OnBattle()
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnBattle()");
            _gameloop.OnBattle();
        }
        public void OnBattleEnd()
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnBattleEnd()");
            _gameloop.OnBattleEnd();
        }


        public void OnEnemyTurnStart()
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnEnemyTurnStart()");

        }
        public void OnEnemyTurnBattleEnd()
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnEnemyTurnBattleEnd()");
        }
        public void OnEnemyTurnEnd()
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnEnemyTurnEnd()");
        }

        public void OnMapCheck()
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnMapCheck()");
            _gameloop.OnMapCheck();

        }


        public void OnEndCheck( EndState st )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnEndCheck({0})",st);
            _gameloop.OnEndCheck(  st );

        }
        public void OnOpenCheck()
        { 
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnOpenCheck()");
            _gameloop.OnOpenCheck();

        }
        //--------------------------------------------------

        public void OnStateWinEnd( int n )
        {

        }

        //--------------------------------------------------

        public void GetPlayerMovePosition( )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.GetPlayerMovePosition()");

        }
        public void OnPlayerMove( int id )
        {
            _gameloop.OnPlayerMove( id );
        }


        /// <summary>
        /// m must not be null, since its id is read for the log; the two trailing zeros are passed
        /// to the game loop as fixed values.
        /// </summary>
        public void OnPlayerTrap(MapData m)
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnPlayerTrap({0})",m.id);
            _gameloop.OnPlayerTrap( m , 0, 0 );

        }
        public void OnPlayerTrapDown( MapData m)
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnPlayerTrapDown({0})",m.id);
            _gameloop.OnPlayerTrapDown( m , 0, 0 );

        }

        public void OnPlayerGetItem( MapData m )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnPlayerGetItem({0})",m.id);
            // Only the first element of the returned list is announced; an empty list queues
            // nothing.
            var itm = _gameloop.OnPlayerGetItem( m );

            if ( itm.Count > 0 )
            {

                // Categories below 5 pick the crest message key and others the box key: category 4
                // gives "getcrest1", category 5 gives "getbox1".
                string item_paramget = (itm[0].category < 5) ? "getcrest1" : "getbox1";

                // The text resource from the "scene_map2" table is used as a format string, with
                // the item name as {0} and its number as {1}.
                string reason = string.Format(CoreSystem.TextResource.Get("scene_map2",item_paramget, false), itm[0].name , itm[0].number);

                // Appends ",3,itemresource@" and the item image, so the cut-in queue receives one
                // comma-separated string.
                reason = string.Format("{0},3,itemresource@{1}",reason, itm[0].image);

                InformationCutinControl.QueueInfo(2,reason,"cut2");

            }


        }
        public void OnPlayerHealPoint(MapData m )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnPlayerHealPoint({0})",m.id);
            _gameloop.OnPlayerHealPoint( m , 0, 0 );
        }

        public FunctionSets.StatusData.VoicesData GetPlayerVoices()
        {
            // A new StatusJunctionFunction is built on every call, and the voices come from the
            // leader's status entry.
            var sjf = new FunctionSets.StatusJunctionFunction();
            return sjf.GetCharaStatusListLeader().voices;
        }

        public void OnPlayerCamp(MapData m )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnPlayerCamp({0})",m.id);
           // The map entry is used only for the log; the camp call takes no arguments.
           _gameloop.OnMapSceneCamp();

        }

        public void OnPlayerAttack( )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnPlayerAttack()");
        }
        public void OnEnemyAttack( )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnEnemyAttack()");

        }



        public void OnPlayerJunction(MapData m)
        {
        }

        public void OnPlayerMoveLock( MapData m )
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnPlayerMoveLock({0})",m.id);
              // Moving onto a locked link hands the map entry to the game loop's unlock handling
              // instead of a move call.
              _gameloop.SetLinkUnLockBaseItem( m );
        }
        public void OnPlayerMoveKey( MapData m)
        {
            CDebug.Logx(CDEnum.MAP,"MapScene2Events.OnPlayerMoveKey({0})",m.id);

        }
    }
}
