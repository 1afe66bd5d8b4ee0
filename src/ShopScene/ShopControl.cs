/*
 * Runs the main shop screen, where the chosen character buys equipment into the bag or storage and
 * sells items. List item0 holds the buy selection and item1 the sale selection. ViewTotalCostBuy
 * and ViewTotalCostSale turn each selection into a ShopTotalCost in totalcosts[0] or [1] and show
 * its price. Buying and Saling act on those stored totals after BuyingCheck or SalingCheck passes
 * and change resource[0]. DataUpdate then resets selections and totals, and SetCharaUpdate reloads
 * the characters. Static fields keep the tab, storage and mode choices between openings.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

using System.Collections;
using System.Collections.Generic;
using FunctionSets;
using CoreSystem.Expander;
using ItemListInfo;
using InventScene;

using DataSet;

using UnitScene;

namespace ShopScene
{
	public class ShopControl : ControlBase, IModalStartDelay
	{

		[SerializeField, SetComponent("MainCanvas/Window")]	private RectTransform						_windowPanel;
		[SerializeField, SetComponent("MainCanvas/SceneBottom2")]	private SceneBottomSystemMenuHandler	_SceneBottomSystemMenuHandler;

		[SerializeField, SetComponent("MainCanvas/backGround")]	private RawImage						_backGround;
		[SerializeField, SetComponent("MainCanvas/Window/item0")]	private BoxItemHandler		_itemList0;
		[SerializeField, SetComponent("MainCanvas/Window/item1")]	private BoxItemHandler		_itemList1;
		[SerializeField, SetComponent("EnchantList")]	private EnchantListControl		_EnchantList;

		static private	int		_tab0 = 0;	
		static private	int		_tab1 = 0;	
		static private	int		_stab = 0;			//	ストレージ選択	
		static private	int		_mtab = 0;			//	ショップモード（新品・中古）
		
		//----------------------------------------------
		[SerializeField] UnitScene.CharaInfoStHandler		_chara;
 		[SerializeField] MemberChangeHandler		_memberchange;
		
		StatusJunction.StatusDataList charaList;
		public StatusData				datas;

		[SerializeField] ValueControl[]	_payment;
		[SerializeField] ButtonExpander[]	_storages;
		public int						inbox;
		[SerializeField] ButtonExpander[]	_shopmodes;
		
		[SerializeField] public ValueCountUpDownControl	_count;				//	購入数

		[SerializeField] AudioClip	_buysale;				//	購入・売却サウンド

		/// <summary>
		/// Index 0 is the buy total and index 1 the sale total; each is replaced with a new object,
		/// not edited.
		/// </summary>
		public ShopTotalCost[] totalcosts = new ShopTotalCost[2];

		//===============================================================================
		void Awake()
		{
			// Storage and shop mode go back to the bag and new stock each time this object wakes,
			// while the static list tabs carry over.
			_stab = 0;
			_mtab = 0;
		}

		//-------------------------------------------------------------------------------
		void OnDestroy()
		{
		}

		//===============================================================================
		// Use this for initialization
		void Start () {
		
			CoreModalControl.Instance.ActiveModal( gameObject );
		}
		
		//===============================================================================
		// Update is called once per frame
		void Update () {
		}


		//-------------------------------------------------------------------------------
		public override IEnumerator OnOpen()
		{
			// All five asset bundles are mounted in turn on every open, before any view is set up.
			yield return AssetLoad.AssetBundleMount( "commonresource" );
			yield return AssetLoad.AssetBundleMount( "faces" );
			yield return AssetLoad.AssetBundleMount( "helpimage" );
			yield return AssetLoad.AssetBundleMount( "itemresource" );
			yield return AssetLoad.AssetBundleMount( "missionimage" );

			_SceneBottomSystemMenuHandler.UpdateSetData();

			if (IsShow) {
				OnUnlockInput();
			} else {
				IsShow = true;

				var job = new StatusJunctionFunction();
				charaList = job.GetCharaStatusList();

				// The previously chosen character is kept across openings; only when none is set
				// does the first non-null character in the list get picked.
				if ( datas == null ) {
					foreach ( StatusData ca in charaList ) {
						if ( ca != null ) {
							datas = ca;
							break;
						}
					}
				}

				SetChara( datas );

				_memberchange.OnOpen( charaList );

				_itemList0.Setup( _tab0 );
				_itemList1.Setup( _tab1 );

				totalcosts[0] = new ShopTotalCost();
				totalcosts[1] = new ShopTotalCost();

				_payment[0].value1 = 0;
				_payment[1].value1 = 0;

				// ModeSelect ends in DataUpdate, which resets both selections and totals, so the
				// screen opens with nothing selected.
				StorageSelect( _stab );
				ModeSelect( _mtab );

				if (_FrontView != null) {
					yield return _FrontView.OpenMotion();
				}
				OnUnlockInputFirst();
				InformationCutinControl.Instance.SetDialogId( 12, null );
			}

			// Set on both the first-open and the repeated-open paths.
			SceneBottomMenuHandler.menuMode = SceneBottomMenuHandler.MenuMode.shop;
		}

		//-------------------------------------------------------------------------------
		public override IEnumerator OnClose()
		{
			// Stores the sale list's tab for the next first open.
			_tab1 = _itemList1.itemList.tab;
			IsShow = false;
			OnlockInput();
			
			if (_FrontView != null) {
				yield return _FrontView.CloseMotion( 0.2f, 0 );
			}
		}

		//-------------------------------------------------------------------------------
		public override void OnKeyUpdate() {
		}
	
		//-------------------------------------------------------------------------------
		public override void OnRightClick()
		{
			SceneBottomMenuHandler.ReturnHome();
		}

		//-------------------------------------------------------------------------------
		public void OnSetChara( ButtonEventData e )
		{
			// The button index picks the character by its position in charaList.
			datas = charaList[(int)e.buttonIndex];

			SetChara( datas );
		}

		//-------------------------------------------------------------------------------
		public void SetCharaUpdate()
		{
			if ( datas != null ) {
				var job = new StatusJunctionFunction();
				charaList = job.GetCharaStatusList();

				_memberchange.OnOpen( charaList );

				// The list is rebuilt after a trade, so the current character is found again by id
				// to get its fresh data.
				datas = charaList.Find( ( StatusData a ) =>
				{
					return ( a.id == datas.id );
				} 
				);

				SetChara( datas );
			}
		}
		//-------------------------------------------------------------------------------
		public void SetChara( StatusData st )
		{
			// The same character goes to the status view, both item lists and the enchant list,
			// which keeps them in step.
			_chara.ViewData( st );

			_itemList0.SetData( st );
			
			_itemList1.SetData( st );
			
			_EnchantList.SetData( st );
		}

		//-------------------------------------------------------------------------------
		public void OnClearSelect( ButtonEventData e )
		{
			_itemList0.itemInfo.ClearStacks();
			_itemList1.itemInfo.ClearStacks();

			ViewTotalCostBuy();
			ViewTotalCostSale();
		}

		//-------------------------------------------------------------------------------
		public void OnViewTotalCost( object o )
		{
			ViewTotalCostBuy();
		}
		//-------------------------------------------------------------------------------
		public void OnViewTotalCostSale( object o )
		{
			ViewTotalCostSale();
		}

		//-------------------------------------------------------------------------------
		public void ViewTotalCost()
		{
			ViewTotalCostBuy();
			ViewTotalCostSale();
		}
		
		//-------------------------------------------------------------------------------
		public void ViewTotalCostBuy()
		{
			// Each call starts from an empty total, and when the screen is not shown the price
			// stays 0.
			totalcosts[0] = new ShopTotalCost();
			if ( IsShow ) {
				// Buying later uses this stored count, not the live counter.
				totalcosts[0].count = _count.count;
				foreach ( ItemsData e in _itemList0.itemInfo.Stacks ) {
					totalcosts[0].mates.Add( (ItemsData)e );

					int pr = e.price;
					// Categories 6 and 7 are charged only up to 999 held: with 995 held and a
					// count of 10, just 4 are charged. Every other item takes one slot per piece,
					// tallied in box[0] for BuyingCheck.
					if ( e.category == 6 || e.category == 7 ) {
						int fi = 999 - e.number;
						int ge = ( _count.count < fi ) ? _count.count : fi;
						totalcosts[0].totalprice += pr * ge;
					} else {
						totalcosts[0].totalprice += pr * _count.count;
						totalcosts[0].box[0] += _count.count;
					}
				}
			}

			_payment[0].value1 = totalcosts[0].totalprice;
		}

		//-------------------------------------------------------------------------------
		public void ViewTotalCostSale()
		{
			totalcosts[1] = new ShopTotalCost();
			if ( IsShow ) {
				totalcosts[1].count = _count.count;
				// Items not marked for sale still go into mates but add nothing to the price.
				foreach ( ItemsData e in _itemList1.itemInfo.Stacks ) {
					totalcosts[1].mates.Add( (ItemsData)e );
					int pr = e.saleprice;
					if ( e.sale ) {
						// Categories 6, 7 and 8 sell up to the number held: a saleprice of 50, 3
						// held and a count of 5 give 150. Any other item sells once for a single
						// saleprice, whatever the count.
						if ( e.category == 6 || e.category == 7 || e.category == 8 ) {
							int fi = e.number;
							int ge = ( _count.count < fi ) ? _count.count : fi;
							totalcosts[1].totalprice += pr * ge;
						} else {
							totalcosts[1].totalprice += pr;
						}
					}
					Debug.LogFormat( "m.saleprice= {0} co= {1}", e.saleprice, pr );
				}
			}

			_payment[1].value1 = totalcosts[1].totalprice;
		}
	

		//-------------------------------------------------------------------------------
		public void StorageSelect( int e )
		{
			inbox = e;

			// The selected box's button is disabled and the other one enabled. 0 is the bag, and
			// any other value uses the storage limit in BuyingCheck.
			_storages[0].interactable = ( inbox != 0 );
			_storages[1].interactable = ( 1 != inbox );
		}

		//-------------------------------------------------------------------------------
		public void OnStorageSelect( ButtonEventData e )
		{
			StorageSelect( e.buttonIndex );
		}
		//-------------------------------------------------------------------------------
		public void OnBay( ButtonEventData e )
		{
			Buying();
		}

		//-------------------------------------------------------------------------------
		public int BuyingCheck()
		{
			// Result codes: 99 means nothing is selected, 1 means the price is above resource[0],
			// 2 means there is not enough room, and 0 means the purchase is allowed.
			if ( totalcosts[0].mates.Count == 0 ) {
				return 99;
			} else if ( totalcosts[0].totalprice > UserDataSet.Save.gameData.resource[0] ) {
				return 1;
			}
			
			int c = 0;
			//	入れられるかどうか
			foreach ( DataSet.UnitData da in UserDataSet.Save.unitData.equip ) {
				if ( da.inbox == inbox ) {
					c++;
				}
			}
			int ba;
			if ( inbox == 0 ) {
				ba = DataSetDef.MAX_ITEMS_BAG;
			} else {
				ba = DataSetDef.MAX_ITEMS_STORAGE;
			}
			if ( totalcosts[0].box[0] + c > ba ) {
				return 2;
			}

			return 0;
		}

		//-------------------------------------------------------------------------------
		public void Buying()
		{
			int c = BuyingCheck();
			Debug.LogFormat( "BuyingCheck= {0}", c );
			if ( c == 0 ) {
				
				// Acts on the stored totals, so ViewTotalCostBuy must have run since the last
				// selection change.
				foreach ( ItemsData e in totalcosts[0].mates ) {
					if ( _mtab == 0 ) {
						if ( e.category == 6 || e.category == 7 ) {
							// For categories 6 and 7, the charge uses the count that BuyItemData
							// returns, not the requested one.
							int fra = FunctionDataSet.Instance.itemDataF.BuyItemData( e.id, totalcosts[0].count );
							UserDataSet.Save.gameData.resource[0] -= e.price * fra;
						} else {
							// Every other new item creates one equipment unit per counted piece in
							// the chosen box and is charged per unit.
							for ( int i = 0; i < totalcosts[0].count; i++ ) {
								FunctionDataSet.Instance.unitDataF.GSECreateUnitDataEquip( e.id, 0, null, 1, inbox );
								UserDataSet.Save.gameData.resource[0] -= e.price;
							}
						}
					} else {
						// Used mode moves the item by uid into the chosen box for one price,
						// whatever the count.
						UserDataSet.Save.unitData.ReplaceUsedToEquip( e.uid, inbox );
						UserDataSet.Save.gameData.resource[0] -= e.price;
					}
				}
				
				PlaySound( _buysale );
				_SceneBottomSystemMenuHandler.UpdateSetData();

				// DataUpdate clears both selections and totals, so a second press without a new
				// selection gets 99 from BuyingCheck and does nothing.
				DataUpdate();
				SetCharaUpdate();
			}
		}

		//-------------------------------------------------------------------------------
		public void OnSale( ButtonEventData e )
		{
			Saling();
		}

		//-------------------------------------------------------------------------------
		public int SalingCheck()
		{
			if ( totalcosts[1].mates.Count == 0 ) {
				return 99;
			}
			// A single item not for sale blocks the whole sale with code 5.
			foreach ( ItemsData e in totalcosts[1].mates ) {
				if ( e.sale == false ) {
					return 5;
				}
			}
			
			return 0;
		}


		//-------------------------------------------------------------------------------
		public void Saling()
		{
			if ( SalingCheck() == 0 ) {
				// The stored total is credited once, then the items are removed; the per-item
				// calls pass the stored count.
				UserDataSet.Save.gameData.resource[0] += totalcosts[1].totalprice;

				foreach ( ItemsData e in totalcosts[1].mates ) {
					// Categories 6 and 7 go through SaleItemData and category 8 through
					// SaleStoneData. Any other item is moved to used stock by uid.
					if ( e.category == 6 || e.category == 7 ) {
						FunctionDataSet.Instance.itemDataF.SaleItemData( e.id, totalcosts[1].count );
					} else if ( e.category == 8 ) {
						FunctionDataSet.Instance.itemDataF.SaleStoneData( e.id, totalcosts[1].count );
					} else {
						UserDataSet.Save.unitData.ReplaceEquipToUsed( e.uid );
					}
				}
				
				
				PlaySound( _buysale );
				_SceneBottomSystemMenuHandler.UpdateSetData();

				DataUpdate();
				SetCharaUpdate();
			}
		}

		//-------------------------------------------------------------------------------
		public void OnSaleDrop( ButtonEventData e )
		{
		}

		//-------------------------------------------------------------------------------
		public void ModeSelect( int e )
		{
			_mtab = e;

			// Same pattern as StorageSelect: the active mode's button is disabled and the other
			// enabled.
			_shopmodes[0].interactable = ( _mtab != 0 );
			_shopmodes[1].interactable = ( 1 != _mtab );

			// Mode 0 shows new stock through list shop mode 1, and mode 1 shows used stock through
			// shop mode 2. Any other value only updates the buttons.
			switch ( _mtab ){
			case 0:
				OnEquipment();
				break;
			case 1:
				OnUsedEquipment();
				break;
			}
		}

		//-------------------------------------------------------------------------------
		public void OnModeSelect( ButtonEventData e )
		{
			ModeSelect( e.buttonIndex );
		}

		//-------------------------------------------------------------------------------
		public void OnEquipment()
		{
			_itemList0.itemList.SetShopmode( 1 );
			DataUpdate();
		}

		//-------------------------------------------------------------------------------
		public void OnUsedEquipment()
		{
			_itemList0.itemList.SetShopmode( 2 );
			DataUpdate();
		}

		//-------------------------------------------------------------------------------
		public void DataUpdate()
		{
			// Totals are reset first, so no trade can reuse a total built before the lists were
			// refreshed.
			totalcosts[0] = new ShopTotalCost();
			totalcosts[1] = new ShopTotalCost();

			// Each list's selection is cleared and the list redrawn before its total is worked out
			// again.
			_itemList0.itemInfo.ClearStacks();
			_itemList0.ViewUpdate();
			ViewTotalCostBuy();

			_itemList1.itemInfo.ClearStacks();

			_itemList1.ViewUpdate();
			ViewTotalCostSale();
		}

	}
}
