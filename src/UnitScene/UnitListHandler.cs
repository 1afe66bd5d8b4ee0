/*
 * Runs the paged unit list. GetItemsData loads a StatusDataList through StatusJunctionFunction,
 * for charaID when charaItem is set and for all units otherwise. SetData filters that list by tab,
 * job and favorites, sorts it, and spreads six entries per page over the block objects. Each
 * refresh also updates the shown/total counter, the page maximum and the dataInfo panel. A
 * bookmark change is saved through Setfavorite, then the list is reloaded and dataInfo is pointed
 * at the reloaded entry with the same id.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

using CoreSystem.Expander;

using FunctionSets;
using ItemListInfo;
using CoreSystem;

namespace UnitScene
{
    /// <summary>
    /// ユニットリスト
    /// </summary>
    public class UnitListHandler : CoreMonoBehaviour ,IListBlock
    {
        /// <summary>
        /// Detail panel that is cleared on Start, refreshed after each SetData and re-pointed after
        /// bookmark changes. It is used without a null check outside OnSetBookmark, so it must be
        /// assigned.
        /// </summary>
        [SerializeField]
        public UnitInfoHandler dataInfo = null;

        [SerializeField]
        [SetAsset("EquipImageObjects")]
        private EquipImageObject _equipsImage;

        /// <summary>
        /// データリスト
        /// </summary>
        public StatusJunction.StatusDataList dataList;
        /// <summary>
        /// ページ設定
        /// </summary>
        [SerializeField]
        [SetComponent("panel/pages")]
        private ValuePagesSliderControl _pages = null;

        /// <summary>
        /// ブロック
        /// </summary>
        [SerializeField]
        [SetComponent("List")]
        private ValueGameObjectListControl _blocks = null;

        /// <summary>
        /// 選択されたタブ
        /// </summary>
        private int filterIndex = 0;

        /// <summary>
        /// キャラの子アイテムならtrue
        /// </summary>
        [SerializeField]
        private bool charaItem = false;

        /// <summary>
        /// ソート媒体
        /// </summary>
        [SerializeField]
        [SetComponent("modes/Sort")]
        private ValueSortPullDownControl _sorts = null;
        /// <summary>
        /// フィルター媒体
        /// </summary>
        [SerializeField]
        [SetComponent("modes/filter")]
        private ValueSortPullDownControl _filters = null;
        /// <summary>
        /// お気に入り媒体
        /// </summary>
        [SerializeField]
        [SetComponent("modes/favo")]
        private ValueTogglesIconControl _favos = null;
        /// <summary>
        /// 昇降順切り替え
        /// </summary>
        [SerializeField]
        [SetComponent("modes/SortUp")]
        private ValueToggleIconControl _sortup = null;
        /// <summary>
        /// ユニットデータ
        /// </summary>
        [SerializeField]
        [SetComponent("modes")]
        private ValueTabSwitchControl _switch = null;

        /// <summary>
        /// リストの総数
        /// </summary>
        [SerializeField]
        [SetComponent("Count")]
        private ValueControl _count = null;

        // Use this for initialization
        void Awake()
        {
        }
        void OnDestroy()
        {
        }


        void Start()
        {
            dataInfo.ViewClear();
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// セットデータ開始
        /// </summary>
        public void StartSetData()
        {
            GetItemsDataPage();
        }

        /// <summary>
        /// データを取得し、現在のページを表示する
        /// </summary>
        public void GetItemsDataPage()
        {
            // Reloads from StatusJunctionFunction before redrawing, so saved changes show up, and
            // keeps the current page.
            GetItemsData();
            GetItemsDataPage(_pages.page);
        }

        /// <summary>
        /// ソートのヘッドデータにして、セットする
        /// </summary>
        public void ItemsDataPage()
        {
            // Returns to the first page, redraws the list, then redraws the sort and tab controls.
            _pages.page = 0;
            SetData();
            _sorts.DrawUpdate();
            _switch.DrawUpdate();
        }

        /// <summary>
        /// ページを指定する
        /// </summary>
        /// <param name="pn"></param>
        public void GetItemsDataPage(int pn)
        {
            StatusData stack = dataInfo.GetStackData<StatusData>();
            _pages.page = pn;
            SetData();
            // After the redraw, the info panel's stacked entry is cleared with null.
            dataInfo.ClearStack(null);

        }

        /// <summary>
        /// 新規アイテムデータを取得する
        /// </summary>
        /// <param name="id"></param>
        public StatusData GetNewItems(string id)
        {
            // Looks up the entry by id in the current dataList and returns null when none matches.
            return dataList.Find(a => a != null && a.id == id);

        }

        /// <summary>
        /// アイテムリストデータを取得する
        /// </summary>
        public void GetItemsData()
        {
            StatusJunctionFunction f = new StatusJunctionFunction();
            // charaItem selects the list for charaID; otherwise the full unit list is loaded.
            if (charaItem)
            {
                dataList = f.GetUnitStatusListChara(charaID);
            }
            else
            {
                dataList = f.GetUnitStatusList();

            }
        }

        /// <summary>
        /// 表示箇所を変更する
        /// </summary>
        /// <param name="n"></param>
        public void OnSetTab(int n)
        {
            //ページを0にする
            GetItemsDataPage(0);

        }


        /// <summary>
        /// 取得したデータを登録する。
        /// </summary>
        public void SetData()
        {
            SetData(_pages.page);
        }

        /// <summary>
        /// 取得したデータを登録する。
        /// </summary>
        public void SetData(int pn)
        {

            int countOld = 0;
            int countNow = 0;

            StatusJunctionFunction f = new StatusJunctionFunction();
            var list = dataList;
            // countOld is taken before filtering and countNow after, so the counter reads 12 of 30
            // when the filters keep 12 of 30 units.
            countOld = list.Count;
            list = f.GetUnitStatusListTabFilter(list, _filters.index);
            list = f.GetUnitStatusListJobFavorite(list, _switch.GetEnables(), _favos.count);
            list = f.GetSort(list, _sorts.index, _sortup.enable);
            countNow = list.Count;
            if (_count != null)
            {
                _count.value1 = countNow;
                _count.max1 = countOld;
            }
            //必要なブロック数を割り出す
            int n1 = _blocks.Count / 6;
            // The page maximum is the last page index. With 6 blocks n1 is 1, so 14 units give 2 -
            // 0 = 2 (pages 0-2, the last holding 2 units), 12 units give 2 - 1 = 1, and 0 units
            // give -1, which is raised to 0 below.
            int n2 = list.Count / 6 - (list.Count % 6 == 0 ? n1 : n1 - 1);
            if (n2 > 0)
            {
                _pages.max = n2;
            }
            else
            {
                _pages.max = 0;
            }
            for (int i = 0; i < _blocks.Count; i++)
            {
                // Page pn starts at entry pn*6, whatever the block count. Each block is given this
                // handler before its data, and blocks past the end of the list get null and hide
                // their panel.
                int n = pn * 6 + i;
                var ubh = _blocks[i].GetComponent<UnitListBlockHandler>();
                ubh.SetUnitListHandler(this);
                if (n < list.Count)
                {
                    ubh.SetData(list[n]);
                }
                else
                {
                    ubh.SetData(null);
                }

            }
            // The info panel is refreshed after every redraw of the blocks.
            dataInfo.UpdateData();
        }

        /// <summary>
        /// 受信データ削除
        /// </summary>
        public void ClearData()
        {
            dataInfo.ViewClear();
        }

        /// <summary>
        /// 選択イベント
        /// </summary>
        /// <param name="e">イベント情報</param>
        public void OnSelect(ButtonEventData e)
        {

        }

        /// <summary>
        /// ページを指定する
        /// </summary>
        /// <param name="n"></param>
        public void OnPage(int n)
        {
            SetData(n);
        }

        /// <summary>
        /// ページ移動
        /// </summary>
        public void OnPageUp()
        {
            // The page is changed here without a bound check, and then the list is redrawn for it.
            _pages.page++;
            SetData();
        }

        /// <summary>
        /// ページ移動
        /// </summary>
        public void OnPageDown()
        {
            // The page is lowered here without a bound check, and then the list is redrawn for it.
            _pages.page--;
            SetData();

        }

        /// <summary>
        /// ブックマークを切り替える
        /// </summary>
        /// <param name="b"></param>
        public void OnSetBookmark(bool b)
        {
            // The target is the entry currently stacked in the info panel.
            var status = (StatusData)dataInfo.GetStackData();
            OnSetBookmark(b, status);
        }

        /// <summary>
        /// ブックマークを切り替える
        /// </summary>
        /// <param name="b"></param>
        /// <param name="sd"></param>
        public void OnSetBookmark(bool b, StatusData sd)
        {

            if (sd != null)
            {
                StatusJunctionFunction f = new StatusJunctionFunction();
                // The favorite flag is saved by id first, and the list is reloaded after, so
                // filters and sorting see the new value.
                f.Setfavorite(sd.id, b);


                //値を入れ替える
                GetItemsDataPage();

                if (dataInfo != null)
                {
                    // The info panel gets the entry with the same id from the reloaded list, or
                    // null when the reloaded list no longer has it.
                    dataInfo.SetShowStack(GetNewItems(sd.id));
                }
            }
        }


        /// <summary>
        /// 検索キャラID
        /// </summary>
        public string charaID = "";


    }
}
