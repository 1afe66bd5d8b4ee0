/*
 * Runs a modal screen with a tabbed item list, an info panel and an edit panel. On first open it
 * fills the list from the saved tab, hides the info panel and clears the edit panel. When it
 * returns to a screen already shown, it only refreshes the list page. OnClose stores the tab,
 * locks input and plays the close motion.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using ItemListInfo;
using CoreSystem;
using DataSet;
using static FunctionDataSet;
using FunctionSets;
using static FunctionSets.ItemsJunction;
using static FunctionSets.StatusJunction;

namespace ShopScene {
	public class BuildControl: ControlBase, IModalStartDelay {


		[SerializeField, SetComponent("EventCanvas/itemList")]
		private SkillSetListHandler _itemList = null;

		[SerializeField, SetComponent("EventCanvas/itemInfo")]
		private ItemInfoHandler _itemInfo = null;

		[SerializeField, SetComponent("EventCanvas/controlpanel")]
		private ItemEditHandler _controlpanel = null;

		/// <summary>
		/// Static, so the last tab survives between openings.
		/// </summary>
		private static int _tab = 0;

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
				// Already shown: only the current page is redrawn.
				_itemList.ItemsDataPage(); // 表示更新
				OnUnlockInput();
			} else {
				IsShow = true;

				_itemList.StartSetData(_tab);
				_itemInfo.OnHide();
				_controlpanel.ViewClear();

				if ( _FrontView != null ) yield return _FrontView.OpenMotion();

				OnUnlockInputFirst();

                //チュートリアル実行
                InformationCutinControl.Instance.SetDialogId(13);
            }
		}


		// 閉じる
		public override IEnumerator OnClose() {

			// Saved before hiding, for the next first-time OnOpen.
			_tab = _itemList.tab;

			// 表示しない
			IsShow = false;
			// 入力をロック
			OnlockInput();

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
