/*
 * Item list for the bag, the storehouse or a shop. GetItemsData picks the source by shop mode.
 * SetData filters by tab and lays the items into fixed blocks of _lines items per row.
 * StartSetData sets the tab, updates the tab buttons, then fetches and draws the current page.
 */
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using UnityEngine;
using static FunctionSets.ItemsJunction;

namespace ItemListInfo
{
	/// <summary>
	/// 箱(バッグ・倉庫)やショップのアイテムリスト
	/// </summary>
	public class BoxItemListHandler : CoreMonoBehaviour, IListBlock
	{
		[SerializeField] public InfoHandlerBase dataInfo;
		public ItemsList dataList;

		/// <summary>
		/// 絞り込みタブ
		/// </summary>
		public int tab = 0;

		[SerializeField] private ButtonExpander[] _tabs;
		[SerializeField] private ValuePagesBaseControl _pages;
		[SerializeField] private ValueGameObjectListControl _blocks;
		[SerializeField] private ValueControl _count;
		[SerializeField] private int _lines = 5;

		/// <summary>
		/// 対象の箱 0:バッグ 1:倉庫
		/// </summary>
		[SerializeField] private int _inbox = 0;

		/// <summary>
		/// 使用数
		/// </summary>
		[SerializeField] private ValueCountUpDownControl _number;
		public ValueCountUpDownControl number { get { return _number; } }

		/// <summary>
		/// 0:所持品 1:ショップの装備 2:使用済みの装備
		/// </summary>
		private int _shopmode = 0;

		public void SetShopmode(int n)
		{
			_shopmode = n;
		}

		public void StartSetData(int n)
		{
			tab = n;
			SetTabsUpdate();
			GetItemsDataPage();
		}

		public void GetItemsDataPage()
		{
			GetItemsData();
			SetData(_pages.page);
		}

		public void GetItemsData()
		{
			var fc = new ItemsJunctionFunction();
			// Mode 1 lists shop stock, mode 2 lists used equipment, and any other value lists
			// owned items held in the box _inbox.
			switch (_shopmode)
			{
				case 1:
					dataList = fc.GetItemDataListShopAll();
					break;
				case 2:
					dataList = fc.GetItemDataListUsedAll();
					break;
				default:
					var tl = fc.GetItemDataListAll();
					dataList = new ItemsList();
					for (int i = 0; i < tl.Count; i++)
					{
						if (tl[i].inbox == _inbox)
						{
							dataList.Add(tl[i]);
						}
					}
					break;
			}
		}

		public void SetTabsUpdate()
		{
			for (int i = 0; i < _tabs.Length; i++)
			{
				// The selected tab's button is disabled and the others stay enabled.
				_tabs[i].interactable = !(tab == i);
			}
		}

		public void SetData()
		{
			SetData(_pages.page);
		}

		public void SetData(int pn)
		{
			if (dataList == null)
			{
				return;
			}
			var fc = new ItemsJunctionFunction();
			var list = fc.GetItemDataListFilter(dataList, tab, "");
			if (_count != null)
			{
				// The counter shows the filtered count against the unfiltered total.
				_count.value1 = list.Count;
				_count.max1 = dataList.Count;
			}

			// r is the number of visible rows. One page step scrolls by one row of _lines items.
			int r = _blocks.Count / _lines;
			// Example: 15 blocks and 5 per row give r = 3. With 23 items, 23/5 = 4 and the
			// remainder is nonzero, so l = 4 - 2 = 2. Page 2 starts at item 10 and shows items 10
			// to 22.
			int l = list.Count / _lines - (list.Count % _lines == 0 ? r : r - 1);
			// A short list gives a negative l, which is stored as 0.
			_pages.max = l > 0 ? l : 0;
			_pages.page = pn;

			for (int i = 0; i < _blocks.Count; i++)
			{
				// The offset uses the page as read back from _pages after the assignment above.
				var pon = _pages.page * _lines + i;
				var bl = _blocks[i].GetComponent<ItemListBlockHandler>();
				if (pon < list.Count)
				{
					bl.SetData(list[pon]);
				}
				else
				{
					// Blocks past the end of the filtered list get null.
					bl.SetData(null);
				}
			}
			if (dataInfo != null)
			{
				dataInfo.UpdateData();
			}
		}

		public void OnSetTabs(ButtonEventData e)
		{
			tab = e.buttonIndex;
			SetTabsUpdate();
			// A tab change redraws from the first page.
			SetData(0);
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
			SetData(_pages.page + 1);
		}

		public void OnPageDown()
		{
			SetData(_pages.page - 1);
		}
	}
}
