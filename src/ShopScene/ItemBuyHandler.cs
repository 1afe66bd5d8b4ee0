/*
 * Drives the buy and sell panel for the selected shop item. ViewData fills the panel with the
 * player's gold, the buy total and the sale total, then sets the sell and buy buttons through
 * SaleCheck and buyCheck. OnBuyCreate and OnSaleCreate run the trade through ItemsJunctionFunction
 * and play a sound. They then reload the item page and reselect the same item by id, so the info
 * view shows its new counts. buyCheck reads the _golds and _gold values that ViewData writes just
 * before calling it, so it must run after those assignments.
 */
using UnityEngine;
using System.Collections;
using CoreSystem;
using CoreSystem.Expander;

using DataSet;

using FunctionSets;

using ItemListInfo;

namespace ShopScene
{
	public class ItemBuyHandler : ItemListInfo.ItemEditHandler
	{
		[SerializeField, SetComponent("panel/goldsale")] protected ValueControl	_goldsale;
		[SerializeField, SetComponent("panel/golds")] protected ValueControl	_golds;

		//===============================================================================
		void Awake()
		{
		}
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}


		//-------------------------------------------------------------------------------
		public override void ViewData(ItemsData im)
		{
			// A null item, or one not for sale, hides the panel and disables both buttons through
			// ViewClear.
			if ( im != null ) {
				if ( im.sale ) {
					_panel.SetActive( true );

					var job = new GamedataJunctionFunction();
					var	da = job.GetGameInfoData();

					_golds.value1 = da.gold.now;

					// The buy count is the counter clamped so that number plus count stays within
					// limit: limit 10, number 8 and count 5 give 2, and a price of 100 then shows
					// 200.
					int c = _count.count;
					if ( im.number + c > im.limit ) {
						c = im.limit - im.number;
					}
					if ( _one ) {
						c = 1;
					}
					// A zero count is raised to 1 so the total still shows the unit price, but an
					// item already at its limit shows 0 instead.
					if ( c == 0 ) {
						c = 1;
					}
					_gold.value1 = ( im.limit == im.number ) ? 0 : im.price * c;
					_gold.value2 = im.price;
					// Red marks a total that is above the gold on hand.
					_gold.color = ( _golds.value1 < _gold.value1 ) ? Color.red : Color.white;
					// The sale count starts again from the raw counter and is clamped to the
					// number owned.
					c = _count.count;
					if ( im.number < c ) {
						c = im.number;
					}
					_goldsale.value1 = im.saleprice * c;
					_goldsale.value2 = im.saleprice;
				} else {
					ViewClear();
				}

				if ( _del != null ) {
					_del.SetInteractableAll( SaleCheck( im ) );
				}
				if ( _done != null ) {
					_done.SetInteractableAll( buyCheck( im ) );
				}
			} else {
				ViewClear();
			}
		}

		//-------------------------------------------------------------------------------
		public override void ViewClear()
		{
			_panel.SetActive( false );
			if ( _del != null ) {
				_del.SetInteractableAll( false );
			}
			if ( _done != null ) {
				_done.SetInteractableAll( false );
			}
		}

		//-------------------------------------------------------------------------------
		bool buyCheck( ItemsData im )
		{
			bool ap = true;

			ap = im.sale ? ap : false;
			int c = _count.count;
			// This uses the raw counter, not the _one override. A clamped count of 0, meaning the
			// item is at its limit, disables buying.
			if ( im.number + c > im.limit ) {
				c = im.limit - im.number;
			}
			ap = c == 0	? false : ap;
			ap = _golds.value1 < _gold.value1 ? false : ap;

			
			return ap;
		}

		//-------------------------------------------------------------------------------
		bool SaleCheck( ItemsData im )
		{
			bool ap = true;

			ap = im.sale ? ap : false;
			// Selling needs at least one item owned.
			ap = ( im.number > 0 ) ? ap : false;
			
			return ap;
		}

		//-------------------------------------------------------------------------------
		public void OnBuyCreate( ButtonEventData e )
		{
			var sh = (ItemsData)_itemInfo.Stack;

			if ( sh != null ) {
				// Same clamp as in ViewData, so the purchase never pushes number past limit.
				int c = _count.count;
				if ( sh.number + c > sh.limit ) {
					c = sh.limit - sh.number;
				}

				var job = new ItemsJunctionFunction();
				job.OnBuyItemCreate( (ItemsData)sh, c );
				PlaySound( _buttonImage.audios2[0] );

				_itemList.GetItemsDataPage();
				if ( _itemInfo != null ) {
					// Reselects the item by id from the reloaded page, so the info view holds
					// fresh data instead of the old object.
					_itemInfo.SetShowStack( _itemList.GetNewItems( sh.id ) );
				}
				if ( _sceneBottomMenu != null ) {
					_sceneBottomMenu.UpdateData();
				}
			}
		}

		//-------------------------------------------------------------------------------
		public void OnSaleCreate( ButtonEventData e )
		{
			var sh = (ItemsData)_itemInfo.Stack;

			if ( sh != null ) {
				int c = _count.count;
				if ( sh.number < c ) {
					c = sh.number;
				}

				var job = new ItemsJunctionFunction();
				job.OnSaleItemCreate( (ItemsData)sh, c );
				PlaySound( _buttonImage.audios2[1] );

				_itemList.GetItemsDataPage();
				if ( _itemInfo != null ) {
					_itemInfo.SetShowStack( _itemList.GetNewItems( sh.id ) );
				}
				if ( _sceneBottomMenu != null ) {
					_sceneBottomMenu.UpdateData();
				}
			}
		}
	}
}
