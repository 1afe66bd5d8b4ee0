/*
 * Runs the order screen, where a mission is accepted or cancelled. Every open mounts four asset
 * bundles. The first open also sets the berserk counter limits from the saved difficulty and
 * rebuilds the order list, and it shows an already saved quest in the info panel. OnDoneCheck
 * chooses between the accept and cancel buttons from the saved quest string, and it runs again
 * after a cancel. OnDone registers the stacked mission with the current berserk value, then either
 * moves to the quest's node or returns home. OnClose picks its closing texture from that same
 * choice.
 */
using System.Collections;
using System.Collections.Generic;
using FunctionSets;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using MissionScene;
using UnityEngine;
using UnityEngine.UI;

namespace OrderScene
{
    public class OrderControl : ControlBase, IModalStartDelay
    {
        [SerializeField][SetComponent("MainCanvas/Window")]
        private RectTransform _windowPanel;

        [SerializeField][SetComponent("MainCanvas/SceneBottom2")]
        private SceneBottomSystemMenuHandler _SceneBottomSystemMenuHandler;

        [SerializeField][SetComponent("MainCanvas/backGround")]
        private RawImage _backGround;

        [SerializeField][SetComponent("MainCanvas/orderInfo/panel/Apley")]
        private ButtonExpander _startbutton;

        [SerializeField][SetComponent("MainCanvas/orderInfo/panel/Cancel")]
        private ButtonExpander _cancelbutton;

        [SerializeField][SetComponent("MainCanvas/orderList")]
        private OrderListHandler _orderList;

        [SerializeField][SetComponent("MainCanvas/orderInfo")]
        private OrderInfoHandler _orderInfo;

        /// <summary>
        /// Shows the berserk value. Its max1 is the upper limit that OnBerserkUp and OnBerserkDown
        /// clamp to.
        /// </summary>
        [SerializeField]
        private ValueControl _berserks;

        /// <summary>
        /// Berserk level that OnDone passes to SetMission. It is kept between 0 and _berserks.max1.
        /// </summary>
        [SerializeField]
        private int _berserk;
        
        /// <summary>
        /// True when the last accepted mission's connect field was "quest". OnClose uses it to
        /// choose texture 0 instead of texture 1.
        /// </summary>
        private bool _quest;

        private void Awake()
        {
        }

        private void Start()
        {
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
            // The bundles are mounted on every open, including reentry, before the bottom menu is
            // refreshed.
            yield return AssetLoad.AssetBundleMount("commonresource");
            yield return AssetLoad.AssetBundleMount("faces");
            yield return AssetLoad.AssetBundleMount("helpimage");
            yield return AssetLoad.AssetBundleMount("missionimage");

            _SceneBottomSystemMenuHandler.UpdateSetData();

            // When already shown, only input is re-enabled. The menu mode at the end is still set
            // on both paths.
            if (IsShow)
            {
                OnUnlockInput();
            }
            else
            {
                IsShow = true;
                // With no quest saved and nothing stacked yet, start is shown but disabled.
                OnDoneCheck(null);

                _berserks.value1 = UserDataSet.Save.gameData.difficulty2;
                _berserks.max1 = 5;
                // Difficulty 3 allows berserk 0 to 2 and difficulty 4 allows 0 to 5. Any other
                // difficulty allows only 0, so the up and down buttons change nothing. Every case
                // starts the display at 0.
                switch (UserDataSet.Save.gameData.difficulty)
                {
                    case 3:
                        _berserks.value1 = 0;
                        _berserks.max1 = 2;
                        break;
                    case 4:
                        _berserks.value1 = 0;
                        _berserks.max1 = 5;
                        break;
                    default:
                        _berserks.value1 = 0;
                        _berserks.max1 = 0;
                        break;

                }
                _orderList.GetItemsDataPage();
                _orderInfo.ViewClear();

                // A saved quest is rebuilt from questData into a MissionsData, then stacked and
                // shown, so the accepted mission stays visible on the screen.
                if (!string.IsNullOrEmpty(UserDataSet.Save.gameData.quest))
                {
                    var ff = new FunctionSets.MissionJunctionFunction();
                    MissionsData msd = ff.GetData(new MissionsData(), UserDataSet.Save.gameData.questData);
                    _orderInfo.SetDataStack(msd);
                    _orderInfo.ViewData();

                }

                if (_FrontView != null)
                {
                    yield return _FrontView.OpenMotion();
                }
                OnUnlockInputFirst();
                InformationCutinControl.Instance.SetDialogId(11);


            }
            
            // Set on every open, after the open motion on a first open.
            SceneBottomMenuHandler.menuMode = SceneBottomMenuHandler.MenuMode.order;

        }

