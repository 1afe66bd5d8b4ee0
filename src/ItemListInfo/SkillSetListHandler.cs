/*
 * Lists items in pages of blocks, with tabs, sorting and a detail panel. GetItemsData loads
 * dataList, either one character's items or every item whose inbox matches _inbox. SetData filters
 * the list by the current tab and sorts it. It then writes one item per block starting at page ×
 * _lines and asks dataInfo to refresh. Tab, page and sort handlers change tab, _pages.page or the
 * static sort fields and then call SetData, so data must be loaded before any of them runs.
 */
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using System.Collections.Generic;
using System.Linq;
using UnitScene;
using UnityEngine;
using UnityEngine.UI;
using static FunctionSets.ItemsJunction;

namespace ItemListInfo {
    /// <summary>
    /// キャラのスキルセットを行う
    /// </summary>
    public class SkillSetListHandler : CoreMonoBehaviour, IListBlock
    {
        [SerializeField] public InfoHandlerBase dataInfo;
        [SerializeField,SetAsset("EquipImageObjects")] private EquipImageObject _equipsImage;

        public ItemsList dataList;
        /// <summary>
        /// Static, so the sort direction and key are shared by every instance and stay set when a
        /// new list is created.
        /// </summary>
        private static bool _sortupdown = true;
        private static int _sortsindex = 0;

        [SerializeField, SetComponent("filters/Tabs{0}",2)]	        private ButtonExpander[] _tabs;
        public int tab = 0;

        [SerializeField, SetComponent("panel/pages")]	        private ValuePagesBaseControl _pages;
        [SerializeField, SetComponent("List")]                  private ValueGameObjectListControl _blocks;
        /// <summary>
        /// Items per row; each page step moves the first shown item by this many, so paging scrolls
        /// one row at a time.
        /// </summary>
        [SerializeField] private int _lines = 5;

        [SerializeField]                                        private GameObject _sortpanel;
        [SerializeField]                                        private ButtonExpander[] _sorts;
        [SerializeField]                                        private ButtonExpander _multimode;
        [SerializeField]                                        private ButtonExpander[] _sortud;
        [SerializeField, SetComponent("Count")] private ValueControl _count;

        int filterIndex = 0;
        public string charaID = "";
        [SerializeField] private bool charaItem = false;
        /// <summary>
        /// When charaItem is false, only items whose inbox equals this value are listed.
        /// </summary>
        [SerializeField] private int _inbox;

        void Awake()
        {
        }

        private void OnDestroy()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
            var jc = new StatusJunctionFunction();
            var sl = jc.GetCharaStatusList();
            var s = sl[0];	//主人公
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Selects the tab, then reloads data while keeping the current page.
        /// </summary>
        public void StartSetData(int n = 0)
        {
            tab = n;
            SetTabsUpdate();
            GetItemsDataPage();
        }

        /// <summary>
        /// すべてのアイテムデータを読み込む
        /// </summary>
        public void GetItemsDataPage()
        {
            GetItemsData();
            GetItemsDataPage(_pages.page);
            SetTabsUpdate();
        }
        public void ItemsDataPage()
        {
            _pages.page = 0;
            SetData();

            SetTabsUpdate();
        }
        /// <summary>
        /// すべてのアイテムデータを読み込む
        /// </summary>
        public void GetItemsDataPage(int pn)
        {
            _pages.page = pn;
            SetData();
            // dataInfo is optional here, and its stack is cleared after the page is drawn.
            if (dataInfo != null) {
                dataInfo.ClearStack();
            }
        }

        public ItemsData GetNewItems( string id)
        {
            // Searches dataList for the first non-null item with the given id.
            var im = dataList.Find(a => { 
                return (a != null && a.id == id); 
            }); 
            return im;
        }
        /// <summary>
        /// すべてのアイテムデータを読み込む
        /// </summary>
        public void GetItemsData()
        {
            var fc = new FunctionSets.ItemsJunctionFunction();
            if (charaItem) {
                dataList = fc.GetItemDataChar(charaID);
            }
            else {
                var tl = fc.GetItemDataListAll();
                dataList = new ItemsList();
                for( int i = 0;i<tl.Count;i++) {
                    if (tl[i].inbox == _inbox) {
                        dataList.Add(tl[i]);
                    }
                }
                
            }
            Debug.Log("dataList= " + dataList.Count);
        }

        public void SetTabsUpdate()
        {
            for( int i = 0; i < _tabs.Length; i++) {
                // The current tab's button is made non-interactable and every other tab stays
                // clickable.
                _tabs[i].interactable = !(tab == i);
            }
        }

