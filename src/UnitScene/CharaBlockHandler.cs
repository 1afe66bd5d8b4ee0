using UnityEngine;
using UnityEngine.UI;

using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace UnitScene
{
    /// <summary>
    /// キャラブロックハンドラー
    /// </summary>
    public class CharaBlockHandler : CoreMonoBehaviour
    {
        /// <summary>
        /// 受信用、親
        /// </summary>
        [SerializeField]
        private OnSelectedInterface _parent = null;

        /// <summary>
        /// チャラ
        /// </summary>
        [SerializeField]
        [SetComponent("chara")]
        private CharaSingleHandler _chara = null;

        /// <summary>
        /// 本体ボタン
        /// </summary>
        [SerializeField]
        [SetComponent("Button")]
        private ButtonExpander _Button = null;
        /// <summary>
        /// データ
        /// </summary>
        [SerializeField]
        [SetComponent("Button")]
        private ExpanderData _expanderData = null;





        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }


        /// <summary>
        /// ステータスを定義する
        /// </summary>
        /// <param name="obj"></param>
        public void SetData(StatusData obj)
        {
            // A null status hides the character view and also hands null to _expanderData, instead
            // of leaving the previous status stored there. _expanderData and _Button are both
            // taken from the "Button" child.
            if (obj != null)
            {
                _expanderData.Set(obj);
                _chara.ViewData(obj);
                _chara.gameObject.SetActive(true);
            }
            else
            {
                _expanderData.Set(null);
                _chara.gameObject.SetActive(false);
            }
        }



        /// <summary>
        /// 選択イベント
        /// </summary>
        /// <param name="e">イベント情報</param>
        public void OnSelect(ButtonEventData e)
        {
            // Selection is forwarded only when a parent is assigned. Without one, the event is
            // dropped.
            if (_parent != null)
            {
                _parent.OnSelected(e);
            }
        }

        /// <summary>
        /// ダブルクリック
        /// </summary>
        /// <param name="e"></param>
        public void OnDoubleClick(ButtonEventData e)
        {
        }
    }
}
