/*
 * Shows a modal panel that lists a character's enchantments in a fixed row of block handlers.
 * SetData stores the StatusData, and ViewUpdate copies its enchantlist into the blocks when the
 * modal first opens, so SetData has to be called before that. Opening again while already shown
 * only unlocks input and does not redraw. OnShow and OnHide ask CoreModalControl to activate or
 * restore this modal, and a right-click hides it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.SoundManager;
using CoreSystem.Expander;
using TextResource = CoreSystem.TextResource;
using Expander = CoreSystem.Expander;
using FunctionSets;

namespace InventScene
{
    /// <summary>
    /// エンチャントリストの管理
    /// </summary>
    public class EnchantListControl : ControlBase
    {
        // パネルオブジェクト
        [SerializeField] private GameObject _panel = default;
        /// <summary>
        /// Blocks are filled in index order by ViewUpdate, and the loop is bounded by this array's
        /// length rather than by the number of enchantments.
        /// </summary>
        [SerializeField, SetComponent("panel/enlist/Block{0}", 39)] private ItemListInfo.EnchantListBlockHandler[] _blockList;

        StatusData datas;
        int _tab;
        private void Start()
        {
            // Registers with the modal manager at start and keeps the panel hidden until OnOpen
            // shows it.
            CoreModalControl.Instance.addModal(gameObject);
            _panel.SetActive(false);
        }

        private void Update()
        { }

        // モーダルオープン時
        public override IEnumerator OnOpen()
        {
            if (IsShow)
            {
                OnUnlockInput();
            }
            else
            {
                IsShow = true;
                ViewUpdate();
                _panel.SetActive(true);
                OnUnlockInputFirst();
            }
            yield break;
        }
        public override IEnumerator OnClose()
        {
            IsShow = false;
            _panel.SetActive(false);
            yield break;
        }

        public override void OnKeyUpdate()
        { }

        public override void OnRightClick()
        {
            OnHide(null);
        }

        public void SetData(StatusData d)
        {
            datas = d;
        }

        public void OnShow(CoreSystem.Expander.ButtonEventData e)
        {
            CoreModalControl.Instance.ActiveModal(gameObject);
        }
        public void OnHide(CoreSystem.Expander.ButtonEventData e)
        {
            CoreModalControl.Instance.RestorModal(gameObject, false);
        }

        public void ViewUpdate()
        {
            for (int x = 0; x < _blockList.Length; x++)
            {
                // Enchantments beyond the number of blocks are not shown, and blocks beyond the
                // number of enchantments get null. For example, with 3 enchantments, blocks 0 to 2
                // get data and every later block is cleared.
                if (x < datas.enchantlist.Count)
                {
                    StatusEnchantData d = datas.enchantlist[x];
                    _blockList[x].SetData(d);
                }
                else
                {
                    _blockList[x].SetData(null);
                }
            }
        }
    }
}
