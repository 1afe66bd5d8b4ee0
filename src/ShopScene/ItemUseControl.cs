/*
 * Runs the item-use modal screen. The first open starts the list on tab 5, hides the info panel,
 * clears the edit panel and fills the character shift view. Later opens only refresh the list page
 * and unlock input. Closing hides the screen, locks input and plays the close motion; no tab is
 * kept.
 */
using System.Collections;
using UnityEngine;
using ItemListInfo;
using CoreSystem;
using DataSet;
using static FunctionDataSet;
using FunctionSets;
using UnitScene;

namespace ShopScene {
	public class ItemUseControl: ControlBase, IModalStartDelay {
		[SerializeField, SetComponent("EventCanvas/itemList")]
		private SkillSetListHandler _itemList = null;

		[SerializeField, SetComponent("EventCanvas/itemInfo")]
		private ItemInfoHandler _itemInfo = null;

		[SerializeField, SetComponent("EventCanvas/controlpanel")]
		private ItemEditHandler _controlpanel = null;

		/// <summary>
		/// Read from the same child object as _controlpanel, which holds both components.
		/// </summary>
		[SerializeField, SetComponent("EventCanvas/controlpanel")]
		private CharaItemuseShiftHandler _charaItemuseShift = null;

		void Awake() {

		}

		void OnDestroy() {

		}

		// Use this for initialization
		void Start () {
			CoreModalControl.Instance.ActiveModal(gameObject);
		}
		
		// Update is called once per frame
		void Update () {

		}

		// 開く
		public override IEnumerator OnOpen() {
			// 表示状態なら
			if ( IsShow ) {
				_itemList.ItemsDataPage(); // 表示更新
				OnUnlockInput();
			} else {
				IsShow = true;

				// Always starts on tab 5, because this screen keeps no saved tab.
				_itemList.StartSetData(5);
				_itemInfo.OnHide();
				_controlpanel.ViewClear();

				_charaItemuseShift.ViewData();

				if ( _FrontView != null ) yield return _FrontView.OpenMotion();

				OnUnlockInputFirst();

                //チュートリアル実行
                InformationCutinControl.Instance.SetDialogId(13);
            }
		}


		// 閉じる
		public override IEnumerator OnClose() {

			// 表示しない
			IsShow = false;
			// 入力をロック
			OnlockInput();

			// Input is locked before the close motion, so nothing reacts while it plays.
			if ( _FrontView != null ) yield return _FrontView.CloseMotion();

		}

		// キーの更新
		public override void OnKeyUpdate() {

		}

		// 右クリックで呼ばれる
		public override void OnRightClick() {
			SceneBottomMenuHandler.ReturnHome();
		}
	}
}
