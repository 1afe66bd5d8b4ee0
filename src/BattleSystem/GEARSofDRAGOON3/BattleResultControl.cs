/*
 * Drives the post-battle result screen. Initialize runs as a coroutine that loads the portrait,
 * music and voice, builds one unit card per result unit and one item card per treasure, then waits
 * for the portrait slide to end before popping in items, playing unit cards and filling the gold
 * and guild gauges. isMove counts running tweens and decides whether Close fast-forwards them or
 * starts the fade-out. When the bag plus pending dropped equipment exceeds bag capacity, trash
 * mode shows the trash box in place of the next control and blocks Close until discards or
 * inventory moves free enough space. Closing commits pending drops through GetItemDatas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DataSet;
using DG.Tweening;
using FunctionSets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class BattleResultControl : MonoBehaviour
    {
        [SerializeField]
        private BattleCalc calc;

        [SerializeField]
        private BattleControl ctrl;

        [SerializeField]
        private BattleView view;

        [SerializeField]
        private UiHandler ui;

        [SerializeField]
        private Image fadePanel;

        [SerializeField]
        private Image characterImage;

        [SerializeField]
        private GameObject mainMemberParent;

        [SerializeField]
        private GameObject ReserveMemberParent;

        [SerializeField]
        private GameObject itemParent;

        [SerializeField]
        private GameObject mainMemberPrefab;

        [SerializeField]
        private GameObject ReserveMemberPrefab;

        [SerializeField]
        private GameObject itemPrefab;

        [SerializeField]
        private GameObject inventoryPrefab;

        [SerializeField]
        private TextMeshProUGUI inventoryButtonText;

        [SerializeField]
        private ItemListInfo.BoxItemHandler _itemList1;

        [SerializeField]
        private GameObject trash;

        [SerializeField]
        private Image trashImage;

        [SerializeField]
        private TextMeshProUGUI trashCount;

        [SerializeField]
        private Sprite trashImageClose;

        [SerializeField]
        private Sprite trashImageOpen;

        [SerializeField]
        private List<Sprite> characterImageList;

        [SerializeField]
        private Button close;

        [SerializeField]
        private Button viewGoldInfo;

        [SerializeField]
        private Button ViewGuildInfo;

        [SerializeField]
        private TextMeshProUGUI resourceInfoText;

        [SerializeField]
        private GameObject gold;

        [SerializeField]
        private GameObject ether;

        [SerializeField]
        private GameObject guild;

        [SerializeField]
        private GameObject next;

        [SerializeField]
        private GameObject nextImage;

        [SerializeField]
        private TextMeshProUGUI nowGold;

        [SerializeField]
        private TextMeshProUGUI nowExp;

        /// <summary>
        /// Unit cards created in Initialize, in the order of rc.units; Play is later called on them
        /// in the same order.
        /// </summary>
        private List<GameObject> facePrefabList = new List<GameObject>();

        /// <summary>
        /// Item cards, one per treasure; OnSetEvent removes discarded cards here, so GetItemDatas
        /// only commits the cards still listed.
        /// </summary>
        private List<GameObject> itemPrefabList = new List<GameObject>();

        [SerializeField]
        private EquipTooltipControl equipTooltipprefab;

        [SerializeField]
        private StackitemTooltipControl stackitemTooltipprefab;

        [SerializeField]
        private List<GameObject> inventroyBlockList;

        /// <summary>
        /// Handle of the running InventoryCheckUpdate, kept so OnCloseInventory can stop it.
        /// </summary>
        private Coroutine coroutine;

        private ResultCode code;

        /// <summary>
        /// Number of tweens in progress: incremented when a tween starts and decremented in its
        /// OnComplete. Initialize waits for zero before showing items, and Close fast-forwards
        /// instead of fading while it is positive.
        /// </summary>
        public int isMove;

        public int isCreate;

        /// <summary>
        /// Set when the fade panel tween starts and cleared, together with isShow and ui.isTooltip,
        /// when it completes.
        /// </summary>
        public bool isFade;

        public bool isShow;

        /// <summary>
        /// True while the bag cannot hold the pending drops; Close returns immediately while it is
        /// set.
        /// </summary>
        private bool trashMode = true;

        private bool isInventoryOpen;

        [Header("テスト用")]
        [SerializeField]
        private UnityEngine.UI.Button resultTestButton;  // 勝利画面テストボタン

        /// <summary>
        /// Index 1 is the anchored position the portrait slides to in Initialize.
        /// </summary>
        private List<Vector2> characterPosition = new List<Vector2>()
        {
            new Vector2(1070f, 0f),
            new Vector2(354f, 0f)
        };

        /// <summary>
        /// Index 0 is the on-screen panel position used when opening the bag, index 1 the position
        /// used when closing it.
        /// </summary>
        private List<Vector2> inventoryPosition = new List<Vector2>()
        {
            new Vector2(488f, 48f),
            new Vector2(800f, 48f)
        };

        /// <summary>
        /// The bag panel stays hidden and the close button disabled until Initialize has built the
        /// screen.
        /// </summary>
        private void Start()
        {
            inventoryPrefab.SetActive(false);
            close.enabled = false;
        }

        private void Update()
        {
        }

        public IEnumerator Initialize(ResultCode rc)
        {
            isShow = true;
            code = rc;
            characterImage.sprite = AssetLoad.Load<Sprite>("faces@" + rc.image);
            // The BGM bundle is mounted before PlayBgm is asked to play it.
            yield return AssetLoad.AssetBundleMount("musicaudio/tn07_bgm15");
            SoundManager5.Instance.PlayBgm("musicaudio/tn07_bgm15");
            yield return AssetLoad.AssetBundleMount("musicaudio/tn07_bgm15");
            // Gold above 999,999,999 is shown as that fixed text; below it "#,0" adds group
            // separators, so 1234567 becomes "1,234,567".
            if (UserDataSet.Save.gameData.resource[0] <= 999999999)
            {
                nowGold.text = UserDataSet.Save.gameData.resource[0].ToString("#,0");
            }
            else
            {
                nowGold.text = "999,999,999";
            }

            // Guild experience is capped for display the same way, at 9,999,999.
            if (UserDataSet.Save.gameData.guildExp <= 9999999)
            {
                nowExp.text = UserDataSet.Save.gameData.guildExp.ToString("#,0");
            }
            else
            {
                nowExp.text = "9,999,999";
            }

            // Both gauges start empty; PlayGauge at the end animates them to the gained amounts.
            gold.GetComponent<GaugeControl>().InitGauge(0, "0", "");
            guild.GetComponent<GaugeControl>().InitGauge(0, "0", "");
            CDebug.Logx(CDEnum.BTL, "ユニットプレハブ作成＆実行");
            for (int i = 0; i < rc.units.Count; i++)
            {
                GameObject go = Instantiate(mainMemberPrefab, mainMemberParent.transform);
                // faces画像ロード
                string face = "faces@bf_" + rc.units[i].face + ":E" + "00";
                yield return AssetLoad.AssetBundleMount(face);
                Sprite sprite = AssetLoad.Load<Sprite>(face);

                CDebug.Logx(CDEnum.BTL, $"[{i}]顔ファイル名：{face}");
                // The bundle is unmounted right after loading, and the card receives the loaded
                // sprite.
                AssetLoad.AssetBundleUnMount(face, false);

                // Init
                go.SetActive(true);
                go.GetComponent<ResultMainUnitControl>().Init(this, code.units[i], sprite);
                facePrefabList.Add(go);
            }

            CDebug.Logx(CDEnum.BTL, "アイテムプレハブ作成＆実行");
            for (int i = 0; i < rc.treasure.Count; i++)
            {
                GameObject go = Instantiate(itemPrefab, itemParent.transform);
                // Each item card gets its treasure entry and the sprite at "itemresource@" plus
                // the treasure's fn.
                go.GetComponent<ResultItemControl>().Initialize(this, code.treasure[i], AssetLoad.Load<Sprite>("itemresource@" + rc.treasure[i].fn));
                itemPrefabList.Add(go);
            }

            // ゴミ箱チェック
            trashMode = InventoryCheck();
            SwitchTrashMode(trashMode);

            // The screen is moved onto its anchor and the close button enabled only once all cards
            // are built.
            GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            close.enabled = true;

            // isMove is raised before the two-second portrait slide and lowered in its OnComplete,
            // so the wait below lasts until the slide ends.
            isMove++;
            characterImage.GetComponent<RectTransform>().DOAnchorPos(characterPosition[1], 2.0f, false).SetEase(Ease.OutCubic).OnComplete(delegate
            {
                isMove--;
            });

            // The voice bundle is mounted only the first time this voice name enters
            // view.voiceCache; later results reuse that mount.
            if (view.voiceCache.FindIndex((string a) => a == code.voice) == -1)
            {
                view.voiceCache.Add(code.voice);
                yield return AssetLoad.AssetBundleMount("voiceaudio/" + code.voice);
            }

            SoundManager5.Instance.PlayVoice(AssetLoad.Load<AudioClip>("voiceaudio/" + code.voice), code.voice, true, 0);
            CDebug.Logx(CDEnum.BTL, $"isMove={isMove}");
            // Holds the coroutine while any counted tween is still running.
            yield return new WaitForSecondsSkipFunc(-1, ()=> isMove>0);
            foreach (GameObject go in itemPrefabList)
            {
                go.SetActive(true);
                // Each card scales Y to 1 over 0.25 × view.xWait seconds (xWait 2 gives 0.5 s);
                // dragging is switched on only in OnComplete, so a card cannot be dragged while it
                // pops in.
                go.GetComponent<RectTransform>().DOScaleY(1, 0.25f*view.xWait).SetEase(Ease.OutBounce)
                    .OnStart(delegate
                    {
                        isMove++;
                    })
                    .OnComplete(delegate
                    {
                        go.GetComponent<ResultItemControl>().SwitchDrugEnable(true);
                        isMove--;
                    });
                // Waiting one frame per card staggers the pop-ins instead of starting them all
                // together.
                yield return null;
            }

            ui.isTooltip = true;
            for (int i = 0; i < facePrefabList.Count; i++)
                if ((bool)facePrefabList[i].GetComponent<ResultMainUnitControl>())
                {
                    facePrefabList[i].GetComponent<ResultMainUnitControl>().Play();
                    yield return null;
                }

            // Gauges fill over 1 × view.xWait seconds to the gold and guild experience in the
            // result.
            gold.GetComponent<GaugeControl>().PlayGauge(code.gold, 1f * view.xWait);
            guild.GetComponent<GaugeControl>().PlayGauge(code.guildExp, 1f * view.xWait);
            // The next arrow moves 25 units right per second relative to its start and restarts,
            // looping without end.
            nextImage.GetComponent<RectTransform>().DOAnchorPosX(25f, 1f, false)
                .SetRelative()
                .SetEase(Ease.Linear)
                .SetLoops(-1, LoopType.Restart);
        }

        /// <summary>
        /// Fades the panel to opaque for true or transparent for false over one second. Either
        /// direction clears isFade, isShow and ui.isTooltip on completion, while music bundles
        /// whose names contain "musicaudio" are unmounted at once, when the fade starts.
        /// </summary>
        public void Fade(bool sw)
        {
            fadePanel.DOFade(sw ? 1 : 0, 1f)
                .SetEase(Ease.InOutExpo)
                .OnStart(delegate
                {
                    isFade = true;
                })
                .OnComplete(delegate
                {
                    isFade = isShow = ui.isTooltip = false;
                });
            AssetLoad.AssetBundleUnMountContains("musicaudio");
        }

        public void Close()
        {
            // In trash mode the screen cannot close until the pending drops fit the bag.
            if (trashMode)
            {
                return;
            }
            {
                // Tooltips are hidden and the bag closed before committing, so the commit below
                // sees the final inventory.
                ui.isTooltip = false;
                equipTooltipprefab.HideTooltip();
                stackitemTooltipprefab.HideTooltip();

                if (isInventoryOpen)
                    OnCloseInventory();

                // 最新のインベントリの状態で確定
                GetItemDatas();

                CDebug.Logx(CDEnum.BTL, $"画面クローズ[isMove={isMove}]");
                // A Close during animations only jumps every tween to its end; CompleteAll fires
                // their OnComplete callbacks, which lower isMove, so a later Close starts the
                // fade.
                if (isMove > 0)
                {
                    DOTween.CompleteAll();
                    CDebug.Logx(CDEnum.BTL, $"DOTween.CompleteAll()");
                }
                else
                {
                    CDebug.Logx(CDEnum.BTL, "フェード開始");
                    // Turning on raycasts lets the fading panel block input to the screen behind
                    // it.
                    fadePanel.GetComponent<Image>().raycastTarget = true;
                    Fade(true);
                }
            }
        }

        public void SwitchTrashMode(bool sw)
        {
            // Trash box and next control are shown alternately, never both.
            trash.SetActive(sw);
            next.SetActive(!sw);
        }

        // 以下：アイテムドラッグ＆ドロップが発生したときの処理

        public void OnSetEvent(ButtonEventData e)
        {
            // expanderData[1] holds the dropped object. A result item card removes its pending
            // drop by equip index, is destroyed, and trash mode is re-checked; any other payload
            // fails the GameObject cast and is handed to the bag list's delete handler.
            if (!e.expanderData[1].IsNull)
            {
                try
                {
                    GameObject go = (GameObject)e.expanderData[1].Get();
                    string equipName = go.GetComponent<ResultItemControl>().GetItemName();
                    int equipIndex = go.GetComponent<ResultItemControl>().GetEquipIndex();

                    UserDataSet.Save.unitData.DelEquipDrop(equipIndex);
                    itemPrefabList.Remove(go);

                    Destroy(go);
                    CDebug.Logx(CDEnum.BTL, $"アイテム破棄完了 : {equipName}");
                    trashMode = InventoryCheck();
                    SwitchTrashMode(trashMode);
                }
                catch (InvalidCastException)
                {
                    _itemList1.OnItemDeleteDrop(e);
                }
            }

            // After any drop, tooltips are re-enabled and the trash icon returns to its closed red
            // state.
            ui.isTooltip = true;
            ChangeTrashBoxColor(false);
            CDebug.Logx(CDEnum.BTL, "OnSetEvent");
        }

        public void ChangeTrashBoxColor(bool c)
        {
            // True shows the open sprite in yellow while something hovers over the trash; false
            // restores the closed sprite in red.
            if (c) {
                trashImage.sprite = trashImageOpen;
                trashImage.color = Color.yellow;
            } else {
                trashImage.sprite = trashImageClose;
                trashImage.color = Color.red;
            }
        }

        // ゴミ箱チェック
        bool InventoryCheck()
        {
            // Compares the bag limit with GetEquipCount(0) plus pending drops. With a limit of
            // 100, 95 held and 6 drops the total 101 exceeds it: the count shows red as "101 /
            // 100" and trash mode is on; a total of exactly 100 is allowed.
            var maxInventory = ExtraConstants.MAX_EQUIP_COUNT_BAG;
            var countInventory = FunctionDataSet.Instance.unitDataF.GetEquipCount(0);
            // ゴミ箱チェック
            CDebug.Logx(CDEnum.BTL, "ゴミ箱チェック[" + maxInventory + "]：" + (countInventory + UserDataSet.Save.unitData.equipDrop.Count));
            if (maxInventory < countInventory + UserDataSet.Save.unitData.equipDrop.Count)
            {
                trashCount.text = string.Format("<color=red>{0}</color> / {1}", countInventory + UserDataSet.Save.unitData.equipDrop.Count, maxInventory);
                CDebug.Logx(CDEnum.BTL, "ゴミ箱モード中");
                return true;
            }

            trashCount.text = string.Format("{0} / {1}", countInventory + UserDataSet.Save.unitData.equipDrop.Count, maxInventory);
            // Outside trash mode, item card dragging is turned off.
            foreach (GameObject item in itemPrefabList)
            {
                item.GetComponent<ResultItemControl>().SwitchDrugEnable(false);
            }
            return false;
        }

        // インベントリチェック
        IEnumerator InventoryCheckUpdate()
        {
            CDebug.Logx(CDEnum.BTL, $"インベントリチェック開始：{isInventoryOpen}");
            // Polls once per frame while the bag is open; as soon as the total fits, trash mode is
            // cleared and the next control shown. This loop never turns trash mode back on, and
            // setting isInventoryOpen false ends it.
            while (isInventoryOpen)
            {
                // インベントリチェック
                var maxInventory = ExtraConstants.MAX_EQUIP_COUNT_BAG;
                var countInventory = FunctionDataSet.Instance.unitDataF.GetEquipCount(0);

                if (maxInventory >= countInventory + UserDataSet.Save.unitData.equipDrop.Count)
                {
                    trashCount.text = string.Format("{0} / {1}", countInventory + UserDataSet.Save.unitData.equipDrop.Count, maxInventory);
                    trashMode = false;
                    SwitchTrashMode(trashMode);
                }
                else
                {
                    trashCount.text = string.Format("<color=red>{0}</color> / {1}", countInventory + UserDataSet.Save.unitData.equipDrop.Count, maxInventory);
                }

                yield return new WaitForEndOfFrame();
            }
            CDebug.Logx(CDEnum.BTL, "インベントリチェック終了：yield break");
        }

        // ドロップして溜め込んだ装備情報をインベントリに保存
        void GetItemDatas()
        {
            CDebug.Logx(CDEnum.BTL, "装備：インベントリに追加");
            // AddEquipDrop commits the pending drops to save data, then each remaining item card
            // runs its own commit.
            UserDataSet.Save.unitData.AddEquipDrop();
            for (int i = 0; i < itemPrefabList.Count; i++)
            {
                itemPrefabList[i].GetComponent<ResultItemControl>().GetItemDatas();
            }
        }

        public void OnClickInventory(ButtonEventData b)
        {
            // Toggles the bag panel and swaps the button caption between its open and close text.
            if (isInventoryOpen)
            {
                inventoryPrefab.SetActive(false);
                inventoryButtonText.text = "バッグを開く";
                OnCloseInventory();
            }
            else
            {
                inventoryPrefab.SetActive(true);
                inventoryButtonText.text = "バッグを閉じる";
                OnOpenInventory();
            }
        }

        void OnOpenInventory()
        {
            // The flag is set before the coroutine starts, because InventoryCheckUpdate exits at
            // once when it is false.
            isInventoryOpen = true;

            // 装備品を取得
            _itemList1.Setup(_itemList1.itemList.tab);

            // インベントリ表示
            inventoryPrefab.GetComponent<RectTransform>().anchoredPosition = inventoryPosition[0];

            // インベントリチェック開始
            coroutine = StartCoroutine(InventoryCheckUpdate());
            CDebug.Logx(CDEnum.BTL, "インベントリ表示：");
        }

        void OnCloseInventory()
        {
            // インベントリ非表示
            inventoryPrefab.GetComponent<RectTransform>().anchoredPosition = inventoryPosition[1];
            // Clearing the flag also ends the polling loop at its next check; the coroutine is
            // stopped right away below.
            isInventoryOpen = false;

            // インベントリチェック終了
            if (!coroutine.IsNull())
            {
                StopCoroutine(coroutine);
                CDebug.Logx(CDEnum.BTL, "インベントリチェック終了：StopCoroutine");
            }
            CDebug.Logx(CDEnum.BTL, "インベントリ非表示：");
        }

        public void OnItemMove(ButtonEventData e)
        {
            for (int i = 0; i < e.expanderData.Length; i++)
            {
                // Every dragged item's inbox is set to the index of the box button it was dropped
                // on, then the list view is refreshed.
                e.expanderData[i].Get<ItemData>().inbox = e.buttonIndex;
            }
            _itemList1.ViewUpdate();
        }
        public void OnItemMoveDrop(List<object> ilst, int num)
        {
            ItemsJunctionFunction itemsFunction = new ItemsJunctionFunction();
            CDebug.Logx(CDEnum.BTL, "____itemList1.itemInfo.Stacks " + _itemList1.itemInfo.Stacks.Count);
            for (int i = 0; i < ilst.Count; i++)
            {
                // Each dropped entry must be an ItemsData and is moved to box num; clearing the
                // stacks afterwards lets the next drag start from an empty selection.
                ItemsData im = (ItemsData)ilst[i];

                itemsFunction.MoveItem(im, num);
                CDebug.Logx(CDEnum.BTL, "im.uid " + im.uid);
            }
            _itemList1.itemInfo.ClearStacks();
            _itemList1.ViewUpdate();
        }

        public void OnItemDelete(ButtonEventData e)
        {
            ItemsJunctionFunction iff = new ItemsJunctionFunction();
            var panelControl = (e.selectTarget.GetComponent<DrugExpander>());
            var stackitems = _itemList1.itemInfo.Stacks;
            for (int i = 0; i < stackitems.Count; i++)
            {
                // Every item in the current selection stacks is removed by uid.
                ItemsData im = (ItemsData)stackitems[i];
                iff.RemoveItem(im.uid);
            }

            _itemList1.ViewUpdate();
        }

        public void OnItemDeleteDrop(List<object> ilst)
        {
            ItemsJunctionFunction iff = new ItemsJunctionFunction();
            CDebug.Logx(CDEnum.BTL, "____itemList1.itemInfo.Stacks " + _itemList1.itemInfo.Stacks.Count);

            for (int i = 0; i < ilst.Count; i++)
            {
                // Each entry is removed by uid; stacks are cleared and the view refreshed
                // afterwards.
                ItemsData im = (ItemsData)ilst[i];
                iff.RemoveItem(im.uid);
                CDebug.Logx(CDEnum.BTL, "im.uid " + im.uid);
            }
            _itemList1.itemInfo.ClearStacks();
            _itemList1.ViewUpdate();
        }

        public void OnItemDeleteDrop2(ButtonEventData e)
        {
            // Deletes whatever is in the selection stacks, passing them as the drop list.
            OnItemDeleteDrop(_itemList1.itemInfo.Stacks);
        }

        public void OnResourceEnter(ButtonEventData e)
        {
            // The hovered button's index picks which caption ViewResourceInfo shows.
            ViewResourceInfo(e.buttonIndex);
        }

        public void OnResourceEXit(ButtonEventData e)
        {
            // Hides the caption panel, which is the text's parent.
            resourceInfoText.transform.parent.gameObject.SetActive(false);
        }

        // リソース見出し表示
        void ViewResourceInfo(int n)
        {
            // Index 0 shows the gold caption at y 32; any other index shows the survival score
            // caption at y 0.
            if (n == 0)
            {
                resourceInfoText.text = "ゴールド";
                resourceInfoText.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-114, 32);
            }
            else
            {
                resourceInfoText.text = "サバイバルスコア";
                resourceInfoText.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-114, 00);
            }
            resourceInfoText.transform.parent.gameObject.SetActive(true);
        }
    }
}
