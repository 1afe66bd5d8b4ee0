/*
 * Declares the map scene's motion names and three handler interfaces. MAPRPGMOTIONS lists camera,
 * drop, unit and player movement, position updates, audio and effect steps. MapScene2ModeInterface
 * holds void event callbacks, while MapSceneViewInterface holds coroutine versions. Several of
 * these pair by name, such as OnPlayerMove and PlayerMove, or OnEnemyDead and EnemyDead.
 * MapTargetHandlerBaseInterface covers selecting, showing and hiding towns, moves and units by id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using CoreSystem;
using DataSet;


namespace MapScene
{
    /// <summary>
    /// No member has an explicit value, so each takes its position from FrontOpen = 0; adding one
    /// mid-list renumbers every member after it.
    /// </summary>
    public enum MAPRPGMOTIONS
    {
        FrontOpen, FrontClose,
        Camera, CameraRaw, CameraTown, CameraTownZoom, CameraTownZoomID, CameraTownID, CameraTownTime, CameraTownHF, CameraPos,
        Drop, DropID, DropIDAll, DropNoWait, dropAll, DropShow, UnDropID, UnDropIDAll,
        Inside, Outside,
        UnitMove, unitwarpout, unitwarpin, EnemyMove, Action,
        PosUpdate, PosUpdateAll, PosUpdateStandbyAll, TownUpdate, LineUpdate,
        Audio, AssetAudio,
        Standby, StandbyAll,
        InsidePlayer, OutsidePlayer, DropPlayer, UndropPlayer,
        PlayerMove, PlayerMoveTime, PlayerMoveStep, PlayerMoveStayAction, PlayerMoveStayBase, PlayerMoveStayBaseKey, PlayerMoveStayBaseBox,
        PlayerMoveIn, PlayerMoveInMove, PlayerMoveOut, PlayerPosition, PlayerAttack, PlayerMoveEmblem,
        CameraShake, PlayEffects, CameraTownPlaerID, PlayerMotion, FloorEnable, CameraPlayerFloorID,
        CameraZoom, CameraZoomWait, PlayerMoveStayActionEnd, CameraPlayerFloorIDnoWait
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal to the assembly, as is
    /// MapSceneViewInterface.
    /// </summary>
    interface MapScene2ModeInterface
    {
        void OnOpen(bool ev);
        void OnOpenStart(bool ev);
        void OnOpenRestartStart(bool ev);
        void OnOpenRestartEnd(bool ev);
        void OnOpenDefaultStart(bool ev);
        void OnOpenDefault(bool ev);
        void OnStateWinEnd(int n);
        void OnMapSceneEnd(int win);
        void OnPlayerMove(MapData m);
        void OnPlayerAttack(MapData m);
        void OnPlayerHeld(MapData m);
        void OnEnemyAttack(UIMapData cu);
        void OnEnemyHoed(UIMapData cu);
        void OnEnemyDead(UIMapData cu);
    }

    /// <summary>
    /// Every member returns IEnumerator, so implementations can be run step by step as Unity
    /// coroutines.
    /// </summary>
    interface MapSceneViewInterface
    {
        IEnumerator MissionFirst(bool b);
        IEnumerator BattleTurnFunction();
        IEnumerator BattleTurnLoseFunction();
        IEnumerator MissionStandby();
        IEnumerator BatttleMissionFirst();
        IEnumerator BatttleMissionStandby();
        IEnumerator PlayerMove(MapData m);
        IEnumerator PlayerAttack(MapData m);
        IEnumerator PlayerHeld(MapData m);
        IEnumerator FrontOpenStandby(AudioClip ac);
        IEnumerator EnemyTurnRein(UIMapData cu, List<UIMapData> re);
        IEnumerator EnemyAttack(UIMapData cu);
        IEnumerator EnemyHoed(UIMapData cu);
        IEnumerator EnemyDead(UIMapData cu);
    }

    public interface MapTargetHandlerBaseInterface
    {
        void OnSelectTown(int id);
        void OnShowTown(int id);
        void OnSelectMove(int id, bool b);
        void OnShowMove(int id);
        /// <summary>
        /// Unlike the other members, it takes the pointer event instead of an id.
        /// </summary>
        void OnHideTown(PointerEventData ev);
        void OnSelectUnit(int id, int n);
        void OnShowUnit(int id, int n);
        void OnHideUnit();
    }
}
