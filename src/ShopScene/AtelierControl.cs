/*
 * Runs the atelier screen. Here the player picks a character and a piece of equipment, then
 * enhances it, adds sockets, disassembles it, installs or removes magic stones, or crafts stone
 * items from materials. Dropping equipment sets unitequip. AllItemUpdate re-reads it by uid from a
 * fresh item list, and SetItem turns it into one ShopTotalCost per mode, which the matching
 * handler shows. Each action runs its Check method, where 0 means allowed, takes gold from
 * resource[0] and materials from the save data, applies the change, and then refreshes the costs,
 * the character data and the bottom menu. Stone crafting keeps its own cost sheet in _stonedata
 * instead of totalcosts.
 */
using DataSet;
using static FunctionDataSet;
using FunctionSets;
using static FunctionSets.ItemsJunction;
using static FunctionSets.StatusJunction;
using InventScene;
using ItemListInfo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using UnitScene;
using static UserDataSet;

namespace ShopScene
{
	/// <summary>
	/// A modal screen: Start hands it to the modal controller, OnOpen builds every view on first
	/// open, and OnClose keeps the item-list tab and locks input.
	/// </summary>
	public class AtelierControl : ControlBase, IModalStartDelay, CoreSystem.Expander.IExtraReceiver {


		[SerializeField, SetComponent("MainCanvas/Window")]
		private RectTransform _windowPanel = null;

		[SerializeField, SetComponent("MainCanvas/SceneBottom2")]
		private SceneBottomSystemMenuHandler _SceneBottomSystemMenuHandler = null;

		[SerializeField, SetComponent("MainCanvas/backGround")]
		private RawImage _backGround = null;

		/// <summary>
		/// Mode buttons, indexed 0 to 5 by SetnStoneItemMode, so the array needs at least six
		/// entries; button k+1 belongs to mode k.
		/// </summary>
		[SerializeField]
		private CoreSystem.Expander.ButtonExpander[] _ModeButtom = null;

		// コンポーネント
		[SerializeField, SetComponent("MainCanvas/Window/Panel/Enchant1Handler")]
		private EnchantHandler _Enchant1Handler = null;
		[SerializeField, SetComponent("MainCanvas/Window/Panel/Enchant2Handler")]
		private EnchantHandler _Enchant2Handler = null;
		[SerializeField, SetComponent("MainCanvas/Window/Panel/DisassemblyHandler")]
		private DisassemblyHandler _DisassemblyHandler = null;
		[SerializeField, SetComponent("MainCanvas/Window/Panel/MagicaInstallHandler")]
		private MagicaInstallHandler _MagicaInstallHandler = null;
		[SerializeField, SetComponent("MainCanvas/Window/Panel/Magica Select")]
		private MagicaSelectHandler _MagicaSelectHandler = null;

		// アイテム一覧
		[SerializeField, SetComponent("MainCanvas/Window/item1")]
		private BoxItemHandler _itemList0 = null;
		[SerializeField, SetComponent("MainCanvas/Window/item1")]
		private BoxItemHandler _itemList1 = null;

		[SerializeField, SetComponent("EnchantList")]
		private EnchantListControl _EnchantList = null;

		/// <summary>
		/// Cost sheets per mode: SetItem fills slots 0 to 3 (enhance, socket add, disassembly,
		/// stone install) and sets every slot to null when no item is selected; crafting uses
		/// _stonedata instead.
		/// </summary>
		public ShopTotalCost[] totalcosts = new ShopTotalCost[5];

		// セレクタ－
		// 0:強化
		// 1:ソケット増設
		// 2:分解
		// 3:魔石装着
		// 4:魔石生成



		private static int _tab0 = 0;
		/// <summary>
		/// Static, so the item-list tab saved in OnClose is still there at the next first-time
		/// OnOpen, even on a new instance of this screen.
		/// </summary>
		private static int _tab1 = 0;
		private static int _tab2 = 0;

		/// <summary>
		/// Current mode, 0 to 4, as listed above; only SetnStoneItemMode writes it.
		/// </summary>
		private int _menutab = 0;

		// キャラクター
		[SerializeField]
		private CharaInfoStHandler _chara = null;
		[SerializeField]
		private MemberChangeHandler _memberchange = null;

		private StatusDataList charaList;
		/// <summary>
		/// Character whose equipment list and enchant state are shown; OnOpen sets it to the first
		/// non-null entry of charaList if it is still null.
		/// </summary>
		public StatusData datas;
		public int totalcost;

		[SerializeField]
		private ItemInfoViewHandler _unitequips = null;

		[SerializeField]
		private ValueControl _payment = null;

		[SerializeField]
		private ValueControl _dstone = null;

