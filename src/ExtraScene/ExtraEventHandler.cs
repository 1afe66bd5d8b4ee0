/*
 * Shows the extra data sets as pages of 36 item buttons, with up to 12 page buttons and a
 * completion percentage. SetData takes the list and the unlocked and total counts, sets up the
 * page buttons, then fills the current page. Each entry's button data comes from an
 * IExtraEventHandler on the same GameObject, such as ExtraHHandler. The current page lives in the
 * static ExtraControl.Page, so every paging method writes it before redrawing.
 */
using System.Collections.Generic;
using System.Linq;

using CoreSystem;
using CoreSystem.Expander;
using DataSet;

using UnityEngine;
using UnityEngine.EventSystems;
namespace ExtraScene
{
    /// <summary>
    /// Holds the data for one button, built by GetButtonDatas; view marks the entry as unlocked,
    /// and ExtraHHandler leaves file and name empty when it is not.
    /// </summary>
    [System.Serializable]
    public class ButtonDatas
    {
        public int index;

        public string file;
        public string ident;
        public int now;
        public int max;
        public string name;
        public bool view;
        public DataSet.ExtraDataSet exData;

        /// <summary>
        /// The defaults describe a locked, empty entry with no data set attached.
        /// </summary>
        public ButtonDatas()
        {
            this.index = 0;
            this.ident = "";
            this.file="";
            this.now = 0;
            this.max = 0;
            this.name = "";
            this.view = false;
            this.exData = null;
        }
    }

    public class ExtraEventHandler : CoreMonoBehaviour
    {
        /// <summary>
        /// The 36 slots match the page size hard-coded in UpdateLists, SetInitPages and GetLists.
        /// </summary>
        [SerializeField, SetComponent("panel/Select/item{0}", 36)]
        private ExtraCgButtonHandler[] _items = null;
        

        [SerializeField, SetComponent("panel/Pages/Button{0}", 12)]
        private ButtonExpander[] _pages = null;
        

        [SerializeField, SetComponent("panel/Par")]
        private ValueControl _par = null;
        [SerializeField, SetComponent("panel/Title")]
        private ValueControl _title = null;
        public int maxPage = 0;
        public float maxCount = 0;
        public float nowCount = 0;

        [SerializeField]
        private int _mode = 0;
        ButtonEventData _OnClick = null;

        List<DataSet.ExtraDataSet> _datas = new List<DataSet.ExtraDataSet>();
        private void Start()
        {
        }

        void Update()
        {

        }

        public void SetData(List<DataSet.ExtraDataSet>da, int[] mm)
        {


            // mm[0] is the unlocked count and mm[1] the total, in the order ExtraHHandler.GetCount
            // builds them.
            this.nowCount = mm[0];
            this.maxCount = mm[1];
            this._datas = da;
            this.SetInitPages(_datas.Count);
            this.UpdateLists(ExtraControl.Page);

        }

        List<ButtonDatas> _itemList=new List<ButtonDatas>();
        public void UpdatePages()
        {
            this.UpdateLists(ExtraControl.Page);
        }

        public void UpdateLists(int n)
        {
            ExtraControl.Page = n;

            _itemList = GetLists(ExtraControl.Page);

            // Fills slots with this page's entries and clears the rest; 40 entries on page 1 fill
            // slots 0 to 3 and clear slots 4 to 35.
            for (int i = 0; i < 36; i++)
            {
                if (i < this._itemList.Count)
                {
                    this._items[i].SetData(this._itemList[i]);

                }
                else
                {
                    this._items[i].ClearData();



                }
            }


            for (int i = 0; i < this._pages.Length; i++)
            {
                // Disables the button for the current page, so that page can't be picked again.
                this._pages[i].interactable = (i != ExtraControl.Page);
            }
        }

        public void SetInitPages(int cn)
        {
            // The page count rounds up: 40 entries give ceil(40 / 36) = 2, so only page buttons 0
            // and 1 are shown.
            maxPage = Mathf.CeilToInt(cn / 36.0f);
            for (int i = 0; i < this._pages.Length; i++)
            {

                this._pages[i].gameObject.SetActive((i < maxPage));
            }
            if (_title != null)
            {
                this._title.text = "";
            }
            // Percent of unlocked entries, truncated toward zero: 10 of 40 gives 25.
            _par.value1 = (int)((nowCount / maxCount) * 100d);
            this.UpdatePages();
        }

        public void SetPages(ButtonEventData e)
        {
            // The pressed button's index is used directly as the page number.
            ExtraControl.Page = e.buttonIndex;
            this.UpdatePages();
        }

        public void SetPages(int n)
        {
            ExtraControl.Page = n;
            this.UpdatePages();
        }

        public List<ButtonDatas> GetLists(int pg)
        {
            List<ButtonDatas> les = new List<ButtonDatas>();
            for (int i = 0; i < 36; i++)
            {
                // Entry index for slot i; page 1 covers entries 36 to 71, and slots past the end
                // of the list get no entry.
                int sn = (36 * pg) + i;
                // Needs an IExtraEventHandler component on this GameObject to turn an entry into
                // button data.
                IExtraEventHandler stp = GetComponent<IExtraEventHandler>();
                if (sn < _datas.Count)
                {

                    les.Add(stp.GetButtonDatas(sn, _datas));
                }
            }


            return les;
        }

        public void OnInfomationShow(ButtonEventData ev)
        {

            var dat = ev.expanderData[0].Get<ButtonDatas>();
            if (dat.view)
            {

                // Only unlocked entries put their name in the title; locked ones leave it
                // unchanged.
                _title.text = dat.name;

            }
        }

    }
}
