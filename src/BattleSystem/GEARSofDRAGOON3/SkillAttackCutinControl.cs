/*
 * Plays a skill cut-in banner for a battle action: a background strip, a character image and a
 * plate with the skill name slide in, then slide out. InitStart stores the action. Init picks
 * sprites, text and gradient colours, and adds the number of tweens it expects to isMove.
 * MoveSkillPane starts those tweens, and each one lowers isMove when it finishes. In
 * transformation mode a second image is shown, and MetamorphosisShaderControl fades shader
 * parameters on both images. PanelFadeOut reverses the entry, counting each exit tween up when it
 * starts and down when it completes, then resets every element through RestartPosition.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using BattleSystem_DORREZO;

namespace BattleSystem.GEARSofDRAGOON3 {
    public class SkillAttackCutinControl : MonoBehaviour
    {
        /// <summary>
        /// Background anchors. Index 0 is the resting position applied on start and in Init; index
        /// 1 is where MoveSkillPane places it before opening its Y scale.
        /// </summary>
        [SerializeField]
        List<Vector3> BackgroundPosition = new List<Vector3>
        {
            new Vector3(1300, -40, 0),
            new Vector3(0, -40, 0)
        };
        
        /// <summary>
        /// Character image waypoints for side 0. Index 0 is the start, index 1 the on-screen target
        /// of the entry tween, and index 2 the exit target used by PanelFadeOut.
        /// </summary>
        [SerializeField]
        List<Vector3> sdPosition = new List<Vector3>
        {
            new Vector3( 900, 45, 0),
            new Vector3( 128, 45, 0),
            new Vector3(-900, 45, 0)
        };            
        
        /// <summary>
        /// Same three-stage layout as sdPosition, but for the transformation image and with wider x
        /// offsets.
        /// </summary>
        [SerializeField]
        List<Vector3> metaPosition = new List<Vector3>
        {
            new Vector3( 1200, 96, 0),
            new Vector3( 128, 96, 0),
            new Vector3(-1200, 96, 0),
        };

        /// <summary>
        /// Same three-stage layout, used for the image shown when the acting side is not 0.
        /// </summary>
        [SerializeField]
        List<Vector3> mobPosition = new List<Vector3>
        {
            new Vector3( 1200, -20, 0),
            new Vector3( 0, -20, 0),
            new Vector3(-1200, -20, 0)
        };
        
        /// <summary>
        /// The skill plate has only a start and an on-screen position, because it leaves by
        /// collapsing its Y scale rather than by moving.
        /// </summary>
        [SerializeField]
        List<Vector3> textPosition = new List<Vector3>
        {
            new Vector3( 900, -80, 0),
            new Vector3( 0, -80, 0)
        };

        /// <summary>
        /// HTML colour strings indexed by the action's colour value. Indices 8 and 9 are never
        /// read, because Init turns those values into two-colour gradients; a negative value falls
        /// back to index 7.
        /// </summary>
        List<string> color = new List<string> 
        {
            "#0000FF",
            "#FFA500",
            "#3CB371",
            "#DC143C",
            "#FFD700",
            "#00BFFF",
            "#8A2BE2",
            "#FFFFFF",
            "#FFFFFF",
            "#FFFFFF"
        };
        
        /// <summary>
        /// Plate sprites indexed directly by the action's attack value, so that value must lie
        /// within this list.
        /// </summary>
        [SerializeField]
        List<Sprite> pedestalImages;
        
        [SerializeField]
        BattleView view;

        [SerializeField]
        GameObject cutinBackground;

        [SerializeField]
        GameObject bacLawImage;

        [SerializeField]
        GameObject sdImage;
        
        [SerializeField]
        GameObject mobImage;
        
        [SerializeField]
        GameObject skillPlate;
        
        [SerializeField]
        TextMeshProUGUI text;

        [SerializeField]
        GameObject metamorImage;
        
        [SerializeField]
        List<Material> materialList;

        [SerializeField]
        AudioClip metaorSound;
        
        [SerializeField]
        TextMeshProUGUI testButtonText;
        
        /// <summary>
        /// Count of cut-in tweens still expected to finish. Init adds the entry count and each
        /// finished entry tween subtracts one; exit tweens add one on start and subtract one on
        /// completion.
        /// </summary>
        public int    isMove = 0;
        /// <summary>
        /// Records whether a sprite was supplied. Without one, the background is flattened and
        /// never scaled back up, so it stays hidden.
        /// </summary>
        bool          isImage;
        /// <summary>
        /// Set by Init and cleared by RestartPosition; PanelFadeOut acts only while it is true.
        /// </summary>
        public bool   isShow;
        Color         backColor;
        ActionCode    act;
        Sprite metamorphosis;
        UICornersGradient uiGradient;
        const string dir = "battle_sd";

        /// <summary>
        /// Caches the gradient before any Init call uses it, and hides the transformation image
        /// until a transformation cut-in needs it.
        /// </summary>
        private void Awake() {
            uiGradient = this.bacLawImage.GetComponent<UICornersGradient>();
            this.metamorImage.SetActive(false);
            SetStartPosition();
        }

        /// <summary>
        /// Puts every element at its index 0 waypoint and full scale, undoing the collapsed scales
        /// that PanelFadeOut leaves behind.
        /// </summary>
        void SetStartPosition() {
            this.cutinBackground.GetComponent<RectTransform>().anchoredPosition3D = BackgroundPosition[0];
            this.sdImage.GetComponent<RectTransform>().anchoredPosition3D = this.sdPosition[0];
            this.metamorImage.GetComponent<RectTransform>().anchoredPosition3D = this.metaPosition[0];
            this.mobImage.GetComponent<RectTransform>().anchoredPosition3D = this.mobPosition[0];
            this.skillPlate.GetComponent<RectTransform>().anchoredPosition3D = this.textPosition[0];
            this.cutinBackground.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
            this.skillPlate.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        /// <summary>
        /// Returns x unchanged for side 0 and negates it for any other side. For example, (900, 45)
        /// becomes (-900, 45), so the banner enters from the opposite edge. The z component is
        /// dropped.
        /// </summary>
        private Vector2 GetSidePosition(Vector3 vec) {
            return new Vector2((this.act.side == 0) ? vec.x : -vec.x, vec.y);
        }

        /// <summary>
        /// act and the transformation sprite are stored first because Init and MoveSkillPane both
        /// read them.
        /// </summary>
        public void InitStart(ActionCode ac, Sprite sp, Sprite mp = null) {
            CDebug.Logx(CDEnum.BTL, "ac:" + ac.name);
            this.act = ac;
            metamorphosis = mp;
            Init(sp, this.act.name, this.act.color);
            this.MoveSkillPane();
        }

        /// <summary>
        /// Must run before MoveSkillPane, because the amount added to isMove here equals the tweens
        /// that method counts down. That is 2 with no sprite (character and plate), 3 with a sprite
        /// (plus background), and 4 in transformation mode (transformation image, plate, background
        /// and the shader fade).
        /// </summary>
        public void Init(Sprite sp, string sk, int col) {
            this.cutinBackground.GetComponent<RectTransform>().anchoredPosition = GetSidePosition(this.BackgroundPosition[0]);
            this.skillPlate.GetComponent<RectTransform>().anchoredPosition = GetSidePosition(this.textPosition[0]);
            this.skillPlate.GetComponent<Image>().sprite = this.pedestalImages[this.act.attack];
            CDebug.Logx(CDEnum.BTL, "変身モード！！ " + act.metamorphosis);
            // An empty transformation name selects the normal cut-in. The material is cleared so
            // that one set by an earlier transformation cut-in is not reused.
            if (act.metamorphosis.IsEmpty()) {
                CDebug.Logx(CDEnum.BTL, "通常演出");
                this.sdImage.GetComponent<Image>().material = null;
                this.isShow = true;
                if (sp.IsNull()) {
                    this.isMove += 2;
                    this.isImage = false;
                }
                else {
                    this.isMove += 3;
                    // Side 0 uses the character image and any other side uses the mob image;
                    // MoveSkillPane moves only the image chosen here.
                    if (this.act.side == 0) {
                        this.sdImage.GetComponent<Image>().sprite = sp;
                    }
                    else {
                        this.mobImage.GetComponent<Image>().sprite = sp;
                    }

                    this.isImage = true;
                }
            }
            else {
                CDebug.Logx(CDEnum.BTL, "変身演出");
                // In transformation mode, sdImage shows the transformed sprite from InitStart and
                // metamorImage shows sp. Both glow parameters start at 0, so the later fade begins
                // from a known value.
                this.sdImage.GetComponent<Image>().material = this.materialList[1];
                this.metamorImage.GetComponent<Image>().material.SetFloat("_DirectionalGlowFadeFade", 0.0f);
                this.sdImage.GetComponent<Image>().material.SetFloat("_DirectionalGlowFadeFade", 0.0f);
                this.isShow = true;
                this.isMove += 4;
                this.sdImage.GetComponent<Image>().sprite = this.metamorphosis;
                this.metamorImage.GetComponent<Image>().sprite = sp;
                this.isImage = true;
            }

            // Underscores in the skill name become spaces, so "Fire_Blade" is shown as "Fire
            // Blade".
            if (sk.IsEmpty()) {
                this.text.text = "";
            }
            else {
                CDebug.Logx(CDEnum.BTL, "スキルネーム： " + sk);
                this.text.text = sk.Replace("_", " ");
            }
            // Values 8 and 9 paint fixed multi-colour gradients. Any other value tints all four
            // corners with one parsed colour; if parsing fails, the previous corner colours
            // remain.
            switch (col) {
                case 8:
                    this.uiGradient.m_topLeftColor = Color.red;
                    this.uiGradient.m_topRightColor = Color.blue;
                    this.uiGradient.m_bottomLeftColor = Color.red;
                    this.uiGradient.m_bottomRightColor = Color.blue;
                    break;
                case 9:
                    uiGradient.m_topLeftColor = Color.red;
                    uiGradient.m_topRightColor = Color.blue;
                    uiGradient.m_bottomLeftColor = Color.cyan;
                    uiGradient.m_bottomRightColor = Color.green;
                    break;
                default:
                    // Negative values map to index 7, which is white, and the index must stay
                    // within the ten-entry list.
                    col = col < 0 ? 7 : col;
                    if (ColorUtility.TryParseHtmlString(this.color[col], out this.backColor)) {
                        this.uiGradient.m_topLeftColor =this.backColor;
                        this.uiGradient.m_topRightColor = this.backColor;
                        this.uiGradient.m_bottomLeftColor = this.backColor;
                        this.uiGradient.m_bottomRightColor = this.backColor;
                    }
                    break;
            }
        }

        /// <summary>
        /// Every duration and delay here is multiplied by view.xWait. With xWait 1, the character
        /// starts at 0.15 s and arrives at 0.48 s, and the plate starts at 0.25 s and arrives at
        /// 0.5 s.
        /// </summary>
        public void MoveSkillPane() {
            if (this.act.metamorphosis.IsEmpty()) {
                CDebug.Logx(CDEnum.BTL, "<b>＋＋通常スキルカットイン移動開始[isShow=" + isShow + "]＋＋</b>");
                this.bacLawImage.GetComponent<UVScroll>().Play(0);
                // The background is flattened to zero height at its shown position, so the Y-scale
                // tween can open it like a shutter.
                this.cutinBackground.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 0.0f, 1.0f);
                this.cutinBackground.GetComponent<RectTransform>().anchoredPosition = GetSidePosition(this.BackgroundPosition[1]);
                if (this.act.side == 0) {
                    this.sdImage.GetComponent<RectTransform>().DOAnchorPos(GetSidePosition(this.sdPosition[1]), 0.33f * this.view.xWait, false).OnStart(delegate { this.PlayVoice(); }).SetDelay(0.15f * this.view.xWait).SetEase(Ease.OutCirc).OnComplete(() => { this.isMove--; });
                }
                else {
                    this.mobImage.GetComponent<RectTransform>().DOAnchorPos(GetSidePosition(this.mobPosition[1]), 0.33f * this.view.xWait, false).OnStart(delegate { this.PlayVoice(); }).SetDelay(0.15f * this.view.xWait).SetEase(Ease.OutCirc).OnComplete(() => { this.isMove--; });
                }
                this.skillPlate.GetComponent<RectTransform>().DOAnchorPos(GetSidePosition(this.textPosition[1]), 0.25f * this.view.xWait, false).SetDelay(0.25f * this.view.xWait).SetEase(Ease.OutCirc).OnComplete(() => { this.isMove--; });
                // This tween is counted in Init's total only when a sprite was given, which keeps
                // this branch and the count in step.
                if (this.isImage) {
                    this.cutinBackground.GetComponent<RectTransform>().DOScaleY(1f, 0.5f * this.view.xWait).SetEase(Ease.OutCirc).OnComplete(() => { this.isMove--; });
                }
            }
            else {
                CDebug.Logx(CDEnum.BTL, "<b>＋＋変身スキルカットイン移動開始[isShow=" + isShow + "]＋＋</b>");
                this.metamorImage.SetActive(true);
                this.bacLawImage.GetComponent<UVScroll>().Play(0);
                this.cutinBackground.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 0.0f, 1.0f);
                this.cutinBackground.GetComponent<RectTransform>().anchoredPosition = GetSidePosition(this.BackgroundPosition[1]);
                this.metamorImage.GetComponent<RectTransform>().DOAnchorPos(GetSidePosition(this.metaPosition[1]), 0.33f * this.view.xWait, false).OnStart(delegate { this.PlayVoice(); }).SetDelay(0.15f * this.view.xWait).SetEase(Ease.OutCirc).OnComplete(() => { this.isMove--; });
                // This tween does not lower isMove itself. On completion it hands over to
                // MetamorphosisShaderControl, whose fade supplies the matching decrement.
                this.sdImage.GetComponent<RectTransform>().DOAnchorPos(GetSidePosition(this.sdPosition[1]), 0.33f * this.view.xWait, false).OnStart(delegate { this.PlayVoice(); }).SetDelay(0.15f * this.view.xWait).SetEase(Ease.OutCirc).OnComplete(delegate { this.MetamorphosisShaderControl(); });
                this.skillPlate.GetComponent<RectTransform>().DOAnchorPos(GetSidePosition(this.textPosition[1]), 0.25f * this.view.xWait, false).SetDelay(0.25f * this.view.xWait).SetEase(Ease.OutCirc).OnComplete(() => { this.isMove--; });
                if (this.isImage) {
                    this.cutinBackground.GetComponent<RectTransform>().DOScaleY(1f, 0.5f * this.view.xWait).SetEase(Ease.OutCirc).OnComplete(() => { this.isMove--; });
                }
            }
        }

        private void PlayVoice() {
        }

        /// <summary>
        /// Plays the transformation sound and shakes both images vertically for xWait seconds.
        /// After 0.55 s it drives the transformed image's glow parameter to 12 and the other
        /// image's to -12 over 2 s; these fade timings are not scaled by xWait.
        /// </summary>
        private void MetamorphosisShaderControl() {
            CDebug.Logx(CDEnum.BTL, "<b>＋＋変身マテリアルフェード＋＋</b>");
            Material a = this.metamorImage.GetComponent<Image>().material;
            Material b = this.sdImage.GetComponent<Image>().material;
            SoundManager5.Instance.PlaySound("", metaorSound, 0);
            this.metamorImage.GetComponent<RectTransform>().DOShakeAnchorPos(1 * this.view.xWait, new Vector3(0,15.0f / 2,0), 35, 120, false, false);
            this.sdImage.GetComponent<RectTransform>().DOShakeAnchorPos(1 * this.view.xWait, new Vector3(0,15.0f / 2,0), 35, 120, false, false);
            b.DOFloat(12.0f, "_DirectionalGlowFadeFade", 2.0f).SetDelay(0.55f);
            // Only one of the two fades lowers isMove, matching the single unit Init reserved for
            // the shader step.
            a.DOFloat(-12.0f, "_DirectionalGlowFadeFade", 2.0f).SetDelay(0.55f).OnComplete(() => {
                this.isMove--;
            });
        }

        /// <summary>
        /// Does nothing unless a cut-in is showing. Each exit tween raises isMove when it starts
        /// and lowers it when done, so the counter reflects the exit while it runs.
        /// </summary>
        public void PanelFadeOut() {
            CDebug.Logx(CDEnum.BTL, $"<b>＋＋[{act.name}]スキルカットイン消去[isShow={isShow}]＋＋</b>  {act.metamorphosis}");
            if (this.isShow) {
                if (!act.metamorphosis.IsEmpty()) {
                    CDebug.Logx(CDEnum.BTL, "<b>＋＋変身スキルカットイン消去[" + act.metamorphosis + "]＋＋</b>");
                    // The transformation image leaves only when a transformation name is set,
                    // matching the case in which MoveSkillPane showed it.
                    this.metamorImage.GetComponent<RectTransform>().DOAnchorPos(GetSidePosition(this.metaPosition[2]), 0.33f * this.view.xWait, false).OnStart(delegate { this.isMove++; }).SetEase(Ease.InCirc).OnComplete(() => { this.isMove--; });
                }

                this.cutinBackground.GetComponent<RectTransform>().DOScaleY(0, 0.5f * this.view.xWait).OnStart(() => { this.isMove++; }).SetEase(Ease.InCirc).OnComplete(() => { this.isMove--; });
                if (this.act.side == 0) {
                    this.sdImage.GetComponent<RectTransform>().DOAnchorPos(GetSidePosition(this.sdPosition[2]), 0.33f * this.view.xWait, false).OnStart(() => { this.isMove++; }).SetEase(Ease.InCirc).OnComplete(() => { this.isMove--; });
                }
                else {
                    this.mobImage.GetComponent<RectTransform>().DOAnchorPos(GetSidePosition(this.mobPosition[2]), 0.33f, false).OnStart(() => { this.isMove++; }).SetEase(Ease.InCirc).OnComplete(() => { this.isMove--; });
                }
                // RestartPosition is chained to the plate collapse, so the layout reset happens
                // once the plate is flat.
                this.skillPlate.GetComponent<RectTransform>().DOScaleY(0, 0.33f * this.view.xWait).OnStart(() => { this.isMove++; }).SetEase(Ease.InCirc).OnComplete(() =>
                {
                    this.isMove--;
                    this.RestartPosition();
                });
            }
        }

        /// <summary>
        /// Resets the text colour to opaque red, returns every element to its start layout, and
        /// clears isShow so that PanelFadeOut and the test toggle treat the cut-in as hidden.
        /// </summary>
        void RestartPosition() {
            this.text.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
            SetStartPosition();
            this.isShow = false;
        }

        /// <summary>
        /// Test toggle. While a cut-in is showing it fades it out; otherwise it loads a random
        /// sprite and starts a cut-in with a generated action. In both cases the button label is
        /// set to the next action.
        /// </summary>
        public void CutinStartTest(CoreSystem.Expander.ButtonEventData b) {
            if (this.isShow) {
                testButtonText.text = "Cutin Start";
                PanelFadeOut();
            }
            else {
                testButtonText.text = "Cutin Clear";
                // Integer Random.Range excludes its upper bound, so the index covers every entry
                // of fn. The path joins dir and a name, for example "battle_sd/msd_0001".
                var  res  = CoreSystem.AssetLoad.Load<Sprite>(dir + "/" + this.fn[UnityEngine.Random.Range(0, this.fn.Count)]);
                InitStart(this.CreateTestActionCode(), res);
            }
        }
        
        /// <summary>
        /// Builds an action with a fixed name and a colour from 0 to 5, since integer Random.Range
        /// excludes 6; all other fields keep their defaults.
        /// </summary>
        private ActionCode CreateTestActionCode() {
            var        ac = new ActionCode();
            ac.name  = "Awesome Great Test Skill !!";
            ac.color = UnityEngine.Random.Range(0, 6);
            return ac;
            
        }
        
        /// <summary>
        /// Sprite names that CutinStartTest loads from under dir.
        /// </summary>
        readonly List<string> fn = new List<string>
        {
            "msd_0001",
            "msd_0101",
            "msd_0201",
            "msd_0301",
            "msd_0401",
            "msd_0501",
            "msd_0601",
            "msd_0701",
            "msd_0801",
            "msd_0901",
            "msd_1001",
            "msd_1101",
            "msd_1201"
        };
    }
}
