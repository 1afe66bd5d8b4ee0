/*
 * Opens and closes a window that shows one status viewer per enemy division. A button starts a
 * coroutine that builds the viewers from calc.battleParty[1], then slides backScreen to y 0 with a
 * DOTween tween. While the window moves, tooltips and right-click are switched off on the
 * UiHandler, and they are switched back on when it finishes. Closing snaps backScreen back to the
 * position recorded in Start, closes each viewer's tooltips, destroys the viewers and empties the
 * list, so the next opening builds them fresh.
 */
using System.Collections;
using System.Collections.Generic;
using SkillConfig;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class EnemyInformationController : MonoBehaviour
    {
        [SerializeField] private BattleView view;
        [SerializeField] private BattleCalc calc;
        [SerializeField] private BattleExec exec;
        [SerializeField] private BattleControl ctrl;
        [SerializeField] private UiHandler ui;
        [SerializeField] private InformationScroll info;

        [SerializeField] private GameObject panel;
        [SerializeField] private GameObject backScreen;
        [SerializeField] private GameObject statusViewerPrefab;
        [SerializeField] private GameObject statusViewerParent;
        private List<GameObject> statusViewers;


        ////////////////////////////////////////Ｉｃｏｎ###########################

        public List<Sprite> sizeIcons;
        public List<Sprite> categoryIcons;
        public List<Sprite> rankIcons;
        public List<Sprite> weaknessIcons;

        /// <summary>
        /// Maps the five size strings to sizeIcons 0 to 4. Any other value, empty included, falls
        /// through to index 5, so the list needs six sprites.
        /// </summary>
        public Sprite GetSizeIcon(string size)
        {
            switch (size)
            {
                case "小": return sizeIcons[0];
                case "中": return sizeIcons[1];
                case "大": return sizeIcons[2];
                case "巨": return sizeIcons[3];
                case "超": return sizeIcons[4];
            }
            return sizeIcons[5];
        }


        ///////////////////////////////////////////////////////////////////////


        public int isInit = 0;
        private Vector2 defaultPosition;
        private Vector2 viewPosition = Vector2.zero;
        public bool isView;
        public bool mode = false;
        /// <summary>
        /// Anchored x for each division index. The division at index i is placed at posx[i], and
        /// the list holds five entries.
        /// </summary>
        private List<int> posx = new List<int>() { 640, 128, 1152, 384, 896 };
        private int posy = -300;

        public void InitEnemyInformation()
        {
            statusViewers = new List<GameObject>();

            // Null divisions are skipped but still use up their index, so each viewer's position
            // stays tied to its division slot.
            for (int i = 0; i < calc.battleParty[1].division.Count; i++)
            {
                DivisionData division = calc.battleParty[1].division[i];

                if (!division.IsNull())
                {
                    // ステータスセット生成
                    GameObject temp = Instantiate(statusViewerPrefab, statusViewerParent.transform);
                    EnemyStatusViewer controller = temp.GetComponent<EnemyStatusViewer>();
                    temp.GetComponent<RectTransform>().anchoredPosition = new Vector2(posx[i], posy);
                    controller.InitStatus(division);
                    // Start deactivates the prefab template and clones copy that state, so each
                    // clone has to be switched on here.
                    temp.SetActive(true);
                    statusViewers.Add(temp);
                }
            }
        }
        private IEnumerator ViewWindow()
        {
            InitEnemyInformation();

            // Yields a WaitForSecondsSkipFunc built with the condition isInit > 0 before starting
            // the slide.
            yield return new WaitForSecondsSkipFunc(-1f, () => isInit > 0);

            // The duration scales with view.xWait. With xWait 1 the slide takes 0.3 seconds, and
            // with xWait 2 it takes 0.55 seconds.
            backScreen.GetComponent<RectTransform>().DOAnchorPosY(viewPosition.y, 0.25f * view.xWait + 0.05f).SetEase(Ease.OutQuint)
            .OnStart(() => this.IsMoveWindow(true)).OnComplete(() => CompleteMoveWindow());
        }
        private void IsMoveWindow(bool sw)
        {
            CDebug.Logx(CDEnum.BTL,$"敵情報ウインドウ移動開始");
            ui.isTooltip = false;
            ui.rightClickPermit = false;
        }
        private void CompleteMoveWindow()
        {
            ui.isTooltip = true;
            ui.rightClickPermit = true;
            isView = true;
            CDebug.Logx(CDEnum.BTL,$"敵情報ウインドウ移動完了");
        }

        // 敵情報表示ボタン
        public void ViewEnemyInfo(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL,$"敵情報ウインドウの表示");
            StartCoroutine(ViewWindow());
            // mode turns true once the coroutine has built the viewers, before the slide has
            // finished.
            mode = true;
        }

        // 敵情報閉じるボタン
        public void HideEnemyInfo(ButtonEventData b)
        {
            HideEnemyInformationWindow();
        }

        // 敵情報ウインドウを消去
        public void HideEnemyInformationWindow()
        {
            // InitEnemyInformation must have run at least once before this, because statusViewers
            // is created there.
            CDebug.Logx(CDEnum.BTL,$"敵情報ウインドウの消去");
            
            // Snaps back with no tween, to the position that Start recorded.
            backScreen.GetComponent<RectTransform>().anchoredPosition = defaultPosition;

            //あってもなくてもいいけど、一応残しとこう
            foreach (GameObject o in statusViewers)
            {
                // Unity's boolean check is false for viewers that are already destroyed, so those
                // are skipped.
                if (o)
                {
                    o.GetComponent<EnemyStatusViewer>().HideTooltip();
                    Destroy(o);
                }
            }
            statusViewers.Clear();

            ui.HideInformation();
            mode = false;

            ui.rightClickPermit = true;
        }
        private void Start()
        {
            defaultPosition = backScreen.GetComponent<RectTransform>().anchoredPosition;
            // Hides the template object itself. InitEnemyInformation activates each clone on its
            // own.
            statusViewerPrefab.SetActive(false);
        }
    }
}
