/*
 * Runs the dungeon-style map scene: setting it up, turning input into routes, and walking the
 * party along a route. OnOpen mounts asset bundles, clears the enemy from the last battle
 * (OnAttackEnd), then StartMap loads music, the ground scene, talk data, targets and enemies, and
 * a switch on mapstate places the player and starts the turn. Update, for W/A/S/D, and the pointer
 * handlers fill MapDataCache.Instance.UIDatas.routeTown, using movestate and townId to track a
 * drag that starts on the current node. OnPlayerMove hands that route to OnPlayerMoveLoop. The
 * loop acts on each node's admin code and ends in a battle scene, a map-end node, or a return to
 * standby. All progress is written to UserDataSet.Save.mapData, reached through _MapDataControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

using FunctionSets;
using DataSet;
using CoreSystem;
using CoreSystem.Expander;

using DG.Tweening;
using InventScene;
using CoreSystem.SoundManager;

using VoicesData = FunctionSets.StatusData.VoicesData;

namespace MapScene
{
    /// <summary>
    /// Modal scene controller, and handler for map targets. Start either jumps straight to the
    /// "lose" node or activates this object as a modal, and the OnOpen override does the real
    /// setup.
    /// </summary>
    public class MapScene2Control :
        ControlBase, IModalStartDelay,
        MapTargetHandlerBaseInterface
    {

        // オブジェクトやコンポーネント
        // ベース
        [SerializeField]
        private SceneMapBottomMenuHandler _sceneMapBottomMenuHandler;
        [SerializeField]
        private SceneBottomSystemMenuHandler _SceneBottomSystemMenuHandler;

        // IEnumerator関係
        private MapScene2Events _mapMode;

        /// <summary>
        /// These three drawers are fetched through SetComponent("this"). _TargetDrawer and
        /// _EnemyDrawer are also handed to MapScene2Events in Awake, so both must be set before
        /// Awake runs.
        /// </summary>
        [SerializeField]
        [SetComponent("this")]
        private MapScene2View _mapView;

        [SerializeField]
        [SetComponent("this")]
        private TargetDrawer _TargetDrawer;
        [SerializeField]
        [SetComponent("this")]
        private LineDrawer _LineDrawer;
        [SerializeField]
        [SetComponent("this")]
        private EnemyDrawer _EnemyDrawer;

        [SerializeField]
        private MapMove2CameraHandler _Movecamera;
        [SerializeField]
        [SetComponent("MapCanvas/move")]
        private MapMove2Handler _MapMoveHandler;
        [SerializeField]
        private PhysicsRaycaster _PhysicsRaycaster;

        [SerializeField]
        private CameraTargetFixer _CameraTargetFixer;
        [SerializeField]
        private CharAnimation _CharAnimation;

        [SerializeField]
        private AutoMap _AutoMap;
        // オートマップ

        private InfomationTalkData infotalk;

        //マップドア音源
        private AudioClip _TownSelectAudio;

        /// <summary>
        /// Reads UserDataSet.Save.mapData again on every access instead of caching it. Assignments
        /// such as mapstate or StayPlyerIndex therefore land on whatever map data the save holds at
        /// that moment.
        /// </summary>
        private DataSet.MapDataControl _MapDataControl
        {
            get
            {
                return UserDataSet.Save.mapData;
            }
        }

        // 地面リソースシーン
        private Scene _groundScene;

        [SerializeField]
        private TargetMapGroundHandler _TargetMapGroundHandler;

        /// <summary>
        /// When true, battles open "battleDammyScene" instead of "BattleScene", and
        /// OnPlayerMoveLoop skips its move and random encounter checks.
        /// </summary>
        [SerializeField]
        private bool _battleSkip;

        /// <summary>
        /// StartMap sets this from headData.mode == 1. OnOpen passes it to _mapMode.OnOpen before
        /// StartMap runs, so on a first open that call still sees the value from before this open.
        /// </summary>
        public bool IsEventBattle;

        public void GetMapCache()
        {
        }

        /// <summary>
        /// Builds the event helper before Start or OnOpen can use it. _mapMode is dereferenced by
        /// almost every handler below, so nothing may call them before Awake.
        /// </summary>
        private void Awake()
        {
            // イベントモードのセット
            _mapMode = new MapScene2Events(
                    _TargetDrawer,
                    _EnemyDrawer
                );

            // The talk table stays empty until StartMap reads the asset named in headData.talk.
            // CheckData calls before that point work against this empty instance.
            infotalk = new InfomationTalkData();
            MapDataCache.CheckInstance();
        }

        private void Start()
        {

            // A battle result of 1 skips the map setup and goes straight to the "lose" node. Any
            // other result activates this object as a modal, which leads to OnOpen.
            if (UserDataSet.Save.gameData.battleData.result == 1)
            {
                CoreModalControl.Instance.ModalGoNode("lose");
            }
            else
            {
                CoreModalControl.Instance.ActiveModal(gameObject);
            }

        }

        /// <summary>
        /// Coroutine that fills the scene from headData. It runs the BGM, loads the additive ground
        /// scene, reads talk data, fills the MapDataCache, loads the structure prefab, draws
        /// targets, and then draws enemies. Slot 0 (mx) of bgm and scene is the only one used.
        /// </summary>
        IEnumerator StartMap()
        {
            MapHeadData hd = _MapDataControl.headData;

            // 0:道、1:町
            int mx = 0;
            // On a mission start musictemp is cleared, so the comparison below always takes the
            // first PlayBgm branch, even when the same track was playing before.
            if (_MapDataControl.mapstate == UIMapState.first)
            {
                musictemp = "";
            }

            string recbgm = "musicaudio/" + hd.bgm[mx];
            yield return AssetLoad.AssetBundleMount(recbgm);
            AudioClip ac = AssetLoad.LoadToUnMount<AudioClip>(recbgm);
            if (ac != null)
            {
                // musictemp is static, so it remembers the last track across scene reloads. A new
                // name plays with mode 0; a repeat of the playing track calls PlayBgm with mode 2
                // instead.
                if (musictemp != hd.bgm[mx])
                {
                    musictemp = hd.bgm[mx];
                    SoundManager5.Instance.PlayBgm(ac, musictemp, 0, 0f);
                }
                else
                {
                    SoundManager5.Instance.PlayBgm(ac, musictemp, 2, 0f);
                }
            }

            // 背景シーンの読み込み
            if (hd.scene[mx] != "")
            {
                CDebug.Logx(CDEnum.MAP, "MapScene2Control.hd.scene[" + mx + "]= " + hd.scene[mx]);
            }
            else
            {
                CDebug.SysError("MapScene2Control.NotLoaded!= {0}", mx, hd.name);
            }

            // An empty scene name only logs an error above and skips the ground load. In that case
            // _TargetMapGroundHandler keeps its serialized value.
            if (!string.IsNullOrEmpty(hd.scene[mx]))
            {

                // 背景シーンのロード
                yield return SceneManager.LoadSceneAsync(hd.scene[mx], LoadSceneMode.Additive);

                // LoadSceneAsync is awaited, but the loop below also polls isLoaded before the
                // scene is made active. SetActiveScene makes later instantiations go into the
                // ground scene.
                _groundScene = SceneManager.GetSceneByName(hd.scene[mx]);

                while (!_groundScene.isLoaded)
                {
                    yield return null;
                }

                // 背景シーンのロード後のアクティブなシーンの設定
                SceneManager.SetActiveScene(_groundScene);

                // シーン検索
                foreach (GameObject p in _groundScene.GetRootGameObjects())
                {
                    // Only the first root object named "DungenGround" is used. If none exists, the
                    // earlier handler value is passed to _TargetDrawer unchanged.
                    if (p.name == "DungenGround")
                    {
                        _TargetMapGroundHandler = p.GetComponent<TargetMapGroundHandler>();
                        break;
                    }
                }

                _TargetDrawer.SetTargetMapGround(_TargetMapGroundHandler);

            }

            // 文字情報の読み込み
            yield return AssetLoad.AssetBundleMount("mapdialog");

            CDebug.Logx(CDEnum.MAP, "MapScene2Control.hd.talk = " + hd.talk);
            if (!string.IsNullOrEmpty(hd.talk))
            {
                infotalk.ReadDataAsset(hd.talk);
            }

            // The cache must be filled from GetAllMaps before GetMapData and
            // GetEnemyMapBaseDataSet are read below, or they would return stale lists.
            MapDataCache.Instance.SetMapDataCache(_MapDataControl.GetAllMaps());

            List<MapData> maplist = MapDataCache.Instance.GetMapData();
            // Save-side ordering matters here. IsEventBattle is set before
            // _mapMode.OnMapSceneStart receives it at the end of this coroutine.
            IsEventBattle = hd.mode == 1;

            // マップデータファイルに設置情報が存在すれば描写
            if (!string.IsNullOrEmpty(hd.structure))
            {

                TownPrefabObject2 obj;

                // A structure name stored in the save data overrides the one in headData.
                // headData.structure only decides whether any structure is loaded at all.
                if (!string.IsNullOrEmpty(UserDataSet.Save.mapData.structure))
                {
                    obj = Resources.Load<TownPrefabObject2>(UserDataSet.Save.mapData.structure);
                }
                else
                {
                    obj = Resources.Load<TownPrefabObject2>(hd.structure);
                }

                _TargetDrawer.SetStructure(obj);
            }

            // ターゲット描画
            _TargetDrawer.DrawTargets(maplist);
            // Clicks on targets are ignored from here until PhysicsLockProcess(true) turns the
            // raycaster back on at the end of OnOpen's start-up path.
            _PhysicsRaycaster.enabled = false;

            CDebug.Logx(CDEnum.MAP, "MapScene2Control.headData.mapEnemys = " + _MapDataControl.headData.mapEnemys.Count);
            // The enemy set is built from headData.mapEnemys after OnAttackEnd, when it already
            // ran, has set a beaten node's enemys to -1.
            var mapdata = MapDataCache.Instance.GetEnemyMapBaseDataSet(_MapDataControl.headData.mapEnemys);

            CDebug.Logx(CDEnum.MAP, "MapDataCachesEnemyDataList= {0}", mapdata);

            // 敵ターゲットの描画
            _EnemyDrawer.DrawEnemy(mapdata);

            // 開始時処理
            _mapMode.OnMapSceneStart(IsEventBattle);

            // Waits for the frame to finish rendering, so whatever was drawn above is presented
            // before OnOpen continues with player placement.
            yield return new WaitForEndOfFrame();
        }

        /// <summary>
        /// Keyboard polling works only in standby, while this object is the active modal and
        /// CoreModalControl reports isLockInput. OnPlayerMove switches mapstate to move, which
        /// silences this method until the loop returns it to standby.
        /// </summary>
        private void Update()
        {
            if (_MapDataControl.mapstate == UIMapState.standby)
            {
                if (CoreModalControl.Instance.IsActive(gameObject))
                {
                    if (CoreModalControl.Instance.isLockInput)
                    {
                        // The checks run in the order W, D, S, A and at most one fires per frame.
                        // The ids 0 to 3 are screen-relative and go to OnShowTownRoundWASDMove,
                        // which builds a route. The next call then starts the move.
                        if (Input.GetKey(KeyCode.W))
                        {
                            OnShowTownRoundWASDMove(0);
                            OnPlayerMoveUpdate();
                        }
                        else if (Input.GetKey(KeyCode.D))
                        {
                            OnShowTownRoundWASDMove(1);
                            OnPlayerMoveUpdate();
                        }
                        else if (Input.GetKey(KeyCode.S))
                        {
                            OnShowTownRoundWASDMove(2);
                            OnPlayerMoveUpdate();
                        }
                        else if (Input.GetKey(KeyCode.A))
                        {
                            OnShowTownRoundWASDMove(3);
                            OnPlayerMoveUpdate();
                        }
                        else if (Input.GetKey(KeyCode.Mouse0))
                        {
                            // The left mouse button does not build a route. It only starts a move
                            // if the pointer handlers have already filled routeTown while
                            // movestate is 0.
                            OnPlayerMoveUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Id of the node the pointer is over or pressed on during a drag; -1 means none. It is
        /// read together with movestate in OnSelectMove and OnHideTown.
        /// </summary>
        private int townId = -1;

        /// <summary>
        /// Turns a screen direction d (0 to 3) into a link slot, based on the view rotation n in
        /// degrees. The angle is first mapped to 0..360 going the other way (n = 90 becomes 270),
        /// then shifted by 45 so each quadrant is centered on an axis.
        /// </summary>
        public int GetSideModeCheckPos(int n, int d)
        {
            int[] mb = { 0, 1, 2, 3 };
            if (n < 0)
            {
                n = -n;
            }
            else if (n > 0)
            {
                n = 360 - n;
            }

            // Worked cases: n = 0 gives m = 45, the identity table, and d is returned as is. n =
            // 90 gives 315, table {1,2,3,0}, so d = 0 returns 1. n = -90 gives 135, table
            // {3,0,1,2}, so d = 0 returns 3.
            int m = (n + 45) % 360;
            if (0 <= m && m < 90)
            {
                mb = new int[] { 0, 1, 2, 3 };
            }
            else if (90 <= m && m < 180)
            {
                mb = new int[] { 3, 0, 1, 2 };
            }
            else if (180 <= m && m < 270)
            {
                mb = new int[] { 2, 3, 0, 1 };
            }
            else if (270 <= m && m < 360)
            {
                mb = new int[] { 1, 2, 3, 0 };
            }

            // C# % keeps the sign of its left operand. When n is above 405, m turns negative, no
            // range matches, and the identity table is used. A d outside 0..3 throws
            // IndexOutOfRangeException.
            int dx = mb[d];
            return dx;
        }

        /// <summary>
        /// Starts a move only while no drag is in progress (movestate 0) and a route exists. The 0
        /// passed to OnPlayerMove is only logged there; the route itself comes from UIDatas.
        /// </summary>
        public void OnPlayerMoveUpdate()
        {
            if (MapDataCache.Instance.UIDatas.routeTown.Count > 0 && movestate == 0)
            {
                movestate = 0;
                townId = -1;

                OnPlayerMove(0);
            }
        }

        /// <summary>
        /// 0 means idle. 1 means a drag that began on the player's current node, set in
        /// OnSelectMove and reset when the drag is released or canceled.
        /// </summary>
        private int movestate = 0;

        /// <summary>
        /// Rebuilds routeTown as either two nodes (the current node, then the neighbor in link slot
        /// n) or empty when that slot is -1. The empty case makes the following OnPlayerMoveUpdate
        /// do nothing.
        /// </summary>
        public void OnShowTownRoundWASDMove(int id)
        {
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnShowTownRoundWASD(" + id + ")");
            MapData p = MapDataCache.Instance.GetStayMapData();

            // StayPlyerViewRot turns the pressed key into a link slot. With a rotated camera, W
            // therefore follows what is up on screen, not a fixed map direction.
            int n = GetSideModeCheckPos(UserDataSet.Save.mapData.StayPlyerViewRot, id);
            // 親IDと目標IDを操作で関連ずけ
            MapDataCache mc = MapDataCache.Instance;
            mc.UIDatas.routeTownClear();
            if (p.link[n] != -1)
            {
                mc.UIDatas.routeTownAdd(p);
                mc.UIDatas.routeTownAdd(mc.GetMapData(p.link[n]));
            }
        }

        /// <summary>
        /// The first open after IsShow was cleared runs the full setup: battle cleanup, StartMap,
        /// player placement, and a state-dependent start. A later open with IsShow still true only
        /// restores input, the character, and the camera position.
        /// </summary>
        public override IEnumerator OnOpen()
        {
            yield return AssetLoad.AssetBundleMount("commonresource");
            yield return AssetLoad.AssetBundleMount("faces");
            yield return AssetLoad.AssetBundleMount("helpimage");
            yield return AssetLoad.AssetBundleMount("itemresource");

            // Called before StartMap on every open, so the event helper sees IsEventBattle as it
            // stood before this open's headData is read.
            _mapMode.OnOpen(IsEventBattle);
            _SceneBottomSystemMenuHandler.UpdateSetData();

            if (IsShow == false)
            {
                IsShow = true;

                // OnAttackEnd must run before StartMap. That way a node whose enemy was just
                // beaten is marked enemys = -1 before enemies are drawn from headData.
                SceneBottomMenuHandler.buttonMode = 1;
                // 勝利地点処理(戦闘詳細後)
                yield return OnAttackEnd();

                CDebug.Logx(CDEnum.MAP, "MapScene2Control.StartMap");
                yield return StartMap();

                // The character shown is the leader's index from the player party's division list.
                // It is written back into the map save data each time.
                _MapDataControl.StayPlyerChar = UserDataSet.Save.partys.player.division[UserDataSet.Save.partys.player.leader].index;
                _CharAnimation.SetChar(_MapDataControl.StayPlyerChar);
                _CharAnimation.SetSide(_MapDataControl.StayPlyerView);

                CDebug.Logx(CDEnum.MAP, "_MapDataControl.StayPlyerIndex= {0}", _MapDataControl.StayPlyerIndex);
                // The camera takes its rotation from the saved view angle, the same value
                // GetSideModeCheckPos and GetSideRot use for direction.
                _Movecamera.rotmove = _MapDataControl.StayPlyerViewRot;
                // 変化する処理
                CDebug.Logx(CDEnum.MAP, "_MapDataControl.mapstate= {0}", _MapDataControl.mapstate);
                // First switch: fixes the saved state. A fresh mission places the player on the
                // start town and marks it visited (dominion 0).
                switch (_MapDataControl.mapstate)
                {
                    case UIMapState.first:
                        MapData staymap = MapDataCache.Instance.GetStartTownMapData();
                        staymap.dominion = 0;
                        _MapDataControl.StayPlyerIndex = staymap.id;
                        break;
                    case UIMapState.battle:
                        // Returning from a battle becomes standby here. The second switch below
                        // therefore takes its default path: a short MissionOpen, then
                        // OnReTurnStart.
                        _MapDataControl.mapstate = UIMapState.standby;
                        break;
                    case UIMapState.adv:
                        break;
                }


                // 初期化設置処理
                MapData staymapset = _MapDataControl.GetMapData(_MapDataControl.StayPlyerIndex);
                // 全床表示
                _TargetDrawer.SetFloorEnable(staymapset.idfloor);

                // The automap gets every map node and the floor of the player's node. -1 is passed
                // where OnPlayerMoveLoop passes the node just reached.
                List<MapData> maplist = MapDataCache.Instance.GetMapData();
                _AutoMap.SetMapBaseDraw(maplist, staymapset.idfloor,-1);
                _AutoMap.SetMapPosition(_MapDataControl.StayPlyerIndex);

                // 各状態の時の最初に処理
                switch (_MapDataControl.mapstate)
                {
                    // Mission start path: opening animation with the in-dungeon voice, first-visit
                    // cut-in for the start node, a one-second pause, UI reset, the turn-start
                    // event, and then input re-enabled. It ends the coroutine early with yield
                    // break.
                    case UIMapState.first:
                        _mapMode.OnMissionStart();

                        // 生成位置
                        VoicesData vc = _mapMode.GetPlayerVoices();
                        yield return _mapView.MissionOpen(_MapDataControl.StayPlyerIndex, vc.InDungeon(), 50, 3f);
                        _MapDataControl.mapstate = UIMapState.standby;
                        // The cut-in is queued only if the talk table has an entry for this node
                        // at slot 0.
                        if (infotalk.CheckData(_MapDataControl.StayPlyerIndex, 0) == true)
                        {
                            infotalk.SetInformationCutin(_MapDataControl.StayPlyerIndex, 0, 2, "cutwin");
                        }

                        yield return new WaitForSeconds(1);

                        MapDataCache.Instance.UIDatas.Reset();
                        _TargetDrawer.SelectReset();

                        _mapMode.OnTurnStart();

                        // インフォメーションテーマ設定中だけならば破棄
                        if (InformationCutinControl.Instance.IsDialogingCount(2) > 0)
                        {
                            // A dialog still pending on channel 2 is dropped by clearing its id.
                            // This path does not wait for it, unlike OnTurnStart.
                            InformationCutinControl.Instance.SetDialogId(2, null);
                        }

                        // Turns the raycaster and input back on. This is the point after which
                        // clicks and keys can start moves.
                        PhysicsLockProcess(true);

                        yield break;
                    case UIMapState.battle:
                        _mapMode.OnTurnStart();
                        yield break;
                    default:
                        break;
                }

                // 呼ぶ
                yield return _mapView.MissionOpen(_MapDataControl.StayPlyerIndex, "", 0, 0.5f);
                // Default path, reached after a battle and for any other saved state: a short open
                // with no voice, then OnReTurnStart re-enables input.
                _MapDataControl.mapstate = UIMapState.standby;

                yield return OnReTurnStart();

            }
            else
            {
                // Reopen path, taken when IsShow was still true. Input is unlocked here directly
                // without touching the raycaster, and the camera moves onto the player's node.
                OnUnlockInput();
                _MapDataControl.StayPlyerChar = UserDataSet.Save.partys.player.division[UserDataSet.Save.partys.player.leader].index;
                _CharAnimation.SetChar(_MapDataControl.StayPlyerChar);
                _CharAnimation.SetSide(_MapDataControl.StayPlyerView);
                SetPlayerCameraTargetFixer();
            }


        }

        /// <summary>
        /// Waits for any cut-in dialog to finish. A loss then ends the map through
        /// OnMapSceneEnd(0), which goes to the "lose" node; a win does nothing further here.
        /// </summary>
        public IEnumerator OnOpenBattleReturn(bool win)
        {
            // 終了時
            yield return new InformationCutinControl.WaitForDialogEvent();

            if (!win)
            {
                OnMapSceneEnd(0);
                yield break;
            }
        }

        public void UnlockProcess()
        {
            OnUnlockInput();
        }

        /// <summary>
        /// Keeps target raycasts and input in step. true enables both, false disables both. Every
        /// move starts with false and every return to standby ends with true.
        /// </summary>
        public void PhysicsLockProcess(bool b)
        {
            _PhysicsRaycaster.enabled = b;

            if (b)
            {
                OnUnlockInput();
            }
            else
            {
                OnlockInput();
            }

        }

        /// <summary>
        /// Clearing IsShow makes the next OnOpen run the full setup again. While a battle is
        /// pending, the close plays MissionBattleClose for the player's node; otherwise it plays
        /// _FrontView's close motion if one exists.
        /// </summary>
        public override IEnumerator OnClose()
        {
            base.IsShow = false;
            OnlockInput();

            if (_MapDataControl.mapstate == UIMapState.battle)
            {
                // メッセージ出してシーンを裏で操作してから閉じる
                yield return _mapView.MissionBattleClose(_MapDataControl.StayPlyerIndex, "");
            }
            else if (_FrontView != null)
            {
                yield return _FrontView.CloseMotion(0.2f, 0);
            }
        }

        /// <summary>
        /// キーコン
        /// </summary>
        public override void OnKeyUpdate()
        {
        }

        /// <summary>
        /// 右クリック
        /// </summary>
        public override void OnRightClick()
        {
        }
        #region //マップ側
        /// <summary>
        /// Waits for the view's standby animation and changes no state itself.
        /// </summary>
        public IEnumerator OnMissionStandby()
        {
            yield return _mapView.MissionStandby();
        }

        // 勝利時処理(ミッションクリア)
        public void OnWin()
        {
            // Input is cut before the end runs. StateWinEnd(3) reaches OnMapSceneEnd's default
            // branch, so the next node comes from targetTown.option, not from "win".
            _PhysicsRaycaster.enabled = false;
            OnlockInput();
            StartCoroutine(StateWinEnd(3));
        }

        public void OnLoseFunction()
        {
            // Uses code 2. OnMapSceneEnd has cases only for 0 and 1, so this also goes through the
            // targetTown.option branch.
            _PhysicsRaycaster.enabled = false;
            OnlockInput();
            StartCoroutine(StateWinEnd(2));
        }

        /// <summary>
        /// Code 0 goes to "lose" and 1 to "win". Any other code uses the target node's option with
        /// trailing semicolons removed, so "next;;" becomes "next". An empty option leaves the
        /// modal where it is.
        /// </summary>
        public void OnMapSceneEnd(int win)
        {
            _mapMode.OnMapSceneEnd(win);

            switch (win)
            {
                case 0:
                    CoreModalControl.Instance.RestorModalGoNode("lose");
                    break;
                case 1:
                    CoreModalControl.Instance.RestorModalGoNode("win");
                    break;
                default:
                    UIMapData uiw = MapDataCache.Instance.UIDatas;
                    if (!string.IsNullOrEmpty(uiw.targetTown.option))
                    {
                        CoreModalControl.Instance.RestorModalGoNode(uiw.targetTown.option.TrimEnd(';'));
                    }
                    break;
            }
        }

        /// <summary>
        /// Switches the bottom menu to its camp mode and changes no map state.
        /// </summary>
        public void OnCheckCamp()
        {
            _sceneMapBottomMenuHandler.SetMenuMode(SceneBottomMenuHandler.MenuMode.camp);
        }

        // マップのミッション終了処理を投下
        public IEnumerator StateWinEnd(int n)
        {
            // Runs synchronously apart from the final yield break. The event helper is told first,
            // then the modal navigation happens.
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.ミッション強制終了");

            _mapMode.OnStateWinEnd(n);
            OnMapSceneEnd(n);

            yield break;
        }

        // イベントを動かすしない処理が起点
        public IEnumerator OnTurnStart(bool inp = true)
        {
            // Resets route and selection, fires the turn-start event, and refreshes the menu. A
            // pending channel-2 dialog is cleared and waited on. With inp false, as
            // OnPlayerMoveLoop passes between steps, input stays locked.
            MapDataCache.Instance.UIDatas.Reset();
            _TargetDrawer.SelectReset();

            _mapMode.OnTurnStart();
            _SceneBottomSystemMenuHandler.UpdateSetData();

            // インフォメーションテーマ設定中だけならば破棄
            if (InformationCutinControl.Instance.IsDialogingCount(2) > 0)
            {
                InformationCutinControl.Instance.SetDialogId(2, null);
                yield return new InformationCutinControl.WaitForDialogEvent();
            }

            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnTurnStart.end");
            // Only this flag decides whether input comes back. The caller must otherwise call
            // PhysicsLockProcess(true) itself, as OnPlayerMoveLoop does afterwards.
            if (inp)
            {
                PhysicsLockProcess(true);
            }
        }

        // イベントを動かすしない処理が起点
        public IEnumerator OnReTurnStart()
        {
            // Same reset as OnTurnStart, but it fires the re-turn event, does not wait for a
            // cleared dialog, and always re-enables raycasts and input.
            MapDataCache.Instance.UIDatas.Reset();
            _TargetDrawer.SelectReset();

            _mapMode.OnReTurnStart();

            // インフォメーションテーマ設定中だけならば破棄
            if (InformationCutinControl.Instance.IsDialogingCount(2) > 0)
            {
                InformationCutinControl.Instance.SetDialogId(2, null);
            }

            // The menu is refreshed after the dialog is cleared and before input returns.
            _SceneBottomSystemMenuHandler.UpdateSetData();
            PhysicsLockProcess(true);

            yield break;
        }

        /// <summary>
        /// Points the target fixer at the world position of the player's node.
        /// SetPlayerCameraTargetFixer below moves the camera itself instead.
        /// </summary>
        public void SetCameraTargetFixer()
        {
            int n = _MapDataControl.StayPlyerIndex;
            Vector3 xyz = _TargetDrawer.GetIndexTargetsPos(n);
            _CameraTargetFixer.SetTarget(xyz);
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.SetCameraTargetFixer= " + n + "/ " + xyz);
        }
        /// <summary>
        /// Moves the camera rig to the player's node position, used when a reopen skips StartMap.
        /// </summary>
        public void SetPlayerCameraTargetFixer()
        {
            int n = _MapDataControl.StayPlyerIndex;
            Vector3 xyz = _TargetDrawer.GetIndexTargetsPos(n);
            _Movecamera.transform.position = xyz;
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.SetPlayerCameraTargetFixer= " + n + "/ " + xyz);
        }

        /// <summary>
        /// Copies the camera rig's position into the map save data.
        /// </summary>
        public void OnCameraPositionBackup()
        {
            _MapDataControl.position = _Movecamera.transform.position;
        }

        /// <summary>
        /// The turn-end event runs before the route lines are redrawn, so the lines reflect any
        /// changes the event made. One frame then passes.
        /// </summary>
        public IEnumerator OnTurnEnd()
        {
            _mapMode.OnTurnEnd();

            _LineDrawer.DrawLinesUpdate();
            yield return null;
        }

        /// <summary>
        /// Starts a player-initiated battle from the first entry in battleDataList, which must not
        /// be empty. Setting mapstate to battle makes OnClose play the battle close animation and
        /// OnOpen later return to standby.
        /// </summary>
        public IEnumerator OnPlayerAttack()
        {
            CDebug.Logx(CDEnum.MAP, "味方戦闘 MapScene2Control.OnPlayerAttack");

            UIMapData ui = MapDataCache.Instance.UIDatas;
            // 行動地点から０番目のデータを走査
            MapDataCachesBattleData battledata = MapDataCache.Instance.battleDataList[0];

            _mapMode.OnPlayerAttack();

            // 敵と戦闘する状態へ変更
            _MapDataControl.mapstate = UIMapState.battle;
            // 戦闘要素のセット
            UserDataSet.Save.gameData.battleData.enemyData = battledata.index;
            // The enemy set and events of the battle are copied into the save's battle data, which
            // the battle scene reads.
            UserDataSet.Save.gameData.battleData.events = battledata.events;
            // 戦闘背景があれば上書き
            string ev = !string.IsNullOrEmpty(UserDataSet.Save.mapData.battleBg) ? UserDataSet.Save.mapData.battleBg : battledata.field;
            // A battle background stored in the map save data wins over the field of the battle
            // entry.
            UserDataSet.Save.gameData.battleData.field = ev;

            // _battleSkip sends the battle to the dummy scene; both branches leave this scene
            // through RestorModalGoScene.
            if (_battleSkip)
            {
                CoreModalControl.Instance.RestorModalGoScene("battleDammyScene");
            }
            else
            {
                CoreModalControl.Instance.RestorModalGoScene("BattleScene");
            }

            yield break;
        }

        /// <summary>
        /// Same as OnPlayerAttack except that the event helper gets OnEnemyAttack. It also needs
        /// battleDataList to have an entry.
        /// </summary>
        public IEnumerator OnEnemyAttack()
        {
            CDebug.Logx(CDEnum.MAP, "敵戦闘 MapScene2Control.OnEnemyAttack");

            UIMapData ui = MapDataCache.Instance.UIDatas;
            // 行動地点から０番目のデータを走査
            MapDataCachesBattleData battledata = MapDataCache.Instance.battleDataList[0];

            _mapMode.OnEnemyAttack();

            // 敵と戦闘する状態へ変更
            _MapDataControl.mapstate = UIMapState.battle;
            // 戦闘要素のセット
            UserDataSet.Save.gameData.battleData.enemyData = battledata.index;
            UserDataSet.Save.gameData.battleData.events = battledata.events;
            // 戦闘背景があれば上書き
            string ev = !string.IsNullOrEmpty(UserDataSet.Save.mapData.battleBg) ? UserDataSet.Save.mapData.battleBg : battledata.field;
            UserDataSet.Save.gameData.battleData.field = ev;

            if (_battleSkip)
            {
                CoreModalControl.Instance.RestorModalGoScene("battleDammyScene");
            }
            else
            {
                CoreModalControl.Instance.RestorModalGoScene("BattleScene");
            }

            yield break;
        }

        /// <summary>
        /// Called on each full open, before StartMap. It pops the first pending battle, if there is
        /// one.
        /// </summary>
        public IEnumerator OnAttackEnd()
        {
            // 行動地点から０番目のデータを走査
            CDebug.Logx(CDEnum.MAP, "戦闘終了処理 MapScene2Control.OnAttackEnd= {0} = {1}", MapDataCache.Instance.battleDataList.Count, UserDataSet.Save.gameData.battleData.result);
            if (MapDataCache.Instance.battleDataList.Count > 0)
            {
                MapDataCachesBattleData battledata = MapDataCache.Instance.battleDataList[0];
                // Result 2 leaves the enemy in place. Any other result finds the node holding that
                // enemy and clears it with enemys = -1, so it is not drawn again.
                if (UserDataSet.Save.gameData.battleData.result != 2)
                {
                    MapData ms = MapDataCache.Instance.GetMapDataEnemy(battledata.id);
                    if (ms != null)
                    {
                        ms.enemys = -1;
                    }
                }
                // The entry is removed whatever the result, so the same battle is never handled
                // twice.
                MapDataCache.Instance.battleDataList.RemoveAt(0);
            }

            yield break;
        }

        public IEnumerator OnPlayerJunction()
        {
            yield break;
        }
        #endregion

        #region //地点選択
        // 地点が選択される
        public void OnSelectTown(int id)
        {
            // Only logs the id; it does not select or move.
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnSelectTown= " + id);
        }

        // 地点が選択される1
        public void OnSelectMove(int id, bool b)
        {
            // Pointer press and release state machine for dragging a route out from the player's
            // node. Any held W/A/S/D key cancels the pointer event so the two input paths do not
            // mix.
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnSelectMove= " + id + " / " + b + " / " + townId);
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D))
            {
                return;
            }

            MapData m = MapDataCache.Instance.GetStayMapData();
            
            // With b true on the current node, a drag begins: movestate 1, and the route is seeded
            // with only the current node so OnShowTownRound can extend it.
            if (m.id == id && b)
            {
                movestate = 1;
                townId = id;

                OnShowTownFirst();
            }
            else if (movestate == 1 && townId != m.id && townId != -1 && !b)
            {
                // With b false during a drag that ended over a node other than the current one,
                // the route is walked. For example, pressing on 12 and hovering to 15 leaves
                // townId at 15, and the release moves along routeTown.
                movestate = 0;
                townId = -1;

                OnPlayerMove(id);
            }
            else if(movestate == 1 && (townId == m.id || townId == -1) && !b)
            {
                // With b false and the drag ending on the start node or outside any node, the drag
                // is canceled and the route and marks are cleared.
                movestate = 0;
                townId = -1;

                MapDataCache.Instance.UIDatas.routeTownClear();
                OnShowTownReset();

            }
        }

        // 地点から外れる
        public void OnHideTown(PointerEventData ev)
        {
            // During a drag, leaving a node only clears townId, so a release off a node cancels.
            // When idle, leaving the hovered neighbor also clears its highlight and the route.
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnHideTown");
            if (movestate == 1)
            {
                townId = -1;
            }
            else if (movestate == 0 && townId != -1)
            {
                townId = -1;
                _TargetDrawer.SelectDrawReset();
                MapDataCache.Instance.UIDatas.routeTownClear();
            }
        }

        // 地点が選択される2
        public void OnShowTown(int id)
        {
            // Hover handler. During a drag it extends or shortens the route. When idle it shows a
            // one-step route only if the hovered node is a direct neighbor of the player's node.
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnShowTown= " + id);
            if (movestate == 1)
            {
                townId = id;
                OnShowTownRound(townId);
            }
            else if (movestate == 0)
            {
                MapData m = MapDataCache.Instance.GetStayMapData();

                // The neighbor list can hold nulls. The index found is the neighbor's slot, used
                // as the direction for SelectDrawRotOne, and -1 means not adjacent.
                int xrot = MapDataCache.Instance.GetMoveMapDataRound(m.id).FindIndex(a => a != null && a.id == id);
                if (xrot != -1)
                {
                    townId = id;
                    _TargetDrawer.SelectDrawRotOne(id, xrot);
                    MapDataCache.Instance.UIDatas.routeTownClear();
                    MapDataCache.Instance.UIDatas.routeTownAdd(m);
                    MapDataCache.Instance.UIDatas.routeTownAdd(MapDataCache.Instance.GetMapData(id));
                }
                else
                {
                    _TargetDrawer.SelectDrawReset();
                    MapDataCache.Instance.UIDatas.routeTownClear();
                }
            }
        }

        /// <summary>
        /// Logs the id only.
        /// </summary>
        public void OnShowMove(int id)
        {
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnShowMove= {0}", id);
        }

        /// <summary>
        /// Ends any drag and removes selection marks. It does not touch routeTown; callers clear
        /// that themselves.
        /// </summary>
        public void OnShowTownReset()
        {
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnShowTownReset");
            movestate = 0;
            townId = -1;
            _TargetDrawer.SelectMarkReset();
        }

        // 見たいだけ
        public void OnShowTownFirst()
        {
            // Seeds routeTown with just the player's node and draws it with mode 0.
            // OnShowTownRound extends routes only when at least one node is present.
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnShowTownFirst");
            UIMapData ui = MapDataCache.Instance.UIDatas;
            MapData m = MapDataCache.Instance.GetStayMapData();
            ui.routeTownClear();
            ui.routeTownAdd(m);
            _TargetDrawer.SelectDraw(ui.routeTown, 0);
        }

        // 罫線つき接続地点が選択される2
        public void OnShowTownCross(int id)
        {
            // 行ける経路図
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnShowTownCross(" + id + ")");
            // Shows the path from the player's node to id. GetMoveMapDataXYR returns an object
            // array whose slot 0 is an int and slot 1 a List<MapData>. The draw count is that int
            // plus one, so 2 gives 3.
            UIMapData ui = MapDataCache.Instance.UIDatas;
            MapData p = MapDataCache.Instance.GetStayMapData();

            // 親IDと目標IDを操作で関連ずけ
            ui.selectTown = MapDataCache.Instance.GetMapData(id);

            // 見る
            object[] np = MapDataCache.Instance.GetMoveMapDataXYR(p.id, id, true);
            List<MapData> mp = (List<MapData>)np[1];
            int c = (int)np[0] + 1;
            _TargetDrawer.SelectDraw(mp, c);
        }


        // 罫線つき接続地点が選択される2
        public void OnShowTownRoundOne(int id)
        {
            // 行ける経路図
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnShowTownRound(" + id + ")");
            // Sets selectTown to the player's node and targetTown to id, then draws a single
            // directional mark if id is a neighbor, or clears the marks if not.
            MapDataCache mc = MapDataCache.Instance;
            UIMapData ui = mc.UIDatas;
            ui.selectTown = mc.GetStayMapData();
            ui.targetTown = mc.GetMapData(id);

            int xrot = MapDataCache.Instance.GetMoveMapDataRound(ui.selectTown.id).FindIndex(a => a != null && a.id == ui.targetTown.id);
            if (xrot != -1)
            {
                _TargetDrawer.SelectDrawRotOne(ui.targetTown.id, xrot);
            }
            else
            {
                _TargetDrawer.SelectDrawReset();
            }
        }

        // 罫線つき接続地点が選択される2
        public void OnShowTownRound(int id)
        {
            // Edits the drag route from the node being hovered. Moving back onto the
            // second-to-last node removes the last one. Moving onto a new neighbor of the last
            // node appends it with its direction slot.
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnShowTownRound(" + id + ")");

            // 番号2　見る リストの最後が取得された先が前の物と一緒なら消す
            MapDataCache mc = MapDataCache.Instance;
            UIMapData ui = mc.UIDatas;
            mc.GetStayMapData();
            ui.selectTown = mc.GetMapData(id);
            // rot is set to 0 first. It keeps that value unless the node is appended below with
            // its neighbor slot.
            ui.selectTown.rot = 0;
            // An empty route is never extended here, so a drag needs OnShowTownFirst to have
            // seeded it.
            if (ui.routeTown.Count > 0)
            {
                int nx = ui.routeTown.Count - 1;
                List<MapData> mx = MapDataCache.Instance.GetMoveMapDataRound(ui.routeTown[nx].id);
                // Backtracking example: with route [5, 8], hovering 5 removes 8 and leaves [5].
                if (ui.routeTown.Count > 1 && ui.routeTown[nx-1].id == ui.selectTown.id)
                {
                    ui.routeTown.RemoveAt(nx);
                }
                else if (ui.routeTown.Find(a => a.id == ui.selectTown.id) == null && mx.Contains(ui.selectTown))
                {
                    MapData o = ui.selectTown;
                    int i = mx.FindIndex(a => a != null && a.id == ui.selectTown.id);
                    Debug.Log("uu = " + i);
                    o.rot = i;
                    ui.routeTownAdd(o);
                }
                // The whole route is redrawn after every hover, including when nothing changed.
                _TargetDrawer.SelectDrawRot(ui.routeTown);

            }
        }

        // マップ移動をセットしこのメソッドで初めて１地点目の描写が行われる
        public void OnPlayerMove(int id)
        {
            // Switches to move, which stops Update from reading keys, and then starts the step
            // loop. The id is only logged.
            CDebug.Logx(CDEnum.MAP, "MapScene2Control.OnPlayerMove(" + id + ")");

            _MapDataControl.mapstate = UIMapState.move;
            UIMapData ui = MapDataCache.Instance.UIDatas;

            if (ui.routeTown.Count > 0)
            {
                // When the final node has a link in slot 4, a follow-on node is added. Copies of
                // both are built with new MapData, so only these copies receive the admin changes
                // below.
                MapData end = ui.routeTown[ui.routeTown.Count - 1];
                int endlink = end.link[4];
                if (endlink != -1)
                {
                    Debug.Log("lid.link[4] = " + endlink);
                    MapData endmap = new MapData(MapDataCache.Instance.GetMapData(end.id)) { };
                    // The follow-on copy inherits the final node's admin code. The final node's
                    // copy becomes admin 1. For example, a final node with admin 4 becomes 1, and
                    // the linked node carries the 4 handled in the loop.
                    MapData upmap = new MapData(MapDataCache.Instance.GetMapData(endlink)) { admin = endmap.admin };

                    // 現在登場の起点地
                    endmap.admin = 1;
                    ui.routeTown[ui.routeTown.Count - 1] = endmap;

                    ui.routeTownAdd(upmap);
                }
                // Input and raycasts stay off for the whole walk. Each of the loop's exits
                // restores them or leaves the scene.
                PhysicsLockProcess(false);
                StartCoroutine(OnPlayerMoveLoop(ui.routeTown));
            }
        }
        #endregion

        #region //遷移処理
        // マップ移動をセットし１地点目以降の描写が行われる
        public IEnumerator OnPlayerMoveLoop(List<MapData> m)
        {
            // Walks the route from index 1, since m[0] is the start node. Each step sets select
            // and target, turns the character, checks for an enemy, runs the handler for the
            // node's admin code, updates position and automap, and runs encounter checks. After
            // the loop it starts a battle, ends the map, or returns to standby.
            CDebug.Logx(CDEnum.MAP, "シン移動処理 MapScene2Control.OnPlayerMoveLoop({0})= {1}", m, m.Count);

            // 敵と戦うかどうか関係なく終了
            int EndMapsceneMove = -1;

            // Cleared by a stopping node, a first-visit cut-in, or a pending battle. The for
            // condition then ends the walk after the current step.
            bool isMoveloop = true;
            // 総合移動ループ
            for (int i = 1; i < m.Count && isMoveloop == true; i++)
            {

                // From the second step on, the turn is restarted with input kept locked, so each
                // step begins from a reset selection.
                if (i > 1)
                {
                    // 一回移動してから終了処理をかけないとダブルが出る。終わり前に2つ空きをつくるとバグるかも
                    yield return OnTurnStart(false);
                }

                // マップの到達地点で必要な情報の保存
                UIMapData ui = MapDataCache.Instance.UIDatas;

                MapData emap = m[i];
                // selectTown and targetTown are overwritten each step. Handlers such as
                // OnPlayerTrap and OnPlayerGetItem read targetTown for the node being entered.
                ui.selectTown = m[i - 1];
                ui.targetTown = emap;

                CDebug.Logx(CDEnum.MAP, "selectTown = {0}, targetTown = {1} {2}", ui.selectTown.id, ui.targetTown.id, m[1].enemys);

                // 主人公の向きを変える
                _MapDataControl.StayPlyerView = _CharAnimation.GetSideRot(
                    new Vector2(ui.selectTown.posX, ui.selectTown.posZ),
                    new Vector2(ui.targetTown.posX, ui.targetTown.posZ), _MapDataControl.StayPlyerViewRot);
                _CharAnimation.SetSide(_MapDataControl.StayPlyerView);

                // 敵戦発生するかだけ見る
                int isPlayerAttack = -1;
                // Pending move battles are cleared, and a node still holding an enemy registers a
                // battle at emap. isPlayerAttack then carries that enemy's id.
                MapDataCache.Instance.ClearInnerBattleEnemyMoveEnd();
                if (emap.enemys != -1)
                {
                    MapDataCache.Instance.PlayerInnerBattleEnemyMoveEnd(
                        _MapDataControl.headData.mapEnemys, emap);
                    isPlayerAttack = emap.enemys;
                    CDebug.Logx(CDEnum.MAP, "playerattack= {0}", emap.enemys);
                }

                // 敵の移動判定のさいに毎回近い敵をソートする
                MapDataCache.Instance.SetInnerEnemyMapBaseDataSetMove(
                    _MapDataControl.headData.mapEnemys, // 全敵拠点情報
                    emap.id, isPlayerAttack // 自分が出会う場合だけ戦闘地に指定
                );

                // 敵の移動データをターゲットの視界と比べ更新
                CDebug.Logx(CDEnum.MAP, "m[i].enemys = {0}", emap.enemys);

                // With an enemy on the node, the whole block is skipped: the player is not moved
                // onto it, no admin handler runs, and the automap is unchanged.
                if (isPlayerAttack == -1)
                {
                    // 対象地点の敵画像を替える
                    // 敵の更新された移動情報を描写
                    _EnemyDrawer.DrawEnemyMove(MapDataCache.Instance.enemyDataList);

                    // 移動途中に奇襲が来ることは無くした
                    bool onmove = true;

                    // 移動開始時イベント
                    _mapMode.OnPlayerMove(emap.id);

                    // 地点の種類によって変化する処理
                    switch (ui.targetTown.admin)
                    {
                        // ゴールに到着=ミッションクリア
                        case 3:
                            // Admin 3 ends the map with code 1, which OnMapSceneEnd sends to
                            // "win". The player's index is not updated onto the goal.
                            yield return OnPlayerGoal();
                            EndMapsceneMove = 1;
                            onmove = false;
                            isMoveloop = false;
                            break;
                        // 階層移動
                        case 4:
                            yield return OnPlayerMoveUp();
                            break;
                        // Codes 4, 5, 7, 11 and 12 play their animation and let the walk continue,
                        // like the default move.
                        case 5:
                            yield return OnPlayerMoveDown();
                            break;
                        case 7:
                            yield return OnPlayerMoveWarp();
                            break;
                        // Admin 9 plays the locked-door animation and stops without moving the
                        // player onto the node.
                        case 9:
                            // スイッチによる強制移動イベントセット
                            yield return OnPlayerEventSwitchLock();
                            onmove = false;
                            isMoveloop = false;
                            break;
                        case 10:
                            // スイッチイベント
                            // admin 10地点でOPTIONのIDを解放
                            yield return OnPlayerEventDirectSwitch();
                            // Admin 10 unlocks the nodes in its option and stops the walk. onmove
                            // stays true, so the player does stand on the switch node.
                            isMoveloop = false;
                            break;
                        case 11:
                            // 仕掛け罠
                            yield return OnPlayerTrap();
                            break;
                        case 12:
                            // 仕掛け罠(落とし穴)
                            yield return OnPlayerTrapDown();
                            break;

                        // The item codes share one handler. The walk stops and the player is not
                        // placed on the node; the handler marks the node admin 1 afterwards.
                        case 15:
                        case 16:
                        case 17:
                        case 19:
                        case 22:
                            // 箱(オブジェ)(すた箱) / 金素材(すた足) / 武器素材(すた魔) / クレスト / 武器素材(すた召) / 食料素材(すた剣)
                            yield return OnPlayerGetItemAdmin(ui.targetTown);
                            onmove = false;
                            isMoveloop = false;
                            break;
                        // 回復ポイント
                        case 18:
                            yield return OnPlayerHealPoint();
                            // The heal point stops the walk but keeps onmove, so the player is
                            // placed on it.
                            isMoveloop = false;
                            break;
                        // ADV進行イベント
                        case 23:
                            // 物語発生 ここを通り抜けるので次のぺージに主人公がいる
                            onmove = false;
                            isMoveloop = false;
                            break;
                        // 離脱
                        case 24:
                            yield return OnPlayerEventBreak(ui.targetTown);
                            // Admin 24 ends the map with code 2. This is not 0 or 1, so
                            // OnMapSceneEnd routes through the target node's option.
                            EndMapsceneMove = 2;
                            onmove = false;
                            isMoveloop = false;
                            break;

                        // 通常移動
                        default:
                            yield return OnPlayerMoveDefault();
                            break;
                    }

                    // Only nodes that allow it become the player's position. Codes 3, 9, 15 to 17,
                    // 19, 22, 23 and 24 leave StayPlyerIndex on the previous node.
                    if (onmove)
                    {
                        // 主人公の位置を目的地に上書き
                        _MapDataControl.StayPlyerIndex = emap.id;

                        // ターゲット画像の視界をOFF
                        MapData ms = _MapDataControl.GetMapData(emap.id);

                        // 移動してると呼び出しがけをする(初訪問)
                        if (infotalk.CheckData(_MapDataControl.StayPlyerIndex, 0) == true)
                        {
                            int flickType = infotalk.GetFlagData(_MapDataControl.StayPlyerIndex, 0);
                            // Flag 0 shows the cut-in only while dominion is -1, before the line
                            // below marks the node 0; flag 1 shows it on every visit. Either way
                            // the walk stops at this node.
                            if ((flickType == 0 && ms.dominion == -1) || flickType == 1)
                            {
                                infotalk.SetInformationCutin(_MapDataControl.StayPlyerIndex, 0, 2, "cutwin");
                                isMoveloop = false;
                            }
                        }
                        ms.dominion = 0;
                    }

                    List<MapData> maplist = MapDataCache.Instance.GetMapData();
                    // The floor passed to the automap is the z component from GetId2Value of the
                    // player's index, and emap.id marks the node just reached.
                    _AutoMap.SetMapBaseDraw(maplist, DataSet.MapBaseDataSet.GetId2Value(_MapDataControl.StayPlyerIndex).z, emap.id);
                    _AutoMap.SetMapPosition(_MapDataControl.StayPlyerIndex);
                }

                // Encounter checks run only when the walk would go on. Pursuing enemies and a
                // random encounter at encountPar are added for this node, and any pending battle
                // stops the walk after this step.
                if (isMoveloop && !_battleSkip)
                {
                    MapDataCache.Instance.AddInnerBattleEnemyMoveEnd(_MapDataControl.headData.mapEnemys, emap.id);
                    MapDataCache.Instance.AddInnerBattleEnemyRandomEnd(
                        _MapDataControl.headData.mapEnemys, emap.id, UserDataSet.Save.mapData.encountPar
                        );

                    if (MapDataCache.Instance.IsInnerBattleEnemyMoveEnd)
                    {
                        isMoveloop = false;
                    }
                }

                // すべてのターン終了時イベント
                yield return OnPlayerMoveEnd();
            }

            // Post-walk: the character returns to motion 0 and the route is cleared before
            // deciding what happens next.
            _CharAnimation.SetMotion(0);
            MapDataCache.Instance.UIDatas.routeTownClear();
            // A pending battle takes priority over any end code. Entry 0's state 0 means the
            // player attacks; any other value means the enemy does.
            CDebug.Logx(CDEnum.MAP, "IsInnerBattleEnemyMoveEnd = {0}", MapDataCache.Instance.battleDataList.Count);
            // 敵と戦闘する場合はその処理
            if (MapDataCache.Instance.IsInnerBattleEnemyMoveEnd)
            {
                // 戦闘の種類
                if (MapDataCache.Instance.battleDataList[0].state == 0)
                {
                    // 味方から仕掛ける
                    yield return OnPlayerAttack();
                }
                else
                {
                    // 敵側から仕掛けられる
                    yield return OnEnemyAttack();
                }
            }
            else
            {
                // With no battle, an end code from a goal (1) or break node (2) sets mapstate end
                // and ends the map.
                if (EndMapsceneMove > -1)
                {
                    _MapDataControl.mapstate = UIMapState.end;
                    OnMapSceneEnd(EndMapsceneMove);
                }
                else
                {
                    // Otherwise this is a normal finish: restart the turn without input, re-enable
                    // raycasts and input, then set standby so Update reads keys again.
                    yield return OnTurnStart(false);

                    PhysicsLockProcess(true);
                    // アイテム袋が設定された数を超えると誘導する
                    int[] invawark = ItemsJunctionFunction.Instance.GetItemCount(0);
                    // When the first count from GetItemCount(0) exceeds the second, the inventory
                    // box opens at tab 0 before standby is restored.
                    if (invawark[0] > invawark[1])
                    {
                        InventScene.InventBoxControl.OnShow(0);
                    }

                    _MapDataControl.mapstate = UIMapState.standby;
                }
            }
        }
        #endregion

        #region//遷移地点ハンドラー
        /// <summary>
        /// Plays the standard move animation with an empty string argument and changes no data.
        /// </summary>
        public IEnumerator OnPlayerMoveDefault()
        {
            CDebug.Logx(CDEnum.MAP, "移動 OnPlayerMoveDefault");
            yield return _mapView.PlayerMove("");
        }


        public IEnumerator OnPlayerMoveUp()
        {
            CDebug.Logx(CDEnum.MAP, "階層移動 OnPlayerMoveUp");
            yield return _mapView.PlayerMoveUp();
        }

        public IEnumerator OnPlayerMoveDown()
        {
            CDebug.Logx(CDEnum.MAP, "階層移動 OnPlayerMoveDown");
            yield return _mapView.PlayerMoveDown();
        }

        public IEnumerator OnPlayerMoveWarp()
        {
            CDebug.Logx(CDEnum.MAP, "ワープ OnPlayerMoveWarp");

            yield return _mapView.PlayerMoveWarp();
        }

        /// <summary>
        /// Plays the locked animation with an empty string. The caller stops the walk before the
        /// player enters the node.
        /// </summary>
        public IEnumerator OnPlayerEventSwitchLock()
        {
            CDebug.Logx(CDEnum.MAP, "施錠ドア OnPlayerEventSwitchLock");

            yield return _mapView.PlayerMoveLocked("");
        }

        public IEnumerator OnPlayerEventDirectSwitch()
        {
            CDebug.Logx(CDEnum.MAP, "スイッチイベント OnPlayerEventDirectSwitch");
            UIMapData ui = MapDataCache.Instance.UIDatas;
            // The option holds space-separated node ids. "12 15" unlocks nodes 12 and 15, empty
            // pieces from repeated spaces are skipped, and a non-numeric piece makes int.Parse
            // throw.
            string[] opt = ui.targetTown.option.Split(" ");

            yield return _mapView.PlayerMoveUnLocked();
            for (int i = 0; i < opt.Length; i++)
            {
                if(!string.IsNullOrEmpty(opt[i]))
                {
                    // Each listed node is set to admin 1 and its target, cast to
                    // MapTarget2Handler, gets state 1, so the map data and the drawn target change
                    // together.
                    int j =int.Parse(opt[i]);
                    _MapDataControl.GetMapData(j).admin = 1;
                    ((MapTarget2Handler)_TargetDrawer.GetTarget(j)).targetHandler.SetState(1);
                }
            }
        }

        public IEnumerator OnPlayerEventSwitch()
        {
            CDebug.Logx(CDEnum.MAP, "スイッチイベント OnPlayerEventSwitch");
            UIMapData ui = MapDataCache.Instance.UIDatas;
            // Adds the target node's code as a tag to the map save data, then runs the event
            // helper's OnPlayerTrap with that node before the switch animation.
            _MapDataControl.AddTags(ui.targetTown.code);

            _mapMode.OnPlayerTrap(ui.targetTown);
            yield return _mapView.PlayerMoveSwitch(null, 0);
        }

        // ロックエリア
        public IEnumerator OnPlayerMoveLock()
        {
            // Notifies the event helper about the target node, then plays the unlock animation.
            CDebug.Logx(CDEnum.MAP, "ロックエリア OnPlayerMovelock");

            UIMapData ui = MapDataCache.Instance.UIDatas;

            _mapMode.OnPlayerMoveLock(ui.targetTown);
            yield return _mapView.PlayerMoveUnLock();
        }

        // ロックエリアの解放
        public IEnumerator OnPlayerMoveKey()
        {
            // The event helper runs before the voices are read, so the voice set reflects the key
            // use.
            CDebug.Logx(CDEnum.MAP, "ロック解除 OnPlayerMoveKey");

            UIMapData ui = MapDataCache.Instance.UIDatas;

            _mapMode.OnPlayerMoveKey(ui.targetTown);
            VoicesData vc = _mapMode.GetPlayerVoices();

            yield return _mapView.PlayerMoveKey(vc.Events);
        }

        // 全地点
        public IEnumerator OnPlayerMoveEnd()
        {
            // Runs after every step of the walk: the end-state check with PlayerHeld, then
            // OnTurnEnd, which redraws the route lines.
            CDebug.Logx(CDEnum.MAP, "移動終了 OnPlayerMoveEnd");
            // 地点ごとの移動終了処理、敵エリア内に入ったか入ってないか確認
            _mapMode.OnEndCheck(MapScene2Events.EndState.PlayerHeld);
            yield return OnTurnEnd();
        }

        public IEnumerator OnPlayerGoal()
        {
            CDebug.Logx(CDEnum.MAP, "最終地点 OnPlayerGoal");

            VoicesData vc = _mapMode.GetPlayerVoices();
            yield return _mapView.PlayerMoveEmblem();

            MapDataCache.Instance.UIDatas.Reset();
            _TargetDrawer.SelectReset();
            // The goal voice name is formatted into a comma-separated cut-in spec. It is queued on
            // channel 2 with "cutfix", made current, and waited on before the walk continues.
            string ws = string.Format("null,5,mapdialog@logbg_cleared,voiceaudio/{0}", vc.Goal());
            InformationCutinControl.QueueInfo(2, ws, "cutfix");
            InformationCutinControl.Instance.SetDialogId(2, null);
            yield return new InformationCutinControl.WaitForDialogEvent();
        }

        // コンテニュー
        public IEnumerator OnPlayerContinue()
        {
            // After the move animation a pending channel-2 dialog is cleared and waited on. Debug
            // switch 21 reloads MapScene2; otherwise the map ends with code 1, going to "win".
            CDebug.Logx(CDEnum.MAP, "コンテニュー OnPlayerReach");

            // 到達処理
            yield return _mapView.PlayerMove("");

            MapDataCache.Instance.UIDatas.Reset();
            _TargetDrawer.SelectReset();

            if (InformationCutinControl.Instance.IsDialogingCount(2) > 0)
            {
                InformationCutinControl.Instance.SetDialogId(2, null);
                yield return new InformationCutinControl.WaitForDialogEvent();
            }

            if (CoreSystem.GameDatas.debugSwitch[21])
            {
                CoreModalControl.Instance.RestorModalGoScene("MapScene2");
            }
            else
            {
                OnMapSceneEnd(1);
            }
        }

        // ADV進行
        public IEnumerator OnPlayerEventBreak(MapData m)
        {
            // Marks the given node admin 1 and dominion 0. In the walk this is the targetTown of
            // the current step.
            Debug.Log("ADVシーン OnPlayerEventBreak".Red());

            // ターゲットを消して経路だけに
            m.admin = 1;
            m.dominion = 0;
            yield break;
        }

        // 仕掛け罠
        public IEnumerator OnPlayerTrap()
        {
            // The event helper handles the trap on the target node first, then the hit voice plays
            // with the trap animation.
            CDebug.Logx(CDEnum.MAP, "罠 OnPlayerTrap");

            UIMapData ui = MapDataCache.Instance.UIDatas;
            _mapMode.OnPlayerTrap(ui.targetTown);
            VoicesData vc = _mapMode.GetPlayerVoices();
            yield return _mapView.PlayerMoveTrap(vc.Hit());
        }

        // 落とし穴
        public IEnumerator OnPlayerTrapDown()
        {
            // Same order as OnPlayerTrap, but through OnPlayerTrapDown and the fall animation.
            CDebug.Logx(CDEnum.MAP, "落とし穴 OnPlayerTrapDown");

            UIMapData ui = MapDataCache.Instance.UIDatas;
            _mapMode.OnPlayerTrapDown(ui.targetTown);
            VoicesData vc = _mapMode.GetPlayerVoices();
            yield return _mapView.PlayerMoveTrapDown(vc.Hit());
        }

        // 調べる
        public IEnumerator OnPlayerResearch()
        {
            CDebug.Logx(CDEnum.MAP, "調べる OnPlayerResearch");

            UIMapData ui = MapDataCache.Instance.UIDatas;
            _mapMode.OnPlayerGetItem(ui.targetTown);
            VoicesData vc = _mapMode.GetPlayerVoices();
            yield return _mapView.PlayerMoveResearch(vc.Events);
        }

        // アイテム
        public IEnumerator OnPlayerGetItem(int n)
        {
            // n is passed through to PlayerMoveBox. The stored map entry for the target gets admin
            // 1 only after the animation finishes.
            CDebug.Logx(CDEnum.MAP, "アイテム取得 OnPlayerGetItem={0}", n);

            UIMapData ui = MapDataCache.Instance.UIDatas;
            MapData m = _MapDataControl.GetMapData(ui.targetTown.id);

            _mapMode.OnPlayerGetItem(ui.targetTown);
            VoicesData vc = _mapMode.GetPlayerVoices();
            yield return _mapView.PlayerMoveBox(vc.Treasure(), n);
            m.admin = 1;
            yield break;
        }

        //アイテム側で設定を付与して渡す
        public IEnumerator OnPlayerGetItemAdmin(MapData m)
        {
            // Used by the walk for item nodes. It changes the MapData passed in, setting admin 1
            // and dominion 0 after the box animation.
            CDebug.Logx(CDEnum.MAP, "アイテム取得 OnPlayerGetItem={0}", m);

            _mapMode.OnPlayerGetItem(m);
            VoicesData vc = _mapMode.GetPlayerVoices();
            yield return _mapView.PlayerMoveBox(vc.Treasure(), 0);
            m.admin = 1;
            m.dominion = 0;
            yield break;
        }

        // クレストオブジェ
        public IEnumerator OnPlayerGetCrest()
        {
            CDebug.Logx(CDEnum.MAP, "クレスト取得 OnPlayerGetCrest");

            UIMapData ui = MapDataCache.Instance.UIDatas;

            _mapMode.OnPlayerGetItem(ui.targetTown);
            yield return _mapView.PlayerMoveBox(null, 2);
            yield break;
        }

        // 回復ポイント
        public IEnumerator OnPlayerHealPoint()
        {
            // Unlike the trap handlers, the animation plays before the event helper is told about
            // the heal point.
            CDebug.Logx(CDEnum.MAP, "回復ポイント OnPlayerHealPoint");

            UIMapData ui = MapDataCache.Instance.UIDatas;

            VoicesData vc = _mapMode.GetPlayerVoices();
            yield return _mapView.PlayerHealPoint(vc.Camp(), 0);


            _mapMode.OnPlayerHealPoint(ui.targetTown);
            yield break;
        }

        // キャンプ
        public IEnumerator OnPlayerCamp(bool b)
        {
            // b goes to the camp animation. The event helper runs after it finishes.
            CDebug.Logx(CDEnum.MAP, "キャンプ OnPlayerCamp");

            UIMapData ui = MapDataCache.Instance.UIDatas;

            VoicesData vc = _mapMode.GetPlayerVoices();
            yield return _mapView.PlayerMoveCamp(b, vc.Camp());

            _mapMode.OnPlayerCamp(ui.targetTown);
            yield break;
        }
        #endregion

        #region //決定エンド処理
        /// <summary>
        /// These unit handlers are empty.
        /// </summary>
        public void OnSelectUnit(int id, int n)
        {

        }

        public void OnShowUnit(int id, int n)
        {
        }

        public void OnHideUnit()
        {
        }
        #endregion

        #region//その他
        /// <summary>
        /// Static, so it outlives scene instances. It holds the last BGM name StartMap played, to
        /// tell a new track from a repeat.
        /// </summary>
        private static string musictemp = "";

        // インベントリー開閉
        public void OnInventSceneShow(ButtonEventData e)
        {
            // Forwards the pressed button's index to InventControl.OnShow.
            InventControl.OnShow(e.buttonIndex);
        }
        #endregion
    }
}
