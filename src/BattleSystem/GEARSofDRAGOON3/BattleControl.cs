/*
 * Runs one battle as a coroutine state machine. Start activates the modal and calls Ignition,
 * either at once or after save data appears, and Ignition starts MainLoop at most once. MainLoop
 * builds both parties, from prepared save data or from generated test data on a direct launch, and
 * waits for the view. It then runs the BattleProc step that NextProc picks, and procWaitSwitch
 * splits each step into computing, waiting for player input, playing the step's tag list through
 * the view, and waiting for that playback to finish. Input handlers such as InputCommands,
 * NextMember, InputCancel, OnRightClick and the escape and win-skip callbacks only change the
 * fields that MainLoop polls each frame: currentCommander, ui.commandMode, isInput, procWaitSwitch
 * and battleProc. When the 戦闘結果 step ends the loop, MainLoop cleans up party state, unmounts asset
 * bundles and returns to the selector scene, the calling node or the map scene.
 */
using BattleSystem.GEARSofDRAGOON3;
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using System.Reflection;
using System;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// Besides MainLoop, this class reacts to the world only through the ControlBase overrides
    /// OnOpen, OnClose, OnClick and OnRightClick, and through the public input methods that the UI
    /// calls.
    /// </summary>
    public class BattleControl : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// Inspector references. view, calc, exec and ui are exposed read-only below, and MainLoop
        /// works almost entirely through them: calc holds parties, chosen skills and target lists,
        /// exec turns results into tag strings, view plays those tags, and ui owns the command
        /// plates and buttons.
        /// </summary>
        [UnityEngine.SerializeField] private TestMain _TEST;
        [UnityEngine.SerializeField] private DebugWindowControl _dwc;
        [UnityEngine.SerializeField] private BattleView _view;
        [UnityEngine.SerializeField] private BattleCalc _calc;
        [UnityEngine.SerializeField] private BattleExec _exec;
        [UnityEngine.SerializeField] private UiHandler _ui;
        [UnityEngine.SerializeField] private InformationScroll Explanation;
        [UnityEngine.SerializeField] private TargetTrailControl _trail;
        /// <summary>
        /// MainLoop shows its target marker while commands are entered and hides it when 戦闘前効果計算
        /// starts.
        /// </summary>
        public EnemyStatusGroupControl enemyStatusGroupCtrl;

        public BattleView view { get { return _view; } }
        public BattleCalc calc { get { return _calc; } }
        public BattleExec exec { get { return _exec; } }
        public UiHandler ui { get { return _ui; } }
        [SerializeField] private InformationTextAreaControl _infoTextArea;
        [UnityEngine.SerializeField] private CharacterInformationController charaInfo;
        [UnityEngine.SerializeField] private EnchantListPanelControl passiveInfo;
        [UnityEngine.SerializeField] private EnemyInformationController enemyInfo;
        [UnityEngine.SerializeField] private ItemUseControl itemUseCrtl;
        [UnityEngine.SerializeField] private MemberChangeControl memChangeCrtl;
        /// <summary>
        /// Indicator for auto battle. Start makes it pulse, and Update moves it on or off screen
        /// when autoSkip changes.
        /// </summary>
        [UnityEngine.SerializeField] private GameObject auto;
        public TargetTrailControl trail { get { return _trail; } }
        public InformationTextAreaControl infoTextArea { get { return _infoTextArea; } }
        /// <summary>
        /// Tag strings for the current step. Steps append to it, state 2 hands it to TagExec and
        /// then clears it. 初期設定, 戦闘勝敗判定, 戦闘結果 and the member-change path clear it first, so
        /// leftovers never run there.
        /// </summary>
        [SerializeField] private List<string> tagCode;

        /// <summary>
        /// Completion flag for a tag cue. OnCallback or OnFirstCallback sets it, and state 3 waits
        /// for it and clears it again.
        /// </summary>
        [HideInInspector] public bool isExecTag;
        [HideInInspector] public bool isPlaySkill;
        [HideInInspector] public bool isPlayDot;

        /// <summary>
        /// Handle kept by Ignition. Because it is never reset, a second Ignition call cannot start
        /// a second loop.
        /// </summary>
        private Coroutine mainLoop;
        /// <summary>
        /// True while commands are being entered. InputCancel only steps back through members while
        /// it is set, and 戦闘前効果計算 clears it.
        /// </summary>
        [HideInInspector] public bool isInputMenu;
        /// <summary>
        /// State 1 does nothing until this is true. It then reads ui.commandMode, and the -2, -1
        /// and 0 branches set it false again.
        /// </summary>
        [HideInInspector] public bool isInput;
        /// <summary>
        /// Set from outside to resume auto input. State 1 consumes it by clearing the plates and
        /// going back to state 0.
        /// </summary>
        [HideInInspector] public bool isStartAuto;

        /// <summary>
        /// Marks a pending choice of an ally as target. InputCancel and OnRightClick cancel that
        /// choice instead of stepping back a member.
        /// </summary>
        public bool isAllySelect;
        /// <summary>
        /// True from InputCommands until NextCurrentCommander or InputCancel finishes moving
        /// currentCommander.
        /// </summary>
        public bool isSearch;

        private DataSet.LDUnitDataSet unitDataSet { get { return DataSet.LDUnitDataSet.Instance; } }
        private DataSet.UnitDataControl unitdata { get { return UserDataSet.Save.unitData; } }
        private DataSet.DivisionDataControl divisions { get { return UserDataSet.Save.divisions; } }
        /// <summary>
        /// Read through UserDataSet.Save on every access, so it is null until save data is loaded.
        /// Start and MainStart check exactly that.
        /// </summary>
        private DataSet.GameData gamedata { get { return UserDataSet.Save.gameData; } }
        private List<DataSet.DivisionData> players{get {return UserDataSet.Save.divisions.player; } }
        private List<DataSet.DivisionData> enemys {get {return UserDataSet.Save.divisions.enemy; } }
        private List<DataSet.ItemData> items {get {return UserDataSet.Save.itemData; } }
        [HideInInspector] public bool IsInitSettings = false;

        private List<string> tags;
        private List<string> logs;
        [HideInInspector] public bool isFirstAttack = false;
        [HideInInspector] public string grandScene;

        private bool test;
        [HideInInspector] public bool clickWait { get; private set; }
        /// <summary>
        /// Copy of battleData.selector taken when MainLoop starts. It decides both where party data
        /// comes from and which scene the battle exits to.
        /// </summary>
        private bool selector;

        private bool winskip;
        private bool escape;

        /// <summary>
        /// When true, コマンド入力 fills every member's command with InputCommandAuto instead of waiting
        /// for input. A right click caught by OnAutoRightClick clears it, and so does the 戦闘結果
        /// step.
        /// </summary>
        [HideInInspector] public bool autoSkip;
        /// <summary>
        /// Last auto state applied to the indicator, so Update only sets its position when autoSkip
        /// actually changes.
        /// </summary>
        private bool autoImage;

        private bool viewTrail = true;
        private List<float> maxTime = DataSetDef.SetInitialize<float>(2, 5.0f);
        private List<float> timer = DataSetDef.SetInitialize<float>(2, 0.0f);

        /// <summary>
        /// Set by OnAutoRightClickWait and stopped during end-of-battle cleanup when it exists.
        /// </summary>
        private Coroutine autoRightClickWaitCoroutine;

        /// <summary>
        /// Card number chosen per party slot 0 to 4. -1 means nothing is chosen. InputCommandAuto
        /// writes 10 for an item and 11 for the fallback normal attack. It is reset to five -1
        /// entries on every round that continues.
        /// </summary>
        public List<int> playerInputCommandList;
        /// <summary>
        /// Party slot currently taking input, or -1 when SetCurrentCommander finds nobody able to
        /// fight. NextCurrentCommander moves it forward and InputCancel moves it back.
        /// </summary>
        public int currentCommander;
        /// <summary>
        /// First fighting slot found by SetCurrentCommander.
        /// </summary>
        public int topNumber;

        /// <summary>
        /// Length of the placeholder lists given to the debug card viewer.
        /// </summary>
        private int playerCount = 5;
        /// <summary>
        /// Counter passed to CheckBattleEnd. It starts at 0 and rises only when ラウンド終了判定 decides to
        /// continue, so it stays one behind gamedata.battleData.round, which starts at 1.
        /// </summary>
        private int roundCount;

        /// <summary>
        /// Outcome code. ForkResultTest sets -1, WinSkip sets -2 and Escape sets 2. Only -1 builds
        /// result tags at 戦闘結果, while the exit path treats any negative value as "win".
        /// </summary>
        public int battleResult;

        /// <summary>
        /// Sub-state of the current step: 0 computes it, 1 waits for command input, 2 starts the
        /// tag run, 3 waits for the run to finish, and 4 logs timing and advances through NextProc.
        /// </summary>
        [HideInInspector] public int procWaitSwitch;
        [HideInInspector] public bool procScript;
        /// <summary>
        /// Result of the last ラウンド終了判定. NextProc uses it to choose between another round (戦闘前会話)
        /// and 報酬効果処理.
        /// </summary>
        [HideInInspector] public bool procNextRound;
        /// <summary>
        /// Current step. NextProc moves it on, and Escape, WinSkip and ForkResultTest set it
        /// directly to jump ahead.
        /// </summary>
        [HideInInspector] public BattleProc battleProc;

        [HideInInspector]
        public enum BattleProc{
            初期設定 = 0,
            スタンバイ = 1000,
            開幕効果計算 = 2000,
            開幕効果処理 = 2100,
            戦闘前会話 = 3000,
            コマンド入力 = 4000,
            戦闘前効果計算 = 5000,
            戦闘前効果処理 = 5100,
            イニシアティブ = 5200,
            ラウンド戦闘 = 5300,
            戦闘後効果計算 = 5400,
            戦闘後効果処理 = 5500,
            継続効果計算 = 5600,
            継続効果処理 = 5700,
            ＰＴ入替判定 = 5800,
            ラウンド終了判定 = 5900,
            報酬効果処理 = 6000,
            戦闘勝敗判定 = 6100,
            戦闘後会話 = 7000,
            戦闘結果 = 8000,
            テストモード = 10000,
        }

        /// <summary>
        /// One colour per sub-state 0 to 4, indexed by procWaitSwitch in the loop's logs.
        /// </summary>
        private readonly List<string> debugColorsProc = new List<string>(){"#008b8b","#008080","#2f4f4f","#006400","#2e8b57"};
        /// <summary>
        /// True while round actions play, from 戦闘前効果計算 (or from 開幕効果処理 when it has tags) until
        /// ラウンド終了判定, the next command input or 戦闘結果. OnClick cancels auto play only while it is
        /// set.
        /// </summary>
        public bool isRoundBattle;
        /// <summary>
        /// Set when the initiative index reaches the end of the initiative list, and cleared at
        /// コマンド入力. NextProc repeats ラウンド戦闘 until it is true.
        /// </summary>
        public bool isRoundEnd;

        /// <summary>
        /// Start time of the current step, used for the loop-time log in state 4.
        /// </summary>
        private float loop_time;
        /// <summary>
        /// Timestamp reused for two spans: from computing a step to its tag run, and from the tag
        /// run to state 4.
        /// </summary>
        private float local_time;
        /// <summary>
        /// Names of the steps entered since the last state 4, joined into the timing logs and then
        /// cleared.
        /// </summary>
        private List<string> root = new List<string>();

        public override void ResetControlComponents(){
            SetControlComponents();
        }

        public override void SetControlComponents(){
        }

        public void ReturnSelect(ButtonEventData b){

        }

        void Awake()
        {
        }

        void OnDestroy()
        {
        }

        void Start()
        {
            // View initialisation comes first here, before the lists, flags and the auto indicator
            // animation are set up.
            CDebug.Logx(CDEnum.BTL, "<b>＋＋ BattleControl.Start ＋＋</b>");
            view.SetInitialize();

            tags = new List<string>();
            logs = new List<string>();

            test = false;
            winskip = false;
            escape = false;
            autoSkip = false;

            // Fades the indicator's alpha to 0.5 and back over 2 seconds, looping without end (-1
            // loops, Yoyo).
            auto.GetComponent<Image>().DOFade(0.5f, 2f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

            // Five slots, each -1 (no card chosen).
            playerInputCommandList = DataSetDef.SetInitialize<int>( 5, -1 );

            //モーダル化
            CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + this.gameObject.name + "]＋＋＋");
            // Makes this object the active modal before the main loop is started.
            CoreModalControl.Instance.ActiveModal(this.gameObject);

            //データがない場合はテストデータで起動する
            if(gamedata == null){
                // Without save data, for example when the battle scene is opened on its own, the
                // loop start is deferred until gamedata exists.
                StartCoroutine(MainStart());
            }
            else{
                Ignition();
            }
        }

        IEnumerator MainStart(){
            // Waits with the condition gamedata == null, then starts the loop through the same
            // Ignition path as a normal start.
            CDebug.Logx(CDEnum.BTL, "メインループスターター(BattleScene直起動用)");
            yield return new WaitForSecondsSkipFunc(-1, () => gamedata == null);
            Ignition();
        }

        private void Ignition(){
            // A second call, from Start or MainStart, only logs, so exactly one MainLoop can run.
            CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>MainLoop() メインループ起動</b></color>");
            if(mainLoop == null)
                mainLoop = StartCoroutine(MainLoop());
            else
                CDebug.Logx(CDEnum.BTL, "メインループ起動中....");
        }

        //----------------------------------------------------------------------
        //ここからデバック向けデータ確認用イベント
        //----------------------------------------------------------------------
        public void UnitInstanceView( DataSet.UnitData ud = null ){
            // With no argument a fresh UnitData is logged, which shows its default property
            // values.
            if(ud == null){
                ud = new DataSet.UnitData();
            }
            DataViews( ud );
        }

        /// <summary>
        /// Logs each public property as name=value through reflection and returns the same object,
        /// so it can wrap an expression. A null argument is returned unchanged without logging.
        /// </summary>
        public T DataViews<T>( T p ){
            if( p == null ){
                return p;
            }
            PropertyInfo[] info = p.GetType().GetProperties();
            foreach(PropertyInfo _info in info){
                CDebug.Logx(CDEnum.BTL,  _info.Name + "=" + _info.GetValue(p, null) );
            }
            return p;
        }
        //----------------------------------------------------------------------
        //ここまでデバック向けデータ確認用イベント
        //----------------------------------------------------------------------

        public void TagExec( List<string> tags ){
            CDebug.Logx(CDEnum.BTL, "<color=red><b>　->TagExec() tags.Count="+tags.Count+"</b></color>");

            // isExecTag is cleared before queuing so state 3 cannot see the completion of an
            // earlier cue. Each tag string is handed to the view one by one, so the caller may
            // clear its list as soon as this returns.
            isExecTag = false;
            view.ResetCue();
            foreach(string _tag in tags){
                view.AddCue(_tag);
            }

            CDebug.Logx(CDEnum.BTL, $"---タグ実行開始({isExecTag.ToString()})---");
            // The callback reads _calc.unLockFlag when the cue finishes, not when it is queued.
            view.ExecCue(() => {
                OnCallback( _calc.unLockFlag );
            });
        }

        public override IEnumerator OnClose(){
            // Only clears IsShow; the battle loop is not stopped here.
            IsShow = false;
            yield break;
        }

        public override IEnumerator OnOpen(){
            CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>　->OnOpen(isShow:"+IsShow+") tags.Count="+tags.Count+"</b></color>");
            // Already shown: no cue is replayed, and the first-callback logic runs at once with
            // the current unLockFlag.
            if(IsShow){
                OnFirstCallback( _calc.unLockFlag );
            }else{
                // First opening: sets IsShow, which MainLoop waits for, then plays the queued tags
                // and runs OnFirstCallback when they finish.
                IsShow = true;

                view.ResetCue();
                foreach(string _tag in tags){
                    view.AddCue(_tag);
                }
                CDebug.Logx(CDEnum.BTL, "unLockFlag="+ _calc.unLockFlag);

                view.ExecCue(() => {
                    OnFirstCallback( _calc.unLockFlag );
                });
            }

            // Input is unlocked right after the cue is started, not after it finishes.
            OnUnlockInput();
            yield break;
        }

        public void InputLock( ){
            // Public wrapper so the UI can lock input through the base class.
            OnlockInput();
        }

        public void OnCallback( bool b ){
            CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>タグ実行コールバック("+b+")</b></color>");
            // Input is unlocked only when the flag is true. isExecTag is set either way, which
            // releases state 3 of MainLoop.
            if(b){ OnUnlockInput(); }
            isExecTag = true;
        }

        public void OnFirstCallback( bool b ){
            CDebug.Logx(CDEnum.BTL, $"<color=#dc143c><b>初回タグ実行コールバック(m_ViewBase.openEnd：{view.isViewStage}/{b}) </b></color>");
            // Unlocks input through the first-open variant of the base class unlock.
            if(b){
                OnUnlockInputFirst();
            }

            // Only the first completion marks the stage as shown and releases the tag wait; later
            // calls just log.
            if( !view.isViewStage ){
                view.isViewStage = true;
                isExecTag = true;
            }
            CDebug.Logx(CDEnum.BTL, $"タグ実行待機フラグ{isExecTag}");
        }

        //ショートカット関数
        private int ENEMY_DATA { get { return gamedata.battleData.enemyData; } }
        private int ROUND_COUNT { get { return gamedata.battleData.round; } }
        private bool EVENT_BATTLE { get { return gamedata.battleData.events; } }
        private string BATTLE_FIELD { get { return gamedata.battleData.field; } }
        private int BATTLE_POINT { get { return gamedata.battleData.point; } }

        private void GetRoundStartHPper(){
            // Called at each コマンド入力 to record every occupied slot's hp.PER, cast to int, as the
            // round-start value. Empty slots keep whatever was stored before.
            for( int i = 0; i < 5; i++){
                if( calc.BTL_Player.division[i] != null){
                    roundStartHPper[i] = (int)calc.BTL_Player.division[i].hp.PER;
                }
            }
        }
        // ラウンドのスタート時HP(半分以上)、終了時HP(半分以下)の時、半分以上だったキャラに断末魔セリフイベント追加
        List<int> roundStartHPper = DataSetDef.SetInitialize<int>(5,0);
        /// <summary>
        /// Reset to five false entries at the start of every ラウンド戦闘 pass.
        /// </summary>
        public List<bool> isHitVoiceDefence = DataSetDef.SetInitialize<bool>(5, false);

        private IEnumerator RoundEndVoice(){
            List<int> number = new List<int>();
            for( int i = 0; i < 5; i++){
                if(calc.BTL_Player.division[i] != null && roundStartHPper[i] > 50 && calc.BTL_Player.division[i].hp.Per < 0.5f){
                    number.Add(i);
                }
            }
            if(number.Count > 0 && _optoinData.battleOption.waitTime > 0){
                string name = calc.BTL_Player.division[number[UnityEngine.Random.Range(0,number.Count)]].units[0].unitDatas.name;
                CDebug.Logx(CDEnum.BTL, "『" + name + "さん、断末魔をどうぞ");
                string fn = view.LDunitScriptDataSet[view.LDunitScriptDataSet.FindIndex(a => a.name == name)].halfline[0];
                if(!fn.IsEmpty()){
                    if(view.voiceCache.FindIndex(a => a == fn) == -1){
                        view.voiceCache.Add(fn);
                        yield return AssetLoad.AssetBundleMount("voiceaudio/" + fn);
                    }
                    CoreSystem.SoundManager.SoundManager5.Instance.PlayVoice( AssetLoad.Load<AudioClip>("voiceaudio/" + fn), "voiceaudio/" + fn );
                }
            }
        }

        //戦闘開始、終了、エラー処理へ
        private IEnumerator MainLoop(){
            // True during setup and set false just before the step machine starts.
            IsInitSettings = true;
            bool bossBattle = false;
            bool loopEndFlg = false;
            // unLockFlag is the value OnCallback and OnFirstCallback pass on, so it decides
            // whether input unlocks after each tag run.
            _calc.unLockFlag = true; //ローディング完了まで入力を抑制する

            // Marks the game as in battle; it is set back to 0 just before the scene is left.
            gamedata.battleMode = 1;
            selector = gamedata.battleData.selector;
            battleProc = BattleProc.初期設定;
            gamedata.battleData.result = 0;
            CDebug.Logx(CDEnum.BTL, "<color=green><b>+++メインループ開始(waitEndFlag:" + isExecTag + ")+++</b></color>");
            // Gauge slots: 0 is the player's gauge and 1 the player's stock, both copied from the
            // saved party; 2 is the enemy gauge, filled from enemy party data below.
            calc.specialGauge[0] = UserDataSet.Save.partys.player.gauge;
            calc.specialGauge[1] = UserDataSet.Save.partys.player.stock;

            // Each battle starts at round 1, whatever the save held.
            gamedata.battleData.round = 1;

            //--------------------------------------------
            //戦闘情報の取得
            //--------------------------------------------
            if( selector || CoreSystem.RootManager.RootManager.isStart ){
                //本編起動 or バトルセレクタ起動の場合、起動前にデータ設定済み →入力チェック、データ移行チェックのみ
                CDebug.Logx(CDEnum.BTL, CoreSystem.RootManager.RootManager.isStart ? "■本編からのデータ設定" : "■セレクタ起動によるデータ設定");
                CDebug.Logx(CDEnum.BTL, "時刻＝" + gamedata.GetTimeS + "　曜日＝" + gamedata.GetWeekS + "　ラウンド＝" + gamedata.battleData.round);
                CDebug.Logx(CDEnum.BTL, "難度Ⅰ＝" + gamedata.difficulty +" 難度Ⅱ＝" + gamedata.difficulty2 );
                CDebug.Logx(CDEnum.BTL, "戦場データ：" + gamedata.battleData.field + " Point:" + gamedata.battleData.point);
                CDebug.Logx(CDEnum.BTL, "勝敗結果：" + gamedata.battleData.result );
                CDebug.Logx(CDEnum.BTL, "敵パーティ情報：" + gamedata.battleData.enemyData );
                // The enemy party is built from the prepared enemyData index, and its gauge comes
                // from the same LDEnemyPartyDataSet entry.
                calc.CreateEnemyParty(gamedata.battleData.enemyData);
                calc.specialGauge[2] = DataSet.LDEnemyPartyDataSet.Instance[ gamedata.battleData.enemyData ].gauge;
            }else{ //直起動の場合
                //テストユニットデータ
                CDebug.Logx(CDEnum.BTL, "■直起動によるデータ設定");
                _userData.gameData.difficulty = 0; //0:ゆるい 1:きびしい
                // Direct launch: builds test members, waits for their equipment coroutine to
                // finish, sets the leader and then builds the enemy test party, in that order.
                CreateTestData.CreatePlayerTest();
                yield return StartCoroutine(CreateTestData.CreateEquip(true));
                //これがないとターゲットがランダム
                UserDataSet.Save.partys.player.SetLeader(-1);
                CreateTestData.CreateEnemyTest();
                // The enemy gauge comes from party entry 0 unless the view's testGaugeEnemy is
                // positive.
                calc.specialGauge[2] = DataSet.LDEnemyPartyDataSet.Instance[ 0 ].gauge;
                if( view.testGaugeEnemy > 0 ){
                    calc.specialGauge[2] = view.testGaugeEnemy;
                }

                //ゲージ設定
                view.testGaugePlayer = (view.testGaugePlayer > 3000) ? 3000 : view.testGaugePlayer;
                // testGaugePlayer is first capped at 3000, then split: the remainder after whole
                // thousands goes to the gauge and the thousands to the stock. For example, 2500
                // leaves 500 in the gauge, and 4200 is first capped to 3000, leaving 0.
                calc.specialGauge[0] = (view.testGaugePlayer) % 1000 ;
                calc.specialGauge[1] = (view.testGaugePlayer) / 1000;

                CDebug.Logx(CDEnum.BTL, " ゲージ値：" +  string.Join("/", calc.specialGauge.ConvertAll<char[]>( a => a.ToString().ToCharArray() ) ) );

                //ギルドレベルMAX状態
                UserDataSet.Save.gameData.guild[0] = 99;
                UserDataSet.Save.gameData.guild[1] = 99;
                UserDataSet.Save.gameData.guild[2] = 99;
                UserDataSet.Save.gameData.guild[3] = 99;

                UserDataSet.Save.gameData.questData.difficulty = 95;

                // Adds 888 to each item id in this run for the test session.
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0000", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0001", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0002", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0003", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0004", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0005", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0006", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0007", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0008", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0009", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0010", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0011", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0012", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0013", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0014", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0015", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0016", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0017", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0018", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0019", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0020", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0021", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0022", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0023", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0024", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0025", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0026", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0027", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0028", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0029", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0030", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0031", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0032", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0033", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0034", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0035", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0036", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0037", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0038", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0039", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0040", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0041", 888 );
                FunctionDataSet.Instance.itemDataF.AddNumber( "it0042", 888 );


                // Field and point for a direct launch come from values set on the view.
                gamedata.battleData.field = view.bgScene;
                gamedata.battleData.point = view.bgPoint;
                CDebug.Logx(CDEnum.BTL, "時刻＝" + gamedata.GetTimeS + "　曜日＝" + gamedata.GetWeekS + "　ラウンド＝" + gamedata.battleData.round);
                CDebug.Logx(CDEnum.BTL, "難度Ⅰ＝" + gamedata.difficulty +" 難度Ⅱ＝" + gamedata.difficulty2 );
                CDebug.Logx(CDEnum.BTL, "戦場データ：" + gamedata.battleData.field + " Point:" + gamedata.battleData.point);
                CDebug.Logx(CDEnum.BTL, "勝敗結果：" + gamedata.battleData.result );
            }

            //戦闘パーティ情報の作成
            calc.InitBattleParty();

            // From here on, battleParty[0] is the player side and battleParty[1] the enemy side,
            // both filled by InitBattleParty.
            CDebug.Logx(CDEnum.BTL, "自軍パーティ人数：" + UserDataSet.Save.partys.player.division.Count );
            CDebug.Logx(CDEnum.BTL, "自軍(battleParty)：" + calc.battleParty[0].division.Count );
            CDebug.Logx(CDEnum.BTL, "　=> " + string.Join("/", UserDataSet.Save.partys.player.division.ConvertAll<string>(a => a==null ? "----" : a.unique).ToArray()) );

            CDebug.Logx(CDEnum.BTL, "敵軍パーティ人数：" + UserDataSet.Save.partys.enemy[0].division.Count );
            CDebug.Logx(CDEnum.BTL, "敵軍(battleParty)：" + calc.battleParty[1].division.Count );
            CDebug.Logx(CDEnum.BTL, "　=> " + string.Join("/", UserDataSet.Save.partys.enemy[0].division.ConvertAll<string>(a => a==null ? "----" : a.unique).ToArray()) );

            CDebug.Logx(CDEnum.BTL, "★準備中★[_calc.battleStartFlg="+_view.battleStartFlg+"][IsShow="+IsShow+"]");
            // The wait is keyed to !_view.battleStartFlg || !IsShow, so setup waits for the view's
            // start flag and for OnOpen to set IsShow.
            yield return new WaitForSecondsSkipFunc( -1, () => !_view.battleStartFlg || !IsShow );
            CDebug.Logx(CDEnum.BTL, "★準備完了★[_calc.battleStartFlg="+_view.battleStartFlg+"][IsShow="+IsShow+"]");


            CheckJunction( );

            IsInitSettings = false;
            // Each pass handles one sub-state and then yields a frame at the bottom, so computing
            // a step, running its tags and advancing always fall in different frames.
            while(true){
                // State 0: computes the current step. Every case ends by choosing state 1 (input),
                // 2 (tag run) or 4 (advance); a step with no tags usually skips straight to 4.
                if(procWaitSwitch == 0){
                    //コマンド入力前処理
                    CDebug.Logx(CDEnum.BTL, "<color="+debugColorsProc[procWaitSwitch]+">[procWaitSwitch：0]</color> <color=blue>メイン処理：" + battleProc+"</color>");

                    switch (battleProc) {
                        case BattleProc.初期設定: //実質はstart()
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "初期設定" );

                            // 初期設定 switches the command area, enemy targeting, common buttons and
                            // status button off and clears the explanation text before the unit
                            // setup tags run.
                            ui.SwitchCommandInputArea( );
                            ui.SwitchEnemyTargetCommandInputArea( false );
                            ui.SwitchEnableCommonButtons( false );
                            ui.SwitchStatusButton( false );
                            Explanation.ClearText();

                            //タグセットと実行イベント
                            tagCode.Clear();
                            // The list is cleared first, so only InitBattleUnit's tags run for
                            // this step.
                            tagCode.AddRange( _exec.InitBattleUnit() );

                            _view.InitializeEnd = true;
                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            // A tag run is forced here even if the list is empty.
                            procWaitSwitch = 2;
                            break;
                        case BattleProc.スタンバイ: //Round=1の時の処理
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "スタンバイ" );

                            root.Add("ＰＴ入替判定");
                            // If the front line is already wiped out at the start, replacement
                            // tags are queued before the commander is chosen.
                            if( calc.CheckAnnihilationPlayerFront() ){
                                tagCode.AddRange(calc.PartyReplacement());
                            }

                            //カレントコマンダの設定
                            SetCurrentCommander();
                            // SetCurrentCommander has just set ui.commandMode and
                            // currentCommander; InitInputData then prepares calc's input data.
                            calc.InitInputData();
                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);

                            // Same pattern as the other steps: tags lead to a run in state 2, and
                            // an empty list goes straight to state 4.
                            if( tagCode.Count > 0 ){
                                procWaitSwitch = 2;
                            }else{
                                procWaitSwitch = 4;
                            }
                            break;
                        case BattleProc.開幕効果計算:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "開幕効果計算(自動発動バフ)" );
                            // This step does no work of its own and passes straight to 開幕効果処理.
                            procWaitSwitch = 4;
                            break;
                        case BattleProc.開幕効果処理:
                            // Waits with the condition _view.isMove > 0, then resets the view's
                            // action totals and the defender sound and voice flags.
                            yield return new WaitForSecondsSkipFunc( -1, () => _view.isMove > 0);
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "開幕効果処理(自動発動バフ)" );
                            _view.isClickSkip = false;
                            calc.isPlaySoundDefender = false;
                            calc.isPlayVoiceDefender = false;
                            view.ActionInit();
                            view.InitTotal();
                            view.nonAttackFx = true;

                            tagCode.AddRange( _exec.CreatePreemptiveTagList() );
                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            if( tagCode.Count > 0 ){
                                // Wrapped as modal, the effect tags, then restore. isRoundBattle
                                // is set so a click during auto play can cancel auto while they
                                // run.
                                tagCode.Add("restore");
                                tagCode.Insert(0,"modal");
                                procWaitSwitch = 2;
                                isRoundBattle = true;
                            }else{
                                procWaitSwitch = 4;
                            }
                            break;
                        case BattleProc.戦闘前会話:
                            //開始会話は出さない
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "戦闘前会話" );
                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            // Every new round enters here from ラウンド終了判定. The step runs whatever
                            // tagCode holds, including the update tags and nextRound added at the
                            // round end.
                            procWaitSwitch = 2;
                            break;
                        case BattleProc.コマンド入力:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "コマンド入力" );

                            // Resets the gauge counts of both parties and stops playing audio
                            // before the input phase.
                            calc.HideInitiativeList();

                            FunctionDataSet.Instance.battleCalcF.InitGaugeCount(calc.battleParty.ToArray());
                            CoreSystem.SoundManager.SoundManager5.Instance.StopAtoms();

                            CDebug.Logx(CDEnum.BTL, "++コマンド入力++(isAuto："+ view.isAuto +"/autoSkip:"+ autoSkip + "/procWaitSwitch:" + procWaitSwitch +"/battleProc:" + battleProc+")");
                            // bossBattle is local to this run of MainLoop, so the plate is shown
                            // at most once per battle. Attribute 1 shows the boss text and any
                            // other positive value the event text, and both remove the escape
                            // option.
                            if(!bossBattle && calc.BTL_Enemy.EnemyPartyData.attribute > 0){
                                if(calc.BTL_Enemy.EnemyPartyData.attribute == 1){
                                    StartCoroutine(ui.ViewBossBattlePlate( "Boss Battle!!" ));
                                }else{
                                    StartCoroutine(ui.ViewBossBattlePlate( "Event Battle!!" ));
                                }
                                ui.EscapeDestroy();
                                bossBattle = true;
                            }
                            // Parties whose data does not allow escape also lose the escape
                            // option, on every round.
                            if(!calc.BTL_Enemy.EnemyPartyData.escape){
                                ui.EscapeDestroy();
                            }

                            //コマンド入力前の演出待機
                            yield return new WaitForSecondsSkipFunc( -1, () => _view.isMove > 0 || _view.isAction > 0);
                            yield return new WaitForSecondsSkip( -1, () => view.SkillCutinPlayCheck );

                            // isRoundEnd is cleared here so ラウンド戦闘 repeats again next round, and
                            // round-start HP is recorded for every slot.
                            isRoundEnd = false;
                            GetRoundStartHPper();
                            ui.debugCardCommandListViewer.ViewBattleLoop(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex);
                            ui.SetRoundCount(gamedata.battleData.round, calc.battleParty[1].EnemyPartyData.limit);

                            CDebug.Logx(CDEnum.BTL, string.Format("リーダー位置：{0}", UserDataSet.Save.partys.player.leader ));

                            CDebug.Logx(CDEnum.BTL, "ui.commandMode="+ui.commandMode);

                            // Auto path: once actions settle, every command is filled by
                            // InputCommandAuto and a tag run follows, with whatever tagCode holds.
                            if( autoSkip ){ //右クリックで解除
                                CDebug.Logx(CDEnum.BTL, "自動行動");
                                yield return new WaitForSecondsSkipFunc( -1, () => _view.isAction > 0);
                                InputCommandAuto();
                                procWaitSwitch = 2;
                            }else{
                                if( ui.commandMode < 1 ){
                                    //プレイヤー側が全滅、または戦闘不能
                                    CDebug.Logx(CDEnum.BTL, "有効メンバーなし : " + ui.commandMode);
                                    // Nobody can fight. commandMode 0 and isInput true make state
                                    // 1 take its case 0 on the next frame, so the round starts
                                    // without input.
                                    ui.commandMode = 0;
                                    isInputMenu = true; //入力キャンセルを許可
                                    isInput = true;
                                    procWaitSwitch = 1;
                                    isRoundBattle = false;
                                }else{
                                    isInputMenu = true; //入力キャンセルを許可
                                    isInput = false;
                                    procWaitSwitch = 1;
                                    isRoundBattle = false;

                                    //先頭カレンダの設定
                                    for( int i = 0; i < 5; i++ ){
                                        // Moves currentCommander forward past empty or dead slots,
                                        // at most five times. For example, if commander 1 is dead
                                        // and slot 2 is alive, it ends at 2. INABILITY is not
                                        // checked here, unlike in NextCurrentCommander.
                                        if( calc.battleParty[0].division[currentCommander] != null && calc.battleParty[0].division[currentCommander].DEATH == false ){
                                            break;
                                        }else{
                                            currentCommander++;
                                        }
                                    }
                                    CDebug.Logx(CDEnum.BTL, "現在の入力受付メンバ番号："+currentCommander );
                                    ui.SwitchCommandInputArea(true);
                                    ui.SwitchEnemyTargetCommandInputArea(true);

                                    //メンバー入替え
                                    if(ui.isMemberChange){
                                        // Rerun after a member change. State 1 ran the member
                                        // tags, NextProc left battleProc unchanged, and this step
                                        // came back. The search restarts from slot 0, plates and
                                        // the card deck are cleared, SetCurrentCommander recounts
                                        // the party, and the flag is reset so the next pass is a
                                        // normal input.
                                        currentCommander = 0;
                                        for( int i = 0; i < 5; i++ ){
                                            if( calc.battleParty[0].division[i] != null && calc.battleParty[0].division[i].DEATH == false ){
                                                break;
                                            }else{
                                                currentCommander++;
                                            }
                                        }
                                        CDebug.Logx(CDEnum.BTL, "現在の入力受付メンバ番号："+currentCommander );

                                        CDebug.Logx(CDEnum.BTL, string.Format("入替え処理の開始：procWaitSwitch = {0}", procWaitSwitch ));
                                        ui.DelPlate(-2);

                                        CDebug.Logx(CDEnum.BTL, string.Format("入替え処理のカード消去：procWaitSwitch = {0}", procWaitSwitch ));
                                        StartCoroutine(ui.DestroySkillCardDeck());

                                        CDebug.Logx(CDEnum.BTL, string.Format("入替え処理のカード破棄：procWaitSwitch = {0}", procWaitSwitch ));
                                        SetCurrentCommander();

                                        ui.isMemberChange = false;
                                        CDebug.Logx(CDEnum.BTL, string.Format("入替え処理の終了：procWaitSwitch = {0}", procWaitSwitch ));
                                    }

                                    // Shows the leader mark, loads the current member's data and
                                    // palette text, then waits with the condition ui.plateCounter
                                    // > 0 before InitSkillPlate.
                                    ui.ViewLeaderMark(UserDataSet.Save.partys.player.leader);
                                    ui.SetCurrentMemberData(currentCommander);
                                    ui.ViewPalletText();
                                    CDebug.Logx(CDEnum.BTL, "スキルプレートの処理待ち：" + ui.plateCounter);
                                    yield return new WaitForSecondsSkipFunc( -1, () => ui.plateCounter > 0 );
                                    ui.InitSkillPlate();
                                    CoreSystem.SoundManager.SoundManager5.Instance.StopAtoms();

                                    CDebug.Logx(CDEnum.BTL, StringExtensions.Magenta("　<CoreModal:")+CoreModalControl.Instance.avtiveGameObject.name+StringExtensions.Magenta(">"));
                                    CDebug.Logx(CDEnum.BTL, "コマンド入力待機中："+isInput);
                                    // Buttons and targeting are enabled only after the plates are
                                    // ready. From here, state 1 waits for isInput.
                                    Explanation.ViewDefaultText(" # " + ui.currentCharacterData.unique + "の入力");
                                    _infoTextArea.SetDefaultInformation();
                                    enemyStatusGroupCtrl.ViewTargetMarker();
                                    ui.SwitchEnableCommonButtons(true);
                                    ui.SwitchStatusButton(true);
                                    ui.SwitchEnemyTargetCommand(true);

                                    // Debug listing of the current member's palette; -1 entries
                                    // are empty slots and are skipped.
                                    CDebug.Logx(CDEnum.BTL, calc.battleParty[0].division[currentCommander].unique + "のパレットデータ");
                                    for(int i = 0; i < calc.battleParty[0].division[currentCommander].pallet.Count; i++){
                                        int index = calc.battleParty[0].division[currentCommander].pallet[i];
                                        if(index != -1){
                                            CDebug.Logx(CDEnum.BTL, string.Format(" -> [{0}] ({1}):{2} ", i, index, DataSet.LDActiveSkillDataSet.Instance[index].name));
                                        }
                                    }
                                    CDebug.Logx(CDEnum.BTL, string.Format("--- <b>コマンド入力中</b> -({0})--------------------------------------------------------", procWaitSwitch));

                                }
                            }
                            break;
                        case BattleProc.戦闘前効果計算:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "戦闘前効果計算(先制打)" );

                            // Enemy commands are picked first, then input is disabled and the
                            // target marker hidden before the battle calculations.
                            Explanation.ClearDefaultText();

                            GetEnemyCommand();

                            ui.SwitchEnableCommonButtons(false);
                            ui.SwitchStatusButton(false);
                            ui.SwitchEnemyTargetCommand(false);
                            enemyStatusGroupCtrl.HideTargetMark();

                            isInputMenu = false;
                            isRoundBattle = true;

                            //バトル系パッシブスキルの計算
                            FunctionDataSet.Instance.battleCalcF.ClearBattleSkillWorkS( _calc.battleParty[0] );
                            FunctionDataSet.Instance.battleCalcF.ClearBattleSkillWorkS( _calc.battleParty[1] );
                            FunctionDataSet.Instance.calcStatusF.RefreshStatusBattle( new DataSet.PartyData[]{ _calc.battleParty[0], _calc.battleParty[1] } );

                            FunctionDataSet.Instance.battleCalcF.ClearBattlePre( _calc.battleParty[0] );
                            FunctionDataSet.Instance.battleCalcF.ClearBattlePre( _calc.battleParty[1] );
                            FunctionDataSet.Instance.battleCalcF.ExecCalcBattlePreSkill( _calc.battleParty[0], _calc.battleParty[1] );
                            FunctionDataSet.Instance.battleCalcF.ExecCalcBattlePreSkill( _calc.battleParty[1], _calc.battleParty[0] );

                            ui.SwitchCommandInputArea( false );
                            infoTextArea.HideCurrentMemberFace();

                            // Waits for skill plates and the item-use window to settle, then moves
                            // the camera and waits for that movement.
                            yield return new WaitForSecondsSkipFunc( -1, () => ui.plateCounter > 0 );
                            yield return new WaitForSecondsSkipFunc( -1, () => itemUseCrtl.isMove );

                            view.CameraControlX( );
                            yield return new WaitForSecondsSkipFunc( -1, () => _view.isMove > 0);

                            procWaitSwitch = 4;
                            break;
                        case BattleProc.戦闘前効果処理:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "戦闘前効果処理(先制打)" );

                            // The view's per-action totals and flags and the defender sound and
                            // voice flags are reset before the preemptive tags are built.
                            _view.isClickSkip = false;
                            view.ActionInit();
                            view.InitTotal();
                            view.nonAttackFx = true;
                            calc.isPlaySoundDefender = false;
                            calc.isPlayVoiceDefender = false;
                            CDebug.Logx(CDEnum.BTL, "戦闘前効果処理(先制打)");
                            tagCode.AddRange( _exec.CreatePreemptiveTagList() );
                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            if( tagCode.Count > 0 ){
                                // The final order is modal, roundEndAttack, then the effect tags,
                                // then restore.
                                tagCode.Insert(0,"modal");
                                tagCode.Insert(1,"roundEndAttack");
                                tagCode.Add("restore");
                                procWaitSwitch = 2;
                            }else{
                                procWaitSwitch = 4;
                            }
                            break;
                        case BattleProc.イニシアティブ:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "イニシアティブ" );

                            CDebug.Logx(CDEnum.BTL, "イニシアチブ計算" );
                            // CreateInitiative fixes the order of actions for ラウンド戦闘;
                            // ViewCommandTarget only logs both sides' targets and skills.
                            calc.CreateInitiative( ); //戦闘データリストの作成，リストの順番の作成

                            ViewCommandTarget();

                            procWaitSwitch = 4;
                            break;
                        case BattleProc.ラウンド戦闘:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "ラウンド戦闘" );
                            _view.isClickSkip = false;
                            view.ActionInit();
                            view.InitTotal();
                            view.isPlaySkillFaceCutin = false;
                            // One pass plays one part of the round. The per-member defence voice
                            // flags are reset on every pass.
                            isHitVoiceDefence = DataSetDef.SetInitialize<bool>(5, false);
                            //１マス進める
                            tagCode.AddRange( calc.UnitBattle() );
                            if( tagCode.Count > 0 ){
                                tagCode.Insert(0,"modal");
                                tagCode.Add("restore");
                            }
                            CDebug.Logx(CDEnum.BTL, " イニシアチブ数："+ FunctionDataSet.Instance.battleCalcF.initiativeData.Count);
                            // When the initiative index reaches the list's count, isRoundEnd is
                            // set. With 6 entries, NextProc keeps returning ラウンド戦闘 until the index
                            // equals 6, unless a wiped-out front line or the end of the battle
                            // cuts the round short first.
                            if( FunctionDataSet.Instance.battleCalcF.initiativeExecIndex == FunctionDataSet.Instance.battleCalcF.initiativeData.Count ){
                                CDebug.Logx(CDEnum.BTL, "ラウンド戦闘終了:"+FunctionDataSet.Instance.battleCalcF.initiativeExecIndex);
                                isRoundEnd = true;
                            }
                            ui.debugCardCommandListViewer.ViewBattleLoop(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex);
                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            if( tagCode.Count > 0 ){
                                procWaitSwitch = 2; //フォームに反映の必要あり
                            }else{
                                procWaitSwitch = 4;
                            }
                            // Starts the compute-to-run timer read in state 2.
                            local_time = Time.realtimeSinceStartup;
                            break;
                        case BattleProc.戦闘後効果計算:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "戦闘後効果計算(追討打)" );
                            // Pursuit skills are only calculated here, player side against enemy
                            // first and then the reverse. Their tags are built in the next step.
                            FunctionDataSet.Instance.battleCalcF.ExecCalcBattlePostSkill1( _calc.battleParty[0], _calc.battleParty[1] );
                            FunctionDataSet.Instance.battleCalcF.ExecCalcBattlePostSkill1( _calc.battleParty[1], _calc.battleParty[0] );

                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            procWaitSwitch = 4;
                            break;
                        case BattleProc.戦闘後効果処理:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("戦闘後効果処理(追討打)");
                            _view.isClickSkip = false;
                            view.ActionInit();
                            view.InitTotal();
                            view.nonAttackFx = true;
                            calc.isPlaySoundDefender = false;
                            calc.isPlayVoiceDefender = false;

                            // Pursuit tags get the same modal, roundEndAttack, tags, restore
                            // wrapping as the pre-battle effects.
                            tagCode.AddRange( _exec.CreatePursuitTagList() );
                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            if( tagCode.Count > 0 ){
                                tagCode.Insert(0,"modal");
                                tagCode.Insert(1,"roundEndAttack");
                                tagCode.Add("restore");
                                procWaitSwitch = 2;
                            }else{
                                procWaitSwitch = 4;
                            }
                            break;
                        case BattleProc.継続効果計算:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "継続効果計算" );
                            //SP、および継続スキル効果計算
                            calc.isPlaySoundDefender = false;
                            calc.isPlayVoiceDefender = false;

                            // For each existing party, runs the continued-skill calculation and
                            // then the turn-end effects.
                            foreach( DataSet.PartyData p in _calc.battleParty ){
                                if(p != null){
                                    FunctionDataSet.Instance.battleCalcF.ExecCalcBattlePostSkill2( p );
                                    FunctionDataSet.Instance.battleCalcF.BattleSkillTurnEnd( p ); //ターンエンド終端効果の計算
                                }
                            }
                            procWaitSwitch = 4;
                            break;
                        case BattleProc.継続効果処理:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "継続効果処理" );

                            _view.isClickSkip = false;
                            view.ActionInit();
                            view.InitTotal();
                            view.nonAttackFx = true;

                            // The continued-effect tags are built before the pre- and post-battle
                            // data of each party is cleared.
                            tagCode.AddRange( _exec.CreateContinuedTagList() );

                            foreach( DataSet.PartyData p in _calc.battleParty ){
                                if(p != null){
                                    FunctionDataSet.Instance.battleCalcF.ClearBattlePre( p );
                                    FunctionDataSet.Instance.battleCalcF.ClearBattlePost( p, 0 );
                                }
                            }

                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            if( tagCode.Count > 0 ){
                                tagCode.Insert(0,"modal");
                                tagCode.Insert(1,"roundEndAttack");
                                tagCode.Add("restore");
                                procWaitSwitch = 2;
                            }else{
                                procWaitSwitch = 4;
                            }
                            break;
                        case BattleProc.ＰＴ入替判定:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("ＰＴ入替判定");

                            // Only queues replacement tags when the player's front line is wiped
                            // out. The next step is always ラウンド終了判定.
                            if( calc.CheckAnnihilationPlayerFront() ){
                                tagCode.AddRange( calc.PartyReplacement() );
                            }

                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            if( tagCode.Count > 0 ){
                                procWaitSwitch = 2;
                            }else{
                                procWaitSwitch = 4;
                            }

                            break;
                        case BattleProc.ラウンド終了判定:
                            loop_time = Time.realtimeSinceStartup;
                            // The round is over, so clicks stop cancelling auto play. The battle
                            // end test uses roundCount, which has not yet been increased for this
                            // round.
                            isRoundBattle = false;
                            root.Add( "ラウンド終了判定" );
                            CoreSystem.SoundManager.SoundManager5.Instance.StopAtoms();

                            if( _calc.CheckBattleEnd( roundCount ) ){
                                //戦闘終了
                                CDebug.Logx(CDEnum.BTL, "戦闘終了");
                                procNextRound = false;
                            }else{
                                //戦闘継続
                                CDebug.Logx(CDEnum.BTL, "戦闘継続");

                                // Continue path: roundCount goes up, and recasts are logged before
                                // and after the turn-end processing.
                                roundCount ++;

                                //ターン終了
                                CDebug.Logx(CDEnum.BTL, "ターンエンド　recast減算実行前" );

                                for( int i = 0; i < 2; i ++ ){
                                    for( int j = 0; j < 5; j ++ ){
                                        if( _calc.battleParty[i].division[j] != null && _calc.battleParty[i].division[j].index != DataSetDef.NONINDEX ){
                                            List <DataSet.ActiveSkillData> sd = FunctionDataSet.Instance.divisionDataF.GetActiveSkillsRecast
                                            ( _calc.battleParty[i].division[j], false );
                                            if( sd.Count < 0 ){
                                                CDebug.Logx(CDEnum.BTL, _calc.battleParty[i].division[j].unique );
                                            }

                                            CDebug.Logx(CDEnum.BTL, sd.Count > 0 ? "asd = " + string.Join(", "
                                            , sd.Select((value, index) => string.Format("[{0}]{1}({2} recast({3}))", index, value.datas.id, value.datas.name, value.recast )).ToArray() ) : "asd.Count = 0"  );

                                            // Units whose work flag flgB1205 is set lose MP
                                            // through SubB1205MP at every round end that
                                            // continues.
                                            if(_calc.battleParty[i].division[j].units[0].work.flgB1205){
                                                FunctionDataSet.Instance.unitDataF.SubB1205MP(_calc.battleParty[i].division[j]);
                                            }
                                        }
                                    }
                                }
                                // Turn-end continued effects for each party, then active-skill
                                // turn end for both, then a full status recalculation of both
                                // parties.
                                foreach( DataSet.PartyData p in _calc.battleParty ){
                                    if(p != null){
                                        FunctionDataSet.Instance.battleCalcF.ExecCalcBattleContinueSkillCalcAll( p ); //ターンエンド継続効果の計算
                                    }
                                }
                                FunctionDataSet.Instance.partyDataF.ActiveSkillTurnEnd( new DataSet.PartyData [] { _calc.battleParty[0], _calc.battleParty[1] } );
                                FunctionDataSet.Instance.calcStatusF.CalcPartyStatus( new List<DataSet.PartyData>(){ _calc.battleParty[0], _calc.battleParty[1] }, true , false, false, true );
                                CDebug.Logx(CDEnum.BTL, "ターンエンド　recast減算実行後" );
                                for( int i = 0; i < 2; i ++ ){
                                    for( int j = 0; j < 5; j ++ ){
                                        if( _calc.battleParty[i].division[j] != null && _calc.battleParty[i].division[j].index != DataSetDef.NONINDEX ){
                                            List <DataSet.ActiveSkillData> sd = FunctionDataSet.Instance.divisionDataF.GetActiveSkillsRecast
                                            ( _calc.battleParty[i].division[j], false );
                                            if( sd.Count < 0 ){
                                                CDebug.Logx(CDEnum.BTL, _calc.battleParty[i].division[j].unique );
                                            }

                                            CDebug.Logx(CDEnum.BTL, sd.Count > 0 ? "asd = " + string.Join(", "
                                            , sd.Select((value, index) => string.Format("[{0}]{1}({2} recast({3}))", index, value.datas.id, value.datas.name, value.recast )).ToArray() ) : "asd.Count = 0"  );
                                        }
                                    }
                                }

                                // Field and unit update tags are queued, and the commander and
                                // calc's input data are reset for the next round. After the camera
                                // returns to its default position, nextRound is appended.
                                tagCode.AddRange(exec.CreateTagField());
                                tagCode.AddRange(exec.CreateTagUnits("Update"));

                                SetCurrentCommander();
                                calc.InitInputData();

                                view.DefaultCameraControlX(exec.GetCameraPos( ));
                                yield return new WaitForSecondsSkipFunc( -1, () => view.isMove > 0 );
                                tagCode.Add("nextRound");
                                // Clears every slot's chosen card, to five -1 entries, for the
                                // next round.
                                playerInputCommandList = DataSetDef.SetInitialize<int>( 5, -1 );
                                view.EnemySpriteUpdate();
                                // The round count stops at 999: 998 becomes 999, and 999 stays
                                // 999.
                                gamedata.battleData.round = (gamedata.battleData.round >= 999) ? 999 : ( gamedata.battleData.round + 1 );
                                procNextRound = true;
                            }
                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            // Both branches go through a tag run. unLockFlag is set so the run's
                            // callback unlocks input.
                            procWaitSwitch = 2;
                            _calc.unLockFlag = true; //念のための入力制限
                            break;
                        // Only stops audio. Escape and WinSkip set this step directly with state
                        // 4, so NextProc takes them straight on to 戦闘勝敗判定.
                        case BattleProc.報酬効果処理:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "報酬効果処理" );
                            CoreSystem.SoundManager.SoundManager5.Instance.StopAtoms();

                            procWaitSwitch = 4;
                            break;
                        case BattleProc.戦闘勝敗判定:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "戦闘勝敗判定処理" );
                            //余剰のタグセットと実行イベント
                            tagCode.Clear();

                            CDebug.Logx(CDEnum.BTL, "勝敗判定＆結果プレートの表示:" + gamedata.battleData.result );

                            _exec.VersusResult();

                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            if( tagCode.Count > 0 ){
                                procWaitSwitch = 2;
                            }else{
                                procWaitSwitch = 4;
                            }
                            break;
                        case BattleProc.戦闘後会話:
                            // Waits for view movement to settle; a tag run happens only if tags
                            // are queued.
                            yield return new WaitForSecondsSkipFunc( -1, () => _view.isMove > 0 );
                            loop_time = Time.realtimeSinceStartup;
                            root.Add( "戦闘後会話" );
                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            if( tagCode.Count > 0 ){
                                procWaitSwitch = 2;
                            }else{
                                procWaitSwitch = 4;
                            }
                            break;
                        case BattleProc.戦闘結果:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("戦闘結果");
                            isRoundBattle = false;

                            // Auto play is turned off and leftover tags are dropped before the
                            // result tags are built.
                            if(autoSkip){
                                autoSkip = false;
                            }

                            //前戦闘の残骸捨て
                            tagCode.Clear();

                            // Only battleResult -1 builds result tags, the test variant after
                            // ForkResultTest. Any other value, including -2 from a win skip, gets
                            // the single blackout tag.
                            if( battleResult == -1 ){ //プレイヤーの勝利
                                if( resultTest ){
                                    CDebug.Logx(CDEnum.BTL, "戦闘結果テスト用タグ作成：" + resultTest );
                                    tagCode.AddRange( _exec.TestCreateResultTag( ) );
                                }else{
                                    tagCode.AddRange( _exec.CreateResultTag( ) );
                                }
                            }else{
                                tagCode.Add("blackout");
                            }

                            // State 4 sees this flag and leaves the loop instead of calling
                            // NextProc.
                            loopEndFlg = true;

                            CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"+battleProc.ToString()+"</color>"+"-tagCode.Count="+ tagCode.Count);
                            if( tagCode.Count > 0 ){
                                procWaitSwitch = 2;
                            }else{
                                procWaitSwitch = 4;
                            }
                            break;
                        default:
                            // procWaitSwitch stays 0, so the same step is tried again, with this
                            // error, every frame.
                            UnityEngine.Debug.LogError(battleProc.ToString() + " => 戦闘行動状態(battleProc)が未定義の状態です。");
                            break;
                    }
                }else if(procWaitSwitch == 1){ //コマンド入力待機中
                    if(viewTrail){
                        timer[0] += Time.deltaTime;
                        if(maxTime[0] < timer[0]){
                            timer[0] = 0;
                            for(int i = 0; i < 5; i++){
                                if(calc.battleParty[0].division[i] != null){
                                    yield return null;
                                }
                            }
                        }
                        if(gamedata.difficulty < 1){
                            timer[1] += Time.deltaTime;
                            if(maxTime[1] < timer[1]){
                                timer[1] = 0;
                                for(int i = 0; i < 5; i++){
                                    if(calc.battleParty[1].division[i] != null){
                                        yield return null;
                                    }
                                }
                            }
                        }
                    }

                    //オートの再開処理
                    if( isStartAuto ){
                        // Auto resume: plates and the deck are cleared, and state 0 reruns the
                        // current step, where autoSkip decides between auto and manual input.
                        isStartAuto = false;
                        ui.DelPlate(-1);
                        StartCoroutine( ui.DestroySkillCardDeck() );
                        yield return new WaitForSecondsSkipFunc( -1, () => ui.plateCounter > 0 );
                        CDebug.Logx(CDEnum.BTL, "ループ再開" );
                        procWaitSwitch = 0;
                    }

                    // メンバー入替え
                    if( ui.isMemberChange ){
                        // Member change during input: waits on ui.isMemberChangeWait, replaces
                        // tagCode with the player unit Create tags and runs them. NextProc then
                        // leaves battleProc unchanged, so コマンド入力 runs again.
                        CDebug.Logx(CDEnum.BTL, "メンバー入替え処理：ステータス更新" );
                        yield return new WaitForSecondsSkipFunc( -1, () => ui.isMemberChangeWait );
                        tagCode.Clear();
                        tagCode.AddRange( view.exec.CreateTagUnitsPlayer("Create", true) );

                        procWaitSwitch = 2;
                    }

                    // The per-frame input wait: without isInput nothing below runs this frame.
                    if(!isInput){ //●このフレームにてinput移行
                        yield return null;
                        continue;
                    }

                    CDebug.Logx(CDEnum.BTL, "<color="+debugColorsProc[procWaitSwitch]+">[procWaitSwitch：1]</color> <color=blue>処理移行コマンド入力：.commandMode=" + ui.commandMode + "</color>");

                    // ui.commandMode is either a special button code (-2 or -1) or the number of
                    // members still to enter commands.
                    switch(ui.commandMode){
                        // With optionDialog on, the answer arrives later in OnSkipCallback;
                        // otherwise WinSkip starts at once. isInput is false either way, so the
                        // loop stays in state 1 until WinSkip changes the state.
                        case -2: //勝利へスキップ
                            isInput = false;
                            CDebug.Logx(CDEnum.BTL, "　■ 勝利スキップボタン：" + ui.commandMode );
                            if(CoreSystem.OptionSaveSet.Save.defaultOption.optionDialog){
                                DialogControl.QueueDialog("戦闘をスキップしますか？", "戦闘は勝利となりますが、\n経験値や戦利品は入手できません。", OnSkipCallback, DialogControl.Mode.YesNo);
                            }else{
                                StartCoroutine( WinSkip( ) );
                            }
                            break;
                        // Same pattern as the skip, going through OnEscapeCallback and Escape.
                        case -1: //逃亡へスキップ
                            isInput = false;
                            CDebug.Logx(CDEnum.BTL, "　■ 撤退ボタン：" + ui.commandMode ); //撤退
                            if(CoreSystem.OptionSaveSet.Save.defaultOption.optionDialog){
                                DialogControl.QueueDialog("戦闘から撤退しますか？", "この戦闘は敗北となり、\n経験値や戦利品は入手できません。", OnEscapeCallback, DialogControl.Mode.YesNo);
                            }else{
                                StartCoroutine( Escape( ) );
                            }
                            break;
                        // No commands remain: state 4 lets NextProc move from コマンド入力 to 戦闘前効果計算.
                        case 0: //行動へ移行
                            isInput = false;
                            CDebug.Logx(CDEnum.BTL, "　■ 戦闘開始：" + ui.commandMode) ;
                            CDebug.Logx(CDEnum.BTL, "    └ 入力待ちの人数：" + ui.commandMode + " カレント番号：" + currentCommander );
                            //戦闘へ
                            procWaitSwitch = 4;
                            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/SE0850_systemse.06", 0);
                            break;
                        // Members remain: state 0 reruns コマンド入力 for the currentCommander that
                        // NextCurrentCommander chose.
                        default:
                            CDebug.Logx(CDEnum.BTL, "　■ ループ再開");
                            CDebug.Logx(CDEnum.BTL, "    └ 入力待ちの人数：" + ui.commandMode + " カレント番号：" + currentCommander );
                            procWaitSwitch = 0;
                            break;
                    }
                }else if(procWaitSwitch == 2){ //タグ実行
                    CDebug.Logx(CDEnum.BTL, "<color="+debugColorsProc[procWaitSwitch]+">[procWaitSwitch:2]</color>"
                     +" <color=blue>タグ実行(タグ数："+tagCode.Count+")</color>"
                     );

                    // TagExec queues each tag in the view before returning, so clearing the list
                    // afterwards leaves the queued run intact.
                    TagExec(tagCode);
                    procWaitSwitch = 3;
                    tagCode.Clear();

                    if(root.Contains( "ラウンド戦闘＆戦術" )){
                        local_time = Time.realtimeSinceStartup - local_time;
                        CDebug.Logx(CDEnum.BTL, "--[計算～実行間の処理時間["+ procWaitSwitch +"]：" + local_time.ToString("0.00000") + "] root="+ string.Join("/",root.ToArray()) );
                    }
                    // Restarts the timer for the run-to-finish span logged in state 4.
                    local_time = Time.realtimeSinceStartup;
                }else if( procWaitSwitch == 3 ){
                    // Waits frame by frame until a tag callback sets isExecTag; the explanation
                    // text is then cleared and the flag consumed.
                    if(isExecTag){
                        CDebug.Logx(CDEnum.BTL, "<color="+debugColorsProc[procWaitSwitch]+">[procWaitSwitch:3]</color> <color=blue>タグ実行待機解除</color>");
                        procWaitSwitch = 4; //次への処理へ
                        Explanation.ClearText();
                        isExecTag = false;
                    }
                }else if(procWaitSwitch == 4){ //ターン終了
                    // State 4: logs the two timings, clears root, then either leaves the loop
                    // after 戦闘結果 or advances battleProc and returns to state 0.
                    local_time = Time.realtimeSinceStartup - local_time;
                    CDebug.Logx(CDEnum.BTL, "--[実行～終了の処理時間["+ procWaitSwitch +"]：" + local_time.ToString("0.00000") + "] root=" + string.Join("/",root.ToArray()));

                    float loopTime = Time.realtimeSinceStartup - loop_time;
                    string processP = "--/--";
                    CDebug.Logx(CDEnum.BTL, "--[メインループ処理時間["+ processP +"]<"+System.GC.CollectionCount(0)+">："+ loopTime.ToString("0.00000") + "] root=" + string.Join("/",root.ToArray()));
                    root.Clear();

                    if(loopEndFlg){
                        break;
                    }

                    CDebug.Logx(CDEnum.BTL, "<color="+debugColorsProc[procWaitSwitch]+">[procWaitSwitch:4]</color> <color=blue>処理進行:"+battleProc+"</color>");
                    NextProc();
                    procWaitSwitch = 0;
                }

                yield return null;
            }

            // 味方全滅時の先頭キャラ入れ替え
            if( UserDataSet.Save.partys.player.leader < 0 || UserDataSet.Save.partys.player.leader > 4 || calc.battleParty[0].division[UserDataSet.Save.partys.player.leader] == null || calc.battleParty[0].division[UserDataSet.Save.partys.player.leader].DEATH ){
                // The leader goes back to -1 when its index is outside 0 to 4, or when its slot is
                // empty or dead. The range tests come first, so the slot is only read for a valid
                // index.
                UserDataSet.Save.partys.player.SetLeader( -1 );
            }
            //交換状態の解除
            for( int i = 0; i < calc.battleParty[0].division.Count; i ++ ){
                // Members still in an exchange state, detected by CalcB1205Befor[0] matching the
                // table index of unit id c1000, are switched back through EndExchangeUnitData.
                DataSet.DivisionData dd = calc.battleParty[0].division[i];
                if(dd != null){
                    if( dd.units[0].work.CalcB1205Befor[0] == DataSet.LDUnitDataSet.Instance.Find( (DataSet.UnitDataSet a ) => a.id == "c1000" ).index  ){ //弦(交換中)
                        FunctionDataSet.Instance.unitDataF.EndExchangeUnitData( dd, true );
                    }
                }
            }

            //アクティブスキルリキャスト値を初期化(何らかの都合で残る可能性があるため)
            FunctionDataSet.Instance.skillsControlF.InitActiveSkillRecastChargeTransform();
            //ギルドポイントの設定
            List<int> _survivalPoint = ExtraConstants.GetSurvivalPoint();
            // The guild point is set to the first value of the survival points.
            UserDataSet.Save.gameData.guildPoint = _survivalPoint[0];
            //戦闘データのクリア
            List<DataSet.DivisionData> partyd = calc.battleParty[0].division;
            // Clears the work data of every unit in every player division.
            for( int i = 0; i < partyd.Count; i ++ ){
                if( partyd[i] != null ){
                    for( int j = 0; j < partyd[i].units.Count; j ++ ){
                        if( partyd[i].units[j] != null ){
                            //ステータスの初期化
                            partyd[i].units[j].work.ClearWorkAll();
                        }
                    }
                }
            }

            CDebug.Logx(CDEnum.BTL, "戦闘結果表示終了待機:" + view.viewResult.isShow);
            // Waits on view.viewResult.isShow before stopping the music and releasing assets.
            yield return new WaitForSecondsSkipFunc( -1, () => view.viewResult.isShow );

            CDebug.Logx(CDEnum.BTL, "戦闘終了処理");
            CoreSystem.SoundManager.SoundManager5.Instance.StopBgm();
            CDebug.Logx(CDEnum.BTL, "BGM停止");
            
            //自動送りキャンセル関連
            if(!autoRightClickWaitCoroutine.IsNull()){
                // The right-click watcher may still be polling; it is stopped only if
                // OnAutoRightClickWait started it.
                StopCoroutine(autoRightClickWaitCoroutine);
            }
            //登録アセットの出庫
            AssetLoad.AssetBundleUnMountContains( "effectaudio" );
            // Unmounts the bundle groups used in battle: sounds, voices, music, backgrounds,
            // commands, common resources, enemies, faces and items.
            AssetLoad.AssetBundleUnMountContains( "voiceaudio" );
            AssetLoad.AssetBundleUnMountContains( "musicaudio" );
            AssetLoad.AssetBundleUnMountContains( "backimage" );
            AssetLoad.AssetBundleUnMountContains( "commands" );
            AssetLoad.AssetBundleUnMountContains( "commonresource" );
            AssetLoad.AssetBundleUnMountContains( "enemys" );
            AssetLoad.AssetBundleUnMountContains( "faces" );
            AssetLoad.AssetBundleUnMountContains( "itemresource" );

            for( int i = 0; i < _calc.BTL_Player.division.Count; i ++ ){
                if( _calc.BTL_Player.division[i] != null && _calc.BTL_Player.division[i].index != DataSetDef.NONINDEX ){
                    // Every real player division gets its base status recalculated and its HP and
                    // MP back values cleared.
                    FunctionDataSet.Instance.calcStatusF.CalcStatusBase( _calc.BTL_Player.division[i], false, true );
                    _calc.BTL_Player.division[i].hp.ClearBack();
                    _calc.BTL_Player.division[i].mp.ClearBack();
                }
            }
            _calc.BTL_Player.skills.Clear(); //戦闘終了でプレイヤー側のスキルをクリアしておく

            //簡易処理 バトル終了時の全快処理
            FunctionDataSet.Instance.partyDataF.ClearBarrier( _calc.BTL_Player );
            // The end-of-battle recovery depends on a constant. 1 fully restores HP and MP only on
            // difficulty 0, 2 always fully restores, 3 fully restores on difficulty 0 and
            // otherwise uses the normal recovery, 4 always uses the normal recovery, and any other
            // value applies neither.
            switch( ExtraConstants.SWITCH_BATTLE_END ){
                case 1:
                    if(_userData.gameData.difficulty == 0){ //ゆるい
                        FunctionDataSet.Instance.partyDataF.FullHPMP_BattleEnd();
                    }
                break;
                case 2:
                    FunctionDataSet.Instance.partyDataF.FullHPMP_BattleEnd();
                break;
                case 3:
                    if(_userData.gameData.difficulty == 0){ //ゆるい
                        FunctionDataSet.Instance.partyDataF.FullHPMP_BattleEnd();
                    }else{
                        FunctionDataSet.Instance.partyDataF.NormalHPMP_BattleEnd();
                    }
                break;
                case 4:
                    FunctionDataSet.Instance.partyDataF.NormalHPMP_BattleEnd();
                break;
            }
            //詠唱状態解除
            UserDataSet.Save.activeSkill.ClearRateAll();

            CDebug.Logx(CDEnum.BTL, "<color=red><b>---メインループ終了---</b></color>");
            // Marks the game as out of battle before the scene is left.
            gamedata.battleMode = 0;

            //戦闘セレクタへ帰還処理
            if(selector){
                // Selector launches go back to the battle selector scene. Otherwise event battles
                // return to their node with "win" or "lose", and normal battles restore the modal
                // and go to the map scene.
                CDebug.Logx(CDEnum.BTL, "＋＋＋バトルセレクターに戻る");
                SceneManager.LoadScene("BattleSelector");
            }else{
                CDebug.Logx(CDEnum.BTL, "gamedata.battleSetting.result:" + gamedata.battleData.result);
                if( CoreSystem.RootManager.RootManager.isStart ){
                    if(gamedata.battleData.events){
                        CDebug.Logx(CDEnum.BTL, "＋＋＋イベントバトルにつきノードに戻る");
                        // Any negative result counts as a win, so a win skip (-2) returns "win"
                        // and an escape (2) returns "lose".
                        string args = battleResult < 0 ? "win" : "lose";
                        CoreModalControl.Instance.RestorModalGoNode(args);
                    }else{
                        CDebug.Logx(CDEnum.BTL, "＋＋＋マップシーンに戻る");
                        CoreModalControl.Instance.RestorModalGoScene("MapScene2");
                    }
                }else{
                    // A direct launch has no scene to return to, so the coroutine simply ends.
                    CDebug.Logx(CDEnum.BTL, $"ーーー直起動による処理終了" );
                }
            }

            yield break;
        }

        private void OnEscapeCallback(bool b){
            // "No" restores the command mode saved before the button was pressed; isInput stays
            // false, so the loop keeps waiting for input.
            if(b){
                StartCoroutine( Escape( ) );
            }else{
                CDebug.Logx(CDEnum.BTL, "撤退キャンセル：" + "   Mode=" + ui.commandMode + "/ buckup=" + ui.commandModeBackup + " isInput=" + isInput );
                ui.commandMode = ui.commandModeBackup;
            }
        }

        private IEnumerator Escape( ){
            CDebug.Logx(CDEnum.BTL, "撤退<color=red>開始</color>");
            ui.DelPlate(-1);
            StartCoroutine( ui.DestroySkillCardDeck() );
            ui.SwitchStatusButton( false );
            ui.SwitchEnableCommonButtons( false );
            // Jumping to 報酬効果処理 with state 4 makes the next frame call NextProc, which goes
            // straight to 戦闘勝敗判定. The escape never runs the round steps.
            battleProc = BattleProc.報酬効果処理;

            procWaitSwitch = 4;
            escape = true;
            // 2 marks an escape, both locally and in the saved battle data.
            battleResult = 2;
            gamedata.battleData.result = 2;
            CDebug.Logx(CDEnum.BTL, "procWaitSwitch=" + procWaitSwitch);

            //生存人数で効果音を切り替える
            int alive = 0;
            // Counts living player members to choose between two running sounds: one when more
            // than one member survives, the other for one or none.
            for(int i = 0; i < 5; i++){
                DataSet.DivisionData dd = calc.BTL_Player.division[i];
                if(!dd.IsNull() && !dd.DEATH){
                    alive++;
                }
            }
            if(alive > 1){
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem("", "effectaudio/ads02_human_runs_02");
            }else{
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem("", "effectaudio/ads02_human_run_02");
            }

            yield break;
        }

        private void OnSkipCallback(bool b){
            CDebug.Logx(CDEnum.BTL, "スキップコールバック:" + b);
            // "Yes" starts WinSkip; "No" restores the saved command mode, as in the escape
            // callback.
            if(b){
                CDebug.Logx(CDEnum.BTL, "開始");
                StartCoroutine( WinSkip( ) );
            }else{
                ui.commandMode = ui.commandModeBackup;
            }
        }

        private IEnumerator WinSkip( ){
            CDebug.Logx(CDEnum.BTL, "勝利スキップ<color=red>開始</color>");
            ui.DelPlate(-1);
            StartCoroutine( ui.DestroySkillCardDeck() );
            ui.SwitchStatusButton( false );
            ui.SwitchEnableCommonButtons( false );
            // Jumps ahead exactly like Escape, but records -2, which later counts as a win when
            // returning to an event node.
            battleProc = BattleProc.報酬効果処理;

            procWaitSwitch = 4;
            winskip = true;
            battleResult = -2;
            gamedata.battleData.result = -2;
            CDebug.Logx(CDEnum.BTL, "procWaitSwitch=" + procWaitSwitch);
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem("", "effectaudio/ads13_knife_slash_01");
            yield break;
        }

        private void InputCommandAuto(){
            CDebug.Logx(CDEnum.BTL, "スキルコマンド自動選択");
            // Fills every living member's command in one call, starting from slot 0, and leaves
            // the order of action to the initiative step.
            ui.rightClickPermit = false; //スキル入力が終わるまでは右クリック入力を禁止する

            currentCommander = 0;
            // Only one member per call may take the healing branch.
            bool potionUse = false; //ひとつしかポーションは使えないように

            // HP ratio per slot. Empty or dead slots keep 2.0, so they never look injured or
            // become a heal target.
            List<float> p_hp_Per = DataSetDef.SetInitialize<float>(5, 2.0f);
            for(int i = 0; i < 5; i++){
                DataSet.DivisionData memberData = calc.BTL_Player.division[i];
                if(!memberData.IsNull() && !memberData.DEATH){
                    p_hp_Per[i] = memberData.hp.Per;
                }
            }

            //メンバー分ループ
            for( int i = 0; i < 5; i++ ){
                DataSet.DivisionData memberData = calc.BTL_Player.division[i];
                if(memberData.IsNull() || memberData.DEATH){
                    continue;
                }

                //合体状態の解除
                if(!calc.playerInputSkills[i].IsNull() && calc.playerInputSkills[i].datas.classification == 1){
                    view.specialGauges[0].SetValues( calc.BTL_Player.CalcGauge( 1000 ), 0 );
                    calc.playerInputSkills[i] = null;
                }

                //アイテム状態の解除
                if(playerInputCommandList[i] == 10){
                    CDebug.Logx(CDEnum.BTL, "[" + i + "]アイテム");
                    //アクティブスキルのIDと所持アイテムのアクティブスキルIDでフィルタ
                    DataSet.ItemData itemData = UserDataSet.Save.itemData.Find(a => a.datas.active.id == calc.playerInputSkills[i].datas.id );
                    if(itemData.IsNull()){
                        UnityEngine.Debug.LogError("消耗品がみつかりません。");
                    }
                    if(itemData.cost == 0){
                        UnityEngine.Debug.LogError("仮消費値は0です。");
                    }
                    itemData.cost -= 1;
                    CDebug.Logx(CDEnum.BTL, "仮消費　" + itemData.datas.name + ":" +itemData.cost);
                }
                // The ally target is cleared; only the heal branch sets it again.
                calc.p2pTargetList[i] = -1; //味方のターゲットの解除

                List<int> tempSkillLevel;
                // Builds the member's usable skill list from the palette indices, recalculating
                // the MP cost of each. specialCmdFlag records whether any of them is type 1, the
                // type the heal branch uses.
                List<int> workUnitActiveSkillIndex = FunctionDataSet.Instance.divisionDataF.GetActiveSkillIndex( memberData, out tempSkillLevel, true );

                List<DataSet.ActiveSkillData> workUnitActiveSkill = new List<DataSet.ActiveSkillData>();
                bool specialCmdFlag = false;

                CDebug.Logx(CDEnum.BTL, string.Format("コマンド枚数：{0} / {1}", workUnitActiveSkillIndex.Count, UserDataSet.Save.activeSkill.skills.Count ) );
                // si counts only the skills actually added, so it indexes workUnitActiveSkill,
                // while j walks the palette including -1 gaps.
                int si = 0;
                for( int j = 0; j < workUnitActiveSkillIndex.Count; j++ ){
                    if( workUnitActiveSkillIndex[j] != -1 ){
                        CDebug.Logx(CDEnum.BTL, string.Format("コマンド[{0}]：{1}", j, workUnitActiveSkillIndex[j]));
                        workUnitActiveSkill.Add( UserDataSet.Save.activeSkill.skills[ workUnitActiveSkillIndex[j] ] );
                        //消費値再計算
                        FunctionDataSet.Instance.battleCalcF.CalcCostMp(workUnitActiveSkill[si], calc.BTL_Player, memberData);

                        if( workUnitActiveSkill[ si ++ ].datas.type == 1 ){ specialCmdFlag = true; }
                    }
                }
                //スキル初期化
                //レベル0が残ってしまう対策 2018/08/04
                workUnitActiveSkill.RemoveAll( a => a.level == 0);


                // Healing and attack choices happen only when the view's autoType is 1; any other
                // type falls through to the normal attack below.
                if( view.autoType == 1 ){
                    //回復判定
                    int pc = -1;
                    // pc ends at the last slot whose HP ratio is at or below 0.5.
                    for( int j = 0; j < 5; j ++ ){
                        if( p_hp_Per[j] != -1 && p_hp_Per[j] <= 0.5f ){
                            pc = j;
                        }
                    }
                    if( pc != -1 && specialCmdFlag == true && !potionUse ){
                        //回復
                        int max = -1;
                        int cost = 0;
                        for( int j = 0; j < workUnitActiveSkill.Count; j ++ ){
                            bool isCast = workUnitActiveSkill[ j ].datas.type == 1; //特技
                            bool nonCheckCls = workUnitActiveSkill[ j ].datas.classification != 1; //非合体

                            // Picks the type-1, non-combined skill with the highest MP cost that
                            // the member can pay, with recast and charge both 0. cost starts at 0
                            // and must be strictly exceeded, so a skill costing 0 MP is never
                            // chosen and ties keep the earlier skill.
                            if(nonCheckCls && workUnitActiveSkill[ j ].datas.type == 1 && workUnitActiveSkill[ j ].mp <= memberData.mp.now && workUnitActiveSkill[ j ].recast == 0 && workUnitActiveSkill[ j ].charge == 0 && workUnitActiveSkill[ j ].mp > cost ){ //回復スキル
                                cost = workUnitActiveSkill[ j ].mp;
                                max = j;
                            }
                        }

                        if( max > -1 ){
                            CDebug.Logx(CDEnum.BTL, "回復" );
                            potionUse = true;

                            calc.playerInputSkills[i] = workUnitActiveSkill[max];
                            calc.playerInputSkillsLevel[i] = workUnitActiveSkill[max].level; //画面上にラベルがない
                            playerInputCommandList[i] = max;

                            //回復対象指定
                            int number = -1;
                            // The heal target is the slot with the lowest HP ratio strictly below
                            // 0.50. A member at exactly 0.5 sets pc above but is not picked here,
                            // and the target stays -1 in that case.
                            float hp_max = 0.50f;
                            for(int j = 0; j < 5; j++ ){
                                if(p_hp_Per[j] < hp_max){
                                    number = j;
                                    hp_max = p_hp_Per[j];
                                }
                            }
                            calc.p2pTargetList[i] = number;
                            calc.p2eTargetList[i] = view.statusGroupCtrlEnemy.target;
                        }
                    }

                    //攻撃選択
                    if( calc.playerInputSkills[i].IsNull() ){
                        // Reached when no heal was chosen. The attack uses the same rules as the
                        // heal, but with type 0.
                        int max = -1;
                        int cost = 0;
                        CDebug.Logx(CDEnum.BTL, string.Format("スキル数：{0}", workUnitActiveSkill.Count ) );
                        for( int j = 0; j < workUnitActiveSkill.Count; j ++ ){
                            CDebug.Logx(CDEnum.BTL, string.Format("{0}のスキル選択[{1}]：[{2}] {3}", memberData.unique, j, workUnitActiveSkill[ j ].datas.id, workUnitActiveSkill[ j ].datas.name ) );
                            bool isAtk = workUnitActiveSkill[ j ].datas.type == 0; //攻撃
                            bool nonCheckCls = workUnitActiveSkill[ j ].datas.classification != 1; //非合体
                            if( nonCheckCls && isAtk && workUnitActiveSkill[ j ].mp <= memberData.mp.now && workUnitActiveSkill[ j ].recast == 0 && workUnitActiveSkill[ j ].charge == 0 && workUnitActiveSkill[ j ].mp > cost ){ //攻撃スキル
                                cost = workUnitActiveSkill[ j ].mp;
                                max = j;
                            }
                        }

                        if( max > -1 ){
                            CDebug.Logx(CDEnum.BTL, "攻撃" );
                            calc.playerInputSkills[i] = workUnitActiveSkill[max];
                            calc.playerInputSkillsLevel[i] = workUnitActiveSkill[max].level;
                            playerInputCommandList[i] = max;

                            //攻撃対象指定
                            CDebug.Logx(CDEnum.BTL, "view.statusGroupCtrlEnemy.target=" + view.statusGroupCtrlEnemy.target );
                            calc.p2eTargetList[i] = view.statusGroupCtrlEnemy.target;
                        }
                    }
                }

                //ポーション、攻撃系なし、のときはノーマル攻撃
                if( calc.playerInputSkills[i].IsNull() ){
                    // Fallback when nothing else was chosen: the skill at palette slot 30, with
                    // level tempSkillLevel[0], recorded as command 11 and aimed at the enemy
                    // target selected on the view.
                    CDebug.Logx(CDEnum.BTL, "通常" );

                    //スキルリストから探してもいいが、念のためのデフォルト値
                    calc.playerInputSkills[i] =  UserDataSet.Save.activeSkill.skills [ memberData.pallet[30] ];
                    calc.playerInputSkillsLevel[i] = tempSkillLevel[0]; //モンスターは通常スキルが２つあるため
                    playerInputCommandList[i] = 11;

                    //攻撃対象指定
                    CDebug.Logx(CDEnum.BTL, "view.statusGroupCtrlEnemy.target=" + view.statusGroupCtrlEnemy.target );
                    calc.p2eTargetList[i] = view.statusGroupCtrlEnemy.target;
                }
                // Records card 0 for this slot in the debug card viewer.
                ui.debugCardCommandListViewer.SetCardNumber( 0, i, 0 );
                CDebug.Logx(CDEnum.BTL, "["+i+"]敵軍目標："+ calc.p2eTargetList[i] +" 自軍目標：" + calc.p2pTargetList[i] +" 使用スキル：" + calc.playerInputSkills[i].datas.name );
            }
        }

        public void InputCommands( int no, DataSet.ActiveSkillData skilldata, int level ){
            // Stores the chosen skill, its level, card number and the enemy target currently
            // selected on the view for currentCommander. Moving to the next member is left to
            // NextMember.
            ui.rightClickPermit = false; //スキル入力が終わるまでは右クリック入力を禁止する
            isSearch = true;

            ui.SwitchEnableCommonButtons( false );
            ui.SwitchStatusButton( false );

            CDebug.Logx(CDEnum.BTL, "スキルコマンド入力 " + currentCommander + "番 No." + no + " 使用スキルID["+level+"]：" + skilldata.datas.id );
            calc.playerInputSkills[ currentCommander ] = skilldata;
            calc.playerInputSkillsLevel[ currentCommander ] = level;

            //合体スキルの場合、ストックを消費させる
            if( calc.playerInputSkills[ currentCommander ].datas.classification == 1 ){
                // A combined skill spends 1000 gauge points here. InputCancel and InputCommandAuto
                // give the same 1000 back when such a choice is undone.
                List<float>ps = calc.BTL_Player.CalcGauge( -1000 );
                CDebug.Logx(CDEnum.BTL, "ストック消費：" + string.Join("/", ps.ConvertAll(a => a.ToString()).ToArray()) );
                view.specialGauges[0].SetValues( ps, 0 );
            }
            playerInputCommandList[ currentCommander ] = no;
            //ターゲット選択がされているかどうか
            CDebug.Logx(CDEnum.BTL, "view.statusGroupCtrlEnemy.target=" + view.statusGroupCtrlEnemy.target );
            calc.p2eTargetList[ currentCommander ] = view.statusGroupCtrlEnemy.target;
            ui.debugCardCommandListViewer.SetCardNumber( 0, currentCommander, no );
            CDebug.Logx(CDEnum.BTL, "[" + currentCommander + "]敵軍目標："+ calc.p2eTargetList[currentCommander]
                +" 自軍目標：" + calc.p2pTargetList[currentCommander]
                +" 使用スキル：" + calc.playerInputSkills[ currentCommander ].datas.name );
            // Removes the used plate and the card deck.
            ui.DelPlate( no );
            //スキルカードデッキ削除
            StartCoroutine( ui.DestroySkillCardDeck() );

        }

        public void NextMember(){ //進む
            CDebug.Logx(CDEnum.BTL, "次のメンバーへ" );
            // Moves to the next member and sets isInput, so state 1 reads the remaining count on
            // its next pass.
            NextCurrentCommander();
            isInput = true;
        }

        public void PrevMember(){ //戻る
            CDebug.Logx(CDEnum.BTL, "前のメンバー" );
            // Sends the loop back to state 0, so the current step, コマンド入力 during input, is
            // recomputed.
            procWaitSwitch = 0;
        }

        private void SetCurrentCommander(){
            // count[0] becomes the number of members to enter (ui.commandMode) and count[1] the
            // slot of the first member who can fight.
            List<int> count = calc.GetPlayerPartyCount();
            ui.commandMode = count[0];

            //モードは闘える人数
            if(ui.commandMode < 1){
                // currentCommander -1 means nobody can take input.
                CDebug.Logx(CDEnum.BTL, "自軍パーティに有効な人員がいません。("+ui.commandMode+")");
                currentCommander = -1;
            }else{
                currentCommander = count[1]; //トップに闘えるメンバーの表示

                topNumber = count[1];
                CDebug.Logx(CDEnum.BTL, "有効な自軍人数:" + ui.commandMode + "  トップメンバー位置:"  + currentCommander );

                // Resets the debug card viewer with playerCount placeholder entries on each side.
                ui.debugCardCommandListViewer.Init( DataSetDef.SetInitialize<string>( playerCount, " * " ), DataSetDef.SetInitialize<string>( playerCount, " * " ) );
            }
        }

        private void NextCurrentCommander(){
            ui.rightClickPermit = false; //スキルのターゲットや元に戻るといった行動をした時の初期化対策
            CDebug.Logx(CDEnum.BTL, "次のカレントメンバー検索" );
            // The count is lowered first. When it reaches 0, currentCommander stays where it is
            // and state 1 starts the round.
            ui.commandMode --;

            if(ui.commandMode > 0){
                // Steps currentCommander once for every slot examined, including the one it stops
                // at. For example, from 0 with slot 1 empty and slot 2 alive, it ends at 2. Empty,
                // dead and INABILITY slots are skipped.
                for( int i = currentCommander + 1; i < 5; i++){
                    //存在しないキャラ
                    if( calc.BTL_Player.division[i] == null ){
                        CDebug.Logx(CDEnum.BTL, "[" + i + "]存在しない" );
                        currentCommander ++;
                        continue;
                    }
                    //死んでる状態だったら次へ
                    if( calc.BTL_Player.division[i].DEATH == true ){
                        CDebug.Logx(CDEnum.BTL, "[" + i + "]死んでる" );
                        currentCommander ++;
                        continue;
                    }
                    //戦闘不能状態だったら次へ
                    if( calc.BTL_Player.division[i].INABILITY == true ){
                        CDebug.Logx(CDEnum.BTL, "[" + i + "]動けない" );
                        currentCommander ++;
                        continue;
                    }
                    CDebug.Logx(CDEnum.BTL, "[" + i + "]次のメンバ" );
                    currentCommander ++;
                    break;
                }
            }
            CDebug.Logx(CDEnum.BTL, "カレント：" + currentCommander + " 残り："+ ui.commandMode );
            isSearch = false;
        }

        public void InputCancel(){
            ui.rightClickPermit = false;

            CDebug.Logx(CDEnum.BTL, "isInputMenu="+isInputMenu+" isAllySelect="+isAllySelect);
            // Cancel order: a pending ally-target choice is undone first. Otherwise, if
            // currentCommander is past the top member, input steps back one member. At the top
            // member only the buttons are turned on again.
            if(isAllySelect){
                CDebug.Logx(CDEnum.BTL, "自軍対象入力キャンセル " + currentCommander + "番 No." );
                ui.CancelAllySelect();
                ui.skillCtrls[ui.currentSkillPlate].OnExit();
                ui.CheckRaycastPlate();
            }else if(isInputMenu && !CheckTopMember()){
                // Walks back from the previous slot. Each skipped empty, dead or INABILITY slot
                // also has its command reset to -1. At the first living slot, that member's gauge
                // or item choice is undone, its command is reset and commandMode goes up by one.
                CDebug.Logx(CDEnum.BTL, "[C-Num:" + currentCommander + "]コマンド入力キャンセル " + (currentCommander-1) + "番 No." + playerInputCommandList[ currentCommander - 1 ] );

                for(int i = currentCommander - 1; i > -1; i--){
                    //存在しないキャラ
                    if( calc.BTL_Player.division[i] == null ){
                        CDebug.Logx(CDEnum.BTL, "[" + i + "]存在しない" );
                        currentCommander --;
                        playerInputCommandList[ currentCommander ] = -1;
                        continue;
                    }
                    //死んでる状態だったら次へ
                    if( calc.BTL_Player.division[i].DEATH == true ){
                        CDebug.Logx(CDEnum.BTL, "[" + i + "]死んでる" );
                        currentCommander --;
                        playerInputCommandList[ currentCommander ] = -1;
                        continue;
                    }
                    //戦闘不能状態だったら次へ
                    if( calc.BTL_Player.division[i].INABILITY == true ){
                        CDebug.Logx(CDEnum.BTL, "[" + i + "]動けない" );
                        currentCommander --;
                        playerInputCommandList[ currentCommander ] = -1;
                        continue;
                    }
                    //合体スキル入力時はゲージを戻す
                    if(calc.playerInputSkills[ currentCommander - 1 ].datas.classification == 1){
                        // Undoes a combined-skill choice by giving back the 1000 gauge points
                        // taken in InputCommands.
                        view.specialGauges[0].SetValues( calc.BTL_Player.CalcGauge(1000), 0 );
                    }
                    //アイテム使用のキャンセル
                    if(playerInputCommandList[ currentCommander - 1 ] == 10){
                        // An item choice (command 10) is undone through the matching item's
                        // provisional count cost.
                        CDebug.Logx(CDEnum.BTL, "[" + i + "]アイテム");
                        //アクティブスキルのIDと所持アイテムのアクティブスキルIDでフィルタ
                        DataSet.ItemData itemData = UserDataSet.Save.itemData.Find(a => a.datas.active.id == calc.playerInputSkills[currentCommander - 1].datas.id );
                        if(itemData.IsNull()){
                            UnityEngine.Debug.LogError("消耗品がみつかりません。");
                        }
                        if(itemData.cost == 0){
                            UnityEngine.Debug.LogError("仮消費値は0です。");
                        }
                        itemData.cost -= 1;
                        CDebug.Logx(CDEnum.BTL, "仮消費　" + itemData.datas.name + ":" +itemData.cost);
                    }
                    CDebug.Logx(CDEnum.BTL, "[" + i + "]前のメンバ" );
                    currentCommander --;
                    playerInputCommandList[ currentCommander ] = -1;
                    ui.commandMode ++; //戻ってくるときはlistについてないので足す
                    break;
                }
                CDebug.Logx(CDEnum.BTL, "カレント：" + currentCommander + " 残り："+ ui.commandMode );
                //解除対象
                calc.p2eTargetList[currentCommander] = -1;
                // The member returned to loses both targets, and the plates and card deck are
                // cleared before input resumes.
                calc.p2pTargetList[currentCommander] = -1;
                ui.DelPlate( -1 );
                //スキルカードデッキ削除
                StartCoroutine( ui.DestroySkillCardDeck() );
                ui.debugCardCommandListViewer.ResetCardNumber( 0, currentCommander );
                isSearch = false;
            }else{
                // At the top member there is nothing to undo, so only the common and status
                // buttons come back.
                ui.SwitchEnableCommonButtons( true );
                ui.SwitchStatusButton( true );
            }
        }

        private bool CheckTopMember(){
            // Compares against the first fighting slot, so cancelling at that member never walks
            // back past it.
            return currentCommander == calc.GetPlayerPartyCount()[1];
        }

        private void NextProc(){
            // During a member change battleProc is left unchanged, so the step that was running is
            // computed again.
            if(ui.isMemberChange){
                CDebug.Logx(CDEnum.BTL, "-手動入替え処理-");
            }else{
                float nt = Time.realtimeSinceStartup;
                CDebug.Logx(CDEnum.BTL, $"現在の処理から次の処理へ移行する[isRoundBattle:{isRoundBattle}][isRoundEnd:{isRoundEnd}]");
                CDebug.Logx(CDEnum.BTL, "<color=#4169e1>　　⇨ 今の処理："+battleProc.ToString()+"</color>");

                // After any of the four playing steps, a wiped-out player front line sends the
                // battle to ＰＴ入替判定, which then goes to ラウンド終了判定. The rest of the round's
                // initiative and the post-battle steps are skipped. Failing that, CheckBattleEnd
                // after those steps or after ラウンド終了判定 jumps to 報酬効果処理.
                if((battleProc == BattleProc.戦闘前効果処理 || battleProc == BattleProc.ラウンド戦闘 || battleProc == BattleProc.戦闘後効果処理 || battleProc == BattleProc.継続効果処理) && calc.CheckAnnihilationPlayerFront()){
                    CDebug.Logx(CDEnum.BTL, "前衛全滅による入れ替え");
                    battleProc = BattleProc.ＰＴ入替判定;
                }else if((battleProc == BattleProc.戦闘前効果処理 || battleProc == BattleProc.ラウンド戦闘 || battleProc == BattleProc.戦闘後効果処理 || battleProc == BattleProc.継続効果処理 || battleProc == BattleProc.ラウンド終了判定) && calc.CheckBattleEnd( roundCount )){
                    CDebug.Logx(CDEnum.BTL, "完全全滅|制限時間による戦闘終了");
                    battleProc = BattleProc.報酬効果処理;
                }else{
                    CDebug.Logx(CDEnum.BTL, "【"+battleProc.ToString()+"】処理移行判定(ラウンド戦闘中？:" + isRoundEnd + ")");
                    // The fixed order of steps. ラウンド戦闘 repeats until isRoundEnd, and ラウンド終了判定
                    // either starts a new round at 戦闘前会話 or ends at 報酬効果処理. Any step not listed,
                    // including 戦闘結果 itself, maps to 戦闘結果.
                    battleProc =
                     battleProc == BattleProc.初期設定 ? BattleProc.スタンバイ :
                     battleProc == BattleProc.スタンバイ ? BattleProc.開幕効果計算 :
                     battleProc == BattleProc.開幕効果計算 ? BattleProc.開幕効果処理 :
                     battleProc == BattleProc.開幕効果処理 ? BattleProc.戦闘前会話 :
                     battleProc == BattleProc.戦闘前会話 ? BattleProc.コマンド入力 :
                     battleProc == BattleProc.コマンド入力 ? BattleProc.戦闘前効果計算 :
                     battleProc == BattleProc.戦闘前効果計算 ? BattleProc.戦闘前効果処理 :
                     battleProc == BattleProc.戦闘前効果処理 ? BattleProc.イニシアティブ :
                     battleProc == BattleProc.イニシアティブ ? BattleProc.ラウンド戦闘 :
                     battleProc == BattleProc.ラウンド戦闘 ? (isRoundEnd ? BattleProc.戦闘後効果計算 : BattleProc.ラウンド戦闘) :
                     battleProc == BattleProc.戦闘後効果計算 ? BattleProc.戦闘後効果処理 :
                     battleProc == BattleProc.戦闘後効果処理 ? BattleProc.継続効果計算 :
                     battleProc == BattleProc.継続効果計算 ? BattleProc.継続効果処理 :
                     battleProc == BattleProc.継続効果処理 ? BattleProc.ラウンド終了判定 :
                     battleProc == BattleProc.ＰＴ入替判定 ? BattleProc.ラウンド終了判定 :
                     battleProc == BattleProc.ラウンド終了判定 ? (procNextRound ? BattleProc.戦闘前会話 : BattleProc.報酬効果処理) :
                     battleProc == BattleProc.報酬効果処理 ? BattleProc.戦闘勝敗判定 :
                     battleProc == BattleProc.戦闘勝敗判定 ? BattleProc.戦闘後会話 :
                     battleProc == BattleProc.戦闘後会話 ? BattleProc.戦闘結果 :
                     BattleProc.戦闘結果 ;
                }
                CDebug.Logx(CDEnum.BTL, "<color=#4169e1>　　⇨ 次の処理："+battleProc.ToString()+"</color>");
                nt = Time.realtimeSinceStartup - nt;
                CDebug.Logx(CDEnum.BTL, "--[次処理移行-処理時間："+ nt.ToString("0.00000") +"] 次の処理=" + battleProc.ToString());
            }

        }

        void Update ()
        {
            // Moves the auto indicator to y 279 when auto starts and to y 500 when it ends;
            // autoImage keeps it from being moved every frame.
            if(!autoImage){
                if(autoSkip){
                    autoImage = true;
                    auto.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 279);
                }
            }else if(!autoSkip){
                autoImage = false;
                auto.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 500);
            }
        }

        public void OnAutoRightClickWait(){
            // Each call starts a new watcher coroutine and keeps only the latest handle.
            autoRightClickWait = true;
            autoRightClickWaitCoroutine = StartCoroutine(OnAutoRightClick());
        }
        private bool autoRightClickWait;
        private IEnumerator OnAutoRightClick(){
            while(autoRightClickWait){
                // A right mouse button release turns auto play off and ends the watcher; otherwise
                // it checks again next frame.
                if(Input.GetMouseButtonUp(1)){
                    autoRightClickWait = false;
                    autoSkip = false;
                }
                yield return null;
            }
        }

        public override void OnKeyUpdate(){
        }

        public override void OnRightClick(){
            // Nothing happens unless ui.rightClickPermit is set, and the permit is consumed at
            // once. The character window is closed independently of the chain below, which then
            // closes the enemy window, the item window, the member-change window or, when none of
            // them applies, cancels input.
            if( ui.rightClickPermit ){
                CDebug.Logx(CDEnum.BTL, "【右クリック許可中】");
                ui.rightClickPermit = false;
                ui.SwitchEnableCommonButtons( false );
                ui.SwitchStatusButton( false );
                // Closes the character window and any open passive list, then turns the buttons
                // back on.
                if(charaInfo.mode){
                    CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/SE0898_general_07");
                    CDebug.Logx(CDEnum.BTL, "右クリック - 自軍情報消去");
                    charaInfo.CursorImageClear();
                    charaInfo.HideCharacterInformationWindow();
                    if(passiveInfo.isView){
                        passiveInfo.HidePassiveInformation();
                    }
                    ui.SwitchEnableCommonButtons( true );
                    ui.SwitchStatusButton( true );
                }
                if(enemyInfo.mode){
                    CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/SE0898_general_07");
                    CDebug.Logx(CDEnum.BTL, "右クリック - 敵軍情報消去");
                    enemyInfo.HideEnemyInformationWindow();
                    ui.SwitchEnableCommonButtons( true );
                    ui.SwitchStatusButton( true );
                }else if(itemUseCrtl.mode){
                    // In the item window, a pending ally target is cancelled first; otherwise the
                    // window itself closes.
                    CDebug.Logx(CDEnum.BTL, "右クリック - アイテム使用ウインドウ消去");
                    if(isAllySelect){
                        CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/SE0898_general_07");
                        CDebug.Logx(CDEnum.BTL, "対象の入力をキャンセル(自軍)" + currentCommander + "番 No." );
                        ui.CancelAllySelectItems();
                    }else{
                        itemUseCrtl.HideWindow();
                        ui.SwitchEnableCommonButtons( true );
                        ui.SwitchStatusButton( true );
                    }
                }else if(memChangeCrtl.isView){
                    CDebug.Logx(CDEnum.BTL, "右クリック - メンバー入替ウインドウ消去");
                    // In the member-change window, the first right click drops the selected member
                    // and grants the permit again, and the next one closes the window.
                    if(memChangeCrtl.selected){
                        memChangeCrtl.selected = false;
                        CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/SE0898_general_07");
                        CDebug.Logx(CDEnum.BTL, "選択中をキャンセル " + memChangeCrtl.selectedNumber + "番 No." );
                        memChangeCrtl.CancelSelected(memChangeCrtl.selectedNumber);
                        memChangeCrtl.selectedNumber = -1;
                        ui.rightClickPermit = true;
                    }else{
                        memChangeCrtl.HideMemberChangeWindow();
                        ui.SwitchEnableCommonButtons( true );
                        ui.SwitchStatusButton( true );
                    }
                }else{
                    CDebug.Logx(CDEnum.BTL, "右クリック - コマンド入力キャンセル");
                    // Plays a sound through PlaySystem, then steps input back through InputCancel.
                    CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem("", "effectaudio/SE0898_general_07");
                    InputCancel();
                }
            }
        }
        public override void OnClick(){
            // Only during round playback with auto on, a click turns off the view's auto flag and
            // resets the indicator state.
            if(autoSkip && isRoundBattle){
                CDebug.Logx(CDEnum.BTL, $"BattleControl.OnClick()");
                autoImage = false;
                _view.isAuto = false;
                CDebug.Logx(CDEnum.BTL, "自動戦闘キャンセル");
            }
        }

        private List<string> BattleLogs(){
            List<string> logs = new List<string>();

            return logs;
        }
        private List<string> BattleTags(){
            List<string> tags = new List<string>();

            return tags;
        }

        public void ShowHideTestButton(){
            //全てのボタンオブジェクトの表示を切り替え
            foreach(GameObject obj in testButtons){
                // Only objects that carry a Button component are toggled.
                if(obj.GetComponent<Button>()){
                    obj.SetActive(!obj.activeSelf);
                }
            }
        }

        public void ForkResultTest(){
            CDebug.Logx(CDEnum.BTL, "戦闘結果テスト：");
            // Test shortcut. With commandMode 0 and isInput true, state 1 goes to state 4,
            // NextProc moves from 戦闘後会話 to 戦闘結果, and resultTest makes that step build the test
            // result tags for a player win.
            resultTest = true;
            ui.commandMode = 0;
            isInput = true;
            battleResult = -1; //プレイヤーの勝ち
            battleProc = BattleProc.戦闘後会話;
            GameObject.Find("Result Test Button").SetActive(false);
        }

        public void OnNext(){
            // Forwards the next request to the view's WaitReleaser.
            view.WaitReleaser();
        }
        [SerializeField] private List<GameObject> testButtons;
        /// <summary>
        /// Set only by ForkResultTest; selects the test result tags at 戦闘結果.
        /// </summary>
        private bool resultTest;

        private void GetEnemyCommand( ){
            CDebug.Logx(CDEnum.BTL, "敵行動コマンド取得" );
            // Enemy commands are picked at 戦闘前効果計算, after the gauge counts of both parties are
            // reset.
            FunctionDataSet.Instance.battleCalcF.InitGaugeCount(calc.battleParty.ToArray());
            List<string> sid = new List<string>(){
                "D0101", //割断,断0
                "D0202", //幻聴,幻1
                "D0102", //レンジ,遠0
            };

            for( int i = 0; i < 5; i++ ){
                DataSet.DivisionData dd = calc.battleParty[1].division[i];
                // Only living enemies without a skill already set get a new command.
                if( dd != null && dd.DEATH == false && calc.enemyInputSkills[ i ] == null ){
                    bool b;
                    int select;
                    int level;
                    // When a command is found, the skill comes from the shared active skill list
                    // at index select, and its level is set to 1 rather than the returned level.
                    b = FunctionDataSet.Instance.battleCalcF.GetSelectCommandEnemy( calc.BTL_Enemy, dd, out select, out level );
                    CDebug.Logx(CDEnum.BTL, "けんた" + "　：　" + dd.unique + "    UserDataSet.Save.activeSkill.skills[" + select + " ]" );
                    if(b){
                        CDebug.Logx(CDEnum.BTL, String.Format("[{0}] - UserDataSet.Save.activeSkill.skills[{1}] = {2}", dd.unique, select, UserDataSet.Save.activeSkill.skills.Count));
                        calc.enemyInputSkills[i] = UserDataSet.Save.activeSkill.skills [ select ];
                        calc.enemyInputSkillsLevel[i] = 1;
                        calc.e2pTargetList[i] = FunctionDataSet.Instance.battleCalcF.GetMainTargetDivisionEnemy( "" , i, calc.BTL_Player, calc.enemyInputSkills[i].datas.range, true );
                        // The enemy-to-player target is always chosen. An enemy-to-enemy target is
                        // chosen only if the skill's effects include one of the three ids in sid;
                        // otherwise it is -1.
                        DataSet.SkillData sPow = calc.enemyInputSkills[i].datas.effect.Find( a => sid.Contains(a.id));
                        calc.e2eTargetList[i] = sPow != null ?
                         FunctionDataSet.Instance.battleCalcF.GetMainTargetDivisionEnemy( sPow.id , i, calc.BTL_Enemy, calc.enemyInputSkills[i].datas.range, true ) : -1;
                        CDebug.Logx(CDEnum.BTL, "ターゲット選定　敵(" + i + ") -> 自(" + calc.e2pTargetList[ i ] + ")" );
                        CDebug.Logx(CDEnum.BTL, "ターゲット選定　敵(" + i + ") -> 敵(" + calc.e2eTargetList[ i ] + ")    -1時はeffectに回復系がない" );
                        CDebug.Logx(CDEnum.BTL, "敵ユニットのコマンド選択[" +  dd.units[0].unique + "]=>[" + calc.BTL_Player.division[ calc.e2pTargetList[i] ].units[0].unique + "]" );
                        CDebug.Logx(CDEnum.BTL, "　カード["+ select +"]　ID:" + calc.enemyInputSkills[ i ].datas.id + "  name:" + calc.enemyInputSkills[ i ].datas.name + " Lv." + calc.enemyInputSkillsLevel[ i ] );
                    }
                }
            }
        }

        public int EnemySelectTarget(){
            // Picks random slots 0 to 4 until it hits a present, living player member, and returns
            // that slot.
            CDebug.Logx(CDEnum.BTL, "敵軍->自軍　ターゲット選択(ランダム)" );
            int target = -1;
            do{
                int r = UnityEngine.Random.Range(0, 5 );
                if( calc.BTL_Player.division[ r ] != null && calc.BTL_Player.division[ r ].DEATH == false ){
                    target = r;
                }
            }while( target == -1 );
            return target;
        }

        private void GetEnemyCommandTEST(){
            List<int> listCount = calc.GetPlayerPartyCount();
            CDebug.Logx(CDEnum.BTL, "敵行動コマンド取得(※テスト用)" );
            for( int i = 0; i < 5; i++ ){
                DataSet.DivisionData md = calc.battleParty[1].division[i];
                if( md != null ){
                    calc.e2pTargetList[ i ] = listCount[ 1 ];

                    List<int> skillLevel;
                    List<int> workUnitActiveSkillIndex =
                    FunctionDataSet.Instance.divisionDataF.GetActiveSkillIndex( md, out skillLevel, false );

                    int race = UnityEngine.Random.Range( 0, workUnitActiveSkillIndex.Count );
                    CDebug.Logx(CDEnum.BTL, "level=" + skillLevel.Count );
                    calc.enemyInputSkills[i] = UserDataSet.Save.activeSkill.skills [ workUnitActiveSkillIndex [ race ] ];
                    calc.enemyInputSkillsLevel[i] = skillLevel[race];
                }
            }
        }


        private void ViewCommandTarget( ){
            // Logging only: prints both sides' targets and chosen skills, and adds the ally
            // target's name when a target index is set.
            CDebug.Logx(CDEnum.BTL, "■■■ 自軍側目標リスト ■■■");
            for( int i = 0; i < 5; i++ ){
                if( calc.battleParty[0].division[i] != null ){
                    CDebug.Logx(CDEnum.BTL, "　[" + i + "]" + calc.battleParty[0].division[i].unique );
                    CDebug.Logx(CDEnum.BTL, "　　自軍＝＞敵軍：" + calc.p2eTargetList[i] );
                CDebug.Logx(CDEnum.BTL, "　　自軍＝＞自軍：" + calc.p2pTargetList[i] );
                if( calc.playerInputSkills[i] != null ){
                        CDebug.Logx(CDEnum.BTL, "　　　使用スキル：" + calc.playerInputSkills[i].datas.name + (calc.p2pTargetList[i] > -1 ? " => " + calc.battleParty[0].division[calc.p2pTargetList[i]].unique : "") );
                }
                }
            }
            CDebug.Logx(CDEnum.BTL, "■■■ 敵軍側目標リスト ■■■");
            for( int i = 0; i < 5; i++ ){
                if( calc.battleParty[1].division[i] != null ){
                    CDebug.Logx(CDEnum.BTL, "　[" + i + "]" + calc.battleParty[1].division[i].unique );
                    CDebug.Logx(CDEnum.BTL, "　　敵軍＝＞自軍：" + calc.e2pTargetList[i] );
                    CDebug.Logx(CDEnum.BTL, "　　敵軍＝＞敵軍：" + calc.e2eTargetList[i] );
                    if( calc.enemyInputSkills[i] != null ){
                        CDebug.Logx(CDEnum.BTL, "　　　使用スキル：" + calc.enemyInputSkills[i].datas.name + (calc.e2eTargetList[i] > -1 ? " => " + calc.battleParty[1].division[calc.e2eTargetList[i]].unique : "") );
                    }
                }
            }
        }


        private void CheckJunction(  ){
        }
    }
}
