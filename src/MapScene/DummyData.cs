/*
 * Holds inspector-set values on a Unity component that also receives the game starter's awake and
 * start callbacks. The values are a category number, a mission count, an event flag, mission and
 * map strings, a difficulty and four resource amounts.
 */
using UnityEngine;
using CoreSystem;
using DataSet;

namespace MapScene {
    public class DummyData : MonoBehaviour, IGameStarterCallback {
        [SerializeField]
        private int _category;
        [SerializeField]
        private int _missions;
        [SerializeField]
        private bool _event;

        void Awake() {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        void Start() {
        }

        void Update() {
        }
        public void AwakeCallBack() {
        }
        public void StartCallBack() {
        }

        /// <summary>
        /// Returns a newly constructed DivisionData. None of the arguments are read, and the ref
        /// parameter n is left unchanged.
        /// </summary>
        public DivisionData dummytest(int i, ref int n, int dm) {
            var d = new DivisionData();
            return d;
        }

        /// <summary>
        /// ダンジョン生成
        /// </summary>
        public void CreateDivisionData() {
        }




        [SerializeField]
        private string _mission = "";

        [SerializeField]
        private string _maps0 = "";

        [SerializeField]
        private string _maps1 = "";

        /// <summary>
        /// The default map data key is used as written whenever the scene or prefab doesn't
        /// override it.
        /// </summary>
        [SerializeField]
        private string _mapdata = "Maps_999h";

        [SerializeField]
        private int _difficulty = 1;

        /// <summary>
        /// Each resource amount starts at 99999 when the component is added in the editor. Values
        /// saved in the scene or prefab take precedence over these initializers.
        /// </summary>
        [SerializeField]
        private int _food = 99999;

        [SerializeField]
        private int _magic = 99999;

        [SerializeField]
        private int _material = 99999;

        [SerializeField]
        private int _gold = 99999;

    }
}
