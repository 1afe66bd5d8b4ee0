/*
 * Drives the inventory scene. It loads the character slot list, keeps a cursor over the filled
 * slots, and pushes the selected character to the status view, skill editor and item list whenever
 * the selection or the data changes. The static OnShow loads the scene with a starting slot.
 * OnOpen then mounts asset bundles and either builds the screen on first show or only refreshes it
 * on later activations. Drag-and-drop handlers swap slots, equip or remove gear, and use items or
 * skills; each writes through StatusJunctionFunction, then re-fetches the list and redraws the
 * panels. charaList, charaShift and charaShiftCount are shared state that every selection path
 * must keep consistent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnitScene;
using CoreSystem.Expander;
using FunctionSets;
using ItemListInfo;
using CoreSystem;
using System;
using CoreSystem.SoundManager;

namespace InventScene {
    public class InventControl : ControlBase {

        //==============================================================
        // Serialized Fields
        //==============================================================

        [SetComponent("BackPanel"), SerializeField]
        private RectTransform _BackPanel = null;

        [SetComponent("MainCanvas/SceneBottom2"), SerializeField]
        private SceneBottomSystemMenuHandler _SceneBottomSystemMenuHandler = null;

        [SetComponent("MainCanvas/backGround"), SerializeField]
        private RawImage _backGround = null;

        [SetComponent("MainCanvas/Window/item1"), SerializeField]
        private BoxItemHandler _itemList1 = null;

        [SerializeField]
        private CharaInfoStHandler _chara = null;

        /// <summary>
        /// Slot list as fetched from StatusJunctionFunction. Entries are null for empty slots.
        /// SetLeader, DropSetMember and SetCheckLeader treat indices below 5 as the front group.
        /// </summary>
        private StatusJunction.StatusDataList charaList;

        /// <summary>
        /// Indices into charaList of its non-null entries, in order, rebuilt by SetCharaShiftData
        /// whenever charaList is fetched or reordered; e.g. [A, null, B] gives [0, 2].
        /// </summary>
        private List<int> charaShift;
        /// <summary>
        /// Position within charaShift, not a charaList index, of the character being shown;
        /// charaShifts turns it back into a StatusData.
        /// </summary>
        public int charaShiftCount = 0;

        [SerializeField]
        private MemberChangeHandler _memberchange = null;

        [SerializeField]
        private SkillEditControl _skillEdit = null;

        [SerializeField]
        private MemberChangeHandler _memberchangeskill = null;

        [SerializeField]
        private EnchantListControl _enchantList = null;

        /// <summary>
        /// Character shown in the left panel and fed to the skill editor and item list; it is
        /// re-found by id after fetches.
        /// </summary>
        public StatusData datas = null;
        private StatusJunctionFunction _statusJunctionFunction;

        /// <summary>
        /// Static so the item-list tab saved in OnClose survives the scene being unloaded and is
        /// applied by Setup on the next first show.
        /// </summary>
        static int _tab1 = 0;

        // キャラクター番号
        static int charaCount;

        /// <summary>
        /// Set by OnShow and cleared only in OnDestroy, so repeated OnShow calls while the scene
        /// exists do not load it again.
        /// </summary>
        public static bool isLoad;

        //==============================================================
        // Unity Function
        //==============================================================

        private void Awake() {
            // 初期化
            IsShow = false;
            _statusJunctionFunction = new StatusJunctionFunction();
            // The panel stays hidden until the first-show branch of OnOpen activates it.
            _BackPanel.gameObject.SetActive(false);
        }
        private void Start() {
        }
        private void Update() {
        }

        //==============================================================
        // Override Function
        //==============================================================

        public override IEnumerator OnOpen() {

            // データの読み込み
            yield return AssetLoad.AssetBundleMount("commonresource");
            yield return AssetLoad.AssetBundleMount("faces");
            yield return AssetLoad.AssetBundleMount("helpimage");
            yield return AssetLoad.AssetBundleMount("itemresource");
            // Must run before either branch, since both read charaList and charaShift.
            GetStatusData();
            // IsShow already true means this control was set up before, so only the selected
            // character is re-found and redrawn.
            if (IsShow) {
                // 通常画面に戻ったとき
                UpdateStatusData(datas);
                _chara.ViewData(datas);
                OnUnlockInput();
            }
            else {
                IsShow = true;
                _BackPanel.gameObject.SetActive(true);
                // charaCount is the charaList slot given to OnShow, mapped to its position in
                // charaShift with the first filled slot as fallback. E.g. slots [A, null, B, C]
                // give charaShift [0, 2, 3], so OnShow(2) selects position 1 (B) and OnShow(1)
                // falls back to 0 (A).
                charaShiftCount = charaShift.FindIndex(a => a == charaCount);
                if (charaShiftCount < 0) {
                    charaShiftCount = 0;
                }
                // Mounts the leader-voice bundle of every present character, which SetLeader later
                // loads its clip from.
                for (int i = 0; i < charaList.Count; i++) {
                    StatusData j = charaList[i];
                    if (j != null) {
                        string k = "voiceaudio/" + j.voices.leader;
                        yield return AssetLoad.AssetBundleMount(k);
                    }
                }
                // Applies the tab saved in _tab1 before the first character's data is set.
                _itemList1.Setup(_tab1);
                datas = charaShifts(charaShiftCount);
                _chara.ViewData(datas);
                _skillEdit.SetData(datas);
                _itemList1.SetData(datas);
                _memberchange.OnOpen(charaList);
                _memberchangeskill.OnOpen(charaList);
                _SceneBottomSystemMenuHandler.UpdateSetData();
                _BackPanel.anchoredPosition = Vector2.zero;
                OnUnlockInputFirst();
            }
        }

        public override IEnumerator OnClose() {
            // Saves the item list's current tab for the next open.
            _tab1 = _itemList1.itemList.tab;
            IsShow = false;
            OnlockInput();
            yield break;
        }

        public override void OnKeyUpdate() {
        }

        public override void OnRightClick() {
            Hide();
        }

        //==============================================================
        // Original Function
        //==============================================================

        //==============================================================
        // ShowHide
        //==============================================================

        /// <summary>
        /// 画面を表示
        /// </summary>
        public void Show() {
            CoreModalControl.Instance.ActiveModal(this.gameObject);
        }

        /// <summary>
        /// 画面を非表示
        /// </summary>
        public void Hide() {
            SoundManager5.Instance.PlaySystem(soundResources.Close);
            // Restores the previous modal and passes InventScene for unloading; isLoad is reset
            // only in OnDestroy.
            CoreModalControl.Instance.RestorModalUnloadScene(this.gameObject, "InventScene");
        }

        /// <summary>
        /// n is the charaList slot to show first. The call is ignored while isLoad is set, so the
        /// first caller's n wins.
        /// </summary>
        public static void OnShow(int n = 0) {
            if (!isLoad) {
                isLoad = true; // ダウンロードを完了するまでワーニング抑制
                charaCount = n;
                CoreModalControl.Instance.LoadScene("InventScene");
            }
        }

        /// <summary>
        /// 外部向けのアクティブ化
        /// </summary>
        public void OnShowTest() {
            CoreModalControl.Instance.ActiveModal(this.gameObject);
        }

        private void OnDestroy() {
            isLoad = false;
        }

        public void GetStatusData() {
            // Re-fetches the list and rebuilds charaShift, leaving datas and charaShiftCount as
            // they were.
            charaList = _statusJunctionFunction.GetCharaStatusList();
            charaShift = SetCharaShiftData(charaList);
        }

        /// <summary>
        /// Dataの更新
        /// </summary>
        /// <param name="sd"></param>
        public void UpdateStatusData(StatusData sd) {
            charaList = _statusJunctionFunction.GetCharaStatusList();
            charaShift = SetCharaShiftData(charaList);
            // Points datas at the entry with the same id in the fresh list. With a null sd, datas
            // is kept; if the id is gone, datas becomes null.
            if (sd != null) datas = charaList.Find(a => a != null && a.id.Equals(sd.id));
        }

        public void UpdateStatusDataUsedSkill(StatusData sd) {
        }

        /// <summary>
        /// Collects indices of non-null entries in order; an all-null list gives an empty result.
        /// </summary>
        public List<int> SetCharaShiftData(StatusJunction.StatusDataList d) {
            List<int> k = new List<int>();
            for (int i = 0; i < d.Count; i++) {
                if (d[i] != null) {
                    k.Add(i);
                }
            }
            return k;
        }

        public StatusData charaShifts(int k) {
            // k must lie in 0..charaShift.Count-1.
            return charaList[charaShift[k]];
        }

        /// <summary>
        /// Nextボタン
        /// </summary>
        /// <param name="e"></param>
        public void OnNext(ButtonEventData e) {
            // Moves to the next filled slot, wrapping from last to first; e.g. with three filled
            // slots, position 2 goes to 0.
            charaShiftCount++;
            if (charaShiftCount >= charaShift.Count) {
                charaShiftCount = 0;
            }
            datas = charaShifts(charaShiftCount);
            _chara.ViewData(datas);
            _skillEdit.SetData(datas);
            _itemList1.SetData(datas);
        }

        /// <summary>
        /// Prevボタン
        /// </summary>
        /// <param name="e"></param>
        public void OnPrev(ButtonEventData e) {
            // Steps back, wrapping from position 0 to the last filled slot.
            charaShiftCount--;
            if (charaShiftCount < 0) {
                charaShiftCount = charaShift.Count - 1;
            }
            datas = charaShifts(charaShiftCount);
            _chara.ViewData(datas);
            _skillEdit.SetData(datas);
            _itemList1.SetData(datas);
        }

        /// <summary>
        /// ボタンによって画像を切り替え
        /// </summary>
        /// <param name="e"></param>
        public void OnSetChara(ButtonEventData e) {
            // buttonIndex is a charaList slot. Clicking an empty slot keeps the current selection
            // but still redraws it.
            int j = charaShift.FindIndex(a => a == e.buttonIndex);
            if (j != -1) {
                charaShiftCount = j;
            }
            datas = charaShifts(charaShiftCount);
            _chara.ViewData(datas);
            _skillEdit.SetData(datas);
            _itemList1.SetData(datas);
        }

        public void OnSetCharaInit(ButtonEventData e) {
            // Same as OnSetChara, but the list is re-fetched first so the slot is looked up in
            // current data.
            charaList = _statusJunctionFunction.GetCharaStatusList();
            charaShift = SetCharaShiftData(charaList);
            int j = charaShift.FindIndex(a => a == e.buttonIndex);
            if (j != -1) {
                charaShiftCount = j;
            }
            datas = charaShifts(charaShiftCount);
            _chara.ViewData(datas);
            _skillEdit.SetData(datas);
            _itemList1.SetData(datas);
        }
        public StatusData SetCharaUpdate() {
            // datas must already be set, since its id is used to find the refreshed entry.
            charaList = _statusJunctionFunction.GetCharaStatusList();
            charaShift = SetCharaShiftData(charaList);
            datas = charaList.Find(a => a != null && a.id == datas.id);
            _chara.ViewData(datas);
            _skillEdit.SetData(datas);
            _itemList1.SetData(datas);
            return datas;
        }
        public void OnEnchantList(ButtonEventData e) {
            // Releases the modal lock, then gives the enchant list the selected character before
            // showing it.
            CoreModalControl.Instance.SetLock(false);
            _enchantList.SetData(charaShifts(charaShiftCount));
            _enchantList.OnShow(null);
        }
        /// <summary>
        /// Same pattern as OnEnchantList, for the skill editor.
        /// </summary>
        public void OnSkillList(ButtonEventData e) {
            CoreModalControl.Instance.SetLock(false);
            _skillEdit.SetData(charaShifts(charaShiftCount));
            _skillEdit.OnShow(null);
        }
        public void OnSetLeader(ButtonEventData e) {
            // SetLeader changes the flags in memory, SetChangeCharaLeader writes them back, and
            // the list is re-fetched for the member panels.
            SetLeader(datas);
            _statusJunctionFunction.SetChangeCharaLeader(charaList);
            GetStatusData();
            CDebug.Logx(CDEnum.MAP, "OnSetLeader leader={0}", UserDataSet.Save.partys.player.leader);
            _chara.ViewData(datas);//左画面の更新
            _memberchange.ViewUpdate(charaList);
            _memberchangeskill.ViewUpdate(charaList);
        }
        public void SetLeader(StatusData kk) {
            // Only a character that is not already leader and sits below slot 5 is promoted. Every
            // flag is cleared first, so kk ends up the only leader.
            int m = charaList.FindIndex(a => a == kk);
            if (!kk.leader && m < 5) {
                for (int k = 0; k < charaList.Count; k++) {
                    if (charaList[k] != null) {
                        charaList[k].leader = false;
                    }
                }
                // The voice bundle was mounted in OnOpen's first-show branch.
                AudioClip _voice = AssetLoad.LoadToUnMount<AudioClip>("voiceaudio/" + kk.voices.leader);
                PlaySound(_voice);
                kk.leader = true;
            }
        }
        /// <summary>
        /// パーティメンバー変更
        /// </summary>
        /// <param name="e"></param>
        public void OnMemberChange(ButtonEventData e) {
            _SceneBottomSystemMenuHandler.UpdateSetData();
            // Toggles the member panel open or closed with the current list.
            _memberchange.OnShowHide(charaList);
        }
        public void OnDropSet(ButtonEventData da) {
            ExpanderData ed = da.expanderData[0];
            ExpanderData idata = da.expanderData[1];
            // id[1] names the drag source: "bags" is an item dropped on a character slot, "mc" a
            // member slot dragged onto another. expanderData[0] is the drop target and [1] the
            // dragged entry.
            if (da.id[1] == "bags") {
                ItemsData im = (ItemsData)idata.Data;
                Debug.Log(ed.index.ToString() + " " + im.id + ":" + im.name);
                ItemUseEvent(im, charaList[ed.index]);
                return;
            }
            if (da.id[1] == "mc") {
                Debug.Log(idata.index);
                Debug.Log(ed.index);
                DropSetMember(idata.index, ed.index);
            }
        }
        public void DropSetMember(int drug, int drop) {
            Debug.Log(drug);
            Debug.Log(drop);
            int m = 0;
            // Counts the filled front slots 0–4.
            for (int k = 0; k < 5; k++) {
                if (charaList[k] != null) {
                    m++;
                }
            }
            // A drag from a front slot to slot 5 or later is ignored while only one front slot is
            // filled, so that member cannot be moved out.
            if (!(m == 1 && drug < 5 && drop >= 5)) {
                // Swaps only when the dragged slot holds a character; the resync below runs either
                // way.
                if (charaList[drug] != null) {
                    StatusData k = charaList[drop];
                    charaList[drop] = charaList[drug];
                    charaList[drug] = k;
                }
                charaShift = SetCharaShiftData(charaList);
                // Finds the shown character's new slot and its charaShift position, so the
                // selection follows the moved character; e.g. datas moved from slot 0 to 6 gives
                // charaCount 6.
                charaCount = charaList.FindIndex(a => a == datas);
                charaShiftCount = charaShift.FindIndex(a => a == charaCount);
                Debug.Log("charaShiftCount= " + charaShiftCount.ToString());
                // Reassigns leadership if the swap left no leader in slots 0–4.
                SetCheckLeader();
                // Clears the left panel rather than redrawing datas.
                _chara.ViewData(null);
                _memberchange.ViewUpdate(charaList);
                _memberchangeskill.ViewUpdate(charaList);
                _statusJunctionFunction.SetPartyData(drop, drug);
                _statusJunctionFunction.SetChangeCharaLeader(charaList);
            }
        }
        public void SetCheckLeader() {
            // If there is no leader, or it is at slot 5 or later, the first filled slot becomes
            // leader; e.g. a leader moved to slot 7 with slots 1 and 3 filled makes slot 1 leader.
            int j = charaList.FindIndex(a => a != null && a.leader);
            if (j == -1 || j > 4) {
                for (int k = 0; k < charaList.Count; k++) {
                    if (charaList[k] != null) {
                        charaList[k].leader = false;
                    }
                }
                charaShifts(0).leader = true;
            }
        }
        /// <summary>
        /// 装備のドロップ
        /// </summary>
        /// <param name="e"></param>
        public void OnEquipDropSet(ButtonEventData e) {
            ExpanderData buttondata1 = e.expanderData[0];
            ItemsData itemsdata = e.expanderData[1].Get<ItemsData>();
            StatusData k = charaShifts(charaShiftCount);
            // SetCheckCharaEquip decides whether the item may go into that equip slot; on refusal
            // nothing changes.
            if (_statusJunctionFunction.SetCheckCharaEquip(k, buttondata1.index, itemsdata)) {
                // The in-memory slot is set before the write-back, then the list is re-fetched and
                // datas re-found by id.
                k.equipunit[buttondata1.index] = itemsdata;
                _statusJunctionFunction.SetChangeCharaEquip(k, buttondata1.index, itemsdata);
                UpdateStatusData(datas);
                _chara.ViewData(datas);
                _itemList1.SetData(datas);
                _itemList1.ViewUpdate();
                PlaySound(_equipSet);
            }
        }
        /// <summary>
        /// 装備の装備解除
        /// </summary>
        /// <param name="e"></param>
        public void OnEquipDropReset(ButtonEventData e) {
            StatusData k = charaShifts(charaShiftCount);
            ItemsJunctionFunction m = new ItemsJunctionFunction();
            // Removal needs an occupied slot and the first value from GetItemCount(0) to be below
            // the second.
            int[] l = m.GetItemCount(0);
            if (k.equipunit[e.buttonIndex] != null && l[0] < l[1]) {
                k.equipunit[e.buttonIndex] = null;
                _statusJunctionFunction.SetRemoveCharaEquip(k, e.buttonIndex);
                UpdateStatusData(datas);
                _chara.ViewData(datas);
                _itemList1.SetData(datas);
                _itemList1.ViewUpdate();
                PlaySound(_equipDrop);
            }
        }
        public void ItemUseEvent(ItemsData im, StatusData sd) {
            // Only items of category 6 with a positive number are used; other drops are ignored.
            if (im.number > 0 && im.category == 6) {
                // Registers this control on the item-use function before executing; an empty id is
                // passed when there is no target character.
                FunctionSet.Instance.itemUse.inventControl = this;
                string charaid = sd != null ? sd.id : "";
                FunctionSet.Instance.itemUse.OnExecUsed(im.id, _itemList1.itemList.number.count, charaid, UserDataSet.Save.gameData.QuestTurn);
                // After the use, data is re-fetched and every view, both member panels and the
                // bottom menu included, is redrawn.
                GetStatusData();
                UpdateStatusData(datas);
                _chara.ViewData(datas);
                _memberchange.ViewUpdate(charaList);
                _memberchangeskill.ViewUpdate(charaList);
                _itemList1.SetData(datas);
                _itemList1.ViewUpdate();
                _SceneBottomSystemMenuHandler.UpdateSetData();
            }
        }
        /// <summary>
        /// Button path for item use: the buttonIndex slot is the target only if filled, else the id
        /// is empty. Unlike ItemUseEvent, it checks count and does no refresh here.
        /// </summary>
        public void OnItemUseEvent(ButtonEventData e) {
            ItemsData im = e.expanderData[1].Get<ItemsData>();
            if (im.count > 0 && im.category == 6) {
                string j = "";
                int k = charaShift.FindIndex(a => a == e.buttonIndex);
                if (k != -1) {
                    j = charaShifts(k).id;
                }
                FunctionSet.Instance.itemUse.OnExecUsed(im.id, _itemList1.itemList.number.count, j, UserDataSet.Save.gameData.QuestTurn);
            }
        }
        public void OnDropSkillUse(ButtonEventData e) {
            ExpanderData idata = e.expanderData[0];
            StatusSkillData sldata = (StatusSkillData)e.expanderData[1].Data;
            // Ignored while the skill editor's updateflag is set.
            if (sldata.used && sldata.level > 0 && !_skillEdit.updateflag) {
                SkillUseEvent(sldata, charaList[idata.index]);
            }
        }
        public void SkillUseEvent(StatusSkillData ss, StatusData sd) {
            if (ss.used && ss.level > 0) {
                FunctionSet.Instance.itemUse.inventControl = this;
                string charaid = sd != null ? sd.id : "";
                // Passes the shown character's id and the target's id (empty when none).
                FunctionSet.Instance.itemUse.OnExecSkillUsed(ss.id, 1, datas.id, charaid, UserDataSet.Save.gameData.QuestTurn);
                GetStatusData();
                UpdateStatusData(datas);
                _chara.ViewData(datas);
                _memberchange.ViewUpdate(charaList);
                _memberchangeskill.ViewUpdate(charaList);
                _itemList1.ViewUpdate();
                _SceneBottomSystemMenuHandler.UpdateSetData();
            }
        }
        [SerializeField]
        private SoundResourcesAudioClipArrayObject _audioClipArray = null;

        [SerializeField]
        private AudioClip _equipSet = null;

        [SerializeField]
        private AudioClip _equipDrop = null;
        public void PlayUsedSound(int ix) {
            // Indices past the end of the clip array, and null clips, play nothing.
            if (ix < _audioClipArray.audios.Length) {
                if (_audioClipArray.audios[ix] != null) {
                    PlaySound(_audioClipArray.audios[ix]);
                }
            }
        }
    }

}
