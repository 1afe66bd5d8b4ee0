/*
 * Builds and drives one skill plate in the battle command UI. CreateSkillPlate reads a saved
 * active skill, fills the plate's sprites and texts through SetSkillPlateData, and then runs a
 * series of checks: charge, recast, level zero, status ailment, MP and gauge. Each failing check
 * marks the plate as unusable and adds a red line to the information text. Once the plate is
 * built, SetInitialize must already have supplied the battle controller, calculator and info
 * scroll, because the click, hover and ally-selection handlers all read them. A click either
 * shakes an unusable plate, opens the ally picker, or passes the plate number, skill and level to
 * the controller as a command.
 */
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DG.Tweening;
using BattleSystem.GEARSofDRAGOON3;
using System.Collections;
using System.Collections.Generic;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{

    public class SkillPlateControl : MonoBehaviour
    {

        [SerializeField] private InformationScroll info;
        [SerializeField] private BattleControl ctrl;
        [SerializeField] private BattleCalc calc;

        [SerializeField] private Image plateFlame;
        [SerializeField] private Image skillCategory;
        [SerializeField] private Image skillHeader;
        [SerializeField] private Image skillIcon;

        [SerializeField] private Image onMouseImage;

        [SerializeField] private GameObject SpecialMark;

        [SerializeField] private TextMeshProUGUI plateLevel;
        [SerializeField] private TextMeshProUGUI plateName;
        [SerializeField] private TextMeshProUGUI platePawer;
        [SerializeField] private TextMeshProUGUI plateMP;
        [SerializeField] private TextMeshProUGUI plateSpeed;

        [SerializeField] private TextMeshProUGUI plateRecast;
        [SerializeField] private Image recastGauge;

        [SerializeField] private TextMeshProUGUI unusableText;
        [SerializeField] private Image unusableMark;
        [SerializeField] private Image unusableCover;

        [SerializeField] private GameObject selectAlly;
        /// <summary>
        /// Parallel to allyFace: index i of both lists is party slot i, for the five slots that
        /// ViewSelectAlly walks.
        /// </summary>
        [SerializeField] private List<GameObject> allys;
        [SerializeField] private List<Image> allyFace;

        /// <summary>
        /// The Button component is looked up on the _button object on every access, not cached.
        /// </summary>
        public Button button => _button.GetComponent<Button>();
        [SerializeField] private GameObject _button;

        [SerializeField] private string informationSkillText;
        [SerializeField] private InformationTextAreaControl infoTextArea;
        [SerializeField] private string informationSkillFlavor;

        /// <summary>
        /// Slot index of this plate; passed to the controller as the command's plate number and
        /// stored as the current skill plate.
        /// </summary>
        [SerializeField] private int plateNumber;

        [SerializeField] private Sprite skillIconSprite;
        [SerializeField] private Sprite skillHeaderSprite;
        /// <summary>
        /// Indexed directly by the skill's classification value in SetSkillPlateData, so it needs
        /// an entry for every classification used.
        /// </summary>
        [SerializeField] private List<Sprite> skillFlameSprite;
        
        private DataSet.ActiveSkillData skillData;
        private DataSet.DivisionData division;

        private int level;

        private Vector2 positionTmp;

        /// <summary>
        /// Index into the saved active-skill list, or -1 for an empty slot; SetButtonInteractable
        /// skips -1 plates.
        /// </summary>
        public int skillIndex;
        /// <summary>
        /// Set during creation when any effect has powered 1 and scope 0; it is never reset there,
        /// so it routes a click to ally selection.
        /// </summary>
        public bool isAlly;

        private bool isMove;
        private bool isTouch;
        private bool isShake;
        /// <summary>
        /// When true, OnExit leaves the info text area as it is instead of restoring the default
        /// text.
        /// </summary>
        public bool isRecast;
        /// <summary>
        /// Read by SetButtonInteractable; only TestCreateSkillPlate sets it. The private unusable
        /// flag below is the one OnClick checks.
        /// </summary>
        public bool isUnusable;
        private bool unusable;

        /// <summary>
        /// ※テスト：使用するプレートイメージ
        /// </summary>
        private List<string> testPlateImages = new List<string>()
        {
            "DM000","DM001","DM002","DM003","DM004","DM005","DM006",
            "DM007" };
        private List<string> testPlateHeaders = new List<string>()
        {
            "DM000","DM001","DM002","DM003","DM004","DM005","DM006",
            "DM007" };
        private List<string> testPlateIcons = new List<string>()
        {
            "DM000","DM001","DM002","DM003","DM004","DM005","DM006",
            "DM007" };

        #region Skill_Plate

        /// <summary>
        /// スキルのNULLプレート
        /// </summary>
        private void SetNullPlate()
        {
            plateFlame.gameObject.SetActive(false);
            onMouseImage.gameObject.SetActive(false);
            plateLevel.gameObject.SetActive(false);
            plateName.gameObject.SetActive(false);
            skillIcon.gameObject.SetActive(false);
            skillHeader.gameObject.SetActive(false);
        }

        /// <summary>
        /// リキャスト
        /// </summary>
        private void SetSkillRecast(int max,int now)
        {
            plateRecast.text = now.ToString();
            recastGauge.DOFillAmount((float)now / (float)max, 2 * (1 - ((float)now / (float)max)))
                .SetEase(Ease.OutCirc)
                .SetLoops(-1);
        }

        /// <summary>
        /// スキルプレートを作成
        /// </summary>
        public IEnumerator CreateSkillPlate(PartyData pd, DivisionData dd, int active, int lv,int no)
        {
            // An index of -1 hides the plate parts and stops the coroutine before any skill
            // lookup, so nothing else on the plate is filled.
            skillIndex = active;

            if (skillIndex == -1)
            {
                SetNullPlate();
                yield break;
            }

            ActiveSkillData skill = UserDataSet.Save.activeSkill.skills[skillIndex];

            CDebug.Logx(CDEnum.BTL, "スキルプレート作成");

            // Both views start hidden, so only the checks below can switch them on.
            SwitchRecastView(false);
            SwitchUnusableView(false);

            CDebug.Logx(CDEnum.BTL, "スキル情報　[{0}]【{1}】Lv.{2} ",skillIndex,skill.datas.name,skill.level);
                     
            skillData = skill;
            division = dd;
            level = lv;

            // Works out the skill's MP cost for this party and division; the MP check further down
            // compares against skillData.mp after this call.
            FunctionDataSet.Instance.battleCalcF.CalcCostMp(skillData, pd, division);

            CDebug.Logx(CDEnum.BTL, "【" + skillData.datas.name + "】");
            CDebug.Logx(CDEnum.BTL, "　・消費MP量：" + skillData.mp);

            string iconPost = "commonresource@icon_status_64:" + skillData.datas.header;
            string headPost = "commonresource@icon_status_64:" + skillData.datas.icon;

            SetSkillPlateData(skillData.datas.classification,
                AssetLoad.Load<Sprite>(iconPost), 
                AssetLoad.Load<Sprite>(headPost));
            Debug.Log("icon=" + iconPost + "/header=" + headPost);
            // Classification 1 marks a special skill: it shows the rotating mark here and requires
            // the gauge check below.
            SpecialMark.SetActive(skillData.datas.classification == 1);

            informationSkillText = ExtraConstants.ConvertSkillInformation(skillData);
            informationSkillFlavor = skillData.datas.flavor;
            CDebug.Logx(CDEnum.BTL, "スキルテキスト：" + informationSkillText);
            CDebug.Logx(CDEnum.BTL, "スキルフレーバ：{0}", informationSkillFlavor);

            // Skips null entries and entries with an empty id; only the remaining effects can set
            // isAlly.
            for (int i = 0; i < skillData.datas.effect.Count; i++)
            {
                if (!skillData.datas.effect[i].IsNull()
                    && !skillData.datas.effect[i].id.IsEmpty())
                {
                    CDebug.Logx(CDEnum.BTL, "[{0}]：.陣営={1} / 目標={2}",
                        skillData.datas.effect[i].name,
                        skillData.datas.effect[i].powered,
                        skillData.datas.effect[i].scope);
                    if (skillData.datas.effect[i].powered == 1 &&
                        skillData.datas.effect[i].scope == 0)
                    {//自軍を対象に選択
                        isAlly = true;
                    }

                }

            }

            // A positive charge shows the gauge as charge over CHARGE. This check does not mark
            // the plate unusable.
            if(skill.charge > 0)
            {
                isRecast = true;
                SwitchRecastView(true);
                SetSkillRecast(skill.CHARGE, skill.charge);
            }

            CDebug.Logx(CDEnum.BTL, "リキャスト.[{0}] 現在:{1} / 最大:{2}",skill.datas.name,skill.recast,skill.RECAST);

            // A pending recast runs after the charge block, so its SetSkillRecast call replaces
            // the gauge tween and text set there. It also tints the name, appends the remaining
            // rounds and marks the plate unusable.
            if (skillData.recast > 0)
            {
                //リキャストがまだ消化されていない
                isRecast = true;
                plateName.color = EffectData.GetColorFloat(222, 130, 167);
                SwitchRecastView(true);
                
                informationSkillText += string.Format("\n　<color=#FF0000>【 リキャスト中... 残り{0} ラウンド 】</color>",skill.recast);
                
                SetSkillRecast(skill.RECAST, skill.recast);
                unusable = true;
            }

            // Level 0 dims the whole plate to 25% alpha and disables the button outright, so
            // clicks never reach OnClick.
            if(skill.level == 0)
            {
                //いわゆる戦技枯れ
                CDebug.Logx(CDEnum.BTL, "使用不能(未所持:{0})",skill.level);
                GetComponent<CanvasGroup>().alpha = 0.25f;

                unusable = true;
                button.enabled = false;

            }

            // The ailment, MP and gauge checks each overwrite plateName.color, so when several
            // fail, the last failing one decides the colour. Each of them still appends its own
            // line to the text.
            string text;
            if (CheckAilment(out text))
            {
                CDebug.Logx(CDEnum.BTL, "使用不能(" + text + " 異常スキル)");
                plateName.color = EffectData.GetColorFloat(255, 244, 98);
                informationSkillText += "\n　<color=#FF0000>【 " + text + "状態により、使用不可 】</color>";
                unusable = true;
            }

            // Compares the division's current MP with the cost worked out above. Equal MP passes.
            if (dd.mp.now < skillData.mp)
            {
                CDebug.Logx(CDEnum.BTL, "使用不能(MP切れ) {0} < {1}",dd.mp.now,skill.mp);
                plateName.color = EffectData.GetColorFloat(183, 159, 203);
                informationSkillText += "\n　<color=#FF0000>【 MPが不足しています 】</color>";
                unusable = true;
            }

            if (skillData.datas.classification == 1 &&
                !pd.CheckGauge(1))
            {
                CDebug.Logx(CDEnum.BTL, "使用不能(ゲージ未満):{0}",pd.CheckGauge(1));
                plateName.color = EffectData.GetColorFloat(171, 177, 181);
                informationSkillText += "\n　<color=#FF0000>【 SPゲージが不足しています 】</color>";
                unusable = true;
            }

        }

        /// <summary>
        /// リキャスト表示の有無
        /// </summary>
        /// <param name="sw"></param>
        private void SwitchRecastView(bool sw)
        {
            plateRecast.gameObject.SetActive(sw);
            recastGauge.gameObject.SetActive(sw);
        }

        /// <summary>
        /// 異常スキルチェック
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private bool CheckAilment(out string text)
        {
            if (FunctionDataSet.Instance.skillsControlF.CheckC0108(calc.battleParty[0], division)
                && skillData.datas.category == 1)
            {
                //【沈黙】
                text = "沈黙";
                return true;
            }
            if (FunctionDataSet.Instance.skillsControlF.CheckC0109(calc.battleParty[0], division)
                && skillData.datas.category == 0)
            {
                //【凍結】
                text = "凍結";
                return true;
            }
            if (FunctionDataSet.Instance.skillsControlF.CheckC0110(calc.battleParty[0], division))
            {
                //【停止】
                text = "停止";
                return true;
            }
            text = "";
            return false;
        }

        /// <summary>
        /// 使用不能マーク表示の有無
        /// </summary>
        /// <param name="sw"></param>
        private void SwitchUnusableView(bool sw)
        {
            unusableMark.gameObject.SetActive(sw);
            if (sw)
            {
                unusableCover.DOFade(0.50f, 2f)
                .SetEase(Ease.Linear)
                .SetLoops(-1, LoopType.Yoyo);
            }
        }

        /// <summary>
        /// Uses isUnusable, not the unusable flag set by CreateSkillPlate.
        /// </summary>
        public void SetButtonInteractable()
        {
            if (skillIndex == -1) return;
            button.interactable = !isUnusable;
        }

        public void SetButtonEnable(bool sw)
        {
            button.enabled = sw;
        }
        #endregion

        #region PlateCreate

        /// <summary>
        /// スキルのプレートデータを作る
        /// </summary>
        private void SetSkillPlateData(int flame, Sprite icon,Sprite header)
        {
            skillIconSprite = icon;
            skillHeaderSprite = header;

            plateFlame.sprite = skillFlameSprite[flame];
            skillHeader.sprite = skillHeaderSprite;
            skillIcon.sprite = skillIconSprite;

            plateLevel.text = "Lv." + skillData.level.ToString();
            plateName.text = skillData.datas.name.Replace('_', ' ');
            platePawer.text = skillData.power.ToString();
            plateMP.text = skillData.mp.ToString();
            plateSpeed.text = "";
            plateRecast.text = skillData.RECAST == 0 ? "" : skillData.RECAST.ToString();

        }
        #endregion

        #region Control

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="ix"></param>
        /// <param name="cl"></param>
        /// <param name="n"></param>
        public void SetInitialize(InformationScroll ix, BattleControl cl,int n)
        {
            CDebug.Logx(CDEnum.BTL, "スキルプレート初期化:{0}",n);

            info = ix;
            calc = cl.calc;
            ctrl = cl;

            plateNumber = n;
            infoTextArea = ctrl.infoTextArea;
        }

        #endregion


        #region Event

        /// <summary>
        /// Opens the ally picker and blocks nothing else itself; OnClick has already disabled the
        /// card, common and status buttons.
        /// </summary>
        private void ViewSelectAlly()
        {
            CDebug.Logx(CDEnum.BTL, "自軍選択コマンド表示");

            ctrl.ui.rightClickPermit = true;

            info.Init(" 対象メンバーを選択してください。");

            // Moves the picker by the plate's anchored position. A plate at y -127, -85 or -43
            // puts the panel at y 140, 95 or 50, and a plate at x 500 moves the panel to x -55.
            // Any other position keeps the panel's current coordinates.
            Vector2 pos = selectAlly.GetComponent<RectTransform>().anchoredPosition;
            float y = this.GetComponent<RectTransform>().anchoredPosition.y;
            if (y == -127)
            {
                pos = new Vector2(pos.x, 140);
            }
            else if (y == -85)
            {
                pos = new Vector2(pos.x, 95);
            }
            else if (y == -43)
            {
                pos = new Vector2(pos.x, 50);
            }
            if (this.GetComponent<RectTransform>().anchoredPosition.x == 500)
            {
                pos = new Vector2(-55, pos.y);
            }
            selectAlly.GetComponent<RectTransform>().anchoredPosition = pos;

            // Goes through five party slots. An empty slot hides its face, and a filled slot loads
            // the face of that division's first unit.
            for (int i = 0; i < 5; i++)
            {

                DivisionData d = calc.battleParty[0].division[i];

                if (d.IsNull())
                {
                    allys[i].SetActive(false);
                    continue;
                }

                allyFace[i].sprite = AssetLoad.Load<Sprite>(string.Format("faces@bf_{0}:E00",
                    d.units[0].unitDatas.image));
            }

            selectAlly.SetActive(true);

        }

        /// <summary>
        /// Stores the chosen ally index as the current commander's target before sending the
        /// command, so InputCommands sees the target already set.
        /// </summary>
        public void SubmitSelsectAlly(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "自軍対象選択 - 決定");
            ctrl.ui.rightClickPermit = false;

            CDebug.Logx(CDEnum.BTL, "自軍対象選択ボタン：{0}",b.buttonIndex);

            info.ClearText();

            selectAlly.SetActive(false);

            ctrl.isAllySelect = false;

            calc.p2pTargetList[ctrl.currentCommander] = b.buttonIndex;

            ctrl.InputCommands(plateNumber,skillData,level);
            ctrl.ui.SwitchEnableCommonButtons(true);
            ctrl.ui.SwitchStatusButton(true);
        }

        /// <summary>
        /// Restores every button group that OnClick turned off. rightClickPermit ends up true here.
        /// </summary>
        public void CancelSelsectAlly()
        {
            CDebug.Logx(CDEnum.BTL, "自軍対象選択 - 取消");
            ctrl.ui.rightClickPermit = false;

            SoundManager5.Instance.PlaySystem("", "effectaudio/SE0898_general_07", 0);

            selectAlly.SetActive(false);
            ctrl.isAllySelect = false;
            ctrl.ui.SwitchCardButton(true);
            ctrl.ui.SwitchEnableCommonButtons(true);
            ctrl.ui.SwitchStatusButton(true);
            ctrl.ui.rightClickPermit = true;
        }

        /// <summary>
        /// Right-click is blocked at once. A click during a running shake does nothing more.
        /// </summary>
        public void OnClick()
        {
            CDebug.Logx(CDEnum.BTL, "スキルコマンド - 決定");
            ctrl.ui.rightClickPermit = false;

            if (isShake) return;

            // An unusable plate plays a sound and shakes for 0.25 s. isShake blocks further clicks
            // until the shake ends, and the completion callback allows right-click again.
            if (unusable)
            {
                info.Init("<color=#FF0000>!! 選択できません !! </color>");
                CDebug.Logx("MP切れ / ゲージ無し / 状態異常");

                SoundManager5.Instance.PlaySystem("", "effectaudio/TMA1_se16", 0);
                transform.
                    GetComponent<RectTransform>().DOShakeAnchorPos(0.25f, 25, 50,90,false,true)
                    .SetEase(Ease.Linear)
                    .OnStart(() =>
                    {
                        isShake = true;
                    })
                    .OnComplete(() =>
                    {
                        isShake = false;
                        ctrl.ui.rightClickPermit = true;
                    })
                    ;
                return;//戦技使用を受け付けない
            }

            info.ClearText();

            ctrl.ui.currentSkillPlate = plateNumber;

            // Ally-targeting skills disable the other buttons and wait for SubmitSelsectAlly or
            // CancelSelsectAlly to finish the command.
            if (isAlly)
            {
                SoundManager5.Instance.PlaySystem("", "effectaudio/TN03s", 0);
                CDebug.Logx(CDEnum.BTL, "--自軍対象選択処理--");
                
                ctrl.isAllySelect = true;

                ctrl.ui.SwitchCardButton(false);
                ctrl.ui.SwitchEnableCommonButtons(false);
                ctrl.ui.SwitchStatusButton(false);

                ViewSelectAlly();
                return;
            }
            
            // Any valid effect with scope 10 targets the current commander itself. Other scopes
            // leave the target list unchanged.
            for(int i = 0; i < skillData.datas.effect.Count; i++)
            {
                if(!skillData.datas.effect[i].IsNull() &&
                    !skillData.datas.effect[i].id.IsEmpty())
                {
                    switch(skillData.datas.effect[i].scope)
                    {
                        case 10://自身
                            calc.p2pTargetList[ctrl.currentCommander] = ctrl.currentCommander;//自分を対象に設定
                            break;
                    }
                }
            }

            ctrl.InputCommands(plateNumber,skillData,level);

            CDebug.Logx("スキルプレート番号：{0}",plateNumber);
        }

        /// <summary>
        /// Sends the text built in CreateSkillPlate, including any red unusable lines, to the info
        /// area.
        /// </summary>
        public void OnEnter()
        {
            this.onMouseImage.enabled = true;
            infoTextArea.SetSkillInformation(skillData, skillIconSprite, skillHeaderSprite, informationSkillText);
        }

        public void OnExit()
        {
            info.ClearText();
            this.onMouseImage.enabled = false;
            if (isRecast) return;
            infoTextArea.SetDefaultInformation();
        }

        /// <summary>
        /// Touch input has no hover, so each tap flips between the enter and exit states.
        /// </summary>
        public void OnTouch()
        {
            if (isTouch)
            {
                isTouch = false;
                OnExit();
            }else
            {
                isTouch = true;
                OnEnter();
            }
        }

        #endregion

        private void Start()
        {
            // The mouse-over highlight starts off, and the special mark spins a full turn every 2
            // s at constant speed, forever.
            this.onMouseImage.enabled = false;

            SpecialMark.transform
                .DORotate(new Vector3(0, 0, 360), 2f, RotateMode.FastBeyond360)
                .SetEase(Ease.Linear)
                .SetLoops(-1,LoopType.Restart);
        }

        /// <summary>
        /// Fills the plate with a random placeholder image and does not read skill data.
        /// Separately, each of the recast and unusable states has a 1 in 6 chance.
        /// </summary>
        public IEnumerator TestCreateSkillPlate()
        {

            CDebug.Logx(CDEnum.BTL, "スキルプレート作成(テスト)");

            SwitchRecastView(false);
            SwitchUnusableView(false);

            int n = UnityEngine.Random.Range(0, testPlateImages.Count);
            string iconPost = "commonresource@dummySkillImage:" + testPlateHeaders[n];
            string headPost = "commonresource@dummySkillImage:" + testPlateIcons[n];

            SetSkillPlateData(0, 
                AssetLoad.Load<Sprite>( headPost)
                , AssetLoad.Load<Sprite>(iconPost));

            if(UnityEngine.Random.Range(0,6) == 0)
            {
                isRecast = true;
                SwitchRecastView(true);
                // The integer Range excludes the upper bound, so max is 1–8 and now stays below
                // max. For example, max 5 gives now 1–4.
                int max = UnityEngine.Random.Range(1,9);
                int now = UnityEngine.Random.Range(1,max);
                plateRecast.text = now.ToString();
                recastGauge.DOFillAmount((float)now / (float)max, 2 * (1 - ((float)now / (float)max)))
                .SetEase(Ease.OutCirc)
                .SetLoops(-1);
            }

            if(UnityEngine.Random.Range(0,6) == 0)
            {
                isUnusable = true;
                SwitchUnusableView(true);
            }

            yield break;

        }

    }

}
