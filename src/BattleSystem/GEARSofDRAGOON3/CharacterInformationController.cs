/*
 * Drives the ally character information panel in battle. It fills the panel from the division at
 * calc.battleParty[0].division[currentCharacter]: portrait, name, level and experience, HP/MP/LP
 * gauges, attribute and resist rank icons, job icon, skill effect icons, parameter values with
 * colored differences, and equipment slots. InitCharacterInformationView caches the panel, places
 * it off-screen, fills it and rebuilds the reserve selector. ShowCharacterInformationWindow then
 * slides it in with DOTween. HideCharacterInformationWindow closes open tooltips and slides it
 * out, and InitBackScreen resets the shared flags (isInit, mode, isView, isRightClick) and
 * ui.rightClickPermit. Next/Prev step through the division, skipping entries whose StatusCode is
 * not enabled, and a right-button release seen in Update closes the window.
 */
using CoreSystem.Expander;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using TMPro;
using SkillConfig;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// Every reference below is a serialized field assigned in the Inspector. The methods
    /// dereference them without null checks, except the three gauges.
    /// </summary>
    public class CharacterInformationController : MonoBehaviour
    {
        /// <summary>
        /// Only xWait is read here, and it scales the slide tween duration in both directions.
        /// </summary>
        [SerializeField]
        private BattleView view;

        /// <summary>
        /// Supplies battleParty[0].division, the list every displayed character and reserve entry
        /// comes from, and standardParameters, the baseline for the derived parameter differences.
        /// </summary>
        [SerializeField]
        private BattleCalc calc;

        /// <summary>
        /// CreateCodeUnitPlayer builds the StatusCode for a division index; Next/Prev use its
        /// enable flag to decide which entries can be shown.
        /// </summary>
        [SerializeField]
        private BattleExec exec;

        [SerializeField]
        private BattleControl ctrl;

        /// <summary>
        /// Shared UI state: this class clears isTooltip and rightClickPermit while the panel moves
        /// and restores them when the slide completes or the panel is reset.
        /// </summary>
        [SerializeField]
        private UiHandler ui;

        /// <summary>
        /// If its mode is set when this panel opens, it is hidden first so both windows are not
        /// shown together.
        /// </summary>
        [SerializeField]
        private EnemyInformationController enemyInfo;

        /// <summary>
        /// Receives the hover description text from OnEnterParameter and is cleared by
        /// OnExitParameter.
        /// </summary>
        [SerializeField]
        private InformationScroll info;

        /// <summary>
        /// Must carry a RectTransform (slid by DOTween) and a CanvasGroup (faded and made
        /// non-interactive during slides).
        /// </summary>
        [SerializeField]
        private GameObject panel;

        [SerializeField]
        private GameObject backScreen;

        [SerializeField]
        private GameObject enchantListButton;

        /// <summary>
        /// Refreshed from SetCharacterData only while its isView is true, so an open enchant list
        /// follows the character being shown.
        /// </summary>
        [SerializeField]
        private EnchantListPanelControl enchantListCtrl;

        /// <summary>
        /// Enabled on every init, then disabled again when battleView is set.
        /// </summary>
        [SerializeField]
        private GameObject skillEditButton;

        [SerializeField]
        private List<Button> characterButtons;

        /// <summary>
        /// Instances of effectPrefab owned by this panel; SkillDestroy destroys all of them and
        /// empties the list before each rebuild.
        /// </summary>
        [SerializeField]
        private List<GameObject> skillEffects = new List<GameObject>();

        /// <summary>
        /// Reserve selector buttons from the last ReserveMemberSelector call; destroyed and
        /// replaced on every init.
        /// </summary>
        [SerializeField]
        private List<GameObject> reserves = new List<GameObject>();

        /// <summary>
        /// next and prev are locked while the panel slides; reserve is disabled when the player's
        /// stock is 0.
        /// </summary>
        [SerializeField]
        private Button next, prev, close, reserve;

        /// <summary>
        /// Each entry's OnExit is called by CursorImageClear before the window closes on
        /// right-click.
        /// </summary>
        [SerializeField]
        private List<StatusControl> statusCtrl;

        // 基本情報表示用
        [SerializeField]
        private Image characterImage;

        [SerializeField]
        private TextMeshProUGUI characterName;

        [SerializeField]
        private Image iconJobs;

        [SerializeField]
        private TextMeshProUGUI level;

        [SerializeField]
        private GameObject exp;

        /// <summary>
        /// Shows the current experience of units[0].
        /// </summary>
        [SerializeField]
        private TextMeshProUGUI nowExp;

        /// <summary>
        /// Shows the experience required for the next level, or dashes at the maximum level.
        /// </summary>
        [SerializeField]
        private TextMeshProUGUI nextExp;

        [SerializeField]
        private Image expGauge;

        /// <summary>
        /// HP, MP and LP are only initialized when assigned, because SetCharacterData checks each
        /// with IsNull first.
        /// </summary>
        [SerializeField]
        private GaugeControl HP;

        [SerializeField]
        private GaugeControl MP;

        [SerializeField]
        private GaugeControl LP;

        // <基本ステータス表示>

        [System.Serializable]
        private class StatusField
        {
            // 常設の情報
            [System.Serializable]
            public struct Parameters
            {
                /// <summary>
                /// Filled from status2 of units[0]. The six labels follow the same order as the
                /// first six paramList entries.
                /// </summary>
                public TextMeshProUGUI 攻撃;
                public TextMeshProUGUI 防御;
                public TextMeshProUGUI 速度;
                public TextMeshProUGUI 技量;
                public TextMeshProUGUI 精神;
                public TextMeshProUGUI 抵抗;
            }
            // 戦闘に使用する情報
            [System.Serializable]
            public struct Attack
            {
                /// <summary>
                /// Filled from CharacterParameterInformationDatas.attack computed for the current
                /// character.
                /// </summary>
                public TextMeshProUGUI 物理攻撃;
                public TextMeshProUGUI 命中精度;
                public TextMeshProUGUI 術式攻撃;
                public TextMeshProUGUI 術式精度;
                public TextMeshProUGUI 異常命中;
            }
            [System.Serializable]
            public struct Defence
            {
                /// <summary>
                /// Filled from CharacterParameterInformationDatas.defence computed for the current
                /// character.
                /// </summary>
                public TextMeshProUGUI 物理防御;
                public TextMeshProUGUI 回避精度;
                public TextMeshProUGUI 術式防御;
                public TextMeshProUGUI 抵抗精度;
                public TextMeshProUGUI 異常回避;
                public TextMeshProUGUI 治癒能力;
            }
            public Parameters parameter;
            public Attack attack;
            public Defence defence;

            /// <summary>
            /// Shows the attack 命中精度 divided by 10, not a separate stored value.
            /// </summary>
            public TextMeshProUGUI クリティカル;

            /// <summary>
            /// Shows the two entries of the computed 行動力 as "first ~ second".
            /// </summary>
            public TextMeshProUGUI 行動力;
        }

        /// <summary>
        /// Only the first six members are used, as indices into the 常設/戦時 lists in
        /// SetCharacterData. Their order must stay pow, def, spd, tec, mnd, she to match how those
        /// lists are built.
        /// </summary>
        private enum paramList
        {
            攻撃,
            防御,
            速度,
            技量,
            精神,
            抵抗,

            物理攻撃,
            命中精度,
            術式攻撃,
            術式精度,
            異常命中,

            物理防御,
            回避制度,
            術式防御,
            抵抗精度,
            異常回避,
            治癒力,

            クリティカル,
            行動値
        }

        // 能力参照ステータス
        [SerializeField]
        private StatusField statusField;
        /// <summary>
        /// Same layout as statusField, but every label gets difference text from
        /// CreateParameterDifference instead of a value. statusField shows the value and statusAdds
        /// the change beside it.
        /// </summary>
        [SerializeField]
        private StatusField statusAdds;


        /// <summary>
        /// One icon per attribute. The loop indexes the attribute output of TotalAttributeResist by
        /// icon position, so this list must not be longer than that output.
        /// </summary>
        [SerializeField]
        private List<Image> attributeRankIcons;
        [SerializeField]
        private List<Button> attributeButtons;

        /// <summary>
        /// One icon per abnormal-status resist, indexed the same way against the resist output.
        /// </summary>
        [SerializeField]
        private List<Image> resistRankIcons;
        [SerializeField]
        private List<Button> resistButtons;

        /// <summary>
        /// Slot i shows dd.units[i + 1]. equipButtons must be parallel to it, and dd.units needs at
        /// least Count + 1 entries.
        /// </summary>
        [SerializeField]
        private List<Image> equipIcons;
        [SerializeField]
        private List<Button> equipButtons;
        /// <summary>
        /// Indexed by buttonIndex - 1, so equipment buttons carry 1-based indices.
        /// </summary>
        [SerializeField]
        private List<GameObject> equipOnMouseImage;

        [SerializeField]
        private Button leader;
        /// <summary>
        /// Enabled only when the shown division's legion equals the player's leader.
        /// </summary>
        [SerializeField]
        private Image leaderIcon;



        /// <summary>
        /// Parent transform for all instantiated skill effect icons.
        /// </summary>
        [SerializeField]
        private GameObject viewEffectArea;

        /// <summary>
        /// Indexed by the rank numbers EffectData returns for attributes and resists.
        /// </summary>
        [SerializeField]
        private List<Sprite> rankIcons;

        /// <summary>
        /// Indexed by GetJobIcons, so it needs at least five sprites (indices 0, 2, 3, 4 are used).
        /// </summary>
        [SerializeField]
        private List<Sprite> jobsIcons;

        [SerializeField]
        private GameObject effectPrefab;

        [SerializeField]
        private TextMeshProUGUI skillPoint;

        /// <summary>
        /// The five tooltip references below are each hidden on close if their IsSHOW is true.
        /// </summary>
        [SerializeField]
        private AttributeTooltipControl attributeTooltipPrefab;

        [SerializeField]
        private ResistTooltipControl resistTooltipPrefab;

        [SerializeField]
        private SkillTooltipControl skillTooltipPrefab;

        [SerializeField]
        private ParameterTooltipControl parameterTooltipPrefab;

        [SerializeField]
        private EquipTooltipControl equipTooltipPrefab;

        /// <summary>
        /// Shown or hidden by ToggleReserveMemberWindow according to isOpenReserve.
        /// </summary>
        [SerializeField]
        private GameObject reserveMemberWindow;

        [SerializeField]
        private GameObject reserveSelectArea;
        [SerializeField]
        private GameObject reserveSelectButtonPrefab;

        /// <summary>
        /// Division currently displayed. SetCharacterData overwrites it from calc via
        /// GetCharacterData, so a value given to SetDivisionData only lasts until the next
        /// SetCharacterData.
        /// </summary>
        public DataSet.DivisionData dd;
        /// <summary>
        /// Set by CompleteMoveWindow and cleared by InitBackScreen. After a close it ends false,
        /// because InitBackScreen runs after CompleteMoveWindow.
        /// </summary>
        public bool mode;
        /// <summary>
        /// True only from the end of the slide-in until InitBackScreen.
        /// </summary>
        public bool isView;
        /// <summary>
        /// When true at init, skill editing is disabled. HideCharacterInformationWindow clears it
        /// on every close.
        /// </summary>
        private bool battleView;

        public bool BattleViews
        {
            set { battleView = value; }
            get { return battleView; }
        }

        /// <summary>
        /// windowWaitPosition is where backScreen is parked after a close; windowStartPosition is
        /// the panel's starting point (y 700) before the slide to y 0.
        /// </summary>
        private Vector2 windowWaitPosition = new Vector2(-155, -700);
        private Vector2 windowStartPosition = new Vector2(-155, 700);

        private RectTransform panelRect;

        /// <summary>
        /// StatusCode of the shown character; its hp, mp and proficiency feed the gauges.
        /// </summary>
        private StatusCode sc;

        /// <summary>
        /// Index into calc.battleParty[0].division of the character on screen.
        /// </summary>
        int currentCharacter;

        /// <summary>
        /// True only while InitCharacterInformationView runs. ShowCharacterInformationWindow passes
        /// a check of it to its wait before tweening.
        /// </summary>
        private bool isInit;
        /// <summary>
        /// While true, a right-button release closes the window. Set when a slide finishes; cleared
        /// on release and on reset.
        /// </summary>
        private bool isRightClick;


        /// <summary>
        /// Starts true, so the first toggle hides the reserve window.
        /// </summary>
        private bool isOpenReserve = true;


        void Start()
        {

        }

        /// <summary>
        /// Polled each frame, but it acts only while isRightClick is set, which CompleteMoveWindow
        /// enables once the panel has arrived.
        /// </summary>
        void Update ()
        {
            if (isRightClick)
            {
                // Button 1 is the right mouse button. The flag is cleared first so a single
                // release triggers a single close.
                if(UnityEngine.Input.GetMouseButtonUp(1))
                {
                    isRightClick = false;
                    SoundManager5.Instance.PlaySound("", "effectaudio/SE0898_general_07", 0);
                    CDebug.Logx(CDEnum.BTL, "単発右クリック - 自軍情報消去");
                    CursorImageClear();
                    HideCharacterInformationWindow();
                }
            }
        }

        /// <summary>
        /// Inverts isRightClick rather than setting it, so callers must keep their calls paired.
        /// </summary>
        public void SwitchRigthClick()
        {
            isRightClick = !isRightClick;
        }

        public void SetDivisionData(DataSet.DivisionData d)
        {
            dd = d;
        }

        public int GetCurrentCharacterNumber()
        {
            return currentCharacter;
        }

        /// <summary>
        /// Must run before ShowCharacterInformationWindow, because it caches panelRect, which both
        /// slide methods use. The panel is deactivated while data is filled and reserves are
        /// rebuilt, then reactivated.
        /// </summary>
        public void InitCharacterInformationView(StatusCode code)
        {
            isInit = true;

            panelRect = panel.GetComponent<RectTransform>();
            panel.SetActive(false);
            // Brings backScreen to (0, 80). InitBackScreen sends it back to windowWaitPosition on
            // close.
            backScreen.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 80); ;
            // Puts the panel at y 700 so the show tween to y 0 produces a slide.
            panelRect.anchoredPosition = windowStartPosition;

            currentCharacter = code.num;
            SetCharacterData(code);

            ReserveMemberSelector();

            panel.SetActive(true);

            skillEditButton.GetComponent<Button>().interactable = true;
            if (battleView)
            {
                skillEditButton.GetComponent<Button>().interactable = false;
            }

            reserve.interactable = true;
            // With no reserve stock there is nothing to swap in, so the reserve button is locked.
            if (UserDataSet.Save.partys.player.stock == 0)
            {
                reserve.interactable = false;
            }

            isInit = false;
        }

        /// <summary>
        /// Central refresh, also used by Next/Prev. It sets sc and currentCharacter, reloads dd
        /// from calc, then rewrites every display element for that division. units[0] supplies the
        /// character's own data and units[1..] the equipment.
        /// </summary>
        public void SetCharacterData(StatusCode code)
        {
            // Cleared first so a previous character's leader mark does not remain when switching.
            leaderIcon.enabled = false;
            this.sc = code;
            currentCharacter = code.num;
            // From here on dd is the division at currentCharacter, so every read below follows the
            // StatusCode's num.
            GetCharacterData();


            if (enchantListCtrl.isView)
            {
                enchantListCtrl.SetEnchantDatas();
            }

            characterImage.sprite = AssetLoad.Load<Sprite>("CharacterImage/ci_" + dd.units[0].unitDatas.image);
            characterName.text = dd.unique;
            level.text = dd.units[0].LEVEL.ToString();
            nowExp.text = dd.units[0].levelData.exp.ToString();
            // At MAX_CHARALEVEL there is no next threshold, so dashes replace the GetExp(level +
            // 1) lookup.
            if (dd.units[0].levelData.level == ExtraConstants.MAX_CHARALEVEL)
            {
                nextExp.text = "--------";
            }
            else
            {
                nextExp.text = FunctionDataSet.Instance.calcStatusF.GetExp(dd.units[0].levelData.level + 1).ToString();
            }
            // Unity clamps Image.fillAmount to 0..1, so EXPLEVE only fills the bar meaningfully
            // within that range.
            expGauge.fillAmount = (float)dd.units[0].EXPLEVE;
            if (dd.legion == UserDataSet.Save.partys.player.leader)
            {
                leaderIcon.enabled = true;
            }

            if (!HP.IsNull())
            {
                HP.GetComponent<GaugeControl>().InitPlayGauge(sc.hp, 1);
            }
            if (!MP.IsNull())
            {
                MP.GetComponent<GaugeControl>().InitPlayGauge(sc.mp, 1);
            }
            if (!LP.IsNull())
            {
                // LP is given a fixed 2000 paired with sc.proficiency, while HP and MP pass sc's
                // lists directly.
                LP.GetComponent<GaugeControl>().InitPlayGauge(new List<int> { 2000, sc.proficiency }, 1);
            }

            // Attribute and resist values are computed before they are totaled. The totals start
            // from SetInitialize(7,0) and SetInitialize(12,0) and come back through the attribute
            // and resist out variables used by the icon loops.
            FunctionDataSet.Instance.calcStatusF.CalcAttribute(dd);
            FunctionDataSet.Instance.calcStatusF.CalcResist(UserDataSet.Save.partys.player, dd, 0);
            FunctionDataSet.Instance.divisionDataF.TotalAttributeResist(dd, DataSetDef.SetInitialize(7,0), DataSetDef.SetInitialize(12,0), out var attribute, out var resist, true);
            Debug.Log("【" + dd.unique + "の属性耐性ランク】");
            for (int i = 0; i < attributeRankIcons.Count; i++)
            {
                // EffectData maps each value and its position to a rank number, which picks the
                // sprite from rankIcons.
                attributeRankIcons[i].sprite = rankIcons[EffectData.GetAttributeRankIconNumber(attribute[i], i)];
            }
            Debug.Log("【" + dd.unique + "の異常耐性ランク】");
            for (int i = 0; i < resistRankIcons.Count; i++)
            {
                resistRankIcons[i].sprite = rankIcons[EffectData.GetResistRankIconNumber(resist[i], i)];
            }

            iconJobs.sprite = jobsIcons[GetJobIcons(dd.units[0].unitDatas.id)];

            // Rebuilds the skill effect icons from every unit of the new division, after
            // destroying the previous character's icons.
            CreateSkillEffect();

            List<int> 常設;
            List<int> 戦時;

            // 常設 comes from status1 and 戦時 from status2, both in pow, def, spd, tec, mnd, she
            // order to match paramList.
            常設 = new List<int>
            {
                dd.units[0].status1.pow,
                dd.units[0].status1.def,
                dd.units[0].status1.spd,
                dd.units[0].status1.tec,
                dd.units[0].status1.mnd,
                dd.units[0].status1.she
            };
            戦時 = new List<int>
            {
                dd.units[0].status2.pow,
                dd.units[0].status2.def,
                dd.units[0].status2.spd,
                dd.units[0].status2.tec,
                dd.units[0].status2.mnd,
                dd.units[0].status2.she
            };

            CDebug.Logx(CDEnum.BTL, string.Format(" ＋＋基本[SPD:{0}] ", dd.units[0].unitDatas.basic.spd));
            CDebug.Logx(CDEnum.BTL, string.Format(" ＋＋常設[SPD:{0}] ", dd.units[0].status1.spd));
            CDebug.Logx(CDEnum.BTL, string.Format(" ＋＋戦時[SPD:{0}] {1}", dd.units[0].status2.spd, 戦時[ (int)paramList.速度]));

            // Each basic stat shows the 戦時 value and the change from 常設. For example, 戦時 120 and
            // 常設 100 give "120" and a blue "(  +20)".
            statusField.parameter.攻撃.text = 戦時[(int)paramList.攻撃].ToString();
            statusAdds.parameter.攻撃.text = CreateParameterDifference(戦時[(int)paramList.攻撃], 常設[(int)paramList.攻撃], 0);
            statusField.parameter.防御.text = 戦時[(int)paramList.防御].ToString();
            statusAdds.parameter.防御.text = CreateParameterDifference(戦時[(int)paramList.防御], 常設[(int)paramList.防御], 1);
            statusField.parameter.速度.text = 戦時[(int)paramList.速度].ToString();
            statusAdds.parameter.速度.text = CreateParameterDifference(戦時[(int)paramList.速度], 常設[(int)paramList.速度], 2);
            statusField.parameter.技量.text = 戦時[(int)paramList.技量].ToString();
            statusAdds.parameter.技量.text = CreateParameterDifference(戦時[(int)paramList.技量], 常設[(int)paramList.技量], 3);
            statusField.parameter.精神.text = 戦時[(int)paramList.精神].ToString();
            statusAdds.parameter.精神.text = CreateParameterDifference(戦時[(int)paramList.精神], 常設[(int)paramList.精神], 4);
            statusField.parameter.抵抗.text = 戦時[(int)paramList.抵抗].ToString();
            statusAdds.parameter.抵抗.text = CreateParameterDifference(戦時[(int)paramList.抵抗], 常設[(int)paramList.抵抗], 5);

            /// 基本の値を取得
            CharacterParameterInformationDatas defaultParameter = calc.standardParameters[currentCharacter];

            /// 現在のパラメータを取得
            CharacterParameterInformationDatas nowParameter = new CharacterParameterInformationDatas();
            // Computed fresh on every call from the current index, battleParty[0] and dd, so it
            // reflects current buffs and equipment.
            nowParameter.CalcParameters(currentCharacter, calc.battleParty[0], dd);

            statusField.attack.異常命中.text = nowParameter.attack.異常命中.ToString();
            statusAdds.attack.異常命中.text = CreateParameterDifference(nowParameter.attack.異常命中, defaultParameter.attack.異常命中, -1);

            statusField.attack.物理攻撃.text = nowParameter.attack.物理攻撃.ToString();
            statusAdds.attack.物理攻撃.text = CreateParameterDifference(nowParameter.attack.物理攻撃, defaultParameter.attack.物理攻撃, -1);

            statusField.attack.命中精度.text = nowParameter.attack.命中精度.ToString();
            statusAdds.attack.命中精度.text = CreateParameterDifference(nowParameter.attack.命中精度, defaultParameter.attack.命中精度, -1);

            statusField.attack.術式攻撃.text = nowParameter.attack.術式攻撃.ToString();
            statusAdds.attack.術式攻撃.text = CreateParameterDifference(nowParameter.attack.術式攻撃, defaultParameter.attack.術式攻撃, -1);

            statusField.attack.術式精度.text = nowParameter.attack.術式精度.ToString();
            statusAdds.attack.術式精度.text = CreateParameterDifference(nowParameter.attack.術式精度, defaultParameter.attack.術式精度, -1);

            statusField.defence.物理防御.text = nowParameter.defence.物理防御.ToString();
            statusAdds.defence.物理防御.text = CreateParameterDifference(nowParameter.defence.物理防御, defaultParameter.defence.物理防御, -1);

            statusField.defence.回避精度.text = nowParameter.defence.回避精度.ToString();
            statusAdds.defence.回避精度.text = CreateParameterDifference(nowParameter.defence.回避精度, defaultParameter.defence.回避精度, -1);

            statusField.defence.術式防御.text = nowParameter.defence.術式防御.ToString();
            statusAdds.defence.術式防御.text = CreateParameterDifference(nowParameter.defence.術式防御, defaultParameter.defence.術式防御, -1);

            statusField.defence.抵抗精度.text = nowParameter.defence.抵抗精度.ToString();
            statusAdds.defence.抵抗精度.text = CreateParameterDifference(nowParameter.defence.抵抗精度, defaultParameter.defence.抵抗精度, -1);

            statusField.defence.異常回避.text = nowParameter.defence.異常回避.ToString();
            statusAdds.defence.異常回避.text = CreateParameterDifference(nowParameter.defence.異常回避, defaultParameter.defence.異常回避, -1);

            statusField.defence.治癒能力.text = nowParameter.defence.治癒能力.ToString();
            statusAdds.defence.治癒能力.text = CreateParameterDifference(nowParameter.defence.治癒能力, defaultParameter.defence.治癒能力, -1);

            // Integer division truncates. 命中精度 57 shows "5"; against a baseline of 40 the
            // difference is 17 / 10 = 1, shown as "  +1" without parentheses.
            statusField.クリティカル.text = (nowParameter.attack.命中精度 / 10).ToString();
            statusAdds.クリティカル.text = CreateParameterDifference10(nowParameter.attack.命中精度, defaultParameter.attack.命中精度, -1);

            statusField.行動力.text = string.Format("{0} ~ {1}", nowParameter.行動力[0], nowParameter.行動力[1]);

            skillPoint.text = dd.units[0].skillPoint.ToString();

            CDebug.Logx(CDEnum.BTL, string.Format("装備表示 数：{0}", equipIcons.Count));
            // Empty slots get no sprite, a fully transparent color and a disabled button. Filled
            // slots load the item image and are enabled.
            for (int i = 0; i < equipIcons.Count; i++)
            {
                CDebug.Logx(CDEnum.BTL, string.Format("装備種別：{0} | 部位[{1}]：{2}", equipIcons[i].name, (i + 1), dd.units[i + 1]));
                if (dd.units[i + 1].IsNull())
                {
                    CDebug.Logx(CDEnum.BTL, "装備<無>[" + i + "]：" + dd.units[i + 1].IsNull());
                    equipIcons[i].sprite = null;
                    equipIcons[i].color = new Color(0f, 0f, 0f, 0f);
                    equipButtons[i].interactable = false;
                }
                else
                {
                    CDebug.Logx(CDEnum.BTL, "装備<有>[" + i + "]：" + dd.units[i + 1].unique);
                    equipIcons[i].sprite = AssetLoad.Load<Sprite>("itemresource@" + dd.units[i + 1].unitDatas.image);
                    equipIcons[i].color = new Color(1f, 1f, 1f, 1f);
                    equipButtons[i].interactable = true;
                }
            }
        }

        /// <summary>
        /// Maps a unit id to an index into jobsIcons. For example, "c1002" gives 3. Ids not listed,
        /// and the listed c1000 group, resolve to 0.
        /// </summary>
        private int GetJobIcons(string id)
        {
            switch (id)
            {
                case "c1001":
                case "c1004":
                case "c1008":
                case "c1013":
                    return 2;
                case "c1002":
                case "c1006":
                    return 3;
                case "c1003":
                case "c1009":
                case "c1011":
                    return 4;
                case "c1000":
                case "c1005":
                case "c1007":
                case "c1010":
                case "c1012":
                case "c1014":
                default:   // 0は例外
                    return 0;
            }
        }

        /// <summary>
        /// Sums base plus added value of one stat (0 pow to 5 she) over every non-null unit from
        /// index 1, so units[0] is excluded. For example, two items with pow 5+2 and 3+0 return 10.
        /// An argument of -1 or any other unmatched value returns 0. The log fires whenever the
        /// running total is nonzero.
        /// </summary>
        public int GetEquipParameters(int param)
        {
            int result = 0;
            if(param == -1)
            {
                return result;
            }

            for (int i = 1; i < dd.units.Count; i++)
            {
                if(!dd.units[i].IsNull())
                {
                    DataSet.UnitDataSet u = dd.units[i].unitDatas;

                    switch (param)
                    {
                        case 0: // PW
                            result += (u.basic.pow + dd.units[i].addStatus.pow);
                            if(result != 0)
                                CDebug.Logx(CDEnum.BTL, string.Format("【{0}】の能力増減値（{1}） 攻撃[{2}] += 基本[{3}] + 追加[{4}]", u.name, param, result, u.basic.pow, dd.units[i].addStatus.pow));
                            break;
                        case 1: // DF
                            result += (u.basic.def + dd.units[i].addStatus.def);
                            if (result != 0)
                                CDebug.Logx(CDEnum.BTL, string.Format("【{0}】の能力増減値（{1}） 防御[{2}] += 基本[{3}] + 追加[{4}]", u.name, param, result, u.basic.def, dd.units[i].addStatus.def));
                            break;
                        case 2: // SPD
                            result += (u.basic.spd + dd.units[i].addStatus.spd);
                            if (result != 0)
                                CDebug.Logx(CDEnum.BTL, string.Format("【{0}】の能力増減値（{1}） 速度[{2}] += 基本[{3}] + 追加[{4}]", u.name, param, result, u.basic.spd, dd.units[i].addStatus.spd));
                            break;
                        case 3: // TEC
                            result += (u.basic.tec + dd.units[i].addStatus.tec);
                            if (result != 0)
                                CDebug.Logx(CDEnum.BTL, string.Format("【{0}】の能力増減値（{1}） 技量[{2}] += 基本[{3}] + 追加[{4}]", u.name, param, result, u.basic.tec, dd.units[i].addStatus.tec));
                            break;
                        case 4: // MND
                            result += (u.basic.mnd + dd.units[i].addStatus.mnd);
                            if (result != 0)
                                CDebug.Logx(CDEnum.BTL, string.Format("【{0}】の能力増減値（{1}） 精神[{2}] += 基本[{3}] + 追加[{4}]", u.name, param, result, u.basic.mnd, dd.units[i].addStatus.mnd));
                            break;
                        case 5: // SHE
                            result += (u.basic.she + dd.units[i].addStatus.she);
                            if (result != 0)
                                CDebug.Logx(CDEnum.BTL, string.Format("【{0}】の能力増減値（{1}）抵抗[{2}] += 基本[{3}] + 追加[{4}]", u.name, param, result, u.basic.she, dd.units[i].addStatus.she));
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns 戦時 minus 常設 as rich text. A negative value is red, a positive one is #0088AA,
        /// and zero gives an empty string. The format "+#;-#;" adds the sign and prints nothing for
        /// zero, and {0,4} right-aligns in four characters, so -7 becomes "(  -7)".
        /// </summary>
        public string CreateParameterDifference(int 戦時, int 常設, int param = -1)
        {
            int difference = 戦時 - 常設;
            string finalstring = "";
            if (difference < 0)
            {
                finalstring = string.Format("(<color=#FF0000>{0,4}</color>)", difference.ToString("+#;-#;"));
            }
            else if (difference > 0)
            {
                finalstring = string.Format("(<color=#0088AA>{0,4}</color>)", difference.ToString("+#;-#;"));
            }

            return finalstring;
        }

        /// <summary>
        /// The difference is divided by 10 before the sign test, so any gap under 10 in size shows
        /// nothing. Truncation toward zero turns -15 into "  -1". Unlike CreateParameterDifference,
        /// there are no parentheses.
        /// </summary>
        private string CreateParameterDifference10(int 戦時, int 常設, int param = -1)
        {
            int difference = (戦時 - 常設) / 10;
            string finalstring = "";
            if (difference < 0)
            {
                finalstring = string.Format("<color=#FF0000>{0,4}</color>", difference.ToString("+#;-#;"));
            }
            else if (difference > 0)
            {
                finalstring = string.Format("<color=#0088AA>{0,4}</color>", difference.ToString("+#;-#;"));
            }
            return finalstring;
        }

        /// <summary>
        /// Re-enables only filled equipment slots after IsMoveWindow has locked every equip button
        /// during a slide.
        /// </summary>
        private void SetEquipButtonsInteractable()
        {
            for (int i = 0; i < equipIcons.Count; i++)
            {
                if (dd.units[i + 1].IsNull())
                {
                    equipButtons[i].interactable = false;
                }
                else
                {
                    equipButtons[i].interactable = true;
                }
            }
        }

        /// <summary>
        /// Destroys the previous reserve buttons, then creates one per non-null division from index
        /// 5 upward. Destroy is deferred to the end of the frame, so the list is cleared at once to
        /// drop the references.
        /// </summary>
        private void ReserveMemberSelector()
        {
            if(reserves.Count > 0)
            {
                for(int i = 0; i < reserves.Count; i++)
                {
                    if (!reserves[i].IsNull())
                    {
                        Destroy(reserves[i]);
                    }
                }
            }
            reserves.Clear();

            for (int i = 5; i < calc.battleParty[0].division.Count; i++)
            {
                DataSet.DivisionData d = calc.battleParty[0].division[i];
                if (!d.IsNull())
                {
                    // Each button receives both the division and a StatusCode built for its own
                    // index.
                    StatusCode r = exec.CreateCodeUnitPlayer(i, "Create", true);
                    GameObject obj = Instantiate(reserveSelectButtonPrefab, reserveSelectArea.transform);
                    obj.GetComponent<CharacterInformationReserveSelectorPrefabControl>().SetDivisionData(d, r);
                    obj.SetActive(true);
                    reserves.Add(obj);
                }
            }
        }

        /// <summary>
        /// Same filtering and instantiation as CreateSkillEffect, but reads the skills of
        /// calc.battleParty[n] instead of the units of dd.
        /// </summary>
        private void CreateSkillEffectField(int n)
        {
            SkillDestroy();

            CDebug.Logx(CDEnum.BTL, "【" + calc.battleParty[n].unique + "の付与スキル効果】");
            for (int i = 0; i < calc.battleParty[n].skills.skills.skill.Count; i++)
            {
                SkillBase s = calc.battleParty[n].skills.skills.skill[i];
                CDebug.Logx(CDEnum.BTL, string.Format("[{0}]{1}威力：{2}/残り：{3}", s.id, s.name, s.power, s.count));

                // 非表示ID0かつ威力が0ならスキップ
                if (EffectData.hideIconID0.Contains(calc.battleParty[n].skills.skills.skill[i].id) && calc.battleParty[n].skills.skills.skill[i].power == 0)
                {
                    continue;
                }

                // 非表示ID1ならスキップ
                if (EffectData.hideIconID1.Contains(calc.battleParty[n].skills.skills.skill[i].id))
                {
                    continue;
                }

                GameObject effectObj = Instantiate(effectPrefab, viewEffectArea.transform);
                SkillEffectPrefabControl sepc = effectObj.GetComponent<SkillEffectPrefabControl>();
                effectObj.SetActive(true);

                sepc.SetSkillEffect(s);
                skillEffects.Add(effectObj);
            }

            // Logging pass only; it does not change the created icons.
            for (int i = 0; i < skillEffects.Count; i++)
            {
                if (!skillEffects[i].IsNull())
                {
                    CDebug.Logx(CDEnum.BTL, string.Format("[{0}]スキルオブジェクト[{1}]：{2}", i, skillEffects[i].GetComponent<SkillEffectPrefabControl>().icon, skillEffects[i].activeSelf));
                }
            }
        }

        /// <summary>
        /// Collects skill effects from every unit of dd, both the character and its equipment.
        /// Units that are null or whose index is -1 are skipped, then the same hide rules as
        /// CreateSkillEffectField apply.
        /// </summary>
        private void CreateSkillEffect()
        {
            SkillDestroy();

            CDebug.Logx(CDEnum.BTL, "【" + dd.unique + "の付与スキル効果】");
            for (int n = 0; n < dd.units.Count; n++)
            {
                if(!dd.units[n].IsNull() && dd.units[n].index != -1)
                {
                    CDebug.Logx(CDEnum.BTL, string.Format("{0}のアビリティ：{1}", dd.units[n].unitDatas.name, dd.units[n].skills.skills.skill.Count));
                    for (int i = 0; i < dd.units[n].skills.skills.skill.Count; i++)
                    {
                        SkillBase s = dd.units[n].skills.skills.skill[i];
                        CDebug.Logx(CDEnum.BTL, string.Format("[{0}]{1}威力：{2}/残り：{3}", s.id, s.name, s.power, s.count));

                        // 非表示ID0かつ威力が0ならスキップ
                        if (EffectData.hideIconID0.Contains(dd.units[n].skills.skills.skill[i].id) && dd.units[n].skills.skills.skill[i].power == 0)
                        {
                            continue;
                        }

                        // 非表示ID1ならスキップ
                        if (EffectData.hideIconID1.Contains(dd.units[n].skills.skills.skill[i].id))
                        {
                            continue;
                        }


                        GameObject effectObj = Instantiate(effectPrefab, viewEffectArea.transform);
                        SkillEffectPrefabControl sepc = effectObj.GetComponent<SkillEffectPrefabControl>();
                        effectObj.SetActive(true);

                        sepc.SetSkillEffect(s);
                        skillEffects.Add(effectObj);
                    }
                }
            }

            for (int i = 0; i < skillEffects.Count; i++)
            {
                if (!skillEffects[i].IsNull())
                {
                    CDebug.Logx(CDEnum.BTL, string.Format("[{0}]スキルオブジェクト[{1}]：{2}", i, skillEffects[i].GetComponent<SkillEffectPrefabControl>().icon, skillEffects[i].activeSelf));
                }
            }
        }

        /// <summary>
        /// Fills the effect area with random skills from the LDSkillInformationDataSet.
        /// Random.Range with ints excludes the maximum, so t is 0..4 plus 1..5, giving 1 to 9
        /// icons.
        /// </summary>
        private void TestCreateSkillEffect()
        {
            SkillDestroy();

            DataSet.LDSkillInformationDataSet al = AssetLoad.ReadDataSet<DataSet.LDSkillInformationDataSet>("dataset/LDSkillInformationDataSet");
            SkillListControl slc = new SkillListControl();
            int t = UnityEngine.Random.Range(0, 5) + UnityEngine.Random.Range(1, 6);
            for(int i = 0; i < t; i++)
            {
                string s = "";
                // Redraws until it gets an id that contains none of "SA", "SB", "AA" and is not in
                // either hide list; rejected ids are blanked to force another draw.
                do
                {
                    s = al[UnityEngine.Random.Range(0, al.Count)].id;
                    if (s.Contains("SA") || s.Contains("SB") || s.Contains("AA")) s = "";
                    if (EffectData.hideIconID0.IndexOf(s) != -1) s = "";
                    if (EffectData.hideIconID1.IndexOf(s) != -1) s = "";
                    CDebug.Logx(CDEnum.BTL, "選択されたID：" + s);

                } while (s.IsEmpty());
                SkillBase sb = slc.getClassFindId(s);

                GameObject effectObj = Instantiate(effectPrefab, viewEffectArea.transform);
                SkillEffectPrefabControl sepc = effectObj.GetComponent<SkillEffectPrefabControl>();
                effectObj.SetActive(true);

                sepc.SetSkillEffect(sb);
                skillEffects.Add(effectObj);
            }

        }

        /// <summary>
        /// Unity's bool check on each object skips ones already destroyed. Deactivating first hides
        /// an icon this frame, since Destroy only takes effect at the end of the frame.
        /// </summary>
        private void SkillDestroy()
        {
            CDebug.Logx(CDEnum.BTL, string.Format(" スキル効果プレハブ破棄[{0}個]", skillEffects.Count));
            if (skillEffects.Count > 0)
            {
                foreach(GameObject s in skillEffects)
                {
                    if (s)
                    {
                        s.SetActive(false);
                        Destroy(s);
                    }
                }
            }
            skillEffects.Clear();
        }

        private void GetCharacterData()
        {
            dd = calc.battleParty[0].division[currentCharacter];
        }

        // 画面スライド処理
        public IEnumerator ShowCharacterInformationWindow()
        {
            if(enemyInfo.mode)
            {
                enemyInfo.HideEnemyInformationWindow();
            }
            yield return new WaitForSecondsSkipFunc(-1, () => isInit);
            panelRect.DOAnchorPosY(0, 1f * view.xWait + 0.2f, false).SetEase(Ease.OutQuint)
                .OnStart(() => IsMoveWindow(true))
                .OnComplete(() => { CompleteMoveWindow(); isView = true; });
        }

        /// <summary>
        /// Locks every interactive part while the panel moves and fades the CanvasGroup over 0.25
        /// s, to 1 when showing and to 0 when hiding.
        /// </summary>
        private void IsMoveWindow(bool sw)
        {
            ui.isTooltip = false;
            panel.GetComponent<CanvasGroup>().interactable = false;
            if(sw)
            {
                panel.GetComponent<CanvasGroup>().DOFade(1, 0.25f).SetEase(Ease.Linear);
            }
            else
            {
                panel.GetComponent<CanvasGroup>().DOFade(0, 0.25f).SetEase(Ease.Linear);
            }
            ui.rightClickPermit = false;
            ui.SwitchStatusButton(false);
            foreach(Button b in attributeButtons)
            {
                b.interactable = false;
            }
            foreach (Button b in resistButtons)
            {
                b.interactable = false;
            }
            foreach (Button b in equipButtons)
            {
                b.interactable = false;
            }
            next.interactable = false;
            prev.interactable = false;
        }

        /// <summary>
        /// Restores input after any slide and sets isRightClick and mode. On close, InitBackScreen
        /// runs right after it and clears those flags again.
        /// </summary>
        private void CompleteMoveWindow()
        {
            ui.SwitchStatusButton(true);
            foreach (Button b in attributeButtons)
            {
                b.interactable = true;
            }
            foreach (Button b in resistButtons)
            {
                b.interactable = true;
            }
            SetEquipButtonsInteractable();
            next.interactable = true;
            prev.interactable = true;
            isRightClick = true;
            mode = true;
            ui.isTooltip = true;
            panel.GetComponent<CanvasGroup>().interactable = true;
        }

        /// <summary>
        /// Calls OnExit on each status control so hover cursor images do not remain after a close.
        /// </summary>
        public void CursorImageClear()
        {
            foreach (StatusControl s in statusCtrl)
            {
                s.OnExit();
            }
        }

        /// <summary>
        /// Hides each open tooltip, clears battleView, then slides the panel to y -800 with the
        /// same duration as the show. Reset happens in InitBackScreen once the tween completes.
        /// </summary>
        public void HideCharacterInformationWindow()
        {
            if (equipTooltipPrefab.IsSHOW)
            {
                Debug.Log("装備消去");
                equipTooltipPrefab.HideTooltip();
            }

            if (attributeTooltipPrefab.IsSHOW)
            {
                Debug.Log("属性消去");
                attributeTooltipPrefab.HideTooltip();
            }

            if (resistTooltipPrefab.IsSHOW)
            {
                Debug.Log("抵抗消去");
                resistTooltipPrefab.HideTooltip();
            }

            if (skillTooltipPrefab.IsSHOW)
            {
                Debug.Log("スキル消去");
                skillTooltipPrefab.HideTooltip();
            }

            if (parameterTooltipPrefab.IsSHOW)
            {
                Debug.Log("能力値消去");
                parameterTooltipPrefab.HideTooltip();
            }
            battleView = false;
            panelRect.DOAnchorPosY(-800, 1f * view.xWait + 0.2f, false).SetEase(Ease.OutQuint)
                .OnStart(() => IsMoveWindow(false))
                .OnComplete(() => { CompleteMoveWindow(); InitBackScreen(); });
        }

        /// <summary>
        /// Parks backScreen, returns the panel to the origin and clears the flags so the next init
        /// starts fresh. DOTween.KillAll stops every running tween in the application, not only
        /// this panel's.
        /// </summary>
        private void InitBackScreen()
        {
            backScreen.GetComponent<RectTransform>().anchoredPosition = windowWaitPosition;
            panelRect.anchoredPosition = Vector2.zero;
            isInit = false;
            mode = false;
            isView = false;
            isRightClick = false;
            ui.rightClickPermit = true;
            DOTween.KillAll();
        }

        /// <summary>
        /// Flips isOpenReserve and applies it to the reserve window; the button event data is not
        /// read.
        /// </summary>
        public void ToggleReserveMemberWindow(ButtonEventData b)
        {
            if(isOpenReserve)
            {
                isOpenReserve = false;
            }
            else
            {
                isOpenReserve = true;
            }
            reserveMemberWindow.SetActive(isOpenReserve);
        }

        /// <summary>
        /// Advances from the next index, wrapping past the end to 0. It builds a StatusCode for
        /// each candidate until one is enabled. With 6 entries and current 5, n becomes 6, wraps to
        /// 0, and tries 1 next if 0 is disabled. SetCharacterData then syncs currentCharacter to
        /// sc.num.
        /// </summary>
        public void NextCharacter(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "次のキャラクター：" + currentCharacter.ToString() + "/" + calc.battleParty[0].division.Count.ToString());
            int n = ++currentCharacter;
            do
            {
                if (n > calc.battleParty[0].division.Count - 1)
                {
                    n = 0;
                }
                CDebug.Logx(CDEnum.BTL, "　　カレント：" + n.ToString());
                sc = exec.CreateCodeUnitPlayer(n++, "Create", true);
            } while (!sc.enable);
            CDebug.Logx(CDEnum.BTL, "　　位置：" + sc.num.ToString() + "  [" + calc.battleParty[0].division[sc.num].unique + "]");
            SetCharacterData(sc);
            CDebug.Logx(CDEnum.BTL, "　　表示：" + currentCharacter.ToString() + "/" + n.ToString());
        }

        /// <summary>
        /// Mirror of NextCharacter: steps down, wrapping below 0 to the last index, until an
        /// enabled StatusCode is found.
        /// </summary>
        public void PrevCharacter(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "前のキャラクター：" + currentCharacter.ToString() + "/" + calc.battleParty[0].division.Count.ToString());
            int n = --currentCharacter;
            do
            {
                if (n < 0)
                {
                    n = calc.battleParty[0].division.Count - 1;
                }
                CDebug.Logx(CDEnum.BTL, "　　カレント：" + n.ToString());
                sc = exec.CreateCodeUnitPlayer(n--, "Create", true);
            } while (!sc.enable);
            CDebug.Logx(CDEnum.BTL, "　　位置：" + sc.num.ToString() + "  [" + calc.battleParty[0].division[sc.num].unique + "]");
            SetCharacterData(sc);
            CDebug.Logx(CDEnum.BTL, "　　表示：" + currentCharacter.ToString() + "/" + n.ToString());
        }

        /// <summary>
        /// Button indices 0 to 5 map to POW, DEF, SPD, TEC, MND, SHE descriptions; any other index
        /// leaves info unchanged.
        /// </summary>
        public void OnEnterParameter(ButtonEventData b)
        {
            switch (b.buttonIndex)
            {
                case 0:
                    info.Init("POW[" + b.buttonIndex + "] : Base Attack Value. Physical attack power. Attribute attack power.");
                    break;
                case 1:
                    info.Init("DEF[" + b.buttonIndex + "] : Base defense value. Physical defense. Attribute Defense Value.");
                    break;
                case 2:
                    info.Init("SPD[" + b.buttonIndex + "] : Basic speed value. Physical evasion rate. Magic reduction rate. Critical evasion rate. Action speed. Escape success rate.");
                    break;
                case 3:
                    info.Init("TEC[" + b.buttonIndex + "] : Base skill value. Physical hit rate. Physical power. Magic power. Critical hit rate Abnormal success rate.");
                    break;
                case 4:
                    info.Init("MND[" + b.buttonIndex + "] : Basic Spirit Value. Magic Attack Power. Attribute Attack Power. Resilience.");
                    break;
                case 5:
                    info.Init("SHE[" + b.buttonIndex + "] : Basic resistance value. Abnormal evasion rate. Magic defense. Attribute defense.");
                    break;
            }
        }

        public void OnExitParameter(ButtonEventData b)
        {
            info.ClearText();
        }

        /// <summary>
        /// Button indices are 1-based, so button 1 shows equipOnMouseImage[0].
        /// </summary>
        public void EquipOnEnter(ButtonEventData b)
        {
            equipOnMouseImage[b.buttonIndex - 1].SetActive(true);
        }
        public void EquipOnExit(ButtonEventData b)
        {
            equipOnMouseImage[b.buttonIndex - 1].SetActive(false);
        }
    }
}