        public void OnSetTabs( int n)
        {
            tab = n;
            SetTabsUpdate();
            // dataInfo is used without a null check on this path, so it must be assigned.
            dataInfo.OnHide();
            SetData();
        }

        public void OnSetTabs(ButtonEventData e)
        {
            OnSetTabs(e.buttonIndex);
        }

        public void OnSetTab(int n)
        {
            tab = n;
            SetTabsUpdate();
            // Unlike OnSetTabs, this path reloads the data and returns to page 0.
            GetItemsDataPage(0);
        }
        public void OnTab(int e)
        {
            GetItemsDataPage(0);
        }

        public void SetData()
        {
            SetData( _pages.page );
        }

        public void SetData(int pn)
        {
            int lineCount = 0;
            int mLineCount = 0;
            var fc = new FunctionSets.ItemsJunctionFunction();

            
            // The list is filtered by tab with an empty third argument, then sorted by the shared
            // key and direction. The counter shows the sorted count against the filtered count.
            var list = fc.GetItemDataListFilter(dataList, tab, "");
            lineCount = list.Count;

            list = fc.GetSort(list, _sortsindex, _sortupdown);
            mLineCount = list.Count;
            if( _count != null ) {
                _count.value1 = mLineCount;
                _count.max1 = lineCount;
            }

            // r is the number of rows the blocks fill: 10 blocks with _lines 5 give r = 2. Then 23
            // items give max 4 − 1 = 3 and 20 items give 4 − 2 = 2, each the last page whose
            // blocks still reach the final item.
            int r = _blocks.Count / _lines;
            int l = list.Count / _lines - (list.Count % _lines == 0 ? r : r-1);
            // Fewer items than the blocks hold gives zero or less, which is clamped to 0.
            if (l > 0) {
                _pages.max = l; 
            }
            else {
                _pages.max = 0;
            }

            for ( int i = 0; i < _blocks.Count; i++) {
                var pon = pn * _lines + i;
                // Every entry in _blocks must carry an ItemListBlockHandler; slots past the end of
                // the list get null.
                var dat0 = _blocks[i].GetComponent<ItemListBlockHandler>();

                if (pon < list.Count) {
                    dat0.SetData(list[pon]);
                }
                else {
                    dat0.SetData(null);
                }
            }

            if (dataInfo!=null) {
                dataInfo.UpdateData();
            }
        }
        
        public void ClearData()
        {
            if (dataInfo != null) dataInfo.ViewClear();
        }
        public void OnSelect( ButtonEventData e)
        {

        }
        public void OnPage(int n)
        {
            SetData( n );
        }
        public void OnSortUp(ButtonEventData e)
        {
            // Sets the shared direction flag, returns to page 0 and refreshes the button states.
            _sortupdown = true;
            SetData(0);

            SetSortButton();
        }
        public void OnSortDown(ButtonEventData e)
        {
            _sortupdown = false;
            SetData(0);

            SetSortButton();
        }


        public void SetSortButton()
        {
            // The button for the chosen direction is disabled, and six sort buttons are expected,
            // with the one for the current key checked.
            _sortud[0].interactable = !_sortupdown;
            _sortud[1].interactable = _sortupdown;

            _sorts[0].SetActiveCheck(_sortsindex == 0);
            _sorts[1].SetActiveCheck(_sortsindex == 1);
            _sorts[2].SetActiveCheck(_sortsindex == 2);
            _sorts[3].SetActiveCheck(_sortsindex == 3);
            _sorts[4].SetActiveCheck(_sortsindex == 4);
            _sorts[5].SetActiveCheck(_sortsindex == 5);

        }
        public void OnSortSetup(ButtonEventData e)
        {
            // The pressed button's index becomes the sort key, so button order must match the keys
            // GetSort accepts.
            _sortsindex = e.buttonIndex;
            SetData(0);
            SetSortButton();
        }

        public void OnSortOpenClose(ButtonEventData e)
        {
            _sortpanel.SetActive(!_sortpanel.activeSelf);
            SetSortButton();
        }


        public void OnMulti( ButtonEventData e)
        {
            // Toggling the mode runs both ClearStack and ClearStacks, then swaps the mode button
            // sprite to match.
            dataInfo.Multi = !dataInfo.Multi;
            dataInfo.ClearStack();
            dataInfo.ClearStacks();

            _multimode.SetSwapSprite( dataInfo.Multi );
        }

        /// <summary>
        /// 後のページデータの表示へ
        /// </summary>
        public void OnPageUp()
        {
            // Only moves the page index and redraws; the load done by GetItemsData is not
            // repeated.
            _pages.page++;
            SetData();
        }
        /// <summary>
        /// 前のページデータの表示へ
        /// </summary>
        public void OnPageDown()
        {
            _pages.page--;
            SetData();
        }
    }
}
