/*
 * Equipment screen panel. Show hides the item info view first, then starts the skill-set list with
 * 0 as its argument, so the panel opens with no item detail on display.
 */
using ItemListInfo;
using UnityEngine;
using CoreSystem;

namespace InventScene {

    public class InventItemHandler : CoreMonoBehaviour {

        [SetComponent("this"), SerializeField]
        private GameObject _panel = null;

        [SetComponent("itemList")]
        public SkillSetListHandler _itemList = null;

        [SetComponent("ItemInfo")]
        public ItemInfoHandler _ItemInfo = null;

        public ItemEditHandler _ItemEdit = null;

        // Use this for initialization
        void Start() {
        }

        // Update is called once per frame
        void Update() {
        }


        /// <summary>
        /// 装備画面を表示
        /// </summary>
        public void Show() {
            _ItemInfo.OnHide();
            _itemList.StartSetData(0);
        }
    }
}
