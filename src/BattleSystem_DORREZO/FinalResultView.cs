/*
 * Receives result tags as cues and turns each into an action. Payment, battle and treasure tags
 * are decoded into held data, createResult hands that data to FinalResultControl and runs its
 * window build, and the remaining known tags run open, close and fade steps. Battle and treasure
 * tags add to lists while a payment tag replaces the held payment, so the tag order decides what
 * the window shows. Cues are on stand-by only while no dialog is open.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using CoreSystem;

namespace BattleSystem_DORREZO
{
    /// <summary>
    /// 最終結果のVIEW。
    /// </summary>
    /// <seealso cref="FinalResultControl"/>
    public class FinalResultView : ViewCueBase
    {
        /// <summary>
        /// Full-screen image that BlackIn fades out and BlackOut fades in.
        /// </summary>
        [SerializeField] private GameObject fadePanel;

        /// <summary>制御を行うCS</summary>
        [SerializeField] private FinalResultControl ctrl;
        /// <summary>
        /// Last decoded payment; each finalPayment tag replaces it.
        /// </summary>
        private FinalResultPaymentCode paymentCode;
        private System.Collections.Generic.List<FinalResultBattleCode> battleCode;
        /// <summary>
        /// These lists grow with every battle or treasure tag and are never cleared here.
        /// </summary>
        private System.Collections.Generic.List<FinalResultTreasureCode> treasuerCode;
        /// <summary>
        /// Viewを初期化するための処理。
        /// </summary>
        private void Start()
        {
            paymentCode = new FinalResultPaymentCode();
            battleCode = new System.Collections.Generic.List<FinalResultBattleCode>();
            treasuerCode = new System.Collections.Generic.List<FinalResultTreasureCode>();
        }
        /// <summary>
        /// View_Updateの更新処理を通過後にアップデートします。
        /// </summary>
        private void Update()
        {
            // Stands by only while no dialog is open, then lets the base class process its cues.
            isStandBy = !DialogControl.isDialog;
            UpdateCall();
        }
        /// <summary>
        /// コントロール系のアニメーターなどを再設定する。
        /// </summary>
        public override void ResetControlComponents()
        {
            SetControlComponents();
        }
        /// <summary>
        /// コントロールのコンポーネントのbasesをセットアップを行う。
        /// </summary>
        public override void SetControlComponents()
        {
        }
        /// <summary>
        /// 表示モードにする為のモーション(演出)を開始する。
        /// </summary>
        private IEnumerator ShowMotion()
        {
            IsShow = true;
            yield break;
        }

        /// <summary>
        /// ウィンドウを作成する処理。
        /// </summary>
        /// <returns>コルーチン</returns>
        private IEnumerator CreateWindow()
        {
            Debug.Log("最終結果表示");
            // Passes the same objects rather than copies, so the control's merge of treasure
            // entries also rewrites treasuerCode.
            ctrl.GetPaymentCode(paymentCode);
            ctrl.GetBattleCode(battleCode);
            ctrl.GetTreasureCode(treasuerCode);
            // Waits for the control's build, so this cue ends only after the panels exist.
            yield return StartCoroutine(ctrl.CreateWindow());
        }

        /// <summary>
        /// 閉じる処理
        /// </summary>
        private IEnumerator CloseMotion()
        {
            Debug.Log("最終結果終了");
            IsShow = false;
            yield break;
        }

        /// <summary>
        /// フェードイン（画面を明るく）
        /// </summary>
        /// <returns>コルーチン</returns>
        public IEnumerator BlackIn()
        {
            Debug.Log("フェードイン");
            // Fades the alpha to 0 over 0.5 seconds, then deactivates the panel so it no longer
            // covers the screen.
            yield return fadePanel.GetComponent<Image>().DOFade(0, 0.5f)
                .OnComplete(() => 
                { 
                    fadePanel.SetActive(false); 
                })
                .WaitForCompletion();
            // Adds a half-second pause in real time, unaffected by the time scale.
            yield return new WaitForSecondsRealtime(0.5f);
        }

        /// <summary>
        /// フェードアウト（画面を暗く）
        /// </summary>
        /// <returns>コルーチン</returns>
        public IEnumerator BlackOut()
        {
            Debug.Log("フェードアウト");
            // Activated before fading so that the fade is visible.
            fadePanel.SetActive(true);
            yield return fadePanel.GetComponent<Image>().DOFade(1, 0.5f)
                .WaitForCompletion();
        }

        #region Overrideメソッド
        /// <summary>
        /// タグに対する処理を定義します。
        /// </summary>
        public override void OnExecCue(string[] tag)
        {
            Debug.Log(tag[0] + ".タグ処理：tag[" + string.Join("|", tag) + "]");
            // tag[0] is the tag name and the rest are its options; the decoders receive the whole
            // array.
            switch (tag[0])
            {
                case "open":
                    Debug.Log("<b>[" + tag[0] + "]open</b>");
                    StartCoroutineSynchronized(ShowMotion());
                    break;
                case "close":
                    Debug.Log("<b>[" + tag[0] + "]close</b>");
                    StartCoroutineSynchronized(CloseMotion());
                    break;
                case "finalPayment":
                    var payment = new FinalResultPaymentCode();
                    payment.Decode(tag);
                    paymentCode = payment;
                    Debug.Log("<b>[" + tag[0] + "]最終結果(支払)</b>");
                    break;
                case "finalBattle":
                    var battle = new FinalResultBattleCode();
                    battle.Decode(tag);
                    // Each finalBattle tag adds one battle, in tag order.
                    battleCode.Add(battle);
                    Debug.Log("<b>[" + tag[0] + "]最終結果(戦闘)</b>");
                    break;
                case "finalTreasure":
                    var treasure = new FinalResultTreasureCode();
                    treasure.Decode(tag);
                    treasuerCode.Add(treasure);
                    Debug.Log("<b>[" + tag[0] + "]最終結果(取得)</b>");
                    break;
                case "createResult":
                    StartCoroutineSynchronized(CreateWindow());
                    Debug.Log("<b>[" + tag[0] + "]結果画面作成</b>");
                    break;
                case "blackin":
                    StartCoroutineSynchronized(BlackIn());
                    break;
                case "blackout":
                    StartCoroutineSynchronized(BlackOut());
                    break;
                // Unknown tag names are ignored.
                default:
                    break;
            }
        }
        /// <summary>
        /// ゲームオブジェクト等の初期化処理が終わったタイミングで行う処理
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        public override void SetInitialize(object obj)
        {
        }
        /// <summary>
        /// 描画終了時に処理されます。
        /// </summary>
        public override void DrawUpdate()
        {
        }
        #endregion
    }
}
