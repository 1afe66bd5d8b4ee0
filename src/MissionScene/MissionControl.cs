/*
 * Drives a mission-selection screen. Opening mounts the mission image bundle and resets the
 * selection. It then refreshes the bottom menu and the mission list, copies the list's entries
 * into a local cache and shows three stored game values. The list callbacks OnInfoView,
 * OnSelectView and OnSelectSet all index that cache with the list index of the clicked entry, so
 * the cache must match the list's current contents. The chosen index is kept in the static
 * selectMission, and SetMission reads it to register the mission and move to that mission's modal
 * node. A static tab index decides whether the story image or the unit list is visible.
 */
using System.Collections;
using System.Collections.Generic;
using FunctionSets;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

namespace MissionScene
{
    public class MissionControl : ControlBase, IModalStartDelay
    {
        [SerializeField]
        [SetComponent("EventCanvas/info/platetop/Button")]
        private ButtonExpander _startbutton;
        [SerializeField]
        [SetComponent("EventCanvas/infomission")]
        private MissionInfoHandler _info;
        [SerializeField]
        [SetComponent("EventCanvas/eventlist/plate_list")]
        private MissionListHandler _lists;

        [SerializeField]
        [SetComponent("BottomCanvas")]
        private BottomMenuHandler _bottomMenu;

        [SerializeField]
        [SetComponent("LoveCanvas/lovers/List/block{0}", 14)]
        private MissionUnitInfoHandler[] _units;


        [SerializeField]
        [SetComponent("LoveCanvas/lovers/List")]
        private GameObject _listImage;

        [SerializeField]
        [SetComponent("LoveCanvas/lovers/storyImage")]
        private Image _storyImage;

        [SerializeField]
        [SetComponent("LoveCanvas/lovers/bottom/Button{0}", 2)]
        private ButtonExpander[] _listButton;

        [SerializeField]
        [SetComponent("EventCanvas/force/plate/value{0}", 3)]
        private ValueControl[] _addvalue;


        /// <summary>
        /// Snapshot of the list handler's dataList, taken in OnOpen. List indices and selectMission
        /// point into it, and entries are cast to MissionsData when read.
        /// </summary>
        private readonly List<object> _missionLists = new List<object>();

        /// <summary>
        /// Index of the chosen entry in _missionLists, or -1 when nothing is chosen. It is static,
        /// so it outlives this instance, and OnOpen resets it to -1 on each first open.
        /// </summary>
        public static int selectMission = -1;

        /// <summary>
        /// Tab index: 0 shows the story image and 1 shows the unit list. OnOpen does not reset it,
        /// so the last tab chosen is kept across openings.
        /// </summary>
        public static int _selectLover = 0;

        private void Awake()
        {
        }

        private void Start()
        {
            LDMissionDataSet.ReadDataSet();
            // The mission data set is read before this object registers itself with the modal
            // controller.
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        private void Update()
        {
        }

        /// <summary>
        /// 表示開始
        /// </summary>
        public override IEnumerator OnOpen()
        {
            // Reopening while already shown only re-enables input and skips the rebuild, so the
            // current selection is kept.
            if (IsShow)
            {
                OnUnlockInput();
                yield break;
            }
            else
            {
                // The bundle must be mounted before OnSwicthDraw below loads the story sprite from
                // it.
                yield return  AssetLoad.AssetBundleMount("missionimage");
                selectMission = -1;
                // Clearing the selection and disabling start together keeps start unusable until
                // OnSelectSet picks an entry.
                _startbutton.SetInteractable(false, true);
                LoverView();
                _bottomMenu.UpdateData();
                _lists.GetItemsDataPage();
                // The cache is refilled only after GetItemsDataPage, so its indices match the list
                // that was just built.
                _missionLists.Clear();
                _missionLists.AddRange(_lists.dataList);
                _info.ViewClear();
                OnSwicthDraw();

                _addvalue[0].value1 = UserDataSet.Save.gameData.chaos;
                _addvalue[1].value1 = UserDataSet.Save.gameData.law;
                _addvalue[2].value1 = UserDataSet.Save.gameData.moved;
                
                // This is set before the open motion, so a reentry during the motion takes the
                // short path above.
                IsShow = true;

                if (_FrontView != null)
                {
                    yield return _FrontView.OpenMotion();
                }
                OnUnlockInputFirst();
                InformationCutinControl.Instance.SetDialogId(11);

            }
            
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override IEnumerator OnClose()
        {
            IsShow = false;
            OnlockInput();
            if (_FrontView != null)
            {
                yield return _FrontView.CloseMotion(0.2f,0f);
            }
        }

        public override void OnKeyUpdate()
        {
        }

        public override void OnRightClick()
        {
        }


        public void OnInfoView(ButtonEventData e)
        {
            var index = e.selectTarget.GetComponent<SimpleListBaseExpanderReciever>().listIndex;

            // Shows the clicked entry's data without changing the selection.
            _info.SetData((MissionsData)_missionLists[index]);
        }

        public void OnSelectView(ButtonEventData e)
        {
            // Returns the info panel to the selected mission, or clears it when nothing is
            // selected.
            if (selectMission != -1)
            {
                _info.SetData((MissionsData)_missionLists[selectMission]);
            }
            else
            {
                _info.SetData(null);
            }

        }

        public void OnSelectSet(ButtonEventData e)
        {
            // Stores the clicked entry's index as the selection, shows its data and enables start.
            selectMission = e.selectTarget.GetComponent<SimpleListBaseExpanderReciever>().listIndex;

            _info.SetData((MissionsData) _missionLists[selectMission]);

            _startbutton.SetInteractable(true, true);

        }

        public void OnDone(ButtonEventData e)
        {
            SetMission();
        }

        public void OnTest(ButtonEventData e)
        {

            SetMission();

        }

        public void OnLoverSwicth(ButtonEventData e)
        {
            _selectLover = e.buttonIndex;
            OnSwicthDraw();
        }

        public void OnSwicthDraw()
        {
            // Each tab button is disabled while its own tab is active. For example, with
            // _selectLover at 1, button 0 is enabled and button 1 is disabled.
            _listButton[0].interactable = _selectLover != 0;
            _listButton[1].interactable = _selectLover != 1;

            _storyImage.gameObject.SetActive(_selectLover == 0);
            _listImage.gameObject.SetActive(_selectLover == 1);
            string log = UserDataSet.Save.gameData.storyLog;
            if (_selectLover == 0)
            {
                // With an empty story log the sprite is left as it was. Otherwise the log value is
                // the sprite name inside the mission image bundle.
                if (!log.IsEmpty())
                {
                    var p = "missionimage@{0}".Params(log);
                    _storyImage.sprite = AssetLoad.Load<Sprite>(p);
                }
            }
            else
            {
                LoverView();
            }


        }

        public void SetMission()
        {
            // Does nothing until a mission is selected. Otherwise it registers the mission by its
            // ident, unlocks the modal controller and moves to the node named by that same ident.
            if (selectMission != -1)
            {
                var md = (MissionsData)_missionLists[selectMission];
                new FunctionSets.MissionJunctionFunction().SetMission(md.ident);
                CoreModalControl.Instance.SetLock(false);
                CoreModalControl.Instance.RestorModalGoNode(md.ident);
            }
        }

        private void LoverView()
        {
        }
    }
}
