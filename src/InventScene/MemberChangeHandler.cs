/*
 * A passive member panel driven by InventControl. It is opened, toggled and redrawn with a slot
 * list handed in, and draws one CharaSingleHandler per block in _blockList.
 */
using UnityEngine;
using FunctionSets;
using UnitScene;
using CoreSystem.Expander;

namespace InventScene {
    public class MemberChangeHandler : CoreSystem.CoreMonoBehaviour {

        [SerializeField]
        private GameObject _panel = null;

        [SerializeField]
        private CharaSingleHandler[] _blockList = null;

        private void Start() {
        }

        private void Update() {
        }

        public void OnOpen(StatusJunction.StatusDataList d) {
            IsShow = true;
            ViewUpdate(d);
            _panel.SetActive(true);
        }

        public void OnClose() {
            IsShow = false;
            _panel.SetActive(false);
        }

        public void OnShow(ButtonEventData e) {
        }

        public void OnHide(ButtonEventData e) {
            OnClose();
        }

        public void OnShowHide(StatusJunction.StatusDataList d) {
            // Toggles on the panel's active state rather than IsShow.
            if (_panel.activeSelf) {
                OnClose();
            }
            else {
                OnOpen(d);
            }
        }

        public void OnApply(ButtonEventData e) {
        }

        public void GetDatas() {
        }

        // 表示の更新
        public void ViewUpdate(StatusJunction.StatusDataList d) {
            // 表示情報の更新
            for (int i = 0; i < _blockList.Length; i++) {
                // d must have at least as many entries as _blockList. Empty slots are drawn with
                // null and have dragging turned off.
                this._blockList[i].ViewData(d[i]);
                //ドラッグの有効・無効
                this._blockList[i].gameObject.GetComponent<DrugExpander>().enableDrag = d[i] != null;
            }
        }

    }
}
