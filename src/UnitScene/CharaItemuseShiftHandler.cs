/*
 * Item-use character panel. It shows five character slots per page from the status list, and it
 * filters slot presses down to usable stacked items. ViewData fills _datalist, and OnSetEvent
 * reads that list, so ViewData must run before a press. ItemusePlaySound maps an item id to one of
 * the button sound clips.
 */
using UnityEngine;

namespace UnitScene
{
    using System;
    using System.Collections.Generic;
    using DataSet;
    using UnityEngine.UI;
    using CoreSystem;
    using CoreSystem.Expander;
    using ItemListInfo;
    using UnitScene;
    using FunctionSets;
    using static FunctionSets.StatusJunction;
    public class CharaItemuseShiftHandler : CoreMonoBehaviour
    {
        [SerializeField]
        private CharaSingleHandler[] _chara;

        [SerializeField]
        private ItemInfoHandler _itemInfo;

        [SerializeField]
        private SkillSetListHandler _itemList;
        [SerializeField]
        private CharaListHandler _charaList;
        [SerializeField]
        private ValuePagesControl _pages;


        [SerializeField]
        private ButtonImageSoundObject _audios;


        [System.Serializable]
        public class HandlerEvent : UnityEngine.Events.UnityEvent<System.Object>
        {

        }

        [SerializeField]
        private HandlerEvent _OnSetEvent;

        private StatusDataList _datalist;


        void Awake()
        {
        }

        // Use this for initialization
        void Start()
        {
            // Starts on the first page; ViewData turns the page number into list offsets.
            _pages.page = 0;
        }

        // Update is called once per frame
        void Update()
        {
        }


        /// <summary>
        /// Reloads the status list each time. Slot i shows entry page × 5 + i, so page 2, slot 3
        /// reads index 13. A null entry hides that slot, and a null slot handler is skipped.
        /// </summary>
        public void ViewData()
        {
            var function = new StatusJunctionFunction();
            _datalist = function.GetCharaStatusList();

            // Assumes _chara has at least five elements.
            for (int i = 0; i < 5; i++)
            {
                if (_chara[i] != null)
                {
                    var idx = (_pages.page * 5) + i;
                    if (_datalist[idx] != null)
                    {
                        _chara[i].gameObject.SetActive(true);
                        _chara[i].ViewData(_datalist[idx]);
                    }
                    else
                    {
                        _chara[i].gameObject.SetActive(false);
                    }

                }
            }
        }


        public void ViewClear()
        {
            for (int i = 0; i < 5; i++)
            {
                if (_chara[i] != null)
                {
                    _chara[i].gameObject.SetActive(false);
                }
            }

        }



        /// <summary>
        /// Returns early unless every guard passes: the item info holds a stack, the bottom menu is
        /// in button mode 1, the stack count is above zero, and its useing value is 2 or 3. It then
        /// uses the same page × 5 + button index arithmetic as ViewData to find the character for
        /// the pressed slot.
        /// </summary>
        public void OnSetEvent(ButtonEventData e)
        {

            var isStack = _itemInfo.IsStack;
            if (!_itemInfo.IsStack)
            {
                return;
            }

            if (SceneBottomMenuHandler.buttonMode != 1)
            {
                return;
            }

            var itemStack = _itemInfo.GetStackData<ItemsData>();
            if (itemStack.count <= 0)
            {
                return;
            }

            if (!(itemStack.useing == 2 || itemStack.useing == 3))
            {
                return;
            }

            var idx = (_pages.page * 5) + e.buttonIndex;
            var chara = _datalist[idx];

        }

        /// <summary>
        /// Ignores n and redraws with the current _pages.page value.
        /// </summary>
        public void OnPage(int n)
        {
            ViewData();
        }

        /// <summary>
        /// The id's position in this thirteen-entry list picks the clip: "i6003" plays
        /// _audios.audios[3]. Ids not in the list play nothing.
        /// </summary>
        public void ItemusePlaySound(string id)
        {
            var chk = new List<string>();

            chk.Add("i6000");
            chk.Add("i6001");
            chk.Add("i6002");
            chk.Add("i6003");
            chk.Add("i6004");
            chk.Add("i6005");
            chk.Add("i6006");
            chk.Add("i6007");
            chk.Add("i6008");
            chk.Add("i6009");
            chk.Add("i6010");
            chk.Add("i6011");
            chk.Add("i6012");

            var idx = chk.FindIndex(a => a == id);
            if (idx < 0)
            {
                return;
            }
            PlaySound(_audios.audios[idx]);
        }
    }
}