		/// <summary>
		/// Equipment being worked on: null until an item of category 0 to 5 is dropped, and set
		/// back to null after a disassembly.
		/// </summary>
		public ItemsData unitequip = null;

		private ItemsList _stonelist;
		private ItemsList _itemlist;
		/// <summary>
		/// Crafting cost sheet built by SetStoneItem for the chosen stone item; MagicaSelect and
		/// OnMagicaSelectUpdate do nothing while it is null.
		/// </summary>
		private ShopTotalCost _stonedata = null;



		[SerializeField]
		private AudioClip _equipSet = null;
		[SerializeField]
		private AudioClip _equipDrop = null;
		[SerializeField]
		private AudioClip _createSound = null;

        [SerializeField]
        private GameObject _startinfo = null;


        void Awake() {

		}

		void OnDestroy() {

		}

		// Use this for initialization
		void Start () {
			// Registers this object with the modal controller as the active modal.
			CoreModalControl.Instance.ActiveModal(gameObject);
		}
		
		// Update is called once per frame
		void Update () {

		}

		// 開く
		public override IEnumerator OnOpen() {

			// Each bundle mount is awaited in turn on every open, including a return to a screen
			// that is already shown.
			yield return AssetLoad.AssetBundleMount("commonresource");
			yield return AssetLoad.AssetBundleMount("faces");
			yield return AssetLoad.AssetBundleMount("helpimage");
			yield return AssetLoad.AssetBundleMount("itemresource");
			yield return AssetLoad.AssetBundleMount("missionimage");
			// ボトムシステムメニュー
			_SceneBottomSystemMenuHandler.UpdateSetData();
			// 表示状態なら
			if ( IsShow ) {
				// Already shown: the views keep their state and only input is unlocked.
				OnUnlockInput();
			} else {

				// First open: load characters and stones, choose a character, fill every view and
				// start in mode 0.
				IsShow = true;
				// モード
				_menutab = 0;

				// ユニットステータス
				StatusJunctionFunction StatusJunctionF = new StatusJunctionFunction();
				// キャラクターリストの取得
				charaList = StatusJunctionF.GetCharaStatusList();
				// 合成素材リストの取得
				SetMatStoneUpdate();

				// 先頭をセット
				if ( datas == null ) {
					// Null slots in charaList are skipped; if every slot is null, datas stays
					// null.
					foreach ( StatusData data in charaList ) {
						if (data != null) {
							datas = data;
							break;
						}
					}
				}

				// キャラコンポーネントに表示
				_chara.ViewData(datas);

				// パーティ変更
				_memberchange.OnOpen(charaList);

				// 合成
				_EnchantList.SetData(datas);

				// アイテム一覧
				_itemList1.Setup(_tab1);
				// アイテム一覧に装備リストを表示
				_itemList1.SetData(datas);

				// No equipment is selected yet, so the equipment view starts empty.
				_unitequips.ViewData(null);


				SetnStoneItemMode(0);

				// Shows number[1] of the ms0028 stone entry; MagicaUninstallCheck tests the same
				// value and MagicaUninstall spends one.
				_dstone.value1 = UserDataSet.Save.mstoneData.GetMStoneData("ms0028",0).number[1];

				// Input stays locked until the open motion finishes.
				if ( _FrontView != null ) yield return _FrontView.OpenMotion();

				OnUnlockInputFirst();

                //チュートリアル実行
                InformationCutinControl.Instance.SetDialogId(13);

            }

			// Set on both paths, so the bottom menu is in atelier mode whenever this screen opens.
			SceneBottomMenuHandler.menuMode = SceneBottomMenuHandler.MenuMode.atelier;

		}


