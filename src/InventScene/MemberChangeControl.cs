/*
 * A modal panel that shows 13 character slots and lets members be swapped by drag and drop. Start
 * registers it with CoreModalControl and hides its panel. OnShow activates the modal, whose first
 * OnOpen loads the slot list and draws it; OnHide and OnApply restore the previous modal. Drops
 * swap entries only in its own copy of the list, and two helpers compact or append to the slots
 * from index 5 onward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using FunctionSets;
using CoreSystem.Expander;
using UnitScene;
using System;

namespace InventScene {
    public class MemberChangeControl : ControlBase {

        [SerializeField]
        private GameObject _panel = null;

        [SerializeField]
        private CharaSingleHandler[] _blockList = null;

        private StatusJunction.StatusDataList datas;

        // Use this for initialization
        void Start() {
            CoreModalControl.Instance.addModal(this.gameObject);
            _panel.SetActive(false);
        }

        // Update is called once per frame
        void Update() {
        }

        public override IEnumerator OnOpen() {
            // A control already shown only has input unlocked again; data is loaded only on first
            // show.
            if (IsShow) {
                OnUnlockInput();
            }
            else {
                IsShow = true;
                GetDatas();
                ViewUpdate();
                _panel.SetActive(true);
                OnUnlockInputFirst();
            }
            yield break;
        }

        public override IEnumerator OnClose() {
            IsShow = false;
            _panel.SetActive(false);
            yield break;
        }

        public override void OnKeyUpdate() {
        }

        public override void OnRightClick() {
            OnHide(null);
        }

        /// <summary>
        /// 画面を表示
        /// </summary>
        public void OnShow(ButtonEventData e) {
            CoreModalControl.Instance.ActiveModal(this.gameObject);
        }

        /// <summary>
        /// 画面を非表示
        /// </summary>
        public void OnHide(ButtonEventData e) {
            CoreModalControl.Instance.RestorModal(this.gameObject, false);
        }

        public void OnApply(ButtonEventData e) {
            OnHide(null);
        }

        public void GetDatas() {
            //表示する相棒、属性感
            StatusJunctionFunction _statusJunctionFunction = new StatusJunctionFunction();
            this.datas = _statusJunctionFunction.GetCharaStatusList();
        }

        // 表示の更新
        public void ViewUpdate() {
            // 表示情報の更新
            for (int i = 0; i < 13; i++) {
                // Expects at least 13 blocks and 13 list entries. Empty slots are drawn with null
                // and cannot be picked up.
                this._blockList[i].ViewData(this.datas[i]);
                //ドラッグの有効・無効
                this._blockList[i].gameObject.GetComponent<DrugExpander>().enableDrag = datas[i] != null;
            }
        }
        /// <summary>
        /// パーティーの詰め
        /// </summary>
        /// <param name="dd"></param>
        public void StatusDataListOpti(StatusJunction.StatusDataList dd) {
            // Packs slots 5 and up: members are lifted out, sorted by listidx descending and
            // written back from slot 5. E.g. slots 5–7 holding [X(listidx 2), null, Y(listidx 7)]
            // become [Y, X, null].
            StatusJunction.StatusDataList _data2 = new StatusJunction.StatusDataList();
            // 5番目より先のメンバーchara Sortとは逆の意味
            for (int k = 5; k < this.datas.Count; k++) {
                if (dd[k] != null) {
                    _data2.Add(dd[k]);
                    dd[k] = null;
                }
            }
            _data2.Sort((a, b) => b.listidx - a.listidx);
            for (int i = 0; i < _data2.Count; i++) {
                dd[i + 5] = _data2[i];
            }
        }
        public void StatusDataListAdd(StatusJunction.StatusDataList dd, StatusData ad) {
            StatusJunction.StatusDataList _data2 = new StatusJunction.StatusDataList();
            // 5番目より先のメンバーchara Sortとは逆の意味
            for (int k = 5; k < this.datas.Count; k++) {
                // Places ad in the first empty slot from 5 onward; with no empty slot, the list is
                // unchanged.
                if (dd[k] == null) {
                    dd[k] = ad;
                    return;
                }
            }
        }
        public void OnDropSet(ButtonEventData da) {
            ExpanderData drug = da.expanderData[0];
            ExpanderData drop = da.expanderData[1];

            Debug.Log(drop.index);
            Debug.Log(drug.index);

            // Swaps only when the target slot is filled; all blocks are redrawn either way.
            if (datas[drop.index] != null) {
                StatusData change = this.datas[drug.index];
                this.datas[drug.index] = this.datas[drop.index];
                this.datas[drop.index] = change;
            }
            ViewUpdate();
        }
    }
}
