/*
 * Drives the battle command UI: it moves the leader marker, plays the boss banner and builds,
 * fades and destroys the skill plates for the current character's palette. It also turns menu
 * buttons and input panels on and off, and passes button events on to BattleControl and the item,
 * enemy-info and text-area controllers. Coroutines and tweens share the counters isMove and
 * _plateCounter: each tween's OnComplete decrements one, and the waiting code polls it until it
 * reaches zero. SetCurrentMemberData must run before InitSkillPlate, the palette helpers and the
 * basic attack and defence handlers, because they all read currentCharacterData. To change plates,
 * call DelPlate first and then DestroySkillCardDeck, which waits for DelPlate's fades to finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using CoreSystem;
using CoreSystem.Expander;
using BattleSystem_DORREZO;


namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// Holds inspector-wired references to the battle view, the controllers and the panels, and
    /// keeps the input state that its button handlers change and BattleControl reads.
    /// </summary>
    public class UiHandler : ComponentsBase
    {
        /*

            UIハンドラ.cs

            バトルシステム全体最初につくる

        */
        [SerializeField] private BattleView view;
        [SerializeField] private BattleControl ctrl;
        [SerializeField] private EnemyInformationController enemyInfo;
        [SerializeField] private ItemUseControl itemUse;
        [SerializeField] private List<StatusControl> statusCtrl;
        [SerializeField] private InformationTextAreaControl infoTextArea;

        [SerializeField] private AudioClip click;
        [SerializeField] private AudioClip cancel;
        [SerializeField] private AudioClip hover;

        [SerializeField] private GameObject CommonCommands;

        /// <summary>
        /// InitSkillPlate replaces this list on each call: first one plate per regular palette
        /// slot, then the metamorphosis plates. The old plate objects are not destroyed here.
        /// </summary>
        [SerializeField] private List<SkillPlateControl> _skillPlateCtrls;

        [SerializeField] private EnemyStatusGroupControl enemyTargetControl;
        [SerializeField] private GameObject enemyTargetInputPanel;
        [SerializeField] private GameObject commandInputPanel;
        [SerializeField] private GameObject skillPlateArea;
        [SerializeField] private GameObject metamorPlateArea;
        [SerializeField] private GameObject skillPlatePrefab;

        public DebugCardCommandListViewer debugCardCommandListViewer;

        [SerializeField] private InformationScroll explanation;


        [SerializeField] private GameObject autoPanel;

        /// <summary>
        /// Order matters: the named accessors below read MENUs by fixed index from 0 (back) to 10
        /// (auto), so this list needs at least 11 entries in that order.
        /// </summary>
        [SerializeField] private List<GameObject> menuButtons;

        [SerializeField] private TextMeshProUGUI palletText;

        [SerializeField] private Image attackUnusableMark;

        public GameObject roundView;
        [SerializeField] private TextMeshProUGUI roundCount;

        public GameObject unknownView;
        [SerializeField] private TextMeshProUGUI unknownCount;

        public bool buttonEnable;
        /// <summary>
        /// Set to false before buttons are hidden or disabled and to true only after they are shown
        /// or enabled, so it reads false while a change is in progress.
        /// </summary>
        public bool ButtonStatus;

        /// <summary>
        /// Index into skillCtrls of the plate whose ally selection CancelAllySelect cancels; it
        /// must point at a live plate.
        /// </summary>
        public int currentSkillPlate;

        /// <summary>
        /// Skip and Escape save commandMode here before overwriting it with -2 or -1.
        /// </summary>
        public int commandModeBackup;

        public bool isCommonView = true;

        public Image leaderMark;
        /// <summary>
        /// Base X of the leader marker; each party slot adds 256, so slot 2 gives -623 + 512 =
        /// -111.
        /// </summary>
        private int leaderMarkPositonX = -623;

        /*
             メニューボタンまとめ
        */
        public List<SkillPlateControl> skillCtrls
        {
            get
            {
                return _skillPlateCtrls;
            }
        }
        /// <summary>
        /// Builds a new list and calls GetComponent on each entry every time it is read, so each
        /// named accessor below rebuilds the whole list just to return one element.
        /// </summary>
        public List<Button> MENUs
        {
            get
            {
                var list = new List<Button>();
                foreach (var menu in menuButtons)
                {
                    list.Add(menu.GetComponent<Button>());
                }
                return list;
            }
        }
        /// <summary>
        /// Each accessor depends on the order of menuButtons set in the inspector.
        /// </summary>
        Button back { get { return MENUs[0]; } }
        Button pallet { get { return MENUs[1]; } }
        Button item { get { return MENUs[2]; } }
        Button defence { get { return MENUs[3]; } }
        Button attack { get { return MENUs[4]; } }
        Button information { get { return MENUs[5]; } }
        Button skip { get { return MENUs[6]; } }
        Button escape { get { return MENUs[7]; } }
        Button change { get { return MENUs[8]; } }
        Button option { get { return MENUs[9]; } }
        Button auto { get { return MENUs[10]; } }

        // ボス戦必殺技演出
        [SerializeField] public GameObject bossBattlePlate;
        public GameObject bossText;

        /// <summary>
        /// Set only by EscapeDestroy and never cleared in this class; once set, every later show or
        /// enable call turns the escape button back off.
        /// </summary>
        private bool escapeDestroy;

        // プレート制御
        [HideInInspector] public bool isMemberChange = false;   // メンバー変更中
        [HideInInspector] public bool isMemberChangeWait = false; // メンバー変更待機時間

        /// <summary>
        /// Created in Start; CheckRaycastPlate reuses it, so it can only run after Start.
        /// </summary>
        private PointerEventData pointer;
        public DataSet.DivisionData currentCharacterData;

        public int currentCharacterNumber;

        public bool isTooltip;

        /// <summary>
        /// Skip and Escape also set -2 and -1, which are outside this table.
        /// </summary>
        public int commandMode = 5; // 通常
                                    // キャラクター入力：0
                                    // スキル使用入力：1
                                    // 攻撃入力：2
                                    // 防御入力：3
                                    // アイテム入力：4
                                    // 通常：5
                                    // 通常（敵選択）6
                                    // バトル演出　７

        #region スキルカードプレート生成

        private int _plateCounter = 0;
        /// <summary>
        /// While plates are being built it counts the plates created; after DelPlate it counts the
        /// fade tweens still running, and DestroySkillCardDeck waits for it to reach zero.
        /// </summary>
        public int plateCounter
        {
            get
            {
                return _plateCounter;
            }
        }

        #endregion

        #region 進行制御
        /// <summary>
        /// Number of plate fade tweens started by ViewSkillPlate that have not finished yet.
        /// </summary>
        public int isMove = 0;
        private int imagePosition = 0;
        #endregion

        private void Start()
        {
            pointer = new PointerEventData(EventSystem.current);
        }
        #region Leader標示
        /// <summary>
        /// -1 returns early and leaves the marker as it is. Values below 5 move it to slot X = -623
        /// + leader × 256 at Y -34 and show it; 5 or more hide it.
        /// </summary>
        public void ViewLeaderMark(int leader)
        {
            if (leader == -1)
            {
                return;
            }
            if (leader < 5)
            {
                leaderMark.GetComponent<RectTransform>().anchoredPosition = new Vector2(leaderMarkPositonX + (leader * 256), -34);
                leaderMark.enabled = true;
            }
            else
            {
                leaderMark.enabled = false;
            }
        }
        #endregion

        #region ボス戦ラストアタック演出
        /// <summary>
        /// Raises view.isAction for the whole banner. The plate opens vertically over 0.5 s, the
        /// text slides in from x 1280 to 0 over 0.5 s, holds for 0.5 s and slides out to -1280 over
        /// 0.25 s, then the plate collapses over 0.5 s.
        /// </summary>
        public IEnumerator ViewBossBattlePlate(string str)
        {
            view.isAction++;
            bossText.GetComponent<TextMeshProUGUI>().text = str;
            // Y scale 0 makes the plate open from a flat line, and the text starts off to the
            // right, ready to slide in.
            bossBattlePlate.GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);
            bossText.GetComponent<RectTransform>().anchoredPosition = new Vector2(1280, 0);
            bossBattlePlate.SetActive(true);
            bossBattlePlate.GetComponent<UVScroll>().Play(0);
            // One flag is shared by all the steps: each tween's OnComplete sets it true, and it is
            // reset to false before the next tween so the following wait cannot pass early.
            bool isFlags = false;
            bossBattlePlate.GetComponent<RectTransform>().DOScaleY(1.0f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                isFlags = true;
            });
            // The predicate stays true while the tween runs; it turns false once the flag is set.
            yield return new WaitForSecondsSkipFunc(-1, () => { return isFlags == false; });
            isFlags = false;
            bossText.GetComponent<RectTransform>().DOAnchorPosX(0.0f, 0.5f).SetEase(Ease.OutExpo).OnComplete(() =>
            {
                isFlags = true;
            });
            yield return new WaitForSecondsSkipFunc(-1, () => isFlags == false);
            yield return new WaitForSeconds(0.5f);
            isFlags = false;
            bossText.GetComponent<RectTransform>().DOAnchorPosX(-1280, 0.25f).SetEase(Ease.InCirc).OnComplete(() =>
            {
                isFlags = true;
            });
            yield return new WaitForSecondsSkipFunc(-1, () => isFlags == false);
            // The coroutine does not wait for this last tween. view.isAction is lowered only in
            // its OnComplete, so code that watches isAction still sees the banner as busy until
            // the plate has fully collapsed.
            bossBattlePlate.GetComponent<RectTransform>().DOScaleY(0f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                view.isAction--;
                bossBattlePlate.SetActive(false);
                CDebug.Logx(CDEnum.BTL, "ボスプレート表示終了");
            });
        }
        #endregion


        public void SetRoundCount(int c, int m = 0)
        {
            // For example c = 3 and m = 10 give "3/10"; with m = 0 or less, only "3" is shown.
            roundCount.text = m > 0 ? c.ToString() + "/" + m.ToString() : c.ToString();
        }

        /// <summary>
        /// The array needs at least three clips, in the order hover, click, cancel.
        /// </summary>
        public void SetSoundClip(AudioClip[] clip)
        {
            hover = clip[0];
            click = clip[1];
            cancel = clip[2];
        }

        #region コマンド入力
        /// <summary>
        /// 汎用個別入力ボタンの表示トグル
        /// </summary>
        public void SwitchCommandInputArea()
        {
            CDebug.Logx(CDEnum.BTL, string.Format("[自動トグル型]コマンドエリア導入：{0}", commandInputPanel.activeSelf));
            // Toggles the panel's current state; the two log lines record its state before and
            // after.
            commandInputPanel.SetActive(commandInputPanel.activeSelf ? false : true);
            CDebug.Logx(CDEnum.BTL, string.Format("[自動トグル型]コマンドエリア結果：{0}", commandInputPanel.activeSelf));
        }

        /// <summary>
        /// 汎用個別入力ボタンの表示トグル(スイッチ制御)
        /// </summary>
        public void SwitchCommandInputArea(bool sw)
        {
            CDebug.Logx(CDEnum.BTL, string.Format("[スイッチ指定型]コマンドエリア：{0}", sw));
            commandInputPanel.SetActive(sw);
        }

        /// <summary>
        /// 敵個別入力
        /// </summary>
        public void SwitchEnemyTargetCommandInputArea()
        {
            enemyTargetInputPanel.SetActive(enemyTargetInputPanel.activeSelf ? false : true);
        }

        public void SwitchEnemyTargetCommandInputArea(bool sw)
        {
            enemyTargetInputPanel.SetActive(sw);
        }

        /// <summary>
        /// 敵複数対象指定をしている際のコマンド変更設定
        /// </summary>
        public void SwitchEnemyTargetCommand(bool sw)
        {
            enemyTargetControl.SwitchEnableCommonButtons(sw);
        }
        #endregion

        #region プレート生成
        public void SetCurrentMemberData(int current)
        {
            // current must be a valid index into the first party's division list. The stored data
            // is then read by the plate builders, the palette helpers and the basic command
            // handlers.
            currentCharacterData = view.calc.battleParty[0].division[current];
            currentCharacterNumber = current;
        }


        /// <summary>
        /// Right-click back stays blocked from here until ViewSkillPlate finishes. The plate
        /// counter starts again from zero.
        /// </summary>
        public void InitSkillPlate()
        {
            CDebug.Logx(CDEnum.BTL, string.Format("＋＋ スキルプレート作成 ＋＋　カレントキャクラクター番号：{0}", currentCharacterNumber));
            // パレットのプレート生成
            rightClickPermit = false;
            _skillPlateCtrls = new List<SkillPlateControl>();
            _plateCounter = 0;

            if (currentCharacterData.IsNull())
            {
                Debug.LogError(string.Format("<color=#FF000000><b>ユニットが存在しません!!<b></color>：{0}", currentCharacterNumber));

            }

            CDebug.Logx(CDEnum.BTL, "カレントメンバー：" + currentCharacterData.unique);
            CDebug.Logx(CDEnum.BTL, string.Format("カレントパレット：{0}", currentCharacterData.current));

            /********************************
                アクティブスキルのみ生成をかける
            *********************************/
            List<int> maxLanguageId = new List<int>();
            List<int> lanId = new List<int>();
            List<int> plates = FunctionDataSet.Instance.divisionDataF.GetActiveSkillIndex(currentCharacterData, out maxLanguageId, false);

            // プレートの位置をギアごとにわける
            List<int> createCards = GetCreateSkillIndex();
            List<int> metamorCards = GetCreateMetamorIndex();

            CDebug.Logx(CDEnum.BTL, string.Format("plates番号テーブル[{0}]：{1}", plates.Count, string.Join("/", plates.ConvertAll(a => a.ToString()).ToArray())));
            CDebug.Logx(CDEnum.BTL, string.Format("active番号テーブル[{0}]：{1}", createCards.Count, string.Join("/", createCards.ConvertAll(a => a.ToString()).ToArray())));
            CDebug.Logx(CDEnum.BTL, "スキル総数：" + UserDataSet.Save.activeSkill.skills.Count);

            // Each plate starts non-interactable. Its content is filled by a CreateSkillPlate
            // coroutine that this loop starts but does not wait for; the loop index is passed as
            // the plate's slot.
            for (int i = 0; i < createCards.Count; i++)
            {
                CDebug.Logx(CDEnum.BTL, string.Format(" スキル作成開始[{0}]:{1}", createCards[i], i));
                var skillPlate = Instantiate(skillPlatePrefab, skillPlateArea.transform);
                var prefabCtrl = skillPlate.GetComponent<Button>();
                prefabCtrl.interactable = false;
                skillPlate.GetComponentInChildren<SkillPlateControl>().SetInitialize(explanation, ctrl, i);
                StartCoroutine(skillPlate.GetComponentInChildren<SkillPlateControl>().CreateSkillPlate(ctrl.calc.battleParty[0], currentCharacterData, createCards[i], 1, i));
                skillPlate.SetActive(true);

                skillCtrls.Add(skillPlate.GetComponentInChildren<SkillPlateControl>());
                _plateCounter += 1;
            }

            CDebug.Logx(CDEnum.BTL, string.Format(" [{0}]変身スキル数： {1}", currentCharacterData.unique, metamorCards.Count));
            // With no metamorphosis entries the area is hidden, so an area opened for an earlier
            // character does not stay visible.
            if (metamorCards.Count > 0)
            {
                metamorPlateArea.SetActive(true);
                for (int i = 0; i < metamorCards.Count; i++)
                {
                    CDebug.Logx(CDEnum.BTL," 変身スキル作成開始[{0}]:{1}/{2} ", metamorCards[i], i, metamorCards.Count);
                    var skillPlate = Instantiate(skillPlatePrefab, metamorPlateArea.transform);
                    var prefabCtrl = skillPlate.GetComponent<Button>();
                    prefabCtrl.interactable = false;
                    skillPlate.SetActive(true);
                    skillPlate.GetComponentInChildren<SkillPlateControl>().SetInitialize(explanation, ctrl, i);
                    // SetInitialize still gets i, while CreateSkillPlate gets i + 9 as its last
                    // argument.
                    StartCoroutine(skillPlate.GetComponentInChildren<SkillPlateControl>().CreateSkillPlate(ctrl.calc.battleParty[0], currentCharacterData, metamorCards[i], 1, i + 9));

                    skillCtrls.Add(skillPlate.GetComponentInChildren<SkillPlateControl>());
                    _plateCounter += 1;
                }
            }
            else
            {
                // 他キャラ切り替え時にデタッチ処理入ってないから
                metamorPlateArea.SetActive(false);
            }
            // Started only after every plate has been instantiated, so the fade loop covers the
            // whole list.
            StartCoroutine(ViewSkillPlate());

        }
        /// <summary>
        /// Tweens each plate's Image alpha to 0 over 0.25 × view.xWait seconds, counting every
        /// tween in isMove. Once all have finished it makes the plates interactable, sends hover to
        /// whatever is under the cursor and allows right-click back again.
        /// </summary>
        IEnumerator ViewSkillPlate()
        {
            // 配置フェードイン

            for (int i = 0; i < skillCtrls.Count; i++)
            {
                // 上から順番に入る
                isMove += 1;
                skillCtrls[i].gameObject.GetComponent<Image>().DOFade(0, 0.25f * view.xWait).SetEase(Ease.OutCirc).OnComplete(() =>
                {
                    isMove -= 1;
                });
            }
            yield return new WaitForSecondsSkipFunc(-1, () => { return isMove > 0; });
            // プレート操作解禁
            for (int i = 0; i < skillCtrls.Count; i++)
            {
                skillCtrls[i].SetButtonInteractable();
                // スキルプレートは明かりつく
            }


            // Plates appear under a cursor that may not have moved, so pointer-enter is sent by
            // hand to give them their hover handling.
            CheckRaycastPlate();
            rightClickPermit = true;
        }
        /// <summary>
        /// Raycasts all UI at the current mouse position and sends a pointer-enter event, with a
        /// new PointerEventData, to every object hit, including objects that are not plates.
        /// </summary>
        public void CheckRaycastPlate()
        {
            List<RaycastResult> results = new List<RaycastResult>();
            pointer.position = Input.mousePosition;
            EventSystem.current.RaycastAll(pointer, results);
            CDebug.Logx(CDEnum.BTL, "ヒットしたUI:" + results.Count.ToString());
            foreach (var result in results)
            {
                ExecuteEvents.Execute(result.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerEnterHandler);
            }
        }

        /// <summary>
        /// Disables every non-null plate and fades it out, and each finished fade decrements
        /// _plateCounter. For example, 10 regular plates and 2 metamorphosis plates set the counter
        /// to 12, and it reaches zero after all 12 fades. The member switch then runs at once,
        /// without waiting for the fades.
        /// </summary>
        public void DelPlate(int selected)
        {
            rightClickPermit = false;
            int counter = 0;
            CDebug.Logx(CDEnum.BTL, string.Format("[SEL:{0}]  _plateCounter={1} / skillCtrls.Count={2}", selected, _plateCounter, skillCtrls.Count));
            // Reset to the full list size so DestroySkillCardDeck can tell when all the fades have
            // completed.
            _plateCounter = skillCtrls.Count;
            for (int i = 0; i < skillCtrls.Count; i++)
            {
                if (!skillCtrls[i].IsNull())
                {
                    var a = skillCtrls[i].gameObject;
                    a.GetComponent<Button>().interactable = false;
                    a.GetComponent<Image>().DOFade(0, 0.25f * view.xWait).SetDelay(counter * 0).SetEase(Ease.InCirc).OnComplete(() =>
                    {
                        _plateCounter -= 1;
                    });
                    counter += 1;
                }
            }
            CDebug.Logx(CDEnum.BTL, string.Format("counter={0}", counter));


            SetNextPrevMember(selected);
        }

        /// <summary>
        /// -2 leaves the member unchanged, 0 or more calls NextMember, and any other value calls
        /// PrevMember. For example, ChangePalette passes -1, which takes the PrevMember branch.
        /// </summary>
        private void SetNextPrevMember(int selected)
        {
            // 同行設定：-2 指示：-1　キャンセル：-2  次：1
            if (selected == -2)
            {
                // 同行設定はタッチしない
                return;
            }
            else if (selected > -1)
            {
                ctrl.NextMember();
            }
            else
            {
                ctrl.PrevMember();
            }
        }

        #region destroy
        /// <summary>
        /// Polls until every fade started by DelPlate has completed, then destroys the plate
        /// objects of the list held at that moment. The Unity bool check skips objects that are
        /// already destroyed.
        /// </summary>
        public IEnumerator DestroySkillCardDeck()
        {
            yield return new WaitForSecondsSkipFunc(-1, () => { return _plateCounter > 0; });

            for (int i = 0; i < skillCtrls.Count; i++)
            {
                var a = skillCtrls[i].gameObject;
                if (a) { Destroy(a); }
            }
        }
        #endregion

        /// <summary>
        /// Palette 0 reads slots 0–9, palette 1 reads 10–19 and any other value reads 20–29. For
        /// example, current 1 gives p = 10 and returns pallet[10] to pallet[19]. Entries are added
        /// whatever GetOpen returns; that value is only logged.
        /// </summary>
        public List<int> GetCreateSkillIndex()
        {
            List<int> list = new List<int>();
            int p = currentCharacterData.current == 0 ? 0 : currentCharacterData.current == 1 ? 10 :20;
            CDebug.Logx(CDEnum.BTL, string.Format("現在のパレット番号：{0} / 初回位置：{1}",currentCharacterData.current, p));
            for (int i = p; i < p + 10; i++)
            {
                CDebug.Logx(CDEnum.BTL, string.Format("　　→ [{0}][{1}] アクティブスキル番号：{2} GetOpen({3})",
                    currentCharacterData.current, i, 
                    currentCharacterData.pallet[i],UserDataSet.Save.activeSkill.GetOpen(currentCharacterData.pallet[i])
                    ));
                list.Add(currentCharacterData.pallet[i]);
            }
            return list;
        }

        /// <summary>
        /// Takes the first three pallet2 entries and skips negative ones, so {5, -1, 7} gives [5,
        /// 7].
        /// </summary>
        public List<int> GetCreateMetamorIndex()
        {
            List<int> list = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                if (currentCharacterData.pallet2[i] > -1)
                {
                    list.Add(currentCharacterData.pallet2[i]);
                }
            }
            return list;
        }

        #endregion

        #region プレートボタンインタラクティブの切り替え
        /// <summary>
        /// Applies to every plate in the current list.
        /// </summary>
        public void SwitchCardButton(bool sw)
        {
            for (int i = 0; i < skillCtrls.Count; i++)
            {
                skillCtrls[i].SetButtonEnable(sw);
            }
            CDebug.Logx(CDEnum.BTL, "スキルボタン" + (sw ? "ON" : "OFF"));
        }
        #endregion

        #region ステータスボタンインタラクティブの切り替え
        /// <summary>
        /// Only status controls whose GameObject is active get the new state.
        /// </summary>
        public void SwitchStatusButton(bool sw)
        {
            CDebug.Logx(CDEnum.BTL, "ステータスボタンON/OFF");
            foreach (var status in statusCtrl)
            {
                if (status.gameObject.activeSelf)
                {
                    status.SetButton(sw);
                }
            }
        }
        /// <summary>
        /// False while plates are being built or removed; Back ignores right-clicks until it is
        /// true again.
        /// </summary>
        public bool rightClickPermit = false;
        #endregion

        #region コモンボタン表示関係
        /// <summary>
        /// Shows or hides every menu button; the escape button is hidden again afterwards when
        /// escapeDestroy is set.
        /// </summary>
        public void SwitchViewCommonButtons(bool sw)
        {
            if (!sw)
            {
                ButtonStatus = sw;
            }
            for (int i = 0; i < menuButtons.Count; i++)
            {
                menuButtons[i].SetActive(sw);
            }
            if (sw)
            {
                ButtonStatus = sw;
            }
            if (escapeDestroy)
            {
                escape.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Enables or disables every menu button, then forces three of them off even when sw is
        /// true: escape after EscapeDestroy, skip when the difficulty is above 0, and item when
        /// CheckArtifact returns false.
        /// </summary>
        public void SwitchEnableCommonButtons(bool sw)
        {
            if (!sw)
            {
                ButtonStatus = sw;
            }
            for (int i = 0; i < menuButtons.Count; i++)
            {
                // MENUs is rebuilt on each pass of the loop, and its indexes match menuButtons.
                MENUs[i].interactable = sw;
            }
            if (sw)
            {
                ButtonStatus = sw;
            }
            if (escapeDestroy)
            {
                escape.interactable = false;
            }
            // ゾーン補正設定判定
            if (_userData.gameData.difficulty > 0)
            {
                // 回避判定
                skip.interactable = false;
            }
            if (!view.calc.CheckArtifact())
            {
                item.interactable = false;
            }
            CDebug.Logx(CDEnum.BTL, "メニューボタン：{0}", sw ? "有効" : "無効");
        }


        #endregion

        #region UIモード切り替え

        #region コモンコマンド表示関係
        /// <summary>
        /// Toggles the command bar's Y between 400 and 332 over view.xWait seconds. The flag is
        /// flipped after the tween starts, so while isCommonView is true the next call moves the
        /// bar to 400; since it starts true, the first call moves the bar up to 400.
        /// </summary>
        public void SetupCommonCommand()
        {
            if (isCommonView)
            {
                CommonCommands.GetComponent<RectTransform>().DOAnchorPosY(400, 1 * view.xWait).SetEase(Ease.Linear);
            }
            else
            {
                CommonCommands.GetComponent<RectTransform>().DOAnchorPosY(332, 1 * view.xWait).SetEase(Ease.Linear);
            }
            // クリック判定ついでに演算してまう
            isCommonView = !isCommonView;

        }
        #endregion

        #endregion

        #region ベーシックコマンド動作
        /// <summary>
        /// Palette slot 30 holds the index of the basic attack skill, which is sent with command
        /// code 11. The defence handlers use slot 31 and code 12.
        /// </summary>
        public void PressBasicAttack(ButtonEventData b)
        {
            int index = currentCharacterData.pallet[30];
            var skill = UserDataSet.Save.activeSkill.skills[index];
            CDebug.Logx(CDEnum.BTL, "スキル情報　[{0}]【{1}】 ", index, UserDataSet.Save.activeSkill.skills[index].datas.name);
            ctrl.InputCommands(11, skill, skill.level);
        }

        /// <summary>
        /// Hover only: it fills the info text area for the same slot-30 skill without sending a
        /// command.
        /// </summary>
        public void OnMouseBasicAttack(ButtonEventData b)
        {
            int index = currentCharacterData.pallet[30];
            var skill = UserDataSet.Save.activeSkill.skills[index];
            infoTextArea.SetSkillInformation(skill, null, null, ExtraConstants.ConvertSkillInformation(skill));
        }

        public void PressBasicDefence(ButtonEventData b)
        {
            int index = currentCharacterData.pallet[31];
            var skill = UserDataSet.Save.activeSkill.skills[index];
            CDebug.Logx(CDEnum.BTL, "スキル情報　[{0}]【{1}】 ", index, UserDataSet.Save.activeSkill.skills[index].datas.name);
            ctrl.InputCommands(12, skill, skill.level);
        }

        public void OnMouseBasicDefence(ButtonEventData b)
        {
            int index = currentCharacterData.pallet[31];
            Debug.Log(string.Format("[{0}]UserDataSet.Save.activeSkill.skills = {1}", index, UserDataSet.Save.activeSkill.skills.Count));
            var skill = UserDataSet.Save.activeSkill.skills[index];
            infoTextArea.SetSkillInformation(skill, null, null, ExtraConstants.ConvertSkillInformation(skill));
            
        }

        /// <summary>
        /// Shared hover-exit handler: it restores the default info text and clears the explanation
        /// scroll.
        /// </summary>
        public void ExitMouse(ButtonEventData b)
        {
            infoTextArea.SetDefaultInformation();
            explanation.ClearText();
        }
        /// <summary>
        /// Fades out and destroys the current plates and cycles the palette 0 → 1 → 2 → 0; other
        /// values are left as they are. DelPlate(-1) also triggers PrevMember through
        /// SetNextPrevMember. No new plates are built here.
        /// </summary>
        public void ChangePalette(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "パレット変更");

            DelPlate(-1);
            StartCoroutine(DestroySkillCardDeck());
            var cur = currentCharacterData.current;
            switch (cur)
            {
                case 0:
                    currentCharacterData.current += 1;
                    break;
                case 1:
                    currentCharacterData.current += 1;
                    break;
                case 2:
                    currentCharacterData.current = 0;
                    break;
            }
        }

        /// <summary>
        /// Shows A, B or C for palettes 0–2; any other value leaves the text unchanged.
        /// </summary>
        public void ViewPalletText()
        {
            switch (currentCharacterData.current)
            {
                case 0:     palletText.text = "A"; break;
                case 1:     palletText.text = "B"; break;
                case 2:     palletText.text = "C"; break;
            }
        }

        public void UseItem(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "アイテム使用ウインドウ作成");
            itemUse.CreateUseItem();
            CDebug.Logx(CDEnum.BTL, "アイテム使用ウインドウ表示");
            itemUse.ShowWindow();
        }

        /// <summary>
        /// Saves the mode, sets -2 and raises ctrl.isInput, leaving BattleControl to act on the new
        /// mode; Escape does the same with -1.
        /// </summary>
        public void Skip(ButtonEventData b)
        {
            commandModeBackup = commandMode;
            commandMode = -2;
            ctrl.isInput = true;
        }

        public void Escape(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "commandMode=" + commandMode);
            commandModeBackup = commandMode;
            commandMode = -1;
            ctrl.isInput = true;
        }

        #region オプション動作
        /// <summary>
        /// Information and back stay disabled until HideInformation turns them on again.
        /// </summary>
        public void Information(ButtonEventData b)
        {
            information.interactable = false;
            back.interactable = false;

            enemyInfo.ViewEnemyInfo(b);

        }

        public void HideInformation()
        {
            information.interactable = true;
            back.interactable = true;

        }
        #endregion

        public void ChangeMember(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "メンバー入替");
            var backup = UserDataSet.Save.partys.player.stock;
        }

        /// <summary>
        /// The modal lock is released before the option screen is shown.
        /// </summary>
        public void Option(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "設定");
            CoreModalControl.Instance.SetLock(false);
            OptionControl.OnShow();

        }


        #region 戻る(右クリック)関係

        /// <summary>
        /// Acts only after plate setup has finished and while no ally target is being chosen;
        /// otherwise the right-click is ignored.
        /// </summary>
        public void Back(ButtonEventData b)
        {
            if(rightClickPermit && !ctrl.isAllySelect)
            {
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem("", "effectaudio/SE0898_general_07", 0);
                ctrl.InputCancel();
            }
        }

        public void CancelAllySelect()
        {
            CDebug.Logx(CDEnum.BTL, "自軍対象選択キャンセル(スキル)");
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem("", "effectaudio/SE0898_general_07", 0);
            // Assumes currentSkillPlate indexes a plate that is still in skillCtrls.
            skillCtrls[currentSkillPlate].CancelSelsectAlly();
        }

        public void CancelAllySelectItems()
        {
            CDebug.Logx(CDEnum.BTL, "自軍対象選択キャンセル(アイテム)");
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem("", "effectaudio/SE0898_general_07", 0);
            // Uses the item controller's currentItem as the index into its prefab list.
            itemUse.prefabList[itemUse.currentItem].GetComponent<UseItemPrefabControl>().CancelSelsectAlly();
        }
        #endregion

        #endregion

        /// <summary>
        /// A one-way switch: the escape button stays off on every later show or enable call.
        /// </summary>
        public void EscapeDestroy()
        {
            escapeDestroy = true;
        }

        #region 戦況説明欄処理
        public void MenuInformation(string str)
        {
            explanation.Init(str);
        }

        public void MenuInformationExit()
        {
            explanation.ClearText();
        }
        #endregion

        #region オートスキップ
        /// <summary>
        /// Turns on auto skip, marks auto as started and asks BattleControl to wait for the
        /// right-click that can stop it.
        /// </summary>
        public void Auto(ButtonEventData b)
        {
            ctrl.autoSkip = true;
            ctrl.isStartAuto = true;
            ctrl.OnAutoRightClickWait();
        }
        public void ReleaseAuto(ButtonEventData b)
        {
            ctrl.autoSkip = false;
        }

        /// <summary>
        /// Tints the auto panel red on hover; ExitAuto sets it back to white.
        /// </summary>
        public void EnterAuto(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "EnterAuto()");
            autoPanel.GetComponent<Image>().color = new Color(1f, 0f, 0f, 1f);
        }

        public void ExitAuto(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "ExitAuto()");
            autoPanel.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        #endregion

        public void Help(ButtonEventData b)
        {
        }

        public override void ResetControlComponents()
        {
        }

        public override void SetControlComponents()
        {
        }
    }
}
