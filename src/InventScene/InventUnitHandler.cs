/*
 * Unit screen panel. Show first hides the unit info view, then starts filling the unit list, so
 * the panel opens on the list alone.
 */
using UnityEngine;
using CoreSystem;

namespace InventScene {
    public class InventUnitHandler : CoreMonoBehaviour {

        [SetComponent("this"), SerializeField]
        private GameObject _panel = null;

        [SetComponent("unitList")]
        public UnitScene.UnitListHandler _unitList = null;

        [SetComponent("unitInfo")]
        public UnitScene.UnitInfoHandler _unitInfo = null;

        // Use this for initialization
        void Start() {
        }

        // Update is called once per frame
        void Update() {
        }

        public void Show() {
            _unitInfo.OnHide();
            _unitList.StartSetData();
        }
    }
}
