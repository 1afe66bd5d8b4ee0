/*
 * Controls a modal shop screen made of an item list, an info panel and a control panel. The static
 * _tab keeps the list's tab across screen instances: OnClose saves it and the first OnOpen
 * restores it. Calling OnOpen again while the screen is shown only reloads the list page and
 * unlocks input.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using CoreSystem;
using ItemListInfo;
using CoreSystem.Expander;

namespace ShopScene
{
	public class Shop0Control : ControlBase, IModalStartDelay
	{
		[SerializeField, SetComponent("EventCanvas/itemList")]	private SkillSetListHandler		_itemList;
		[SerializeField, SetComponent("EventCanvas/itemInfo")]	private ItemInfoHandler		_itemInfo;
		[SerializeField, SetComponent("EventCanvas/controlpanel")]	private ItemEditHandler		_controlpanel;

		private	static int		_tab = 0;

		//===============================================================================
		void Awake()
		{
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
			if ( IsShow ) {
				_itemList.ItemsDataPage();
				OnUnlockInput();
			} else {
				IsShow = true;
				// On the first open, the tab is restored, the info panel hidden and the control
				// panel cleared before the open motion plays.
				_itemList.StartSetData( _tab );
				_itemInfo.OnHide();
				_controlpanel.ViewClear();

				if (_FrontView != null) {
					yield return _FrontView.OpenMotion();
				}

				// Input is unlocked only after the open motion has finished, and then the intro
				// dialog is requested.
				OnUnlockInputFirst();
				InformationCutinControl.Instance.SetDialogId( 13, null );
			}
		}

		//-------------------------------------------------------------------------------
		public override IEnumerator OnClose()
		{
			// Saved before the close motion, so the next first open starts on this tab.
			_tab = _itemList.tab;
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

	}
}
