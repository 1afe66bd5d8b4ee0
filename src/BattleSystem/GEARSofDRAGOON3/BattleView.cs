/*
 * Drives the battle presentation from text cues. OnExecCue picks a coroutine by the first word of
 * each tag and decodes the rest into a code object; the coroutines load asset bundles, move the
 * camera, play particles, sounds and voices, and update sprites and status panels. They coordinate
 * only through shared fields: isAction and isMove count running work, the hierarchy list counts
 * actions per level, and flags such as isReadEnemy, isCreateStage and nonAttackFx release waiting
 * coroutines. A "register" cue builds the stage before "sprite" cues may show enemies. Actions of
 * one level wait until all lower levels finish.
 */
using CoreSystem;
using CoreSystem.SoundManager;
using DataSet;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Runtime;

namespace BattleSystem.GEARSofDRAGOON3 {

  public class BattleView : ViewCueBase {
    #region ----変数・定数・プロパティ・参照郡----
    public ParticlePlayer pp {
      get { return particlePlayer; }
    }
    public BattleControl btlCtrl {
      get { return ctrl; }
    }
    public BattleCalc calc {
      get { return battleCalc; }
    }
    public BattleExec exec {
      get { return battleExec; }
    }
    public BattleResultControl viewResult {
      get { return result; }
    }

    [SerializeField] UiHandler uiHandler = null;
    [SerializeField] StageLoader stageLoader = null;
    [SerializeField] GameObject waitCanvas = null;
    /// <summary>
    /// Filled by each "result" cue in OnExecCue and handed to result.Initialize by ShowResult; the
    /// same instance is decoded again for every result cue rather than replaced.
    /// </summary>
    ResultCode resultCode = new ResultCode();
    [SerializeField] ParticlePlayer particlePlayer = null;
    [SerializeField] BattleControl ctrl = null;
    [SerializeField] BattleCalc battleCalc = null;
    [SerializeField] BattleExec battleExec = null;
    [SerializeField] BattleResultControl result = null;

    [SerializeField] GameObject backImage = null;
    [SerializeField] GameObject backCollier = null;
    /// <summary>
    /// Full-screen Image used for every fade: Start makes it opaque, BattleInit fades it out and
    /// deactivates it, and BlackOut and BlackIn reuse it. DOFade changes only alpha, so the panel
    /// keeps the white colour set in Start.
    /// </summary>
    [SerializeField] GameObject fadePanel = null;

    [SerializeField] GameObject cameraObject = null;
    [SerializeField] GameObject mainCamera = null;
    [SerializeField] GameObject statusCamera = null;
    /// <summary>
    /// Calls GetComponent on every read, so each use looks the Camera up again; the Recovery
    /// motions in Attack and Guard receive it.
    /// </summary>
    public Camera camera {
      get { return mainCamera.GetComponent<Camera>(); }
    }

    [SerializeField] InformationScroll Explanation = null;
    /// <summary>
    /// Indexed by enemy slot: SpriteCode.num, ActionCode.local with side 1, and the division index
    /// in EnemySpriteUpdate all address the same entry, so its order must match the enemy division
    /// list.
    /// </summary>
    [SerializeField] List<GameObject> unitSpriteEnemy = null;
    [SerializeField] List<GameObject> unitSpritePlayer = null;
    [SerializeField] List<GameObject> statusParent = null;
    /// <summary>
    /// Player status panels, indexed by slot in the same way as unitSpritePlayer; MakeStatus,
    /// UpdateStatus and Guard's hit effect use this index.
    /// </summary>
    [SerializeField] List<StatusControl> statusCtrlPlayer = null;
    [SerializeField] List<StatusControl> statusCtrlEnemy = null;
    /// <summary>
    /// Shared enemy status group: the camera methods shift it between field positions 0 and 1, and
    /// the status and attack code set its name plates and target marker.
    /// </summary>
    public EnemyStatusGroupControl statusGroupCtrlEnemy;
    [SerializeField] GameObject battleScript = null;
    /// <summary>
    /// Entry 0 is filled from the player gauge values and entry 1 from the enemy values in
    /// BattleInit; SpecialGaugeUpdate indexes it by side, so the side must be 0 or 1.
    /// </summary>
    [SerializeField] List<SpecialGaugeControl> spGauges = null;
    public List<SpecialGaugeControl> specialGauges {
      get { return spGauges; }
    }

    [SerializeField] SkillAttackCutinControl skillCutinCtrl = null;
    [SerializeField] AssaultChainControl assaultChainCtrl = null;
    [SerializeField] GameObject WarfarePanle = null;
    [SerializeField] TextMeshProUGUI WarfarePanleText = null;
    [SerializeField] List<Sprite> warfarePanleImages = null;

    [SerializeField] List<GameObject> selfExplosion = null;

    public UserDataSet userdata {
      get { return UserDataSet.Save; }
    }

    [SerializeField] GameObject panelParent = null;

    [HideInInspector] public GameObject tipObject = null;
    /// <summary>
    /// When true, OnActiveWaitModal deletes the ConditionTipBoardControl on tipObject and clears
    /// both fields, so an open tip does not stay above the wait modal.
    /// </summary>
    public bool tipView = false;

    [SerializeField] GameObject virtualPlayerBeacon = null;
    [SerializeField] GameObject targetMark = null;
    [SerializeField] GameObject targetMarkCanvas = null;
    #endregion

    #region ----初期化のための変数・プロパティ----
    public List<Sprite> SpriteShadowList = null;
    public List<Material> skyboxs = null;

    List<Vector3> statusPosion = null;
    /// <summary>
    /// Replaced by every "register" cue; the "open" cue and the parameterless CameraControlX read
    /// whatever was decoded last.
    /// </summary>
    RegisterCode registerCode = new RegisterCode();
    List<ActionCode> actionCode = new List<ActionCode>();
    List<AssaultCutinCode> cutinCode = new List<AssaultCutinCode>();
    #endregion

    //--------------------------
    #region ----処理チェック用の変数・プロパティ----
    [HideInInspector] public bool isCreateStage = false;
    /// <summary>
    /// Set by BattleInit once the enemy list has been read; until then MakeSprite waits before
    /// mounting any enemy image.
    /// </summary>
    [HideInInspector] public bool isReadEnemy = false;
    /// <summary>
    /// Set at the end of BattleInit after the fade; MakeSprite waits on it before activating and
    /// spawning each enemy.
    /// </summary>
    [HideInInspector] public bool isViewStage = false;
    [HideInInspector] public bool isWaitModal = false;
    /// <summary>
    /// Guards OnActiveWaitModal so repeated "modal" cues open the wait canvas only once;
    /// OnPassiveWaitModal and Delete clear it.
    /// </summary>
    [HideInInspector] public bool isBattleExec = false;
    /// <summary>
    /// Cleared together with the modal flags when OnPassiveWaitModal finishes.
    /// </summary>
    public bool isTagExe = false;

    int _isViewDamageValues = 0;
    [HideInInspector]
    public int isViewDamageValues {
      get { return _isViewDamageValues; }
      set { _isViewDamageValues = value; }
    }

    int _isSetFx = 0;
    [HideInInspector]
    public int isSetFx {
      get { return _isSetFx; }
      set { _isSetFx = value; }
    }

    int _isPlayFx = 0;
    [HideInInspector]
    public int isPlayFx {
      get { return _isPlayFx; }
      set { _isPlayFx = value; }
    }

    int _isMake = 0;
    /// <summary>
    /// The HideInInspector attribute here applies to battleStartFlg, the next declaration; isMake
    /// is a property and is not serialised in any case.
    /// </summary>
    [HideInInspector]
    public bool battleStartFlg = false;
    /// <summary>
    /// ViewInit waits while this is above zero (and makeStart is false) before it reads the data
    /// sets.
    /// </summary>
    public int isMake {
      get { return _isMake; }
      set { _isMake = value; }
    }

    /// <summary>
    /// Count of running camera and plate tweens: each tween raises it on start and lowers it on
    /// completion, and ClickSkip keeps polling only while it is above zero. Serialised, so the
    /// current count shows in the Inspector.
    /// </summary>
    [SerializeField] int _isMove = 0;
    [HideInInspector]
    public int isMove {
      get { return _isMove; }
      set { _isMove = value; }
    }

    /// <summary>
    /// Count of running sprite creation, Attack and Guard coroutines. BattleInit, Attack, Guard,
    /// UpdateStatus, SpecialGaugeUpdate and BattleScript wait while it is above zero, so every
    /// increment needs a matching decrement or those waits never end.
    /// </summary>
    [SerializeField] int _isAction = 0;
    [HideInInspector]
    public int isAction {
      get { return _isAction; }
      set { _isAction = value; }
    }

    int _isPanels = 0;
    [HideInInspector]
    public int isPanel {
      get { return _isPanels; }
      set { _isPanels = value; }
    }
    #endregion

    //--------------------------
    #region ゲームオプション-バトルオプション
    [HideInInspector] public OptionDataSet optionData {
      get { return _optoinData; }
    }
    /// <summary>
    /// 戦闘をオートに設定
    /// </summary>
    [HideInInspector]
    public bool isAuto {
      // Reads and writes the shared battle option object directly, so a change here is seen by
      // every other reader of _optoinData.
      get { return _optoinData.battleOption.auto; }
      set { _optoinData.battleOption.auto = value; }
    }
    /// <summary>
    /// オートオプションを設定
    /// </summary>
    [HideInInspector]
    public int autoType {
      get { return _optoinData.battleOption.autoType; }
      set { _optoinData.battleOption.autoType = value; }
    }
    /// <summary>
    /// クリック待機の有無
    /// </summary>
    [HideInInspector]
    public bool isClick {
      get { return _optoinData.battleOption.click; }
      set { _optoinData.battleOption.click = value; }
    }
    /// <summary>
    /// クリックの待ち時間
    /// </summary>
    [HideInInspector]
    public float zWait {
      // The setter stores the raw option while the getter adds miniStop, so a read after a write
      // differs: clickWait 0 reads as 0.25, and setting 1 then reading gives 1.25.
      // OnPassiveWaitModal and RoundBattlingEnd use it as their wait when click waiting is off.
      get { return _optoinData.battleOption.clickWait + miniStop; }
      set { _optoinData.battleOption.clickWait = value; }
    }
    /// <summary>
    /// オートの待ち時間
    /// </summary>
    [HideInInspector]
    public float xWait {
      // Adds miniWait to the stored wait time, so tweens scaled by it never take zero time:
      // waitTime 0 gives 0.05 s, and waitTime 1 gives a 1.05 s camera move.
      get { return _optoinData.battleOption.waitTime + miniWait; }
      set { _optoinData.battleOption.waitTime = value; }
    }
    /// <summary>
    /// パーティクルを有効にするか
    /// </summary>
    [HideInInspector]
    public bool particle {
      get { return _optoinData.battleOption.particle; }
    }
    /// <summary>
    /// カットインを表示するかしないか
    /// </summary>
    [HideInInspector]
    public bool viewCutin {
      get { return _optoinData.battleOption.viewCutin; }
    }
    /// <summary>
    /// パネルを表示するかしないか
    /// </summary>
    [HideInInspector]
    public bool viewPlate {
      get { return _optoinData.battleOption.viewPlate; }
    }
    /// <summary>
    /// 戦闘EX会話を表示するか
    /// </summary>
    [HideInInspector]
    public int scriptEvent {
      get {
        // Logs the option object before returning the script setting.
        CDebug.Logx(CDEnum.BTL, "_optoinData.battleOption.script=" + _optoinData.battleOption?.ToString());
        return _optoinData.battleOption.script;
      }
    }
    /// <summary>
    /// ツールチップを表示する待ち時間
    /// </summary>
    [HideInInspector]
    public float tipWait {
      get { return _optoinData.battleOption.tooltip; }
      set { _optoinData.battleOption.tooltip = value; }
    }
    /// <summary>
    /// 背景を表示するかしないか
    /// </summary>
    [HideInInspector]
    public bool backDisplay {
      get { return _optoinData.battleOption.display; }
    }
    GameData gamedata {
      get { return UserDataSet.Save.gameData; }
    }
    #endregion

