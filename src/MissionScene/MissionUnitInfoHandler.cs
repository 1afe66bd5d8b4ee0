/*
 * Displays a unit's details on a panel and keeps the unit's data object in ExpanderData, which the
 * read-only `data` property exposes. ResetDraw blanks the name, two values and the lp value and
 * maximum. Because Awake calls ResetDraw, the panel starts empty.
 */
using TMPro;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine.UI;


namespace MissionScene {
    public class MissionUnitInfoHandler : CoreMonoBehaviour {
        [SerializeField]
        [SetComponent("panel")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("panel/name")]
        private ValueControl _name;

        [SerializeField]
        [SetComponent("panel/Image")]
        private Image _image;

        [SerializeField]
        [SetComponent("panel/values{0}", 2)]
        private ValueControl[] _values;

        [SerializeField]
        [SetComponent("panel/lp")]
        private ValueControl _lp;

        [SerializeField]
        [SetComponent("this")]
        private ExpanderData _data;
        public ExpanderData data { get { return _data; } }

        void Awake() {
            // This runs in Awake, so the fields are blank before the first frame is drawn.
            ResetDraw();
        }
        void Start() {
        }
        void Update() {
        }

        /// <summary>
        /// パネルの表示
        /// </summary>
        /// <param name="b"></param>
        public void PanelActive(bool b) {
            _panel.SetActive(b);
        }

        public void SetData(System.Object o) {
            // The object is only stored here. Nothing on the panel is redrawn by this call.
            _data.Set(o);
        }

        /// <summary>
        /// リアルタイム表示更新
        /// </summary>
        public void UpdateDraw() {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void ResetDraw() {
            _name.text = "";
            _values[0].value1 = 0;
            _values[1].value1 = 0;
            _lp.value1 = 0;
            // The lp maximum is zeroed as well as its value, so no stale capacity stays on the
            // gauge.
            _lp.max1 = 0;
        }

    }
}
