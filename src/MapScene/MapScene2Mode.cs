using UnityEngine;
using DataSet;
using UnityEngine.UI;
using FunctionSets;

namespace MapScene
{
    /// <summary>
    /// Map mode.
    /// </summary>
    public class MapScene2Mode
    {


        private TargetDrawer    _TargetDrawer;
        private LineDrawer      _LineDrawer;

        private GameLoopEvents  _gameloop;
        /// <summary>
        /// Leaves both drawers and _gameloop null.
        /// </summary>
        public MapScene2Mode( )
        {
        }


        public MapScene2Mode(TargetDrawer td, LineDrawer ld)
        {
            _TargetDrawer = td;
            _LineDrawer = ld;

            // Creates a new GameLoopEvents for this instance, a different object from the
            // FunctionSet.Instance.gameloop used by MapScene2Events.
            _gameloop = new GameLoopEvents();
        }

        /// <summary>
        /// Raises the open event.
        /// </summary>
        /// <param name="ev">Ev.</param>
        public void OnOpen( bool ev )
        {

        }

        public void OnOpenStart( bool ev )
        {
        }

        public void OnTurnStart()
        {
        }
        public void OnTurnEnd()
        {
        }

        public void OnOpenRestartStart(bool ev )
        {

        }
        public void OnOpenRestartEnd(bool ev )
        {
        }


        public void OnOpenDefaultStart(bool ev )
        {

        }
        public void OnOpenDefault(bool ev )
        {
        }



        public void OnStateWinEnd(int n)
        {
        }




        public void OnMapSceneEnd(int win)
        {
        }


        //-------------------------------------------
        public void GetPlayerMovePosition( )
        {
        }
        /// <summary>
        /// Raises the player move event.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public void OnPlayerMove( int id )
        {
            // Writes into the shared UIDatas that MapScene2View's move coroutines read back
            // through cu.targetTown. GetMapData(id) must return non-null.
            UIMapData cu = MapDataCache.Instance.UIDatas;

            cu.selectTown = MapDataCache.Instance.GetStayMapData( );
            cu.targetTown = MapDataCache.Instance.GetMapData(id);

            // With dominion set to 0, MapScene2View.PlayerMove takes its non -1 branch and queues
            // PlayerMoveStayActionEnd for this target.
            cu.targetTown.dominion = 0;

        }

        /// <summary>
        /// Raises the player attack.
        /// </summary>
        /// <param name="m">M.</param>
        public void OnPlayerAttack( MapData m )
        {
        }
        /// <summary>
        /// Raises the player heldsphere.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public void OnPlayerHeld( int id )
        {
        }

        /// <summary>
        /// Raises the enemy attack event.
        /// </summary>
        /// <param name="cu">Cu.</param>
        public void OnEnemyAttack(UIMapData cu )
        {
        }
        /// <summary>
        /// Raises the enemy heldsphere.
        /// </summary>
        /// <param name="cu">Cu.</param>
        public void OnEnemyHoed(UIMapData cu )
        {
        }
        public void OnEnemyDead(UIMapData cu )
        {
        }
    }
}
