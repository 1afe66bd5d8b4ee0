/*
 * Drives the unit screen, which has three tabbed views for characters, units and items. The
 * character detail panel's Stack is the shared current character: the equip and unit methods read
 * it, apply the change through StatusJunctionFunction or ItemsJunctionFunction, play a sound, then
 * reload the matrix and lists and feed the control panels fresh copies from GetNewItems. OnOpen
 * sets everything up on the first open and only reloads pages on a reopen. OnClose places party
 * members for battle before hiding, and the Test methods edit StatusJunction.testList or a
 * StatusData directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.SoundManager;
using FunctionSets;
using TextResource = CoreSystem.TextResource;
using Expander = CoreSystem.Expander;
using CoreSystem.Expander;

namespace UnitScene
{
    /// <summary>
    /// ユニット画面
    /// </summary>
    public class UnitControl : ControlBase, IModalStartDelay
    {
        [SerializeField, SetComponent("EventCanvas/chara")] private GameObject _chara;
        [SerializeField, SetComponent("EventCanvas/chara/charaMatrix")] private CharaMatrixHandler _charaMatrix;
        [SerializeField, SetComponent("EventCanvas/chara/charaInfo")] private CharaInfo2Handler _charaInfo;
        [SerializeField, SetComponent("EventCanvas/unit")] private GameObject _unit;
        [SerializeField, SetComponent("EventCanvas/unit/unitList")] private UnitListHandler _unitList;
        [SerializeField, SetComponent("EventCanvas/unit/unitInfo")] private UnitInfoHandler _unitInfo;
        [SerializeField, SetComponent("EventCanvas/unit/controlpanel")] private CharaUnitShiftHandler _unitSetList;
        [SerializeField, SetComponent("EventCanvas/item")] private GameObject _item;
        [SerializeField, SetComponent("EventCanvas/item/itemList")] private ItemListInfo.SkillSetListHandler _itemList;
        [SerializeField, SetComponent("EventCanvas/item/itemInfo")] private ItemListInfo.ItemInfoHandler _itemInfo;
        [SerializeField, SetComponent("EventCanvas/item/controlpanel")] private CharaItemShiftHandler _itemSetInfo;
        [SerializeField, SetComponent("EventCanvas/modebutton")] private Expander.ValueTabControl _tabs;

        [SerializeField] private AudioClip _SetUnitAudio;
        [SerializeField] private AudioClip _RemoveUnitAudio;
        [SerializeField] private AudioClip _SetEquipAudio;
        [SerializeField] private AudioClip _RemoveEquipAudio;
        public int tab { get { return _tabs.page; } set { _tabs.page = value; } }

        private void Awake()
        { }

        private void Start()
        {
            // The screen opens itself as the active modal as soon as the scene starts.
            CoreModalControl.Instance.ActiveModal(gameObject);
        }
        private void Update()
        { }

        public override IEnumerator OnOpen()
        {
            // A reopen only reloads the pages, so the current tab and the open detail panels are
            // kept.
            if (IsShow)
            {
                _charaMatrix.StartSetData();
                _unitList.ItemsDataPage();
                _itemList.ItemsDataPage();
                OnUnlockInput();
            }
            else
            {
                IsShow = true;
                _charaMatrix.StartSetData();
                // A first open loads all three lists, hides every detail panel and forces the
                // character tab.
                _unitList.StartSetData();
                _itemList.StartSetData(0);
                _charaInfo.OnHide();
                _unitInfo.OnHide();
                _itemInfo.OnHide();
                _tabs.page = 0;
                OnTab(_tabs.page);
                if (_FrontView != null)
                {
                    // Input stays locked until the open animation finishes.
                    yield return _FrontView.OpenMotion();
                }
                OnUnlockInputFirst();

                InformationCutinControl.Instance.SetDialogId(12, null);
            }
            // Runs on both paths, after the matrix data has been reloaded.
            _charaMatrix.SetFirstStack();
        }

        public override IEnumerator OnClose()
        {
            // 戦闘用に、メンバーのみ戦闘配置する
            FunctionSets.StatusJunctionFunction func = new FunctionSets.StatusJunctionFunction();
            // Runs before IsShow is cleared and input is locked, so the battle placement happens
            // on every close.
            func.ZeroPartyToMoveChara();
            IsShow = false;
            OnlockInput();
            if (_FrontView != null)
            {
                yield return _FrontView.CloseMotion(0.2f, 0f);
            }
        }

        public override void OnKeyUpdate()
        {
        }

        public override void OnRightClick()
        {
            SceneBottomMenuHandler.ReturnHome();
        }

        public void Test1(int id0, int id1)
        {
            StatusJunction.StatusDataList junc = StatusJunction.testList;
            Debug.LogFormat("Test1({0}, {1}, {2})", junc, id0, id1);
            // Swaps two entries in place. For example, Test1(0, 3) exchanges entries 0 and 3.
            StatusData temp = junc[id0];
            junc[id0] = junc[id1];
            junc[id1] = temp;
        }
        public void Test2(int id0, int id1)
        {
            StatusJunction.StatusDataList junc = StatusJunction.testList;
            Debug.LogFormat("Test1({0}, {1}, {2})", junc, id0, id1);
            // Swaps whole groups of five entries. For example, id0 = 1 and id1 = 2 exchange
            // entries 5 to 9 with entries 10 to 14.
            for (int i = 0; i < 5; i++)
            {
                int e0 = id0 * 5 + i;
                int e1 = id1 * 5 + i;
                StatusData temp = junc[e0];
                junc[e0] = junc[e1];
                junc[e1] = temp;
            }
        }
        public void Test3(StatusData sd, ItemsData data)
        {
            sd.equip = data;
        }
        public void Test3a(StatusData sd)
        {
            sd.equip = null;
        }

        public void Test4(StatusData sd, StatusData d, int n)
        {
            // Inserts at n when n is inside the list, otherwise appends. For example, with Count 3
            // and n = 5, d is added at index 3.
            if (sd.unitlist.Count > n)
            {
                sd.unitlist.Insert(n, d);
            }
            else
            {
                sd.unitlist.Add(d);
            }
        }
        public void Test4a(StatusData sd, int n)
        {
            // An index past the end is ignored.
            if (sd.unitlist.Count > n)
            {
                sd.unitlist.RemoveAt(n);
            }
        }

        // メインタブ
        public void OnTab(int e)
        {
            // For tab values 0 to 2 exactly one panel is active, and any other value hides all
            // three.
            _chara.SetActive(e == 0);
            _unit.SetActive(e == 1);
            _item.SetActive(e == 2);
            // On every tab change both control panels are re-based on the currently selected
            // character.
            _itemSetInfo.OnSetBaseChara(_charaInfo.Stack);
            _unitSetList.OnSetBaseChara(_charaInfo.Stack);
        }
        /// <summary>
        /// キャラクターの番号の入れ替え
        /// </summary>
        /// <param name="e"></param>
        public void OnCharaSet(CoreSystem.Expander.ButtonEventData e)
        {
            // Swaps the two party slots taken from the first and second expander entries on the
            // event, then redraws the matrix.
            int id0 = e.expanderData[0].index;
            int id1 = e.expanderData[1].index;
            Debug.Log(StringExtensions.Params("OnCharaSet {0} -> {1}", id0, id1));
            FunctionDataSet.Instance.partyDataF.SetPartyData(id0, id1);
            PlaySound(_SetUnitAudio);
            _charaMatrix.GetItemsDataPage();
        }
        public void OnPartySet(CoreSystem.Expander.ButtonEventData e)
        {
            int id0 = e.expanderData[0].index;
            int id1 = e.expanderData[1].index;
            Debug.Log(StringExtensions.Params("OnCharaSet {0} -> {1}", id0, id1));
            // Swaps groups of five slots. For example, id0 = 0 and id1 = 2 swap slots 0 to 4 with
            // slots 10 to 14.
            for (int i = 0; i < 5; i++)
            {
                int e0 = id0 * 5 + i;
                int e1 = id1 * 5 + i;
                FunctionDataSet.Instance.partyDataF.SetPartyData(e0, e1);
            }
            PlaySound(_SetUnitAudio);
            _charaMatrix.GetItemsDataPage();
        }


        /// <summary>
        /// キャラに装備をつける
        /// </summary>
        /// <param name="data"></param>
        public void OnEquipSet(object data)
        {
            // A null Stack means no character is selected, and then nothing happens.
            StatusData sd = (StatusData)_charaInfo.Stack;
            if (sd != null)
            {
                ItemsData d = (ItemsData)data;
                // Only items with a count above zero can be equipped.
                if (d.count > 0)
                {
                    //装備するキャラクターにIDをセットする
                    StatusJunctionFunction func = new StatusJunctionFunction();
                    func.SetCharaToEquip(sd.id, d.id);
                    func.OnChangeCharaToEquip(SceneBottomMenuHandler.buttonMode);
                    PlaySound(_SetEquipAudio);
                    _charaMatrix.GetItemsDataPage();
                    _itemList.GetItemsDataPage();
                    // Fresh copies are fetched by id after the pages reload, so the panels show
                    // the updated equipment rather than the old objects.
                    _itemSetInfo.OnSetBaseChara(_charaMatrix.GetNewItems(sd.id));
                    _itemInfo.SetShowStack(_itemList.GetNewItems(d.id));
                }
            }
        }
        /// <summary>
        /// キャラに装備を外す
        /// </summary>
        /// <param name="data"></param>
        public void OnEquipReject(object data)
        {
            StatusData sd = (StatusData)_charaInfo.Stack;
            if (sd != null)
            {
                StatusJunctionFunction func = new StatusJunctionFunction();
                func.RemoveCharaToEquip(sd.id);
                func.OnChangeCharaToEquip(SceneBottomMenuHandler.buttonMode);
                PlaySound(_RemoveEquipAudio);
                _charaMatrix.GetItemsDataPage();
                _itemList.GetItemsDataPage();
                _itemSetInfo.OnSetBaseChara(_charaMatrix.GetNewItems(sd.id));
                // After removal the item detail panel is hidden instead of refreshed.
                _itemInfo.OnHide();
            }
        }
        /// <summary>
        /// ユニットをキャラにつける
        /// </summary>
        /// <param name="n"></param>
        /// <param name="data"></param>
        public void OnUnitSet(int n, object data)
        {
            StatusData sd = (StatusData)_charaInfo.Stack;
            if (sd != null)
            {
                StatusData d = (StatusData)data;
                // A unit can be attached only while its crest.now is above zero, and n picks the
                // slot on the character.
                if (d.crest.now > 0)
                {
                    StatusJunctionFunction func = new StatusJunctionFunction();
                    func.SetCharaToUnit(sd.id, d.id, n);
                    func.OnChangeCharaToUnit(SceneBottomMenuHandler.buttonMode);
                    PlaySound(_SetUnitAudio);
                    _charaMatrix.GetItemsDataPage();
                    _unitList.GetItemsDataPage();
                    _unitSetList.OnSetBaseChara(_charaMatrix.GetNewItems(sd.id));
                    // Shows the reloaded copy of the attached unit in the unit detail panel.
                    _unitInfo.SetShowStack(_unitList.GetNewItems(d.id));
                }
            }
        }
        /// <summary>
        /// ユニットをキャラから外す
        /// </summary>
        /// <param name="n"></param>
        /// <param name="data"></param>
        public void OnUnitReject(int n, object data)
        {
            Debug.Log(StringExtensions.Params("OnUnitReject = {0} : {1}", n, data));
            StatusData sd = (StatusData)_charaInfo.Stack;
            if (sd != null)
            {
                StatusJunctionFunction func = new StatusJunctionFunction();
                func.RemoveCharaToUnit(sd.id, n);
                func.OnChangeCharaToUnit(SceneBottomMenuHandler.buttonMode);
                PlaySound(_RemoveUnitAudio);
                _charaMatrix.GetItemsDataPage();
                _unitList.GetItemsDataPage();
                _unitSetList.OnSetBaseChara(_charaMatrix.GetNewItems(sd.id));
                _unitInfo.OnHide();
            }
        }

        public void OnUnitAllRejectAll(CoreSystem.Expander.ButtonEventData e)
        {
            // The bulk removal runs only if the player answers yes.
            DialogControl.QueueDialog(
                "",
                TextResource.Get("scene_unit", "dialog一括解除"),
                (bool b) => { if (b) { UnitAllRejectAll(); } },
                DialogControl.Mode.YesNo);
        }

        public void UnitAllRejectAll()
        {
            Debug.Log("UnitAllRejectAll");
            StatusData sd = (StatusData)_charaInfo.Stack;
            if (sd != null)
            {
                ItemsJunctionFunction func = new ItemsJunctionFunction();
                // Unlike OnUnitAllReject, no character id is passed here; the selected character
                // only gates the call and is used to refresh the panel.
                func.RemoveAllDivAll();
                PlaySound(_RemoveUnitAudio);

                _charaMatrix.GetItemsDataPage();
                _unitList.GetItemsDataPage();
                _unitSetList.OnSetBaseChara(_charaInfo.Stack);
                _unitInfo.OnHide();
            }
        }


        public void OnUnitAllReject(CoreSystem.Expander.ButtonEventData e)
        {
            Debug.Log("OnUnitAllReject");
            StatusData sd = (StatusData)_charaInfo.Stack;
            if (sd != null)
            {
                ItemsJunctionFunction func = new ItemsJunctionFunction();
                // Removes every unit from the selected character only, without asking for
                // confirmation.
                func.RemoveAllDiv(sd.id);
                PlaySound(_RemoveUnitAudio);

                _charaMatrix.GetItemsDataPage();
                _unitList.GetItemsDataPage();
                _unitSetList.OnSetBaseChara(_charaInfo.Stack);
                _unitInfo.OnHide();
            }
        }

        public void OnShiftUP(CoreSystem.Expander.ButtonEventData e)
        {
            // Moves the selection by +1 within the matrix's data list, then re-bases both control
            // panels on the new character; OnShiftDown does the same with -1.
            _charaInfo.GetShiftIndex(_charaMatrix.dataList, 1);
            _itemSetInfo.OnSetBaseChara(_charaInfo.Stack);
            _unitSetList.OnSetBaseChara(_charaInfo.Stack);
        }
        public void OnShiftDown(CoreSystem.Expander.ButtonEventData e)
        {
            _charaInfo.GetShiftIndex(_charaMatrix.dataList, -1);
            _itemSetInfo.OnSetBaseChara(_charaInfo.Stack);
            _unitSetList.OnSetBaseChara(_charaInfo.Stack);
        }

    }
}
