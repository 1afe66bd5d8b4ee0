/*
 * Lists the magic stones that can be made, shown through a fixed set of item blocks. Paging
 * scrolls by one item at a time. ViewDataUpdate stores the list, sets the page limit and redraws.
 * SetData fills each block from the page offset.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace ShopScene
{
	/// <summary>
	/// アトリエの魔石作製
	/// </summary>
	public class MagicaSelectHandler : AtelierCostHandler
	{
		/// <summary>
		/// 実行回数
		/// </summary>
		[SerializeField] private ValueCountUpDownControl _count;
		public ValueCountUpDownControl count { get { return _count; } }

		/// <summary>
		/// 作製できる魔石の並び(ItemListBlockHandler)
		/// </summary>
		[SerializeField] private ValueGameObjectListControl _blocks;
		[SerializeField] private ValuePagesBaseControl _pages;

		private ItemsJunction.ItemsList _list;

		/// <summary>
		/// 作製できる魔石を表示する
		/// </summary>
		public void ViewDataUpdate(ItemsJunction.ItemsList list)
		{
			_list = list;
			// Example: 12 stones and 5 blocks give a maximum of 7. Page 7 shows stones 7 to 11.
			int m = _list.Count - _blocks.Count;
			_pages.max = m > 0 ? m : 0;
			SetData(_pages.page);
		}

		public void SetData(int pn)
		{
			_pages.page = pn;
			for (int i = 0; i < _blocks.Count; i++)
			{
				// The offset is the page itself, not the page times the block count.
				int p = _pages.page + i;
				var bl = _blocks[i].GetComponent<ItemListInfo.ItemListBlockHandler>();
				if (_list != null && p < _list.Count)
				{
					bl.SetData(_list[p]);
				}
				else
				{
					// Blocks past the end of the list, or all blocks when no list is set, get
					// null.
					bl.SetData(null);
				}
			}
		}

		public void OnPage(int n)
		{
			SetData(n);
		}
	}
}
