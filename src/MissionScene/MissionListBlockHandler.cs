/*
 * Shows one row of the mission list. SetData stores the mission in ExpanderData and displays its
 * category icon, name and limit label. A null mission clears the stored data and hides the row's
 * panel. Selection clicks are passed on to the parent list.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using FunctionSets;
using CoreSystem.Expander;

namespace MissionScene {
    public class MissionListBlockHandler : CoreMonoBehaviour {
        [SerializeField]
        private IListBlock _parent;

        [SerializeField]
        [SetComponent("Panel")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("Panel/name")]
        private TextMeshProUGUI _name;

        [SerializeField]
        [SetComponent("Panel/cate")]
        private Image _cate;

        [SerializeField]
        private OrderImageObject _cates;

        [SerializeField]
        [SetComponent("Panel/value")]
        private TextMeshProUGUI _value;

        [SerializeField]
        [SetComponent("this")]
        private ExpanderData _expanderData;


        private void Awake() {
        }
        // Start is called before the first frame update
        void Start() {
        }

        // Update is called once per frame
        void Update() {
        }


        /// <summary>
        /// データの設定を行う
        /// </summary>
        /// <param name="obj"></param>
        public void SetData(MissionsData obj) {
            if(obj != null) {
                _expanderData.Set(obj);
                // The category indexes `_cates.sprites` directly, so it must lie within that
                // array.
                _cate.sprite = _cates.sprites[obj.category];
                if(GameDatas.debugSwitch[DebugSwitch.IdDisp]) {
                    // When the IdDisp debug switch is on, the ident is prefixed to the name, e.g.
                    // ident 12 with name X shows "12:X".
                    _name.text = obj.ident + ":" + obj.name;
                }
                else {
                    _name.text = obj.name;
                }
                _value.text = GetLimitStr(obj.limit, obj.advanceLimit);
                _panel.SetActive(true);
            }
            else {
                // The stored data is cleared along with hiding the panel, so a hidden row holds no
                // mission from an earlier page.
                _expanderData.Set(null);
                _panel.SetActive(false);
            }
        }



        /// <summary>
        /// 制限文字を生成して返す
        /// </summary>
        /// <param name="ix"></param>
        /// <param name="ad"></param>
        /// <returns></returns>
        public string GetLimitStr(int ix, string ad) {
            // Uses the same limit-to-text mapping as MissionInfoHandler.GetLimitStr, so the row
            // and the detail panel show matching labels.
            return
            ix switch
            {
                -1 => ad,
                0 => "期限無し",
                _ => StringExtensions.Params("{0}章終了", ix),

            };
        }


        /// <summary>
        /// クリックイベント
        /// </summary>
        public void OnSelect(ButtonEventData e) {
            // Only the selection is forwarded to the owning list; double clicks are not.
            _parent.OnSelect(e);
        }

        public void OnDoubleClick(ButtonEventData e) {
        }
    }
}