		// 閉じる
		public override IEnumerator OnClose() {

			// Saved before hiding, so the next first-time OnOpen sets the item list back to this
			// tab.
			_tab1 = _itemList1.itemList.tab;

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


		// 素材等の合成用アイテムを抽出
		public void SetMatStoneUpdate() {
			// 全アイテムの取得
			_itemlist = ItemsJunctionFunction.Instance.GetItemDataListAll();
			// 合成用アイテムの抽出
			_stonelist = new ItemsList();
			// 合成用アイテム
			// category 8
			_stonelist.AddRange(_itemlist.FindAll(a => a.category == 8));
		}

		// 2020.07.29 アイテム全体の取得
		// ディスプレイ更新
		public void AllItemUpdate(string m = "") {

			// Keeps the current tab, rebuilds the item and stone lists, then re-reads the selected
			// item by uid so its costs use fresh enchant and socket data; an empty m deselects the
			// item through SetItem(null).
			_tab1 = _itemList1.itemList.tab;

			// 合成用(素材・魔石)アイテムの抽出
			SetMatStoneUpdate();

			// IDからデータのセット
			if ( !string.IsNullOrEmpty(m) ) {
				// If no item in the fresh list has this uid, unitequip becomes null and SetItem
				// clears every cost sheet.
				unitequip = _itemlist.Find(a => a.uid == m);
				SetItem(unitequip);
			} else {
				SetItem(null);
			}

			_itemList1.ViewUpdate();
		}

		// 2020.08.05 キャラ状態のアップデート
		// ディスプレイ更新
		public void AllUnitUpdate(string m) {

			// ユニットステータス
			StatusJunctionFunction StatusJunctionF = new StatusJunctionFunction();
			// キャラクターリストの取得
			charaList = StatusJunctionF.GetCharaStatusList();

			// With an empty id the character list is still reloaded, but datas and its views keep
			// their old values.
			if ( !string.IsNullOrEmpty(m) ) {
				// Looks the character up by id in the reloaded list, so datas points at the fresh
				// status object; null entries are skipped.
				datas = charaList.Find(a => a != null && a.id == m);
				// キャラコンポーネントに表示
				_chara.ViewData(datas);
				// キャラの合成状態の表示
				_EnchantList.SetData(datas);
			}
		}

		/// <summary>
		/// For e from 0 to 4, exactly one of the five handlers is active; any other value hides all
		/// five.
		/// </summary>
		public void SetnStoneItemMode(int e) {
			_menutab = e;
			_Enchant1Handler.gameObject.SetActive(_menutab == 0);
			_Enchant2Handler.gameObject.SetActive(_menutab == 1);
			_DisassemblyHandler.gameObject.SetActive(_menutab == 2);
			_MagicaInstallHandler.gameObject.SetActive(_menutab == 3);
			_MagicaSelectHandler.gameObject.SetActive(_menutab == 4);

			// Button 0 is disabled in modes 0, 1 and 2 and enabled in modes 3 and 4; buttons 1 to
			// 5 are each disabled only in their own mode.
			_ModeButtom[0].interactable = (_menutab != 0) && (_menutab != 1) && (_menutab != 2);
			_ModeButtom[1].interactable = (_menutab != 0);
			_ModeButtom[2].interactable = (_menutab != 1);
			_ModeButtom[3].interactable = (_menutab != 2);
			_ModeButtom[4].interactable = (_menutab != 3);
			_ModeButtom[5].interactable = (_menutab != 4);
			switch ( _menutab ) {
				case 0:
				case 1:
				case 2:
				case 3:
					break;
				// Crafting mode: no stone is chosen yet after a mode change, so the cost panel is
				// cleared and the stone list is reloaded.
				case 4:
					// 作製ハンドラのコスト表示

					// MagicaSelectHandler
					// 魔石作製用だとリストの方でIDを対象に探せないのでnullで
					_MagicaSelectHandler.ViewDataCost(null);

					// MagicaSelectHandler用のアイテムの表示
					ViewStoneItem();

					break;
			}
		}


		public void OnStoneItemMode(ButtonEventData e) {
			SetnStoneItemMode(e.buttonIndex);
		}

		//--------------------------------------------------------------------------
		// アイテム装着－解除用
		//--------------------------------------------------------------------------

		// キャラ切り替え用
		public void OnSetChara(ButtonEventData e) {
			// The button index is used directly as a position in charaList.
			datas = charaList[e.buttonIndex];
			// キャラコンポーネントに表示
			_chara.ViewData(datas);
			// キャラの合成状態の表示
			_EnchantList.SetData(datas);
			// アイテム一覧を表示
			_itemList1.SetData(datas);
		}

		// 装備ドロップ
		public void OnClearSelect(ButtonEventData e)
        {
            // ドロップ解放
            _itemList0.itemInfo.ClearStacks();
        }

        // 選択されたアイテムの設定
        public void SetItem(ItemsData m) {
			// Only the null test uses m; every sheet is built from the unitequip field, so callers
			// set unitequip first, as AllItemUpdate does.
			if ( m != null ) {

				// 強化のコスト
				totalcosts[0] = new ShopTotalCost(unitequip,1);
				// The enhance count comes from its handler's counter; the price depends on rank
				// and prefix.
				totalcosts[0].count = _Enchant1Handler.count.count;
				totalcosts[0].SetMaterials(unitequip.materials);
				totalcosts[0].price = FunctionDataSet.Instance.unitDataF.GetPrefixCost(unitequip.rank,unitequip.prefix,1);
				totalcosts[0].CalacTotalCost(1);

				// 最大値の取得
				_Enchant1Handler.count.max = totalcosts[0].CalacMaxCostEmu(UserDataSet.Save.gameData.resource[0],unitequip.enchant);


				// ソケット増設のコスト
				totalcosts[1] = new ShopTotalCost(unitequip,1);
				// The socket count comes from its own counter and is priced by rank alone. For
				// both sheets, the counter maximum comes from current gold (resource[0]) and the
				// item's enchant value.
				totalcosts[1].count = _Enchant2Handler.count.count;
				totalcosts[1].SetMaterials(unitequip.materials);
				totalcosts[1].price = FunctionDataSet.Instance.unitDataF.GetSocketCost(unitequip.rank);
				totalcosts[1].CalacTotalCost(2);

				// 最大値の取得
				_Enchant2Handler.count.max = totalcosts[1].CalacMaxCostEmu(UserDataSet.Save.gameData.resource[0],unitequip.enchant);

				// 分解のコスト
				totalcosts[2] = new ShopTotalCost(unitequip,1);
				// Disassembly sets no count or price here; its materials are the ones Disassembly
				// adds back to the inventory.
				totalcosts[2].SetMaterials(unitequip.materials);
				totalcosts[2].CalacTotalCost(1);

				// 魔石装着のコスト
				totalcosts[3] = new ShopTotalCost(unitequip,1);
				// The install count starts at 0 and rises as OnEquipStoneDropSet stages stones, so
				// MagicaInstallCheck refuses the action until at least one stone is placed.
				totalcosts[3].price = FunctionDataSet.Instance.unitDataF.GetSocketAddCost(unitequip.rank);
				// 設定ごとに変化する為デフォルトで初期化
				totalcosts[3].count = 0;
				totalcosts[3].CalacTotalCost(1);


				_Enchant1Handler.ViewDataCost(totalcosts[0]);
				_Enchant2Handler.ViewDataCost(totalcosts[1]);
				_DisassemblyHandler.ViewDataCost(totalcosts[2]);
				_MagicaInstallHandler.ViewDataCost(totalcosts[3]);


				// ドロップしたアイテムのセット
				_unitequips.ViewData(unitequip);

                // The start hint is hidden while an item is selected and shown again in the else
                // branch.
                _startinfo.SetActive(false);

            } else {

				// 初期化
				for ( int i = 0; i < totalcosts.Length; i++  ) totalcosts[i] = null;

				// A null cost tells each handler to show no cost.
				_Enchant1Handler.ViewDataCost(null);
				_Enchant2Handler.ViewDataCost(null);
				_DisassemblyHandler.ViewDataCost(null);
				_MagicaInstallHandler.ViewDataCost(null);

				// ドロップしたアイテムのセット
				_unitequips.ViewData(null);

                _startinfo.SetActive(true);
            }

			// Refreshed on both paths, because removing stones spends an ms0028.
			_dstone.value1 = UserDataSet.Save.mstoneData.GetMStoneData("ms0028",0).number[1];

		}

		// ドロップしたらItemsDataをセット selectとDropで動作に違いがあるから対応して
		public void OnSetItem(ButtonEventData e) {

			// Only the first expander entry is read; items outside categories 0 to 5 are ignored.
			var data = e.expanderData[0].Get<ItemsData>();

			if ( data != null ) {
				// 武器か防具かアイテムなら処理
				if (  data.category >=0 && data.category <= 5 )	{

					// カウンターのリセット
					_Enchant1Handler.count.SetCount(1,0);
					// Both counters are reset with SetCount(1,0) before the costs are rebuilt, so
					// SetItem reads the reset counts for the new item.
					_Enchant2Handler.count.SetCount(1,0);

					// 合成用(素材・魔石)アイテムの抽出
					SetMatStoneUpdate();

					unitequip = data;

					// 全てのアイテムリストを更新
					AllItemUpdate(unitequip.uid);

					// datas must be set here, because AllUnitUpdate receives datas.id.
					AllUnitUpdate(datas.id);
				}
			}
		}

		// コスト計算
		public void OnAddPointSocketUpdate() {
			// Rebuilds every sheet and the character from the changed item after an action; does
			// nothing when no item is selected.
			if ( unitequip != null ) {
				// 全てのアイテムリストを更新
				AllItemUpdate(unitequip.uid);

				AllUnitUpdate(datas.id);
			}
		}


		// 強化チェック
		public int AddPointCheck() {

			// ゴールド0以下？
			if ( totalcosts[0].totalprice > UserDataSet.Save.gameData.resource[0] ) {
				// Checked in order: 1 when the price is more than gold, 2 when the first material
				// held is less than count, 3 when count is above enchant, otherwise 0. For
				// example, count 4 and enchant 3, with enough gold and material, gives 3.
				return 1;
			}
			// 素材が足りない
			if ( totalcosts[0].mates.Count >= 1 && totalcosts[0].mates[0].number < totalcosts[0].count ) {
				// Only mates[0] is compared, and against count.
				return 2;
			}
			// 上限到達
			if ( totalcosts[0].count > unitequip.enchant ) {
				return 3;
			}

			return 0;
		}

		// 強化
		public void OnAddPoint(ButtonEventData e) {
			// Guarded here and again inside AddPoint, which can also be called directly.
			if ( unitequip != null ) AddPoint();
		}

		public void AddPoint() {

			if ( unitequip != null ) {
				// チェック
				if ( AddPointCheck() == 0 ) {

					// 完了処理

					// お金
					UserDataSet.Save.gameData.resource[0] -= totalcosts[0].totalprice;

					// 素材
					ItemData dataid = totalcosts[0].mates.Count >= 1 ? UserDataSet.Save.itemData.Find(a => a.datas.id == totalcosts[0].mates[0].id) : null;
					// Spends numbercost of the first material from the save item whose datas.id
					// matches; with no material or no match, nothing is spent. SetPrice then
					// recomputes the enhanced equipment, and OnAddPointSocketUpdate rebuilds the
					// sheets from the new state.
					if ( dataid!= null ) dataid.number -= totalcosts[0].mates[0].numbercost;


					// 強化
					FunctionDataSet.Instance.unitDataF.EnhanceEquip(unitequip.uid, totalcosts[0].count);

					// 装備の計算
					FunctionDataSet.Instance.battleCalcF.SetPrice( UserDataSet.Save.unitData.GetEquipUid(unitequip.uid) );

					// 効果音
					PlaySound(_createSound);

					// アップデート
					OnAddPointSocketUpdate();

					// ボトムシステムメニュー
					_SceneBottomSystemMenuHandler.UpdateSetData();


					// 情報表示させてみる
					InformationCutinControl.QueueInfoNow(0,(TextResource.Get("scene_atelier","exeaddpoint") +",1,,"),"cut1");

				}
			}
		}


		// ソケット増設
		public void OnAddSocket(ButtonEventData e) {
			if ( unitequip != null ) AddSocket();
		}

		public int AddSocketCheck() {

			// 9以上にはならない
			if ( unitequip.sockets >= 9 ) {
				// The socket cap comes first: 9 or more sockets returns 9 before any cost is
				// checked.
				return 9;
			}
			// ゴールド0以下？
			if ( totalcosts[1].totalprice > UserDataSet.Save.gameData.resource[0] ) {
				return 1;
			}
			// 素材が足りない
			if ( totalcosts[1].mates.Count >= 1 && totalcosts[1].mates[0].number < totalcosts[1].count ) {
				return 2;
			}
			// 上限到達
			if ( totalcosts[1].count*2 > unitequip.enchant ) {
				// Each added socket counts double against enchant: count 3 needs enchant 6, so
				// with enchant 5 the result is 3.
				return 3;
			}

			return 0;
		}

		public void AddSocket() {

			if ( unitequip != null ) {
				// チェック
				int a = AddSocketCheck();
				// Logs the check code on each attempt.
				Debug.Log("AddSocketCheck = "+a);
				if ( a == 0 ) {

					// 完了処理

					// お金
					UserDataSet.Save.gameData.resource[0] -= totalcosts[1].totalprice;

					// 素材
					ItemData dataid = totalcosts[1].mates.Count >= 1 ? UserDataSet.Save.itemData.Find(aa => aa.datas.id == totalcosts[1].mates[0].id) : null;
					// Gold and material are spent the same way as in AddPoint; then AddSocket adds
					// count sockets and the item is repriced and refreshed.
					if ( dataid!= null ) dataid.number -= totalcosts[1].mates[0].numbercost;


					// 強化
					FunctionDataSet.Instance.unitDataF.AddSocket(unitequip.uid, totalcosts[1].count );

					// 装備の計算
					FunctionDataSet.Instance.battleCalcF.SetPrice( UserDataSet.Save.unitData.GetEquipUid(unitequip.uid) );

					// 効果音
					PlaySound(_createSound);

					// アップデート
					OnAddPointSocketUpdate();

					// ボトムシステムメニュー
					_SceneBottomSystemMenuHandler.UpdateSetData();


					// 情報表示させてみる
					InformationCutinControl.QueueInfoNow(0,(TextResource.Get("scene_atelier","exeaddsocket") +",1,,"),"cut1");

				}
			}
		}


		// 分解チェック
		public int DisassemblyCheck() {

			// ゴールド0以下？
			if ( totalcosts[2].totalprice > UserDataSet.Save.gameData.resource[0] ) {
				// Disassembly needs nothing but enough gold.
				return 1;
			}

			return 0;
		}

		public void OnDisassembly(ButtonEventData e) {

			// 強化状態に依存しない分解の確認
			if ( unitequip != null ) {
				if (DisassemblyCheck() == 0)
				{
				    // With the dialog option on, items with inbox 8 or rank 6 and above ask for
				    // confirmation first, and the inbox test decides which message is shown; every
				    // other case runs at once.
				    if (unitequip.inbox == 8 && OptionSaveSet.Save.defaultOption.optionDialog)
				    {
				        DialogControl.QueueDialog("", TextResource.Get("scene_atelier", "extdisassembly"),
				            (b) =>
				            {
				                if (b)
				                {
				                    // The Yes answer arrives later, and Disassembly runs its own
				                    // check again at that point.
				                    Disassembly();
				                }

				                return;
				            }, DialogControl.Mode.YesNo);
				    }
				    else if (unitequip.rank >= 6 && OptionSaveSet.Save.defaultOption.optionDialog)
				    {
				        DialogControl.QueueDialog("", TextResource.Get("scene_atelier", "ex6disassembly"),
				            (b) =>
				            {
				                if (b)
				                {
				                    Disassembly();
				                }

				                return;
				            }, DialogControl.Mode.YesNo);
				    }
				    else
				    {
				        Disassembly();
				    }
				}
			}

		}
		/// <summary>
		/// Unlike the other actions, materials are added here: the sheet's mates are what the
		/// player gets back, each by its numbercost.
		/// </summary>
		public void Disassembly() {

			// 強化状態に依存しない分解
			if ( unitequip != null ) {
				if (DisassemblyCheck() == 0 ) {

					// 完了処理

					// お金
					UserDataSet.Save.gameData.resource[0] -= totalcosts[2].totalprice;

					// 素材(分解で返って来た素材)
					for ( int i = 0; i < totalcosts[2].mates.Count; i++) {
						ItemData dataid = UserDataSet.Save.itemData.Find(a => a.datas.id == totalcosts[2].mates[i].id);
						if ( dataid!= null ) dataid.number += totalcosts[2].mates[i].numbercost;
					}


					// 装備品――分解
					StatusJunctionFunction StatusJunctionF = new StatusJunctionFunction();
					// Removes the item from the character's equipment; then unitequip is cleared,
					// and AllItemUpdate with an empty uid sets every sheet to null.
					StatusJunctionF.SetRemoveCharaEquipRemove(datas, unitequip);


					// 効果音
					PlaySound(_createSound);


					// 対象解除
					unitequip = null;

					// 全てのアイテムリストを更新
					AllItemUpdate("");

					// datas must not be null here.
					AllUnitUpdate(datas.id);

					// ボトムシステムメニュー
					_SceneBottomSystemMenuHandler.UpdateSetData();


					// 情報表示させてみる
					InformationCutinControl.QueueInfoNow(0,(TextResource.Get("scene_atelier","exedisassembly") +",1,,"),"cut1");

				}
			}

		}


		// 魔石取り外しチェック
		public int MagicaUninstallCheck() {

			// 魔石返却の為の器が無い
			if ( UserDataSet.Save.mstoneData.GetMStoneData("ms0028",0).number[1] < 1 ) {
				// 1 when there is no ms0028 to spend (number[1] under 1).
				return 1;
			}
			// 装着魔石が無い
			string a = "";
			for ( int i = 0; i < unitequip.socket.Count; i++ ) {
				// Joins every socket id; an empty result means no stone is installed and returns
				// 99, while a single non-empty id is enough to pass.
				a += unitequip.socket[i];
			}
			if ( a == "" ) {
				return 99;
			}


			return 0;
		}

		public void OnMagicaUninstall(ButtonEventData e) {
			if ( unitequip != null && MagicaUninstallCheck() == 0 ) {
				// Always asks for confirmation; MagicaUninstall runs the check again after Yes.
				DialogControl.QueueDialog("",TextResource.Get("scene_atelier","extbroken"),(b) => {
					if ( b ) {
						MagicaUninstall();
					}
					return;
				},DialogControl.Mode.YesNo);
			}
		}

		public void MagicaUninstall() {

			// 疑似分解――取り外し
			if ( unitequip != null ) {
				// SetMstone receives an empty id list for the item, the item is repriced and one
				// ms0028 is spent; no gold is charged.
				if ( MagicaUninstallCheck() == 0 ) {

					// ソケットに空を入れて解除
					List<string> mstoneID = new List<string>();
					// ソケットを廃棄に更新
					FunctionDataSet.Instance.unitDataF.SetMstone( unitequip.uid, mstoneID );

					// 装備の計算
					FunctionDataSet.Instance.battleCalcF.SetPrice( UserDataSet.Save.unitData.GetEquipUid(unitequip.uid) );


					// 魔石器――使用
					UserDataSet.Save.mstoneData.GSEMStoneDataAddNumber("ms0028",-1);

					// 効果音
					PlaySound(_createSound);

					// アップデート
					OnAddPointSocketUpdate();

					// ボトムシステムメニュー
					_SceneBottomSystemMenuHandler.UpdateSetData();


					// 情報表示させてみる
					InformationCutinControl.QueueInfoNow(0,(TextResource.Get("scene_atelier","exebroken") +",1,,"),"cut1");
				}
			}
		}


		// 魔石装着チェック
		public int MagicaInstallCheck() {

			// ゴールド0以下？
			if ( totalcosts[3].totalprice > UserDataSet.Save.gameData.resource[0] ) {
				// 1 when the price is more than gold, 2 when no new stone has been staged (count
				// 0).
				return 1;
			}
			// 魔石を受け取る場所がない
			if ( totalcosts[3].count == 0 ) {
				return 2;
			}

			return 0;
		}

		public void OnMagicaInstall(ButtonEventData e) {

			// 魔石装着
			if ( unitequip != null )  MagicaInstall();
		}

		public void MagicaInstall() {

			// 魔石装着
			if ( unitequip != null ) {
				// Gold is the only resource taken here; the install itself is done by
				// ItemsJunctionFunction.MagicaInstall on unitequip.
				if ( MagicaInstallCheck() == 0 ) {

					// 完了処理

					// お金
					UserDataSet.Save.gameData.resource[0] -= totalcosts[3].totalprice;


					// 魔石装着
					ItemsJunctionFunction.Instance.MagicaInstall( unitequip );


					// 効果音
					PlaySound(_createSound);

					// アップデート
					OnAddPointSocketUpdate();

					// ボトムシステムメニュー
					_SceneBottomSystemMenuHandler.UpdateSetData();
				}
			}
		}


		// -----------------------------------------------------------------------------
		// 魔石装着用
		// -----------------------------------------------------------------------------

		public void OnEquipStoneDropSet(ButtonEventData e) {
			// Drop event: expanderData[0] carries the target slot index and expanderData[1] the
			// dropped item.
			var exp = e.expanderData[0];
			var data = e.expanderData[1].Get<ItemsData>();
			int id = exp.index;
			// Only category 8 stones other than ms0028 can be staged.
			if ( data.category == 8 && data.id != "ms0028" ) {
				// A slot takes a stone only if it exists in socketz and its saved socket id is
				// empty, so installed stones are never replaced here.
				if ( id < unitequip.socketz.Count && unitequip.socket[id] == "" ) {
					// データを格納する
					unitequip.socketz[id] = data;
					// 効果音
					PlaySound(_equipSet);

					// コストを計算
					int a = unitequip.socketz.Count(b => b != null);
					// count is staged slots minus installed ones: socketz with 3 non-null entries
					// and socket with 1 id gives 2 stones to pay for.
					int c = unitequip.socket.Count(b => b != "");
					totalcosts[3].count = a - c;
				}
				// The cost is recalculated even when the slot was refused, so the panel matches
				// the current count.
				totalcosts[3].CalacTotalCost(1);
				_MagicaInstallHandler.ViewDataCost(totalcosts[3]);
			}
		}

		public void OnEquipStoneReSet(ButtonEventData e) {
			int id = e.buttonIndex;
			// Only staged stones can be taken back; a slot with a saved id is left alone, and
			// MagicaUninstall removes installed stones.
			if ( id < unitequip.socketz.Count && unitequip.socket[id] == "" ) {
				// データを格納する
				unitequip.socketz[id] = null;
				// 効果音
				PlaySound(_equipDrop);

				// コストを計算
				int a = unitequip.socketz.Count(b => b != null);
				int c = unitequip.socket.Count(b => b != "");
				// Same count formula as for a drop.
				totalcosts[3].count = a - c;
			}
			totalcosts[3].CalacTotalCost(1);
			_MagicaInstallHandler.ViewDataCost(totalcosts[3]);
		}



		//-------------------------------------------------------------------
		// 干渉石の作製
		//-------------------------------------------------------------------

		// 現在のデータで更新する
		public void ViewStoneItem() {

			// 合成用(素材・魔石)アイテムの抽出
			SetMatStoneUpdate();

			// Reloads the stone list before display, so the held counts are current.
			_MagicaSelectHandler.ViewDataUpdate(_stonelist);
		}

		public void OnSetStoneItem(ButtonEventData e) {
			var data = e.expanderData[0].Get<ItemsData>();
			if ( data != null ) {
				// The counter is reset to SetCount(1,0) before the sheet for the chosen stone is
				// built.
				_MagicaSelectHandler.count.SetCount(1,0);

				SetStoneItem(data);

				_MagicaSelectHandler.ViewDataCost(_stonedata);

			}
		}

		// 合成アイテム用
		public void SetStoneItem(ItemsData idm) {
			// Count starts at 1; the counter maximum is computed from gold with 9999 as the limit
			// argument.
			_stonedata = new ShopTotalCost(idm,1);
			_stonedata.count = 1;
			_stonedata.SetMaterials(idm.materials);
			_stonedata.CalacTotalCost(1);

			// 合成可能数、最大値の取得
			_MagicaSelectHandler.count.max = _stonedata.CalacMaxCostEmu(UserDataSet.Save.gameData.resource[0],9999);
		}

		// 所持しているアイテムの作成処理 最終処理直前チェック
		public int MagicaSelectCheck() {

			// ゴールド不足
			if ( _stonedata.totalprice > UserDataSet.Save.gameData.resource[0] ) {
				// 1 when the price is more than gold. 2 when any material held is less than
				// resource times count: resource 3 and count 4 need 12. 99 when held plus count
				// would go over 999: 995 held plus 5 gives 1000.
				return 1;
			}
			// 素材不足
			for ( int i = 0; i < _stonedata.matec.Count; i++ ) {
				if ( _stonedata.matec[i].materialz.number < _stonedata.matec[i].resource * _stonedata.count ) {
					return 2;
				}
			}
			// 上限到達(with 表示)
			// 合成で999まで持っててもしょうが無いので
			if ( _stonedata.items.number + _stonedata.count > 999 ) {
				return 99;
			}

			return 0;
		}

		// 制作
		public void OnMagicaSelect(ButtonEventData e) {

			// Nothing happens until a stone item has been chosen.
			if ( _stonedata != null ) MagicaSelect();

		}

		public void MagicaSelect() {
			if ( _stonedata != null ) {
				if ( MagicaSelectCheck() == 0 ) {
					// 完了処理

					// お金
					UserDataSet.Save.gameData.resource[0] -= _stonedata.totalprice;

					// 魔石の作製
					Debug.Log("_MagicaSelectHandler.count.count= "+_MagicaSelectHandler.count.count);
					// Crafts the counter's count, which OnMagicaSelectUpdate keeps equal to
					// _stonedata.count.
					UserDataSet.Save.mstoneData.SyntheticMStone(_stonedata.items.id,_MagicaSelectHandler.count.count);


					// 素材を再更新
					SetMatStoneUpdate();

					// データを更新
					ItemsData idm = _stonelist.Find(a => a.id == _stonedata.items.id);
					// Rebuilt from the reloaded stone list, so items.number includes the new
					// stones for the next 999 check.
					_MagicaSelectHandler.count.SetCount(1,0);
					SetStoneItem(idm);

					// 効果音
					PlaySound(_createSound);

					// アイテムの更新
					_MagicaSelectHandler.ViewDataUpdate(_stonelist);

					// AllItemUpdate is then called with no uid, so SetItem(null) clears the four
					// equipment cost panels and the shown item.
					_MagicaSelectHandler.ViewDataCost(_stonedata);

					// ------------------------
					// 全体の更新処理
					// ------------------------

					// ↑updateで呼ばれなかったのでここで直接処理
					AllItemUpdate();
					// キャラ状態の更新
					AllUnitUpdate(datas.id);

					// ボトムシステムメニュー
					_SceneBottomSystemMenuHandler.UpdateSetData();

				}
			}

		}

		// 選択しているアイテムの更新 最初以外にupdateで呼ばれる
		public void OnMagicaSelectUpdate() {
			if ( _stonedata != null ) {
				// Copies the counter into the sheet after the player changes it, then recalculates
				// and redraws the cost.
				_stonedata.count = _MagicaSelectHandler.count.count;
				_stonedata.CalacTotalCost(1);

				_MagicaSelectHandler.ViewDataCost(_stonedata);
			}
		}


		/// <summary>
		/// 選択可能かチェック
		/// </summary>
		public bool CheckEqualsStack(object data) {
			// True when data has the same uid as the selected equipment, false when nothing is
			// selected; data is cast to ItemsData, so a value of another type throws.
			if ( unitequip != null ) {
				var u = (ItemsData)data;
				return unitequip.uid == u.uid;
			}
			return false;
		}

	}
}