    //--------------------------
    #region ---非表示の為のパラメータ群----
    [HideInInspector] public float miniWait = 0.05f;
    [HideInInspector] public float miniStop = 0.25f;
    /// <summary>
    /// Seconds per hit index used to stagger hits when no attack particle reports them: hit 2 waits
    /// 0.5 s, hit 3 waits 0.75 s.
    /// </summary>
    float hitDelay = 0.25f;
    [HideInInspector] public List<Vector3> unitDefaultPositions;
    [HideInInspector] public bool isClickSkip = false;
    [HideInInspector] public bool modalMode = false;
    [HideInInspector] public bool InitializeEnd = false;
    /// <summary>
    /// Shared between coroutines: Attack sets it from whether an active action has a particle,
    /// UpdateStatus forces it true for c.only, and Guard and UpdateStatus read it to decide whether
    /// to wait for attack particles.
    /// </summary>
    [HideInInspector] public bool nonAttackFx = false;
    [HideInInspector] public bool nonDefenseFx = false;
    #endregion

    //--------------------------
    #region Editer上の制御用パラメータ
    [Header("BG Test variable")]
    public string bgScene = "btl_bg_d13_15_00";
    public Int32 bgPoint = 0;
    public CameraClearFlags cameraClearFlags = CameraClearFlags.Skybox;
    public int skyNo = 1;
    public int testCameraPos = 1;
    public int testGaugePlayer = 0;
    public int testGaugeEnemy = 0;

    [HideInInspector]
    public LDUnitScriptDataSet LDunitScriptDataSet;

    [HideInInspector]
    public LDSkillInformationDataSet skillInformationDataSet;

    bool _nonDataSet = true;
    /// <summary>
    /// Editerテスト用：trueの場合UserDataSetから情報を取得する
    /// </summary>
    public bool isTest {
      get { return _nonDataSet; }
    }

    // -------------------
    #region View Flags

    [Header("View Flags")]
    public bool is3D = false;
    public bool isPlaySkillFaceCutin = false;

    /// <summary>
    /// Only read by ViewInit's wait condition alongside isMake.
    /// </summary>
    bool makeStart = false;

    // ------------------
    #endregion

    // -------------------
    #endregion
    //--------------------------
    #region キャッシュリスト
    private List<string> imageCash = new List<string>();
    private List<string> charaID = new List<string>();
    /// <summary>
    /// Bundle names already mounted through MountParticle, so each particle bundle and sub-particle
    /// bundle is mounted once per battle.
    /// </summary>
    private List<string> particleCache = new List<string>();
    /// <summary>
    /// Sound bundle names already mounted by Attack and Guard; later plays of the same sound skip
    /// the mount and load directly.
    /// </summary>
    private List<string> soundCache = new List<string>();
    private List<string> enemyCache = new List<string>();
    /// <summary>
    /// Voice names already mounted under voiceaudio/ by BattleInit, Attack and Guard; each voice
    /// bundle is mounted once.
    /// </summary>
    public List<string> voiceCache = new List<string>();
    /// <summary>
    /// Number of Attack, Guard coroutines currently running at each hierarchy level. Levels 0 to 3
    /// are used, and a coroutine at level n waits while any level below n is above zero.
    /// </summary>
    private List<int> hierarchy = DataSetDef.SetInitialize(4, 0);
    #endregion

    //---------
    private int createSpriteNumber = 0;
    private bool isWarfare = false;
    bool startCutin = false;

    /// <summary>
    /// This class only resets these lists in ActionInit and reads them: Guard and UpdateStatus
    /// compare attackFx.Count with the expected particle count and read the isHit flag of entry
    /// ac.hit.
    /// </summary>
    public List<GameObject> attackFx = null;
    public List<GameObject> damageFx = null;

    //---------
    #region ----MonoBehaviour関数----
    public override void ResetControlComponents() {
      // Delegates to SetControlComponents, which is empty here, so a reset does nothing in this
      // view.
      SetControlComponents();
    }
    public override void SetControlComponents() {
    }

    void Update() {
      // Marks the view ready only while no dialog is open, then lets the base class process cues
      // each frame.
      isStandBy = !DialogControl.isDialog;
      UpdateCall();
    }

    void Awake() {
      // Runs before Start, so FunctionDataSet.Instance is ready before Attack removes escaped
      // enemy party data.
      FunctionDataSet.Initialize();
    }

    void Start() {
      // Makes the fade panel fully opaque so nothing shows until BattleInit fades it out.
      fadePanel.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1);
      StartCoroutine(ViewInit());
    }
    #endregion

    //------------------------
    #region ----戦闘開始前の処理 コルーチン----
    IEnumerator ViewInit() {
      // Waits while user data is null, then while option data is null; every option property below
      // reads _optoinData, so nothing may use them before this passes.
      yield return new WaitForSecondsSkipFunc(-1, () => _userData.IsNull());
      CDebug.Logx(CDEnum.BTL, "各種データ読込完了：" + _userData?.ToString());
      yield return new WaitForSecondsSkipFunc(-1, () => _optoinData.IsNull());
      CDebug.Logx(CDEnum.BTL, "バトルオプション設定完了：" + _optoinData.battleOption?.ToString());
      CDebug.Logx(CDEnum.BTL, "ユニット情報作成待ち：" + makeStart);
      // With makeStart false, this waits until isMake drops to zero before loading the unit script
      // and skill information data sets.
      yield return new WaitForSecondsSkipFunc(-1, () => !makeStart && isMake > 0);

      LDunitScriptDataSet = AssetLoad.ReadDataSet<LDUnitScriptDataSet>($"dataset/{nameof(LDUnitScriptDataSet)}");
      skillInformationDataSet = AssetLoad.ReadDataSet<LDSkillInformationDataSet>($"dataset/{nameof(LDSkillInformationDataSet)}");
      CDebug.Logx(CDEnum.BTL, "スキル情報リスト数：" + skillInformationDataSet.Count);

      // The fx bundle is mounted only if the asset database does not already have it; the other
      // three bundles are mounted each time.
      if (!AssetLoad.IsAssetDB("fx")) {
        yield return AssetLoad.AssetBundleMount("fx");
        CDebug.Logx(CDEnum.BTL, "アクティブスキル効果パーティクルマウント：");
      }

      yield return AssetLoad.AssetBundleMount("itemresource");
      CDebug.Logx(CDEnum.BTL, "アイテムアイコン画像マウント：");

      yield return AssetLoad.AssetBundleMount("faces");
      CDebug.Logx(CDEnum.BTL, "フェイス画像マウント：");

      yield return AssetLoad.AssetBundleMount("commonresource");
      CDebug.Logx(CDEnum.BTL, "コマンドリソース：");

      // Set only after every data set and bundle above has loaded.
      battleStartFlg = true;
    }
    #endregion

    //------------------------
    #region ----各演出 コルーチン----
    ///<summary>敵・味方の作成</summary>
    IEnumerator MakeSprite(SpriteCode c) {
      // Counts this coroutine in isAction so BattleInit's wait before its fade covers image
      // loading for every enemy.
      isAction++;
      CDebug.Logx(CDEnum.BTL, string.Format("[isAction:{0}]ユニット作成[{1}][{2}]：{3}", isAction, c.num, c.enable, c.name));
      // Staggers enemies by slot: slot 0 starts at once and slot 3 after 0.75 s.
      yield return new WaitForSeconds(0.25f * c.num);
      // An absent slot hides its sprite and releases its isAction count before leaving, so
      // BattleInit is not held up by empty slots.
      if (!c.enable) {
        unitSpriteEnemy[c.num].SetActive(false);
        isAction--;
        CDebug.Logx(CDEnum.BTL, string.Format("[isAction:{0}]ユニット作成 不在ユニット処理[{1}]", isAction, c.num));
        yield break;
      }

      // Holds until BattleInit has read the enemy divisions and set isReadEnemy.
      yield return new WaitForSecondsSkipFunc(-1, () => !isReadEnemy);

      yield return AssetLoad.AssetBundleMount(c.image);
      // Prepares the sprite with its loaded image and the shadow picked by c.size, which must be a
      // valid index into SpriteShadowList.
      unitSpriteEnemy[c.num].GetComponent<UnitMotionControl>().StandbyInit(c, AssetLoad.Load<Sprite>(c.image), SpriteShadowList[c.size]);

      CDebug.Logx(CDEnum.BTL, "ユニット画像読み込み：" + c.image);

      // Released before the stage wait: BattleInit waits for isAction to reach zero before it sets
      // isCreateStage, so holding the count across the next wait would leave both coroutines
      // waiting on each other.
      isAction--;
      yield return new WaitForSecondsSkipFunc(-1, () => !isCreateStage);
      unitSpriteEnemy[c.num].SetActive(true);

      // Reinforcements show an arrival panel as they appear.
      if (c.isReinforcement) unitSpriteEnemy[c.num].GetComponent<UnitMotionControl>().GeneralPanel("援軍到着!!");

      // A spawn particle plays on the slot only when one is named and loads; otherwise the unit
      // just spawns.
      if (!c.particle.IsEmpty()) {
        CDebug.Logx(CDEnum.BTL, "fx-Name: "+c.particle);
        var particle = AssetLoad.Load<GameObject>(c.particle);
        if (!particle.IsNull()) {
          particlePlayer.SpriteSetAttack();
          particlePlayer.PlayParticle(particle, c.num, 1);
        }
      }
      unitSpriteEnemy[c.num].GetComponent<UnitMotionControl>().Spawn();

      CDebug.Logx(CDEnum.BTL, string.Format("[isAction:{0}]ユニット作成終了[{1}]：：{2}", isAction, c.num, c.name));
    }

