/*
 * Shows the current mission from the game info data on the order-info display, or clears that
 * display when no mission is set. Each call to Show reads the game info afresh.
 */
using UnityEngine;
using OrderScene;
using FunctionSets;
using CoreSystem;

namespace InventScene {
    public class InventDataHandler : CoreMonoBehaviour {

        [SetComponent("this"), SerializeField]
        private GameObject _panel = null;

        [SetComponent("orderInfo"), SerializeField]
        private OrderInfoHandler _orderInfo = null;

        void Start() {
        }

        void Update() {
        }

        /// <summary>
        /// ゲームデータを表示
        /// </summary>
        public void Show() {
            GameInfoData gameInfoData = new GamedataJunctionFunction().GetGameInfoData();
            if (gameInfoData.mission != null) {
                _orderInfo.SetShowStack(gameInfoData.mission);
            }
            else {
                _orderInfo.ViewClear();
            }
        }



    }
}
