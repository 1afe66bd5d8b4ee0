/*
 * Runs the item box scene as a modal. The static OnShow loads the scene once, guarded by isLoad,
 * which OnDestroy resets. OnOpen mounts the asset bundles and then sets up the item list and the
 * apply button. Moving items to the bag or the storage, or discarding them, goes through
 * ItemsJunctionFunction; afterwards the list's selection stacks are cleared, the list is redrawn
 * and the apply button is checked again. The apply button is enabled only while the first count
 * from GetItemCount(0) does not exceed the second, and Hide plays a close sound and unloads the
 * scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using CoreSystem.SoundManager;
using CoreSystem.Expander;
using TextResource = CoreSystem.TextResource;
using Expander = CoreSystem.Expander;
using FunctionSets;

namespace InventScene
{
    /// <summary>
    /// アイテムボックスの管理
    /// </summary>
    public class InventBoxControl : ControlBase
    {
        //背景
        [SerializeField, SetComponent("MainCanvas/Window")] private RectTransform _BackPanel;
        [SerializeField, SetComponent("MainCanvas/backGround")] private RawImage _backGround;
        [SerializeField, SetComponent("MainCanvas/Window/item1")] private ItemListInfo.BoxItemHandler _itemList1;
        /// <summary>
        /// Remembers the list tab between openings: OnClose saves it from the list, and the next
        /// first-time open passes it back to Setup.
        /// </summary>
        private int _tab1;
        [SerializeField] private ButtonExpander _apply;
        [SerializeField] private TextMeshProUGUI _text;

        /// <summary>
        /// Static, so it stays set across instances until OnDestroy clears it, which lets OnShow
        /// load the scene again later.
        /// </summary>
        public static bool isLoad = false;
        private void Awake()
        {
            // The window stays hidden until OnOpen has mounted the bundles and set up the list.
            IsShow = false;
            _BackPanel.gameObject.SetActive(false);
        }
        private void Start()
        { }

        private void Update()
        { }

        private void OnDestroy()
        {
            isLoad = false;
        }

        // モーダルオープン時
        public override IEnumerator OnOpen()
        {
            // Each mount is awaited in turn, so the list setup below runs only after all four
            // bundles are available.
            yield return AssetLoad.AssetBundleMount("commonresource");
            yield return AssetLoad.AssetBundleMount("faces"); // face
            yield return AssetLoad.AssetBundleMount("helpimage"); // 画像
            yield return AssetLoad.AssetBundleMount("itemresource"); // 装備品
            // Runs on every open, including a reopen while shown, so the apply state reflects
            // changes made elsewhere.
            SetApply();
            if (IsShow)
            {
                OnUnlockInput();
            }
            else
            {
                IsShow = true;
                Debug.Log("OnOpen= " + IsShow);
                _itemList1.Setup(_tab1);
                _BackPanel.gameObject.SetActive(true);
                // Resets the window to its anchor on each first open.
                _BackPanel.anchoredPosition = Vector2.zero;
                OnUnlockInputFirst();
            }
        }

        // モーダルクローズ時
        public override IEnumerator OnClose()
        {
            // The tab is read before the modal hides so the next open can restore it.
            _tab1 = _itemList1.itemList.tab;
            IsShow = false;
            OnlockInput();
            yield break;
        }

        public override void OnKeyUpdate()
        { }

        public override void OnRightClick()
        { }

        public void Show()
        {
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        public void Hide()
        {
            SoundManager5.Instance.PlaySystem(soundResources.Close);
            CoreModalControl.Instance.RestorModalUnloadScene(gameObject, "InventBoxScene");
        }

        /// <summary>
        /// シーンの表示
        /// </summary>
        public static void OnShow(int n = 0)
        {
            Debug.Log("OnShow");
            // Calls made while the scene is already loaded do nothing.
            if (!isLoad)
            {
                isLoad = true;
                CoreModalControl.Instance.LoadScene("InventBoxScene");
            }
        }

        /// <summary>
        /// 適応ボタン
        /// </summary>
        /// <param name="e"></param>
        public void OnApplay(CoreSystem.Expander.ButtonEventData e)
        {
            Hide();
        }

        public int CheckApply()
        {
            // Returns 1 when the first count exceeds the second, otherwise 0. For example, counts
            // 12 and 10 give 1, and 10 and 10 give 0.
            int[] count = ItemsJunctionFunction.Instance.GetItemCount(0);
            if (count[0] > count[1])
            { return 1; }
            return 0;
        }

        public void SetApply()
        {
            int[] count = ItemsJunctionFunction.Instance.GetItemCount(0);
            // Example: with counts 12 and 10 the button is disabled, and the message has each ";"
            // turned into a line break and {0} filled with 2, the excess.
            bool bo = count[0] <= count[1];
            _apply.interactable = bo;
            if (bo)
            {
                _text.text = "";
            }
            else
            {
                string msg = TextResource.Get("scene_item", "itemover");
                msg = msg.Replace(";", "\n");
                msg = string.Format(msg, count[0] - count[1]);
                _text.text = msg;
            }
        }


        public void OnItemMove(CoreSystem.Expander.ButtonEventData e)
        {
            // Moves the current selection stacks to the box whose index is the pressed button's
            // index.
            OnItemMoveDrop(_itemList1.itemInfo.Stacks, e.buttonIndex);
        }

        public void OnItemMoveDrop(List<object> ilst, int num)
        {
            // Items move one at a time, then the selection is cleared and the list and apply
            // button are refreshed.
            ItemsJunctionFunction func = new ItemsJunctionFunction();
            for (int i = 0; i < ilst.Count; i++)
            {
                func.MoveItem((ItemsData)ilst[i], num);
            }
            _itemList1.itemInfo.ClearStacks();
            _itemList1.ViewUpdate();
            SetApply();
        }

        // 選択中(無ければドロップされた)アイテムをバッグへ
        public void OnItemMoveDrop1(CoreSystem.Expander.ButtonEventData e)
        {
            OnItemMoveDrop(DropItems(e), (int)DataSetDef.ENUM_INBOX.バッグ);
        }

        // 選択中(無ければドロップされた)アイテムを倉庫へ
        public void OnItemMoveDrop2(CoreSystem.Expander.ButtonEventData e)
        {
            OnItemMoveDrop(DropItems(e), (int)DataSetDef.ENUM_INBOX.倉庫);
        }

        private List<object> DropItems(CoreSystem.Expander.ButtonEventData e)
        {
            // A copy of the selection is returned, so clearing the stacks after the move cannot
            // alter the list being iterated. With nothing selected, only the dropped item held in
            // the second expander entry is moved.
            if (_itemList1.itemInfo.Stacks.Count > 0)
            {
                return new List<object>(_itemList1.itemInfo.Stacks);
            }
            return new List<object> { e.expanderData[1].Get<ItemsData>() };
        }

        // アイテムを捨てる
        public void OnItemDelete(CoreSystem.Expander.ButtonEventData e)
        {
            ItemsJunctionFunction func = new ItemsJunctionFunction();
            // Every expander entry on the event is removed, not just one.
            for (int i = 0; i < e.expanderData.Length; i++)
            {
                ItemsData d = e.expanderData[i].Get<ItemsData>();
                func.RemoveItem(d);
            }
            _itemList1.itemInfo.ClearStacks();
            _itemList1.ViewUpdate();
            SetApply();
        }
    }
}