    void CameraControlZ(int t) {
      // Every entry in the table is -15, so any t from 0 to 4 gives the same depth; other values
      // throw.
      isMove++;
      float[] z = new float[] { -15f, -15f, -15f, -15f, -15f, };
      // Moves the camera's parent rather than the camera, so this depth move and the rotations
      // below do not overwrite each other.
      this.mainCamera.transform.parent.transform.DOLocalMoveZ(z[t], 1f * xWait, false).SetEase(Ease.InOutQuart).OnComplete(() => { isMove--; });
      CDebug.Logx(CDEnum.BTL, "カメラｚ位置設定(" + t + "):" + z[t]);
    }

    /// <summary>
    /// カメラｘ位置変更[text]
    /// </summary>
    public void CameraControlX() {
      // Uses the camera index from the most recently decoded register cue.
      CameraControlX(registerCode.camera);
    }

    void CameraControlX(int t) {
      isMove++;
      //引き寄りのｘ位置
      float[] x = new float[] { 10f, 10f, 8f, 0f, 0f, };
      // Tilts the camera by the zoomed-in table: t 2 gives 8 degrees and t 3 gives 0, over 1 ×
      // xWait seconds; isMove drops when the tween completes.
      mainCamera.transform.DOLocalRotate(new Vector3(x[t], 0, 0), 1f * xWait, RotateMode.Fast).SetEase(Ease.OutSine).OnComplete(() => { isMove--; });
      // Moves the enemy status group to field position 1 to match the zoomed-in angle.
      statusGroupCtrlEnemy.BattlingFieldMovePositon(1);
      CDebug.Logx(CDEnum.BTL, "カメラx角度設定(" + t + "):" + x[t]);
    }

    /// <summary>
    /// カメラｘ位置設定
    /// </summary>
    public void DefaultCameraControlX(int t) {
      // The default table tilts further than CameraControlX: t 2 gives 10 degrees here against 8
      // there, and the enemy status group returns to position 0.
      isMove++;
      //ノーマルのｘ位置
      float[] x = new float[] { 14f, 12f, 10f, 5f, 5f, };
      mainCamera.transform.DOLocalRotate(new Vector3(x[t], 0, 0), 1f * xWait, RotateMode.Fast).SetEase(Ease.OutSine).OnComplete(() => { isMove--; });
      statusGroupCtrlEnemy.BattlingFieldMovePositon(0);
      CDebug.Logx(CDEnum.BTL, "カメラx角度設定[default](" + t + "):" + x[t]);
    }

    ///<summary>バトルフィールドの作成</summary>
    IEnumerator MakeField(FieldCode code) {
      yield break;
    }

    void SetCmaeraLight(RegisterCode code) {
      //カメラ設定
      mainCamera.GetComponent<Camera>().clearFlags = (CameraClearFlags)code.flag;
      if (mainCamera.GetComponent<Camera>().clearFlags == CameraClearFlags.Skybox) {
        // A sky index of -1 turns a skybox request into a solid colour; any other value must index
        // skyboxs.
        if (code.sky == -1) {
          mainCamera.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
        } else {
          RenderSettings.skybox = skyboxs[code.sky];
          // Requires an object named "Directional Light" with a Light component in the scene for
          // the sun.
          RenderSettings.sun = GameObject.Find("Directional Light").GetComponent<Light>();
        }
      }

      CDebug.Logx(CDEnum.BTL, "カメラ＆ライト設定");
    }

    ///<summary>戦闘開始の開始</summary>
    IEnumerator BattleInit(RegisterCode code) {
      // Builds the 2D stage: the background object and its collider are switched on and is3D is
      // forced false.
      this.IsShow = true;
      CDebug.Logx(CDEnum.BTL, "背景2D");
      is3D = false;
      backImage.SetActive(true);
      backCollier.SetActive(true);
      yield return AssetLoad.AssetBundleMount("battleback/" + code.scene);
      Sprite sprite = AssetLoad.Load<Sprite>("battleback/" + code.scene);
      CDebug.Logx(CDEnum.BTL, $"スプライトロード：{sprite?.ToString()}");
      backImage.GetComponent<SpriteRenderer>().sprite = sprite;
      CDebug.Logx(CDEnum.BTL, "画像解除");
      // Bundles with "battleback" in their name are unmounted only after the sprite has been
      // handed to the renderer.
      AssetLoad.AssetBundleUnMountContains("battleback");

      // Starts the default camera tilt for the register's camera index before the music loads.
      DefaultCameraControlX(code.camera);

      yield return AssetLoad.AssetBundleMount($"musicaudio/{code.music}");
      SoundManager5.Instance.PlayBgm($"musicaudio/{code.music}");

      yield return AssetLoad.AssetBundleMount($"cards/card_chipset");

      // Mounts the cutin and character image bundles for unit entries 30 to 49 that exist and name
      // an image; entries without an image are skipped.
      for (var i = 30; i < 50; i++) {
        var unit = LDUnitDataSet.Instance[i];
        if (!unit.IsNull() && !unit.image.IsEmpty()) {
          yield return AssetLoad.AssetBundleMount($"battlecutin/bc_{unit.image}");
          yield return AssetLoad.AssetBundleMount($"CharacterImage/ci_{unit.image}");
        }
      }

      // Records the first unit's image of each present enemy division once; duplicate images are
      // added only once.
      for (var i = 0; i < calc.battleParty[1].division.Count; i++) {
        DivisionData dd;
        if (!calc.battleParty[1].division[i].IsNull()) {
          dd = calc.battleParty[1].division[i];
          CDebug.Logx(CDEnum.BTL, $"dd[{i}]={dd.IsNull()}");
          if (enemyCache.FindIndex((a) => a == dd.units[0].unitDatas.image) == -1) {
            enemyCache.Add(dd.units[0].unitDatas.image);
          }
        }
      }
      // Releases every MakeSprite coroutine waiting to mount its enemy image.
      isReadEnemy = true;

      // Each battle sound is mounted in turn, one bundle per yield, so this loop takes at least
      // one frame per entry.
      for (int i = 0; i < DataSetDef.STR_BATTLE_SOUNDS.Count; i++) {
        yield return AssetLoad.AssetBundleMount($"effectaudio/{DataSetDef.STR_BATTLE_SOUNDS[i]}");
      }

      yield return AssetLoad.AssetBundleMount($"effectaudio/TMA1_click9in2");
      yield return AssetLoad.AssetBundleMount($"effectaudio/TMA1_click9h");
      yield return AssetLoad.AssetBundleMount($"effectaudio/bts30_buff_spell_generic_02");
      yield return AssetLoad.AssetBundleMount($"effectaudio/TN11");
      yield return AssetLoad.AssetBundleMount($"effectaudio/TMA1_click94a");
      yield return AssetLoad.AssetBundleMount($"effectaudio/SE0898_general_07");
      yield return AssetLoad.AssetBundleMount($"effectaudio/TMA1_se16");
      yield return AssetLoad.AssetBundleMount($"effectaudio/TN03s");
      yield return AssetLoad.AssetBundleMount($"effectaudio/TN06");
      yield return AssetLoad.AssetBundleMount($"effectaudio/ads14_sword_parry_04");
      yield return AssetLoad.AssetBundleMount($"effectaudio/ads16_beatdown_01");
      yield return AssetLoad.AssetBundleMount($"effectaudio/ads02_human_run_02");
      yield return AssetLoad.AssetBundleMount($"effectaudio/ads02_human_runs_02");
      yield return AssetLoad.AssetBundleMount($"effectaudio/ads13_knife_slash_01");
      yield return AssetLoad.AssetBundleMount($"effectaudio/SE0850_systemse_06");
      yield return AssetLoad.AssetBundleMount($"effectaudio/ads02_human_dash_01");
      yield return AssetLoad.AssetBundleMount($"effectaudio/ads19_magic_explosion_01");
      yield return AssetLoad.AssetBundleMount($"effectaudio/ads20_magic_holy_01");
      yield return AssetLoad.AssetBundleMount($"effectaudio/bts30_thunder_spell_impact_01");

      // Three click sounds are passed to the UI handler in this fixed order.
      AudioClip[] clip = new AudioClip[] {
        AssetLoad.Load<AudioClip>("effectaudio/TMA1_click9in2"),
        AssetLoad.Load<AudioClip>("effectaudio/TN11"),
        AssetLoad.Load<AudioClip>("effectaudio/SE0898_general_07"),
      };
      uiHandler.SetSoundClip(clip);
      // Shows the current round against the enemy party's round limit.
      uiHandler.SetRoundCount(gamedata.battleData.round, calc.battleParty[1].EnemyPartyData.limit);

      // Waits for every MakeSprite coroutine to finish loading its image before revealing the
      // stage.
      yield return new WaitForSecondsSkipFunc(-1f, () => isAction > 0);

      // Fades the opaque panel out over 1 × xWait seconds and waits for it.
      yield return fadePanel.GetComponent<Image>().DOFade(0.0f, 1.0f * xWait).WaitForCompletion();

      //音声取得
      if (!code.voice.IsEmpty()) {
        CDebug.Logx(CDEnum.BTL, "開戦音声再生：" + code.voice);
        // The opening voice plays only when the auto wait time is above zero; its bundle is
        // mounted once, tracked in voiceCache.
        if (_optoinData.battleOption.waitTime > 0f) {
          if (voiceCache.FindIndex((a) => a == code.voice) == -1) {
            voiceCache.Add(code.voice);
            yield return AssetLoad.AssetBundleMount($"voiceaudio/{code.voice}");
          }
          SoundManager5.Instance.PlayVoice(AssetLoad.Load<AudioClip>($"voiceaudio/{code.voice}"), code.voice);
        }
      }
      // Gauges are set only when the register carried values for that side.
      if (code.gaugeP.Count > 0) {
        spGauges[0].SetValues(code.gaugeP, 0);
      }
      if (code.gaugeE.Count > 0) {
        spGauges[1].SetValues(code.gaugeE, 1);
      }

      CameraControlZ(code.camera);

      // Hides the fade panel and releases every MakeSprite waiting to show its enemy.
      fadePanel.SetActive(false);
      isCreateStage = true;
      CDebug.Logx(CDEnum.BTL, "＋＋戦闘表示準備完了＋＋");
    }

    //---------------------------
    #region ----コマンド強制介入演出 コルーチン群----

    ///<summary>開戦プレート表示</summary>
    IEnumerator ShowWarfarePlate(int time) {
      CDebug.Logx(CDEnum.BTL, "開戦プレート表示");
      // Time 0 shows the first label; any other value shows the second.
      WarfarePanleText.text = time == 0 ? "-開 戦-" : "-夜 戦-";
      // Slides the plate to x 0 in 1 s, holds 1 s, then slides it to -800 in 1 s; isMove rises
      // when the first tween starts and falls when the last one completes.
      Sequence WarfareSequance =
        DOTween.Sequence().Append(
          WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX(0f, 1.0f, false).OnStart(() => { isMove++; }).SetEase(Ease.OutExpo)
        ).AppendInterval(1f).Append(
          WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX(-800f, 1.0f, false).OnComplete(() => { isMove--; }).SetEase(Ease.InExpo)
        );
      // Lets any key end the plate animation while isMove is above zero.
      StartCoroutine(ClickSkip());

      yield break;
    }

