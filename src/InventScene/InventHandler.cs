/*
 * Holds the character-list panel; ViewMenu has its CharaListHandler start loading and showing its
 * data.
 */
using UnityEngine;
using CoreSystem;

namespace InventScene {

    public class InventHandler : CoreMonoBehaviour {
        [SetComponent("panel"), SerializeField]
        private GameObject _panel = null;

        [SetComponent("panel/chara"), SerializeField]
        private GameObject _chara = null;

        [SetComponent("panel/chara/charaList"), SerializeField]
        private UnitScene.CharaListHandler _charaList = null;

        void Start() {
        }

        void Update() {
        }

        public void ViewMenu() {
            _charaList.StartSetData();
        }
    }
}