        /// <summary>
        /// 終了
        /// </summary>
        public override IEnumerator OnClose()
        {
            IsShow = false;
            OnlockInput();
            // _quest is set only in OnDone, so it holds the result of this instance's last accept.
            if (_quest)
            {
                _FrontView.SetTexture(0);
            }
            else
            {
                _FrontView.SetTexture(1);
            }
            yield return _FrontView.CloseMotion(0.2f,0f);
        }

        public override void OnKeyUpdate()
        {
        }

        public override void OnRightClick()
        {
            SceneBottomMenuHandler.ReturnHome();
        }
        

        public void OnDoneCheck(object o)
        {
            // An empty quest means no order is held. Start is shown and enabled only when a
            // stacked mission has enableOrder; otherwise only cancel is shown.
            if (UserDataSet.Save.gameData.quest.Equals(""))
            {
                bool valid = false;

                if (string.IsNullOrEmpty(UserDataSet.Save.gameData.quest))
                {
                    // IsStack is checked first, so GetStackData is read only when something is
                    // stacked.
                    if (_orderInfo.IsStack && _orderInfo.GetStackData<MissionsData>().enableOrder)
                    {
                        valid = true;
                    }
                }
                _startbutton.gameObject.SetActive(true);
                _startbutton.SetInteractableAll(valid);
                _startbutton.SetActiveCheck(valid);

                _cancelbutton.gameObject.SetActive(false);
            }
            else
            {
                _startbutton.gameObject.SetActive(false);
                _cancelbutton.gameObject.SetActive(true);
            }


        }

        /// <summary>
        /// 受注決定
        /// </summary>
        public void OnDone(ButtonEventData  e)
        {
            // Without a stacked mission the button does nothing.
            if (_orderInfo.IsStack)
            {
                MissionsData data = _orderInfo.GetStackData<MissionsData>();
                var missionFunc = new FunctionSets.MissionJunctionFunction();
                missionFunc.SetMission(data.ident, _berserk);
                // The map base data and the bottom menu are reset after the mission is set, and
                // questData is read below only after these steps.
                UserDataSet.Save.mapData.SetEnemyMapBaseDataSetInit();
                //用紙データの初期化
                _SceneBottomSystemMenuHandler.UserStor();
                _SceneBottomSystemMenuHandler.UpdateSetData();

                //クエストか？
                _quest = UserDataSet.Save.gameData.questData.connect.Equals("quest");
                
                // While GameStarter.dummydataFirst is set, the screen stays where it is after
                // accepting.
                if (!GameStarter.dummydataFirst)
                {
                    // A quest unlocks the modal controller and moves to the node named by its
                    // ident. Any other order returns home through OnRightClick.
                    if (_quest)
                    {
                        CoreModalControl.Instance.SetLock(false);
                        
                        CoreModalControl.Instance.RestorModalGoNode(UserDataSet.Save.gameData.questData.ident);
                    }
                    else
                    {
                        OnRightClick();
                    }
                }
            }
        }

        /// <summary>
        /// 受注取り消し
        /// </summary>
        public void OnUserRestor(ButtonEventData ev)
        {
            // The reset runs only when the player answers yes. OnDoneCheck then redraws the
            // buttons from the saved quest.
            DialogControl.QueueDialog("", TextResource.Get("scene_map2", "dialog_restor"), b =>
            {
                if (b)
                {
                    //取り消し処理
                    MissionJunctionFunction missionFunc = new FunctionSets.MissionJunctionFunction();
                    missionFunc.ResetMission();
                    OnDoneCheck(null);
                }
            }, DialogControl.Mode.YesNo);

        }

        /// <summary>
        /// 狂化値アップ
        /// </summary>
        public void OnBerserkUp(ButtonEventData e)
        {
            _berserk++;
            // Clamps to the range 0 to max1 after the step. For example, with max1 2 and _berserk
            // 2, up gives 3, which is clamped back to 2.
            _berserk = Mathf.Max(Mathf.Min(_berserk, (int) _berserks.max1), 0);
            _berserks.value1 = _berserk;
        }

        /// <summary>
        /// 狂化値ダウン
        /// </summary>
        public void OnBerserkDown(ButtonEventData e)
        {
            _berserk--;
            // For example, with _berserk 0, down gives -1, which is clamped to 0.
            _berserk = Mathf.Max(Mathf.Min(_berserk, (int) _berserks.max1), 0);
            _berserks.value1 = _berserk;
        }
    }
}