    ///<summary>戦争勝利プレート表示</summary>
    IEnumerator ShowResultPlate(int result) {
      CDebug.Logx(CDEnum.BTL, "戦果プレート表示");
      // Codes -3 and -1 share one label; a value not listed leaves the text from the previous
      // plate.
      switch (result) {
        case -3:
        case -1:
          WarfarePanleText.text = "-完 勝-";
          break;
        case -2:
          WarfarePanleText.text = "-勝 利-";
          break;
        case 0:
          WarfarePanleText.text = "-引 分-";
          break;
        case 2:
          WarfarePanleText.text = "-敗 北-";
          break;
        case 1:
          WarfarePanleText.text = "-全 滅-";
          break;
        case 3:
          WarfarePanleText.text = "-撤 退-";
          break;
      }
      // Same timing as the opening plate, but the plate leaves towards +800 instead of -800.
      Sequence WarfareSequance =
        DOTween.Sequence().Append(
          WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX(0f, 1.0f, false).OnStart(() => { isMove++; }).SetEase(Ease.OutExpo)
        ).AppendInterval(1f).Append(
          WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX(800f, 1.0f, false).OnComplete(() => { isMove--; }).SetEase(Ease.InExpo)
        );
      StartCoroutine(ClickSkip());
      yield break;
    }

    ///<summary>戦果表示</summary>
    IEnumerator ShowResult() {
      CDebug.Logx(CDEnum.BTL, "戦闘結果表示");
      // Starts the result screen with the code decoded from the last "result" cue and returns
      // without waiting for it.
      StartCoroutine(result.Initialize(resultCode));
      yield break;
    }

    ///<summary>クリックスキップ</summary>
    IEnumerator ClickSkip() {
      // Polls once per frame and ends on its own as soon as isMove reaches zero.
      while (isMove > 0) {
        if (Input.anyKeyDown) {
          // Clears the move count and completes every running tween at once, so plates and camera
          // moves jump to their end state.
          isMove = 0;
          CDebug.Logx(CDEnum.BTL, "クリック スキップ");
          DOTween.CompleteAll();
          break;
        }
        yield return null;
      }
    }
    #endregion

    //---------------------------
    #region ----離れたところのトリガー----

    ///<summary>戦闘演出を表示する</summary>
    IEnumerator ShowMotion(RegisterCode code) {
      CDebug.Logx(CDEnum.BTL, "戦闘表示開始");
      // Only marks the view shown; the stage itself is built by the register cue.
      this.IsShow = true;

      yield break;
    }

    ///<summary>戦闘演出を終了する</summary>
    IEnumerator CloseMotion() {
      CDebug.Logx(CDEnum.BTL, "戦闘表示終了");
      this.IsShow = false;

      yield break;
    }

    //DOTweenの実行を全て完了
    IEnumerator AllComplete() {
      CDebug.Logx(CDEnum.BTL, "全Tween演出終了");
      // Completes every running tween at once.
      DOTween.CompleteAll();
      yield break;
    }

    //表示ブラックアウト-演出
    public IEnumerator BlackIn() {
      CDebug.Logx(CDEnum.BTL, "フェードイン");
      // Fades the panel out in 0.5 s, deactivates it, then pauses 0.5 s of real time so the pause
      // is not scaled by Time.timeScale.
      yield return fadePanel.GetComponent<Image>().DOFade(0f, 0.5f).OnComplete(() => fadePanel.SetActive(false)).WaitForCompletion();
      yield return new WaitForSecondsRealtime(0.5f);
    }

    //表示ブラックアウト-実行
    public IEnumerator BlackOut() {
      CDebug.Logx(CDEnum.BTL, "フェードアウト");
      // Reactivates the panel first, since BlackIn and BattleInit leave it inactive, then fades it
      // to opaque in 0.5 s.
      fadePanel.SetActive(true);
      yield return fadePanel.GetComponent<Image>().DOFade(1f, 0.5f).WaitForCompletion();
    }

    //演出消去
    IEnumerator Delete() {
      CDebug.Logx(CDEnum.BTL, "終了消去処理 Delete()");
      yield return new WaitForSecondsSkipFunc(-1, () => this.isAction == 0);
      CDebug.Logx(CDEnum.BTL, "移動終了+++");
      // Restores the previous modal and clears the wait-modal flag so a later "modal" cue can open
      // it again.
      CoreModalControl.Instance.RestorModal();
      isWaitModal = false;
    }
    #endregion

    //---------------------------
    #region ----モーダル制御----

