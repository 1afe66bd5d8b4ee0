/*
 * Pages mission data from MissionJunctionFunction onto a fixed set of row blocks. GetItemsDataPage
 * fetches the list again, sets the page and redraws. SetData puts entry page+i on row i and then
 * asks the info handler to update. The tabs and page buttons all end in SetData.
 */
using System.Collections.Generic;
using System.Linq;
using FunctionSets;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;

namespace OrderScene
{
    public class OrderListHandler : CoreMonoBehaviour,IListBlock
    {
        [SerializeField]
        public OrderInfoHandler dataInfo;
        [SerializeField]
        [SetComponent("Slider")]
        private ValuePagesSliderControl _pages;
        [SerializeField]
        [SetComponent("List")]
        private ValueGameObjectListControl _blocks;
        
        public MissionJunction.MissionsList dataList;

        private MissionJunction _missionJunction;

        void Awake()
        {
        }

        void OnDestroy()
        {

        }

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 表示するデータリストを取得ページ指定
        /// </summary>
        public void GetItemsDataPage(int pn = 0)
        {
            GetItemsData();
            _pages.page = pn;
            SetData();
        }

        /// <summary>
        /// 表示するデータリストを取得
        /// </summary>
        public void GetItemsData()
        {
            // The junction object is created on first use and reused afterwards.
            _missionJunction ??= new MissionJunctionFunction();
            dataList = _missionJunction.GetItemDataList();
            Debug.Log("dataList= "+ dataList.Count);

        }

        public void OnSetTab(int n)
        {
            GetItemsDataPage();

        }

        public void OnTab(int e)
        {
            GetItemsDataPage();
        }


        /// <summary>
        /// セット
        /// </summary>
        public void SetData()
        {
            SetData(_pages.page);

        }

        public void SetData(int pn)
        {
            _pages.page = pn;
            // The page value is a start offset, not a page count. For example, with 12 entries and
            // 5 rows the max is 7, and that page shows entries 7 to 11. With no more entries than
            // rows the max is 0.
            if(dataList.Count - _blocks.Count > 0)
            {
                _pages.max = dataList.Count - _blocks.Count;
            }
            else
            {
                _pages.max = 0;
            }
            for (int i = 0; i < _blocks.Count; i++)
            {
                var no = _pages.page + i;
                var b = _blocks[i].GetComponent<OrderListBlockHandler>();
                if (no < dataList.Count)
                {
                    b.SetData(dataList[no]);
                }
                else
                {
                    // Rows past the end of the list are blanked by passing null.
                    b.SetData(null);
                }
            }

            dataInfo.UpdateData();

        }

        public void ClearData()
        {
            dataInfo.ViewClear();
        }



        public void OnSelect(ButtonEventData e)
        {
        }

        public void OnPage(int n)
        {
            SetData(n);

        }

        public void OnPageUp()
        {
            // The page value changes by one entry, not by a full set of rows, and SetData redraws
            // from the new value.
            _pages.page++;
            SetData();
        }

        public void OnPageDown()
        {
            _pages.page--;
            SetData();

        }

    }
}
