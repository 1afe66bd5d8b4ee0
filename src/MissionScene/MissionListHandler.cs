/*
 * Manages a paged list of missions backed by a fixed set of row blocks. GetItemsData fetches
 * missions through a lazily created MissionJunctionFunction and drops those not enabled for
 * ordering. SetData then fills each row from a window that starts at the slider's page value and
 * refreshes the detail panel. Tab, page and page-step handlers all feed into these two steps. Both
 * tab handlers reload the list and return to page 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using CoreSystem.Expander;
using System;
using FunctionSets;

namespace MissionScene {
    public class MissionListHandler : CoreMonoBehaviour, IListBlock {
        /// <summary>
        /// 個別情報Handlerへの参照
        /// </summary>
        [SerializeField]
        public MissionInfoHandler dataInfo;

        /// <summary>
        /// リストの参照
        /// </summary>
        [NonSerialized]
        public MissionJunction.MissionsList dataList;

        [SerializeField]
        [SetComponent("Slider")]
        private ValuePagesSliderControl _pages;

        [SerializeField]
        [SetComponent("List")]
        private ValueGameObjectListControl _blocks;

        private MissionJunction _missionJunction;






        // 初期化
        private void Awake() {
        }

        /// <summary>
        /// 削除の際の処理
        /// </summary>
        private void OnDestroy() {
        }

        // Start is called before the first frame update
        void Start() {
        }


        // Update is called once per frame
        void Update() {
        }

        /// <summary>
        /// ページング引数版
        /// </summary>
        /// <param name="pn"></param>
        public void GetItemsDataPage(int pn = 0) {
            // The list is reloaded before the page is set and the rows are drawn, so every redraw
            // uses fresh filtered data.
            GetItemsData();
            _pages.page = pn;
            SetData();
        }

        /// <summary>
        /// アイテムデータリストを取得する
        /// </summary>
        public void GetItemsData() {
            // The junction is created on first use and reused on every later reload.
            _missionJunction = _missionJunction ?? new MissionJunctionFunction();
            dataList = _missionJunction.GetItemDataList();
            // Missions whose enableOrder is false are removed, so they never take up a row.
            dataList.RemoveAll(a => !a.enableOrder);
        }

        public void OnSetTab(int n) {
            GetItemsDataPage();
        }

        public void OnTab(int e) {
            GetItemsDataPage();
        }


        /// <summary>
        /// SetData --
        /// _pages.page参照版
        /// </summary>
        public void SetData() {
            SetData(_pages.page);
        }

        /// <summary>
        /// データの反映
        /// </summary>
        public void SetData(int pn) {
            _pages.page = pn;
            // The page value is an item offset, not a page number. The maximum is the item count
            // minus the number of visible rows. With 12 missions and 5 blocks the maximum is 7,
            // and offset 7 shows items 7 to 11. With 5 or fewer missions the maximum is 0.
            // dataList is filled only by GetItemsData, so this must run after it.
            if(dataList.Count - _blocks.Count > 0) {
                _pages.max = dataList.Count - _blocks.Count;
            }
            else {
                _pages.max = 0;
            }

            MissionListBlockHandler hd;
            for(int i = 0; i < _blocks.Count; i++) {
                // Rows whose offset passes the end of the list receive null and hide themselves.
                int p = _pages.page + i;
                hd = _blocks[i].GetComponent<MissionListBlockHandler>();
                if(p < dataList.Count) {
                    hd.SetData(dataList[p]);
                }
                else {
                    hd.SetData(null);
                }
            }
            // The detail panel is refreshed only after every row has been updated.
            dataInfo.UpdateData();
        }

        public void ClearData() {
            dataInfo.ViewClear();
        }

        public void OnSelect(ButtonEventData e) {
        }
        public void OnPage(int n) {
            SetData(n);
        }
        public void OnPageUp() {
            // The page is moved first and then redrawn through SetData(), which reads the page
            // back from the slider.
            _pages.page++;
            SetData();
        }
        public void OnPageDown() {
            _pages.page--;
            SetData();
        }
    }
}
