/*
 * Pairs an item info panel with a box item list. Setup hides the info and opens the list on a tab.
 * SetData passes the character to compare and redraws the list once items exist. Deleting removes
 * the selected items, then refetches the list and updates the info.
 */
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using UnityEngine;

namespace ItemListInfo
{
	/// <summary>
	/// 箱のアイテム一覧(リストと情報表示の組)
	/// </summary>
	public class BoxItemHandler : CoreMonoBehaviour
	{
		[SerializeField] private InfoHandlerBase _itemInfo;
		[SerializeField] private BoxItemListHandler _itemList;

		public InfoHandlerBase itemInfo { get { return _itemInfo; } }
		public BoxItemListHandler itemList { get { return _itemList; } }

		/// <summary>
		/// 一覧を開く
		/// </summary>
		public void Setup(int n)
		{
			_itemInfo.OnHide();
			_itemList.StartSetData(n);
		}

		/// <summary>
		/// 比較するキャラを設定し、表示を更新する
		/// </summary>
		public void SetData(StatusData sd)
		{
			_itemInfo.SetDataObject(sd);
			// The list has no items until StartSetData or GetItemsData has run.
			if (_itemList.dataList != null)
			{
				_itemList.SetData();
			}
		}

		/// <summary>
		/// データを取り直して表示する
		/// </summary>
		public void ViewUpdate()
		{
			_itemList.GetItemsDataPage();
			_itemInfo.UpdateData();
		}

		/// <summary>
		/// 選択中(無ければドロップされた)アイテムを捨てる
		/// </summary>
		public void OnItemDeleteDrop(ButtonEventData e)
		{
			var func = new ItemsJunctionFunction();
			// Stacked selections take priority. Only when the stack is empty is the item carried
			// in slot 1 of the event's expander data used.
			if (_itemInfo.Stacks.Count > 0)
			{
				for (int i = 0; i < _itemInfo.Stacks.Count; i++)
				{
					func.RemoveItem((ItemsData)_itemInfo.Stacks[i]);
				}
			}
			else
			{
				ItemsData d = e.expanderData[1].Get<ItemsData>();
				if (d != null)
				{
					func.RemoveItem(d);
				}
			}
			// The stack is cleared and the info hidden before refetching, so the removed items are
			// no longer shown.
			_itemInfo.ClearStacks();
			_itemInfo.OnHide();
			ViewUpdate();
		}
	}
}
