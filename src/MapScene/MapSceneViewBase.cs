/*
 * Base view for the map scene. It holds serialized references to a target drawer, a line drawer,
 * the main camera, a camera mover and five audio clips, and it offers virtual coroutine hooks for
 * mission, battle-turn, player and enemy phases. Subclasses override the hooks they need. Any hook
 * left alone runs through the base version, which ends at once without yielding a frame, so a
 * caller that waits on it carries on immediately.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataSet;

namespace MapScene
{
    public class MapSceneViewBase : CoreSystem.CoreMonoBehaviour
    {

        /// <summary>
        /// Shared with subclasses; the base class itself never reads these references.
        /// </summary>
        [SerializeField]
        protected TargetDrawer _TargetDrawer;       
        [SerializeField]
        protected LineDrawer _LineDrawer;
         [SerializeField]
        protected Camera _maincamera;
        [SerializeField]
        protected MapMove2CameraHandler _movecamera;
        /// <summary>
        /// Clips kept for subclass hooks such as moves, enemy reinforcement, death and held
        /// actions; the base never plays them.
        /// </summary>
        [SerializeField]
        protected AudioClip _MoveAudio;
        [SerializeField]
        protected AudioClip _Move2Audio;
        [SerializeField]
        protected AudioClip _EnemyReinAudio;
        [SerializeField]
        protected AudioClip _DeadAudio;
        [SerializeField]
        protected AudioClip _HeldAudio;

        /// <summary>
        /// Mission-start hook; the base ignores obj and returns a coroutine that finishes at once.
        /// </summary>
        public virtual IEnumerator MissionFirst(object obj)
        {
            yield break;
        }
        public virtual IEnumerator BattleTurnFunction()
        {
            yield break;
        }
        public virtual IEnumerator BattleTurnLoseFunction()
        {
            yield break;
        }
        
        public virtual IEnumerator MissionStandby()
        {
            yield break;
        }
        public virtual IEnumerator BatttleMissionFirst()
        {
            yield break;
        }
        public virtual IEnumerator BatttleMissionStandby()
        {
            yield break;
        }
        public virtual IEnumerator PlayerMove(DataSet.MapData m)
        {
            yield break;
        }
        public virtual IEnumerator PlayerAttack(DataSet.MapData m)
        {
            yield break;
        }
        public virtual IEnumerator PlayerHeld(DataSet.MapData m)
        {
            yield break;
        }
        public virtual IEnumerator FrontOpenStandby(AudioClip ac)
        {
            yield break;
        }
        /// <summary>
        /// Receives the acting enemy and a list of reinforcement entries; the base does nothing
        /// with either.
        /// </summary>
        public virtual IEnumerator EnemyTurnRein(UIMapData cu,List<UIMapData> re)
        {
            yield break;
        }
        public virtual IEnumerator EnemyAttack(UIMapData cu)
        {
            yield break;
        }
        public virtual IEnumerator EnemyHoed(UIMapData cu)
        {
            yield break;
        }
        public virtual IEnumerator EnemyDead(UIMapData cu)
        {
            yield break;
        }
    }
}