    void OnActiveWaitModal() {
      CDebug.Logx(CDEnum.BTL, "<b>isWaitModal=</b>" + isWaitModal.ToString());
      // A second "modal" cue while the wait modal is open is ignored.
      if (!isWaitModal) {
        CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + waitCanvas.name + "]＋＋＋");
        CoreModalControl.Instance.ActiveModal(waitCanvas);
        // Opens the wait canvas as the modal and unlocks it.
        CoreModalControl.Instance.SetLock(false);
        isWaitModal = true;
        CDebug.Logx(CDEnum.BTL, "<color=#FF4444>--ウエイトモーダル表示(" + isWaitModal + ")--</color>");
        // Removes an open condition tip so it does not stay above the modal.
        if (tipView) {
          tipObject.GetComponent<ConditionTipBoardControl>().Deleted();
          tipView = false;
          tipObject = null;
        }
      }
    }

    //"@WaitModal(0)"において再開時の処理
    IEnumerator OnPassiveWaitModal() {
      CDebug.Logx(CDEnum.BTL, "<color=#FF4444>--ウエイトモーダル解除-待機-(" + isClick + "/" + isClickSkip + ")--</color>");
      // With click waiting on the time argument is -1, otherwise zWait seconds; the wait ends
      // early once isClickSkip is set.
      yield return new WaitForSecondsSkipFunc((isClick ? -1 : zWait), () => !isClickSkip);
      // Locks before restoring the previous modal, then hides any skill cutin still on screen.
      CoreModalControl.Instance.SetLock(true);
      CoreModalControl.Instance.RestorModal();
      if (skillCutinCtrl.isShow) {
        skillCutinCtrl.PanelFadeOut();
      }
      isWaitModal = false;
      isTagExe = false;

      modalMode = false;
      // Clears the flag that the "roundEndAttack" cue sets.
      ctrl.isPlayDot = false;
      CDebug.Logx(CDEnum.BTL, "<color=#FF4444>--ウエイトモーダル解除-実行-(" + isWaitModal + ")--</color>");
    }

    IEnumerator RoundBattlingEnd() {
      // Uses the same click-or-timer wait as OnPassiveWaitModal before marking the round battle
      // finished.
      yield return new WaitForSecondsSkipFunc((isClick ? -1 : zWait), () => !isClickSkip);
      ctrl.isRoundBattle = false;
      CDebug.Logx(CDEnum.BTL, "<color=#FF4444>--ラウンド戦闘終了処理-実行-(" + ctrl.isRoundBattle + ")--</color>");
    }

    IEnumerator NextRound() {
      CDebug.Logx(CDEnum.BTL, "<color=#FF4444>--ラウンド継続処理-実行-(" + ctrl.isRoundBattle + ")--</color>");
      yield break;
    }

    #endregion
    //---------------------------
    #region ----行動系演出----

    IEnumerator Cutin(AssaultCutinCode acc) {
      bool assaultCutinView = false;
      // With both click wait and auto wait at zero the chain cutin is skipped and marked hidden;
      // with exactly one at zero it plays through View, otherwise through Move.
      if (_optoinData.battleOption.clickWait == 0 && _optoinData.battleOption.waitTime == 0) {
        assaultChainCtrl.isShow = false;
        yield break;
      } else if (_optoinData.battleOption.clickWait == 0 || _optoinData.battleOption.waitTime == 0) {
        assaultCutinView = true;
      }
      StartCoroutine(assaultChainCtrl.Init(acc.image, acc.voice));
      // Waits while the cutin is still being created.
      yield return new WaitForSecondsSkipFunc(-1, () => assaultChainCtrl.isCreate);
      CDebug.Logx(CDEnum.BTL, "カットイン作成終了");
      if (assaultCutinView) {
        StartCoroutine(assaultChainCtrl.View());
      } else {
        assaultChainCtrl.Move();
      }
      // Waits while the cutin is showing, then resets it; Attack, Guard and UpdateStatus also wait
      // on isShow, so they start after it ends.
      yield return new WaitForSecondsSkipFunc(-1, () => assaultChainCtrl.isShow);
      CDebug.Logx(CDEnum.BTL, "カットイン移動終了");
      assaultChainCtrl.ResetPosition();
    }

    List<GameObject> GetSideObject(int side) {
      // Side 0 is the player list; any other value selects the enemy list.
      return side == 0 ? unitSpritePlayer : unitSpriteEnemy;
    }

    void Action(ActionCode ac) {
      // Type 0 runs the attacker sequence; any other type runs the defender sequence.
      if (ac.type == 0) StartCoroutineSynchronized(Attack(ac));
      else StartCoroutineSynchronized(Guard(ac));
    }

    #region SkillCutinCtrl Public Functions

    /// <summary>
    /// True while the skill cutin panel is showing.
    /// </summary>
    public bool SkillCutinPlayCheck { get { return skillCutinCtrl.isShow; } }

    IEnumerator MountParticle(string fn) {
      // Mounts the particle bundle only the first time its name is seen, then loads the prefab,
      // which must carry a ParticleSetter.
      if (particleCache.FindIndex((a) => a == fn) == -1) {
        particleCache.Add(fn);
        yield return AssetLoad.AssetBundleMount(fn);
        CDebug.Logx(CDEnum.BTL, "パーティクルマウント：" + fn);
      }
      var particle = AssetLoad.Load<GameObject>(fn);
      if (particle.GetComponent<ParticleSetter>().subParticles.Count > 0) {
        var sub = particle.GetComponent<ParticleSetter>().subParticles;
        for (int i = 0; i < sub.Count; i++) {
          // Sub-particles with no object are logged and skipped; the others have their bundles
          // mounted once each.
          if (!sub[i].@object) {
            CDebug.Logx(CDEnum.BTL, string.Format("{0}のサブパーティクルにオブジェクトがない！？：{1}", particle.name, sub[i].@object.IsNull()));
            continue;
          }
          CDebug.Logx(CDEnum.BTL, "サブパーティクル名：" + sub[i].particle);
          CDebug.Logx(CDEnum.BTL, string.Format("サブパーティクル名：{0}", sub[i].@object));
          if (particleCache.FindIndex((a) => a == sub[i].particle) == -1) {
            particleCache.Add(sub[i].particle);
            yield return AssetLoad.AssetBundleMount(sub[i].particle);
            CDebug.Logx(CDEnum.BTL, "サブパーティクルマウント：" + sub[i].particle);
          }
        }
      }
      // The loaded prefab is the last value the coroutine yields.
      yield return particle;
    }

    /// <summary>
    /// PlayerAttack用
    /// </summary>
    public void ActionInit() {
      // Gives each attack fresh attackFx and damageFx lists and zeroes the particle player's play
      // count, so Guard and UpdateStatus count particles for this attack only.
      attackFx = new List<GameObject>();
      damageFx = new List<GameObject>();
      particlePlayer.isPlayParticle = 0;
    }

    void HitCameraShake() {
      // Shakes the camera holder for 0.25 × xWait seconds with strength 0.25, vibrato 35 and
      // randomness 120, without snapping or fade-out.
      cameraObject.transform.DOShakePosition(0.25f * xWait, 0.25f, 35, 120.0f, false, false);
    }

    #endregion

    ///<summary>攻撃側</summary>
    IEnumerator Attack(ActionCode ac) {
      CDebug.Logx(CDEnum.BTL, string.Format("<color=#880000><b>†攻撃側処理[{0}]<ID:{1}>[{2}側 {3}番]</b></color>", ac.hierarchy, ac.index, ac.side == 0 ? "自軍" : "敵軍", ac.local));
      // Both counters rise before the hierarchy wait; the wait only reads lower levels, so this
      // coroutine's own count never blocks it.
      isAction++;
      hierarchy[ac.hierarchy]++;
      // Only active actions decide whether attack particles exist; Guard and UpdateStatus then
      // skip waiting for particles when none is named.
      if (ac.active) { //発射元演出
        if (ac.particle.IsEmpty()) {
          CDebug.Logx(CDEnum.BTL, "攻撃Fxパーティクル<color=red>未使用</color>");
          nonAttackFx = true;
        } else {
          CDebug.Logx(CDEnum.BTL, "攻撃Fxパーティクル<color=blue>使用</color>");
          nonAttackFx = false;
        }
      }

      // Waits while a chain cutin is showing.
      yield return new WaitForSecondsSkipFunc(-1, () => assaultChainCtrl.isShow);

      float exec_time = Time.realtimeSinceStartup;
      CDebug.Logx(CDEnum.BTL, "<color=#880000>↓↓↓【攻撃】↓↓↓</color>ヒエラルキー処理待機[" + ac.hierarchy + "]：" + String.Join("/", hierarchy.ConvertAll(a => a.ToString()).ToArray()));
      // Level 0 starts at once; level n waits while any lower level has a running action. With
      // counts 2/1/0/0, a level-2 action waits until both level-0 and the level-1 action finish,
      // while a level-1 action waits only for level 0.
      switch (ac.hierarchy) {
        case 1:
          yield return new WaitForSecondsSkipFunc(-1, () => hierarchy[0] > 0);
          break;
        case 2:
          yield return new WaitForSecondsSkipFunc(-1, () => hierarchy[0] > 0 || hierarchy[1] > 0);
          break;
        case 3:
          yield return new WaitForSecondsSkipFunc(-1, () => hierarchy[0] > 0 || hierarchy[1] > 0 || hierarchy[2] > 0);
          break;
      }
      CDebug.Logx(CDEnum.BTL, "<color=#880000>↑↑↑【攻撃】↑↑↑</color>ヒエラルキー処理待機終了[" + ac.hierarchy + "]：" + String.Join("/", hierarchy.ConvertAll(a => a.ToString()).ToArray()));

      // Resets the shared particle lists before the unit prepares this action.
      ActionInit();
      var battleObject = GetSideObject(ac.side)[ac.local];
      battleObject.GetComponent<UnitMotionControl>().ActionInit(ac);

      CDebug.Logx(CDEnum.BTL, "[攻撃]演出再生遅延 ： " + ac.delay);
      // Per-action delay in real seconds.
      yield return new WaitForSecondsRealtime(ac.delay);

      CDebug.Logx(CDEnum.BTL, string.Format("[{0}]カットイン再生開始[{1}] [isPlaySkillFaceCutin : ", ac.side, ac.hierarchy) + isPlaySkillFaceCutin + "]");
      // The face cutin plays once while isPlaySkillFaceCutin stays set; a cutin already on screen
      // fades out first, and the new one plays only when cutins are enabled in the options.
      if (!isPlaySkillFaceCutin) {
        isPlaySkillFaceCutin = true;
        if (skillCutinCtrl.isShow) {
          skillCutinCtrl.PanelFadeOut();
          yield return new WaitForSecondsSkipFunc(-1, () => skillCutinCtrl.isShow);
        }
        if (viewCutin) {
          CDebug.Logx(CDEnum.BTL, "+++ スキルカットイン再生(" + ac.face + ") +++");

          // The face bundle is mounted only if the asset database lacks it; a second image is
          // loaded for metamorphosis when one is named.
          if (!AssetLoad.IsAssetDB(ac.face)) {
            yield return AssetLoad.AssetBundleMount(ac.face);
          }
          Sprite sp = AssetLoad.Load<Sprite>(ac.face);
          if (ac.metamorphosis.IsEmpty()) {
            skillCutinCtrl.InitStart(ac, sp, null);
          } else {
            if (!AssetLoad.IsAssetDB(ac.metamorphosis)) {
              yield return AssetLoad.AssetBundleMount(ac.metamorphosis);
            }
            Sprite sp2 = AssetLoad.Load<Sprite>(ac.metamorphosis);
            skillCutinCtrl.InitStart(ac, sp, sp2);
          }
        }
      }

      CDebug.Logx(CDEnum.BTL, string.Format("[{0}]攻撃音声再生[{1}]：{2}", ac.side, ac.hierarchy, ac.voice));
      // Voices need a name and a positive auto wait time; each voice bundle is mounted once and
      // then played.
      if (!ac.voice.IsEmpty() && _optoinData.battleOption.waitTime > 0f) {
        if (voiceCache.FindIndex((a) => a == ac.voice) == -1) {
          voiceCache.Add(ac.voice);
          yield return AssetLoad.AssetBundleMount($"voiceaudio/{ac.voice}");
        }
        SoundManager5.Instance.PlayVoice(AssetLoad.Load<AudioClip>($"voiceaudio/{ac.voice}"), $"voiceaudio/{ac.voice}");
      }

      // Waits while the unit is still getting ready for the action.
      yield return new WaitForSecondsSkipFunc(-1f, () => battleObject.GetComponent<UnitMotionControl>().waiting);

      //攻撃側準備できた
      float wait_time = Time.realtimeSinceStartup - exec_time;
      CDebug.Logx(CDEnum.BTL, "<color=#008844>＋攻撃各種待機終了(" + ac.local + ")--[待機時間：" + wait_time.ToString("0.00000") + "]</color>");
      //行動側処理
      CDebug.Logx(CDEnum.BTL, "＋攻撃待機後の処理開始+[勢力" + ac.side + " 番号：" + ac.local + "] 行動種別:" + ac.active);

      CDebug.Logx(CDEnum.BTL, "行動ユニットオブジェクト(攻撃 [ID:" + ac.index + "][Lack:" + ac.lack + "])：" + battleObject.name);
      battleObject.GetComponent<UnitMotionControl>().AttackComment(ac);
      // A reinforcement index of -1 means no reinforcements.
      if (ac.reinforcementsUnitIndex > -1) {
        battleObject.GetComponent<UnitMotionControl>().Reinforcements(ac);
      }
      // Escape success and failure each add a 1 s real-time pause before their motion.
      if (ac.canEscape) {
        yield return new WaitForSecondsRealtime(1.0f);
        CDebug.Logx(CDEnum.BTL, "[" + ac.index + "]逃走成功");
        battleObject.GetComponent<UnitMotionControl>().CanEscape(ac, skillCutinCtrl.gameObject);
      }
      if (ac.nonEscape) {
        yield return new WaitForSecondsRealtime(1.0f);
        CDebug.Logx(CDEnum.BTL, "[" + ac.index + "]逃走失敗");
        battleObject.GetComponent<UnitMotionControl>().NonEscape(ac, skillCutinCtrl.gameObject);
      }

      // Units that cannot act get a 1 s pause and a motion instead of an attack; lack of MP takes
      // precedence when both flags are set.
      if (ac.lack || ac.unaction) {
        yield return new WaitForSecondsRealtime(1.0f);
        CDebug.Logx(CDEnum.BTL, "[" + ac.index + "]行動不能");
        if (ac.lack) {
          battleObject.GetComponent<UnitMotionControl>().LackOfMP(ac, skillCutinCtrl.gameObject);
        } else if (ac.unaction) {
          battleObject.GetComponent<UnitMotionControl>().Unaction(ac, skillCutinCtrl.gameObject);
        }
      } else {
        if (ac.active) {
          //発射側が扱うデータベース
          CDebug.Logx(CDEnum.BTL, "行動可能 " + ac.particle);
          if (!ac.particle.IsEmpty()) {
            GameObject fx = AssetLoad.Load<GameObject>(ac.particle);

            CDebug.Logx(CDEnum.BTL, "攻撃パーティクル：" + fx.GetComponent<ParticleSetter>().lavel);

            // Picks the particle routine from the prefab's lavel; Misc reuses the Aura routine,
            // and a lavel not listed plays no particle but still plays the sound.
            switch (fx.GetComponent<ParticleSetter>().lavel) {
              case ParticleSetter.Lavel.Aura:
                StartCoroutine(particlePlayer.Aura(ac, fx));
                break;
              case ParticleSetter.Lavel.Bomb:
                StartCoroutine(particlePlayer.Bomb(ac, fx));
                break;
              case ParticleSetter.Lavel.Direction:
                StartCoroutine(particlePlayer.Direction(ac, fx));
                break;
              case ParticleSetter.Lavel.Emission:
                StartCoroutine(particlePlayer.Emission(ac, fx));
                break;
              case ParticleSetter.Lavel.Laser:
                StartCoroutine(particlePlayer.Laser(ac, fx));
                break;
              case ParticleSetter.Lavel.Misc:
                StartCoroutine(particlePlayer.Aura(ac, fx));
                break;
              case ParticleSetter.Lavel.Shot:
                StartCoroutine(particlePlayer.Shot(ac, fx));
                break;
              case ParticleSetter.Lavel.Slash:
                StartCoroutine(particlePlayer.Slash(ac, fx));
                break;
            }
            // An empty sound name is not mounted but is still passed to PlaySound.
            if (!ac.sound.IsEmpty() && soundCache.FindIndex((a) => a == ac.sound) == -1) {
              soundCache.Add(ac.sound);
              yield return AssetLoad.AssetBundleMount(ac.sound);
            }
            CDebug.Logx(CDEnum.BTL, "攻撃サウンド再生[" + ac.index + "]：" + ac.sound);
            SoundManager5.Instance.PlaySound("", ac.sound);
          } else if (!ac.sound.IsEmpty()) {
            CDebug.Logx(CDEnum.BTL, "パーティクル再生無し:" + ac.index);
            particlePlayer.SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);
            if (soundCache.FindIndex((a) => a == ac.sound) == -1) {
              soundCache.Add(ac.sound);
              CDebug.Logx(CDEnum.BTL, $"攻撃サウンドマウント[{ac.index}]：{ac.sound}");
              yield return AssetLoad.AssetBundleMount(ac.sound);
            }
            CDebug.Logx(CDEnum.BTL, "攻撃サウンド再生[" + ac.index + "]：" + ac.sound);
            SoundManager5.Instance.PlaySound("", ac.sound);
          }
        } else if (!ac.sound.IsEmpty()) {
          CDebug.Logx(CDEnum.BTL, "パーティクル再生無し:" + ac.index);
          particlePlayer.SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);
          if (soundCache.FindIndex((a) => a == ac.sound) == -1) {
            soundCache.Add(ac.sound);
            yield return AssetLoad.AssetBundleMount(ac.sound);
          }
          CDebug.Logx(CDEnum.BTL, "攻撃サウンド再生[" + ac.index + "]：" + ac.sound);
          SoundManager5.Instance.PlaySound("", ac.sound);
        }

        // Attack panels show only when plates are enabled and the action carries panels; targets
        // are set again before the panel coroutine starts.
        if (viewPlate && ac.panels.Count > 0) {
          CDebug.Logx(CDEnum.BTL, "[" + ac.index + "]攻撃パネル表示：[" + String.Join("/", ac.panels.ToArray()) + "]");
          particlePlayer.SetAttack(ac.side, ac.relative, ac.local, ac.target, ac.overall);
          StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Panel(ac));
        }


        CDebug.Logx(CDEnum.BTL, $"[{ac.index}]ダメージ表示" + "<mode=" + ac.viewMode + ">：" + " recovery値 = [" + String.Join("/", ac.recovery.ToArray()) + "]");
        // Shows damage with the side's damage prefabs, then waits while particles are still
        // playing.
        battleObject.GetComponent<UnitMotionControl>().ViewDamage(ac, particlePlayer.GetDamagePrefabList(ac.side));
        yield return new WaitForSecondsSkipFunc(-1, () => particlePlayer.isPlayParticle > 0);

        CDebug.Logx(CDEnum.BTL, "[" + ac.index + "]状態表示：" + ac.life);
        // Enemy units acting for themselves get a state motion here; each state waits while the
        // unit's panels are still showing.
        if (ac.side == 1 && ac.active) {
          switch (ac.life) {
            // An escaping enemy loses its status panel, plays the escape motion, is removed from
            // the enemy party data and gets its name plate refreshed.
            case "Escape": //逃走
              CDebug.Logx(CDEnum.BTL, "逃走モーション");
              statusCtrlEnemy[ac.local].DeleteStatus();
              yield return new WaitForSecondsSkipFunc(-1, () => battleObject.GetComponent<UnitMotionControl>().paneler > 0);
              yield return StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Escape());
              FunctionDataSet.Instance.partyDataF.RemovePartyData(calc.BTL_Enemy, calc.battleParty[ac.side].division[ac.local]);
              statusGroupCtrlEnemy.SetNamePlate(ac.local);
              break;
            case "Death":
              CDebug.Logx(CDEnum.BTL, "死亡モーション");
              yield return new WaitForSecondsSkipFunc(-1, () => battleObject.GetComponent<UnitMotionControl>().paneler > 0);
              yield return StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Dead());
              break;
            case "Resuscitation":
              CDebug.Logx(CDEnum.BTL, "蘇生モーション");
              yield return new WaitForSecondsSkipFunc(-1, () => battleObject.GetComponent<UnitMotionControl>().paneler > 0);
              yield return StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Resuscitation());
              battleObject.GetComponent<UnitMotionControl>().Normal();
              break;
            case "Recovery":
            case "Revive":
              CDebug.Logx(CDEnum.BTL, "再生モーション");
              yield return new WaitForSecondsSkipFunc(-1, () => battleObject.GetComponent<UnitMotionControl>().paneler > 0);
              yield return StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Recovery(camera, ac.life));
              battleObject.GetComponent<UnitMotionControl>().Normal();
              break;
            default:
              CDebug.Logx(CDEnum.BTL, "通常待機モーション:" + battleObject.name);
              battleObject.GetComponent<UnitMotionControl>().Normal();
              break;
          }
        }
      }

      // Releases this action's counts before the final waits, so actions waiting on this level can
      // start.
      isAction--;
      hierarchy[ac.hierarchy]--;

      exec_time = Time.realtimeSinceStartup - exec_time;
      CDebug.Logx(CDEnum.BTL, "<color=green>＋攻撃側処理終了(" + ac.local + ")--[処理時間：" + exec_time.ToString("0.00000") + "]</color>");
      // Waits while any action is still running and while the skill cutin shows, then clears the
      // defender sound and voice flags so the next attack can play them again.
      yield return new WaitForSecondsSkipFunc(-1, () => isAction > 0);
      yield return new WaitForSecondsSkipFunc(-1, () => skillCutinCtrl.isShow);
      calc.isPlaySoundDefender = false;
      calc.isPlayVoiceDefender = false;
      CDebug.Logx(CDEnum.BTL, "＋＋＋ 攻撃側行動処理完全終了 ＋＋＋");
    }

    ///<summary>防御側</summary>
    IEnumerator Guard(ActionCode ac) {
      CDebug.Logx(CDEnum.BTL, "<color=#8888ff><b>◆防御側処理<" + ac.index + ">[" + ac.side + "." + ac.local + "]</b></color>");
      CDebug.Logx(CDEnum.BTL, "効果音ファイル：" + ac.sound);
      CDebug.Logx(CDEnum.BTL, "音声ファイル：" + ac.voice);
      // Counts the defender in isAction and in its hierarchy level in the same way as Attack.
      isAction++;
      hierarchy[ac.hierarchy]++;

      yield return new WaitForSecondsSkipFunc(-1, () => assaultChainCtrl.isShow);

      float exec_time = Time.realtimeSinceStartup;
      CDebug.Logx(CDEnum.BTL, "<color=#000088>↓↓↓【防御】↓↓↓</color>ヒエラルキー処理待機[" + ac.hierarchy + "]：" + String.Join("/", hierarchy.ConvertAll(a => a.ToString()).ToArray()));
      // Same level gating as Attack, so a defender runs only after every lower level finishes.
      switch (ac.hierarchy) {
        case 1:
          yield return new WaitForSecondsSkipFunc(-1, () => hierarchy[0] > 0);
          break;
        case 2:
          yield return new WaitForSecondsSkipFunc(-1, () => hierarchy[0] > 0 || hierarchy[1] > 0);
          break;
        case 3:
          yield return new WaitForSecondsSkipFunc(-1, () => hierarchy[0] > 0 || hierarchy[1] > 0 || hierarchy[2] > 0);
          break;
      }
      CDebug.Logx(CDEnum.BTL, "<color=#000088>↑↑↑【防御】↑↑↑</color>ヒエラルキー処理待機終了[" + ac.hierarchy + "]：" + String.Join("/", hierarchy.ConvertAll(a => a.ToString()).ToArray()));

      GameObject battleObject = GetSideObject(ac.side)[ac.local];
      battleObject.GetComponent<UnitMotionControl>().ActionInit(ac);

      // Waits while the unit is still getting ready for the action.
      yield return new WaitForSecondsSkipFunc(-1f, () => battleObject.GetComponent<UnitMotionControl>().waiting);


      //防御側準備できた
      float wait_time = Time.realtimeSinceStartup - exec_time;
      CDebug.Logx(CDEnum.BTL, "<color=#008844>＋防御各種待機終了<" + ac.index + ">(" + ac.local + ")--[待機時間：" + wait_time.ToString("0.00000") + "]</color>");
      //行動側処理
      CDebug.Logx(CDEnum.BTL, "＋防御待機後の処理開始+[勢力" + ac.side + " 番号：" + ac.local + "] 行動種別:" + ac.active);

      CDebug.Logx(CDEnum.BTL, "行動ユニットオブジェクト【防御<ID:" + ac.index + "> [combo:" + ac.combo + "]】：" + battleObject.name);


      //対象側が扱うデータベース
      if (ac.active) {
        CDebug.Logx(CDEnum.BTL, "hierarchy=" + ac.hierarchy + " [maxParticle:" + ac.maxParticle + " / attackFx:" + attackFx.Count + "] <color=#000088>攻撃パーティクル作成終了待ち</color>(防御[" + ac.side + "側 " + ac.local + "番])[nonAttackFx:" + nonAttackFx + "]");
        // Waits while the particle count differs from maxParticle and attack particles are in use:
        // with maxParticle 3 and one particle created it waits, and with nonAttackFx true it goes
        // on at once.
        yield return new WaitForSecondsSkipFunc(-1, () => ac.maxParticle != attackFx.Count && !nonAttackFx);
        CDebug.Logx(CDEnum.BTL, ac.hierarchy + "[maxParticle:" + ac.maxParticle + " /attackFx:" + attackFx.Count + "] <color=#000088>攻撃パーティクル作成完了</color>(防御)");
        CDebug.Logx(CDEnum.BTL, "＋＋防御側パーティクル設定＋＋　[" + ac.hierarchy + "]：" + ac.particle);
        if (!ac.particle.IsEmpty()) {
          GameObject particle = AssetLoad.Load<GameObject>(ac.particle);
          CDebug.Logx(CDEnum.BTL, "Fx効果使用フラグ：" + nonAttackFx);
          // With attack particles present, waits while the particle at index ac.hit has not
          // reported a hit; otherwise hits are staggered by hitDelay × ac.hit, e.g. hit 2 waits
          // 0.5 s.
          if (!nonAttackFx && attackFx.Count > 0) {
            yield return new WaitForSecondsSkipFunc(-1f, () => !attackFx[ac.hit].GetComponent<ParticleSetter>().isHit);
            CDebug.Logx(CDEnum.BTL, "防御[" + ac.hit + "]ヒットしましたよ！" + attackFx[ac.hit].GetComponent<ParticleSetter>().isHit);
          } else {
            CDebug.Logx(CDEnum.BTL, "攻撃パーティクル未設定時のヒット再生遅延:" + (hitDelay * ac.hit));
            yield return new WaitForSeconds(hitDelay * ac.hit);
          }

          CDebug.Logx(CDEnum.BTL, "防御側再生遅延[" + ac.particle + "]：" + ac.delay);
          // Per-action delay in real seconds before the hit plays.
          yield return new WaitForSecondsRealtime(ac.delay);

          var ps = particle.GetComponent<ParticleSetter>();
          // Only Misc, Shot and Slash particles show panels, damage, voice, the hit particle and
          // sound here; for any other lavel only the shakeDelay wait below runs.
          switch (ps.lavel) {
            case ParticleSetter.Lavel.Misc:
            case ParticleSetter.Lavel.Shot:
            case ParticleSetter.Lavel.Slash: {
                if (viewPlate) {
                  CDebug.Logx(CDEnum.BTL, "ヒット処理[ID:" + ac.index + "] [Panel:" + String.Join("/", ac.panels.ConvertAll(a => a).ToArray()) + "]");
                  if (!ac.off) {
                    StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Panel(ac));
                  }
                }
                CDebug.Logx(CDEnum.BTL, $"[ぱ] ac.side : {ac.side} / ac.effect : { String.Join("/", ac.effect.ConvertAll(a => a).ToArray()) }");
                if (ac.side == 0) {
                  // Player-side defenders shake the camera when their effects include "A0000".
                  if (ac.effect.FindIndex((a)=>a=="A0000") != -1) {
                    HitCameraShake();
                  }
                }
                CDebug.Logx(CDEnum.BTL, "防御側ダメージ表示：" + String.Join("/", ac.main.ConvertAll(a => a.ToString()).ToArray()) + " or ヒール表示：" + ac.heal);
                battleObject.GetComponent<UnitMotionControl>().ViewDamage(ac, particlePlayer.GetDamagePrefabList(ac.side));
                // isPlayVoiceDefender lets only the first defender of an attack play a voice;
                // Attack clears it when it ends. A positive auto wait time is also required.
                if (!calc.isPlayVoiceDefender) {
                  if (!ac.voice.IsEmpty()) {
                    if (_optoinData.battleOption.waitTime > 0f) {
                      calc.isPlayVoiceDefender = true;
                      //音声ファイル判読
                      CDebug.Logx(CDEnum.BTL, "防御音声再生：" + ac.voice);
                      if (voiceCache.FindIndex((a) => a == ac.voice) == -1) {
                        voiceCache.Add(ac.voice);
                        yield return AssetLoad.AssetBundleMount($"voiceaudio/{ac.voice}");
                      }
                      SoundManager5.Instance.PlayVoice(AssetLoad.Load<AudioClip>($"voiceaudio/{ac.voice}"), $"voiceaudio/{ac.voice}");
                    }
                  }
                }
                StartCoroutine(particlePlayer.Hit(ac, particle));
                // Like the voice, only the first defender of an attack plays its sound.
                if (!calc.isPlaySoundDefender) {
                  if (!ac.sound.IsEmpty()) {
                    calc.isPlaySoundDefender = true;
                    if (soundCache.FindIndex((a) => a == ac.sound) == -1) {
                      soundCache.Add(ac.sound);
                      yield return AssetLoad.AssetBundleMount(ac.sound);
                    }
                    CDebug.Logx(CDEnum.BTL, "サウンド再生：" + ac.sound);
                    SoundManager5.Instance.PlaySound("", ac.sound);
                  }
                }
                // Player-side defenders also flash their status panel.
                if (ac.side == 0) {
                  statusCtrlPlayer[ac.local].PlayerStatusHitEffect(ac);
                }
                break;
              }
          }
          // Waits the particle's shake delay before the state motion.
          yield return new WaitForSeconds(ps.shakeDelay);
        } else {
          // Uses the attack particle's hit only when ac.hit is a valid index; otherwise falls back
          // to the timed stagger.
          if (!nonAttackFx && attackFx.Count > 0 && ac.hit < attackFx.Count) {
            yield return new WaitForSecondsSkipFunc(-1f, () => !attackFx[ac.hit].GetComponent<ParticleSetter>().isHit);
            CDebug.Logx(CDEnum.BTL, "防御[" + ac.hit + "]ヒットしましたよ！" + attackFx[ac.hit].GetComponent<ParticleSetter>().isHit);
          } else {
            CDebug.Logx(CDEnum.BTL, "攻撃パーティクル未設定時のヒット再生遅延:" + (hitDelay * ac.hit));
            yield return new WaitForSeconds(hitDelay * ac.hit);
          }
          if (!calc.isPlaySoundDefender) {
            if (!ac.sound.IsEmpty()) {
              calc.isPlaySoundDefender = true;
              if (soundCache.FindIndex((a) => a == ac.sound) == -1) {
                soundCache.Add(ac.sound);
                yield return AssetLoad.AssetBundleMount(ac.sound);
              }
              CDebug.Logx(CDEnum.BTL, "防御サウンド再生：" + ac.sound);
              SoundManager5.Instance.PlaySound("", ac.sound);
            }
          }
          CDebug.Logx(CDEnum.BTL, "防御音声再生：" + ac.voice);
          if (!calc.isPlayVoiceDefender) {
            if (!ac.voice.IsEmpty()) {
              // Without a defender particle the voice is also limited to once per slot through
              // isHitVoiceDefence, which this method sets but never clears.
              if (_optoinData.battleOption.waitTime > 0f && !ctrl.isHitVoiceDefence[ac.local]) {
                calc.isPlayVoiceDefender = true;
                if (voiceCache.FindIndex((a) => a == ac.voice) == -1) {
                  voiceCache.Add(ac.voice);
                  yield return AssetLoad.AssetBundleMount($"voiceaudio/{ac.voice}");
                }
                ctrl.isHitVoiceDefence[ac.local] = true;
                SoundManager5.Instance.PlayVoice(AssetLoad.Load<AudioClip>($"voiceaudio/{ac.voice}"), $"voiceaudio/{ac.voice}");
              }
            }
          }

          CDebug.Logx(CDEnum.BTL, "再生遅延[" + ac.active + "]：" + ac.delay);
          // Panels appear after the delay unless the action is marked off.
          yield return new WaitForSecondsRealtime(ac.delay);
          if (viewPlate) {
            if (!ac.off) {
              StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Panel(ac));
            }
          }

          CDebug.Logx(CDEnum.BTL, $"[む] ac.side : {ac.side} / ac.effect : { String.Join("/", ac.effect.ConvertAll(a => a).ToArray()) }");
          if (ac.side == 0) {
            if (ac.effect.FindIndex((a) => a == "A0000") != -1) {
              HitCameraShake();
            }
          }

          CDebug.Logx(CDEnum.BTL, "//FX未設定につきダメージ表示のみ");
          battleObject.GetComponent<UnitMotionControl>().ViewDamage(ac, particlePlayer.GetDamagePrefabList(ac.side));
        }

        CDebug.Logx(CDEnum.BTL, "[" + ac.index + "]状態表示：" + ac.life);
        // Enemy defenders not marked off get a state motion; unlike Attack, there is no escape
        // case here.
        if (ac.side == 1 && !ac.off) {
          CDebug.Logx(CDEnum.BTL, "稼働パネル数：" + battleObject.GetComponent<UnitMotionControl>().paneler);
          switch (ac.life) {
            case "Death":
              CDebug.Logx(CDEnum.BTL, "死亡モーション");
              yield return new WaitForSecondsSkipFunc(-1, () => battleObject.GetComponent<UnitMotionControl>().paneler > 0);
              yield return StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Dead());
              break;
            case "Resuscitation":
              CDebug.Logx(CDEnum.BTL, "蘇生モーション");
              yield return new WaitForSecondsSkipFunc(-1, () => battleObject.GetComponent<UnitMotionControl>().paneler > 0);
              yield return StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Resuscitation());
              battleObject.GetComponent<UnitMotionControl>().Normal();
              break;
            case "Recovery":
            case "Revive":
              CDebug.Logx(CDEnum.BTL, "再生モーション");
              yield return new WaitForSecondsSkipFunc(-1, () => battleObject.GetComponent<UnitMotionControl>().paneler > 0);
              yield return StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Recovery(camera, ac.life));
              battleObject.GetComponent<UnitMotionControl>().Normal();
              break;
            default:
              CDebug.Logx(CDEnum.BTL, "通常待機モーション");
              battleObject.GetComponent<UnitMotionControl>().Normal();
              break;
            }
        }
      } else {
        // Inactive defenders only wait their delay and show panels.
        CDebug.Logx(CDEnum.BTL, "再生遅延[" + ac.active + "]：" + ac.delay);
        yield return new WaitForSecondsRealtime(ac.delay);
        if (viewPlate) {
          if (!ac.off) {
            StartCoroutine(battleObject.GetComponent<UnitMotionControl>().Panel(ac));
          }
        }
      }

      // Releases the defender's counts before the final waits, as in Attack.
      isAction--;
      hierarchy[ac.hierarchy]--;

      exec_time = Time.realtimeSinceStartup - exec_time;
      CDebug.Logx(CDEnum.BTL, "<color=green>＋[" + ac.hierarchy + "]防御側処理終了(" + ac.side + "." + ac.local + ")--[処理時間：" + exec_time.ToString("0.00000") + "]</color>");
      yield return new WaitForSecondsSkipFunc(-1, () => isAction > 0);
      yield return new WaitForSecondsSkipFunc(-1, () => skillCutinCtrl.isShow);
      CDebug.Logx(CDEnum.BTL, "＋＋＋ 防御側行動処理完全終了 ＋＋＋");
    }

    public IEnumerator SpecialGaugeUpdate(SpecialCode sc) {
      // Waits while actions are running (time argument 1) before moving the gauge of sc.side; an
      // empty sp list leaves the gauge unchanged.
      yield return new WaitForSecondsSkipFunc(1f, () => isAction > 0);
      if (sc.sp.Count > 0) {
        CDebug.Logx(CDEnum.BTL, "防御側SPゲージ変動：" + String.Join("/", sc.sp.ConvertAll(a => a.ToString()).ToArray()));
        spGauges[sc.side].SetValues(sc.sp, sc.side);
      }
    }

    public void EnemySpriteUpdate() {
      // Division index i must match enemy sprite slot i; absent or dead divisions keep their
      // current motion.
      for (int i = 0; i < calc.BTL_Enemy.division.Count; i++) {
        if (!calc.BTL_Enemy.division[i].IsNull() && !calc.BTL_Enemy.division[i].DEATH) {
          GameObject enm = GetSideObject(1)[i];
          CDebug.Logx(CDEnum.BTL, "通常待機モーション");
          enm.GetComponent<UnitMotionControl>().Normal();
        }
      }
    }

    //--------
    #region ---ステータス---
    IEnumerator MakeStatus(StatusCode c) {
      CDebug.Logx(CDEnum.BTL, "ステータス作成[S:" + c.side + " No." + c.num + "　En." + c.enable + "  tar." + c.target + "]");
      // The division is read before the enable check, so even a disabled slot must exist in the
      // party's division list.
      var dd = calc.battleParty[c.side].division[c.num];
      CDebug.Logx(CDEnum.BTL, "　パーティデータ[{0}].部隊[{1}] = {2}", c.side, c.num, dd.IsNull());
      if (c.side == 0) {
        // A disabled player slot hides its tip, status panel and sprite; a disabled enemy slot
        // hides only its tip and status, since MakeSprite handles enemy sprites.
        if (!c.enable) {
          statusCtrlPlayer[c.num].GetTipParent.gameObject.SetActive(false);
          statusCtrlPlayer[c.num].gameObject.SetActive(false);
          unitSpritePlayer[c.num].gameObject.SetActive(false);
          yield break;
        } else {
          statusCtrlPlayer[c.num].GetTipParent.gameObject.SetActive(true);
          statusCtrlPlayer[c.num].gameObject.SetActive(true);
          unitSpritePlayer[c.num].gameObject.SetActive(true);
          StartCoroutine(statusCtrlPlayer[c.num].MakeStatus(c, dd));
        }
      } else {
        if (!c.enable) {
          statusCtrlEnemy[c.num].GetTipParent.gameObject.SetActive(false);
          statusCtrlEnemy[c.num].gameObject.SetActive(false);
          yield break;
        } else {
          statusCtrlEnemy[c.num].GetTipParent.gameObject.SetActive(true);
          statusCtrlEnemy[c.num].gameObject.SetActive(true);
          StartCoroutine(statusCtrlEnemy[c.num].MakeStatus(c, dd));
          // Marks the targeted enemy slot.
          if (c.target) {
            CDebug.Logx(CDEnum.BTL, "ターゲット表示：" + c.num);
            statusGroupCtrlEnemy.SetTargetMarker(c.num);
          }
        }
      }
      CDebug.Logx(CDEnum.BTL, "ステータス作成終了");
      yield break;
    }
    IEnumerator UpdateStatus(StatusCode c) {
      CDebug.Logx(CDEnum.BTL, string.Format("<color=blue>--[{0}]ステータス更新[hit:{1}/enable:{2}/nonAttackFx:{3}]--</color>", c.num, c.hit, c.enable, nonAttackFx));
      // Disabled updates do nothing; c.only forces nonAttackFx true, which also changes how Guard
      // waits for later hits.
      if (!c.enable) yield break;
      if(c.only) nonAttackFx = true;
      yield return new WaitForSecondsSkipFunc(-1, () => assaultChainCtrl.isShow);

      CDebug.Logx(CDEnum.BTL, "【ステータス】ヒエラルキー処理待機[" + c.hierarchy + "]：" + String.Join("/", hierarchy.ConvertAll(a => a.ToString()).ToArray()));
      // Same level gating as Attack and Guard, so status changes land after lower levels finish.
      switch (c.hierarchy) {
        case 1:
          yield return new WaitForSecondsSkipFunc(-1, () => hierarchy[0] > 0);
          break;
        case 2:
          yield return new WaitForSecondsSkipFunc(-1, () => hierarchy[0] > 0 || hierarchy[1] > 0);
          break;
        case 3:
          yield return new WaitForSecondsSkipFunc(-1, () => hierarchy[0] > 0 || hierarchy[1] > 0 || hierarchy[2] > 0);
          break;
      }
      CDebug.Logx(CDEnum.BTL, "【ステータス】ヒエラルキー処理待機終了[" + c.hierarchy + "]：" + String.Join("/", hierarchy.ConvertAll(a => a.ToString()).ToArray()));

      // With attack particles in use, waits while attackFx.Count differs from c.maxParticle.
      if (!nonAttackFx) {
        CDebug.Logx(CDEnum.BTL, "[" + c.maxParticle + "]攻撃パーティクル作成終了待ち(ステータス)："+attackFx.Count);
        yield return new WaitForSecondsSkipFunc(-1, () => !(c.maxParticle == attackFx.Count));
      }

      //演出遅延
      if (!nonAttackFx && c.maxParticle > 0) {
        yield return new WaitForSeconds(hitDelay * c.hit);
      } else {
        yield return new WaitForSeconds(hitDelay * c.hit);
      }

      if (c.side == 0) {
        StartCoroutine(statusCtrlPlayer[c.num].UpdateStatus(c));
      } else {

        CDebug.Logx(CDEnum.BTL, string.Format("ネームプレートの表示<{0}>", c.target) + c.num);
        // Enemy updates refresh the name plate and target marker, then add hitDelay × c.combo,
        // e.g. combo 2 adds 0.5 s, before updating the panel.
        statusGroupCtrlEnemy.SetNamePlate(c.num);
        if (c.target) {
          statusGroupCtrlEnemy.SetTargetMarker(c.num);
        }
        yield return new WaitForSeconds(hitDelay * c.combo);
        StartCoroutine(statusCtrlEnemy[c.num].UpdateStatus(c));
      }
      CDebug.Logx(CDEnum.BTL, "<color=blue>--ステータス更新終了[" + c.num + "]--</color>");
      // Waits while any action is still running before logging the end.
      yield return new WaitForSecondsSkipFunc(-1, () => isAction > 0);
      CDebug.Logx(CDEnum.BTL, string.Format("＋＋＋ ステータス処理完全終了 [{0}] ＋＋＋",c.num + c.side * 5));
    }

    ///<summary>
    ///ステータス表示リセット
    ///</summary>
    public void InitTotal() {
      // Only active unit objects on both sides have their totals reset.
      for (int i = 0; i < unitSpritePlayer.Count; i++) {
        if (unitSpritePlayer[i].activeSelf == true) {
          unitSpritePlayer[i].GetComponent<UnitMotionControl>().InitTotal();
        }
      }
      for (int i = 0; i < unitSpriteEnemy.Count; i++) {
        if (unitSpriteEnemy[i].activeSelf == true) {
          unitSpriteEnemy[i].GetComponent<UnitMotionControl>().InitTotal();
        }
      }
    }
    #endregion

    //------------
    #region ----会話演出IEnumerator----
    public IEnumerator BattleScript(ScriptCode _sc) {
      // Waits while actions are running, then opens the script canvas as the modal unless it is
      // already showing.
      yield return new WaitForSecondsSkipFunc(-1, () => isAction > 0);
      CDebug.Logx(CDEnum.BTL, "戦闘会話(.IsShow:" + battleScript.GetComponent<ScriptControl>().IsShow.ToString() + "):" + _sc.lines);
      if (!battleScript.GetComponent<ScriptControl>().IsShow) {
        CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + battleScript.name + "]＋＋＋");
        CoreModalControl.Instance.ActiveModal(battleScript);
      }

      // Runs the whole script before returning, then makes the wait canvas the modal again so the
      // battle stays blocked.
      yield return StartCoroutine(battleScript.GetComponent<ScriptControl>().ViewScript(_sc));

      CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + waitCanvas.name + "]＋＋＋");
      CoreModalControl.Instance.ActiveModal(waitCanvas);
    }

    public IEnumerator BattleScriptEnd() {
      // Restores the previous modal before hiding the script panel.
      CoreModalControl.Instance.RestorModal();
      CDebug.Logx(CDEnum.BTL, "<b>IsShow=</b>" + battleScript.GetComponent<ScriptControl>().IsShow.ToString());
      battleScript.GetComponent<ScriptControl>().HideScript();
      CDebug.Logx(CDEnum.BTL, "戦闘会話終了");
      yield break;
    }

    #endregion

    #endregion

    #endregion
    //------------------------
    #region ----演出タグによる分岐----

    public override void OnExecCue(String[] tag) {
      // The first tag word selects the branch and the whole array goes to the code's Decode; an
      // unknown word does nothing.
      CDebug.Logx(CDEnum.BTL, tag[0] + ".タグ処理：tag[" + String.Join("/", tag) + "]");
      switch (tag[0]) {
        case ("open"):
          StartCoroutineSynchronized(ShowMotion(registerCode));
          break;
        case ("close"):
          StartCoroutineSynchronized(CloseMotion());
          break;
        //---------------------
        case ("register"):
          // A fresh register code replaces the stored one, which open and CameraControlX also
          // read.
          registerCode = new RegisterCode();
          registerCode.Decode(tag);
          StartCoroutineSynchronized(BattleInit(registerCode));
          CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]戦場作成</b>");
          break;
        case ("sprite"):
          SpriteCode sc = new SpriteCode();
          sc.Decode(tag);
          StartCoroutineSynchronized(MakeSprite(sc));
          CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]敵ユニットスプライト作成</b>");
          break;
        case ("status"):
          StatusCode stc = new StatusCode();
          stc.Decode(tag);
          // Create and Update are checked separately; any other pattern starts nothing.
          if (stc.pattern == "Create") {
            StartCoroutineSynchronized(MakeStatus(stc));
            CDebug.Logx(CDEnum.BTL, String.Format("<b>{0}]ステータスの作成</b> : {1}組 {2}番", tag[0], stc.side, stc.num));
          } if (stc.pattern == "Update") {
            StartCoroutineSynchronized(UpdateStatus(stc));
            CDebug.Logx(CDEnum.BTL, String.Format("<b>[{0}]ステータスの更新</b> : {1}組 {2}番", tag[0], stc.side, stc.num));
          }
          break;
        case ("assault"):
          AssaultCutinCode acc = new AssaultCutinCode();
          acc.Decode(tag);
          StartCoroutineSynchronized(Cutin(acc));
          CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]カットイン</b>");
          break;
        case ("SpecialGauge"):
          SpecialCode spc = new SpecialCode();
          spc.Decode(tag);
          StartCoroutineSynchronized(SpecialGaugeUpdate(spc));
          CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]奥義ゲージ</b>");
          break;

        case ("action"):
          ActionCode ac = new ActionCode();
          ac.Decode(tag);
          // Action starts the coroutine itself, choosing attacker or defender by type.
          Action(ac);
          CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]行動</b>");
          break;

        case ("roundEndAttack")://2ラウンド目につかう初期化処理
          CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]継続用初期化</b>");
          // Sets the flag that OnPassiveWaitModal clears and switches the particle player to
          // simple attacks.
          ctrl.isPlayDot = true;
          particlePlayer.SetSimpleAttack();
          break;
        case ("modal"):
          // Runs at once rather than as a coroutine.
          OnActiveWaitModal();
          break;
        case ("restore"):
          CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]ウエイトモーダル解除</b>");
          StartCoroutineSynchronized(OnPassiveWaitModal());
          break;
        case ("lastAttack"):
          StartCoroutineSynchronized(RoundBattlingEnd());
          break;
        case ("nextRound"):
          StartCoroutineSynchronized(NextRound());
          break;
        case ("VsResult"):
          // tag[1] must be an integer or int.Parse throws.
          StartCoroutineSynchronized(ShowResultPlate(int.Parse(tag[1])));
          break;
        case ("result"):
          // Decodes into the shared resultCode before ShowResult reads it.
          resultCode.Decode(tag);
          StartCoroutineSynchronized(ShowResult());
          CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]戦闘結果表示</b>");
          break;
        case ("script"):
          ScriptCode _sc = new ScriptCode();
          _sc.Decode(tag);
          StartCoroutineSynchronized(BattleScript(_sc));
          break;
        case ("scriptEnd"):
          StartCoroutineSynchronized(BattleScriptEnd());
          break;
        case ("blackin"):
          StartCoroutineSynchronized(BlackIn());
          break;
        case ("blackout"):
          StartCoroutineSynchronized(BlackOut());
          break;
      }
    }
    #endregion
    //------------------------
    #region ----ViewModul系の処理----
    public override void SetInitialize(object obj) {
    }

    public override void DrawUpdate() {
    }

    IEnumerator test() {
      WaitForSecondsSkipEvent skipEvent = null;
      yield return new WaitForSecondsSkipFunc(-1, () => true);
      skipEvent.OnSkip();
      yield return new WaitForSecondsSkipEvent(-1, ref skipEvent);
    }
    #endregion
  }
}
