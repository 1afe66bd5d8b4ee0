/*
 * Attached to a list entry, it tints a parent panel while the pointer is over the entry and sends
 * the entry's data to the info handler. On enter the handler shows the hovered mission. On exit
 * SetDataRecall returns the handler to its earlier data. CheckEqualsStack compares missions by
 * ident to tell whether an entry is the stacked one.
 */
using FunctionSets;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace OrderScene
{
    /// <summary>
    /// インフォメーション受信
    /// 機能内容の説明になるのでズレないように設定すること
    /// </summary>
    public class OrderInfoReceiver : InfoReceiverBase
    {
        [SerializeField]
        private Image _parrentPanel;
        [SerializeField]
        private Color _parrentColor;
        [SerializeField]
        private Color _enterColor;



        private void Awake()
        {

        }

        // Start is called before the first frame update
        void Start()
        {
            _parrentPanel.color = _parrentColor;
        }

        // Update is called once per frame
        void Update()
        {
            // The base class's UpdateCheck runs every frame.
            UpdateCheck();
        }

        /// <summary>
        /// カーソルが上に来たとき
        /// </summary>
        public override void OnPointerEnter(PointerEventData ev)
        {
            if(infoHandlerBase != null)
            {
                if (_ExpanderData != null)
                {
                    // An empty entry sends nothing to the handler but still gets the hover color.
                    if(_ExpanderData.Data != null)
                    {
                        infoHandlerBase.SetData(_ExpanderData.Data);
                        infoHandlerBase.OnShow();
                    }
                }

            }
            _parrentPanel.color = _enterColor;
        }

        /// <summary>
        /// カーソルが外れた時
        /// </summary>
        public override void OnPointerExit(PointerEventData ev)
        {
            if (infoHandlerBase != null)
            {
                if (_ExpanderData != null)
                {
                    infoHandlerBase.SetDataRecall();
                }
            }

            _parrentPanel.color = _parrentColor;
        }

        /// <summary>
        /// スタックデータと現在のデータが一致しているか?
        /// </summary>
        public override bool CheckEqualsStack(object stack, object data)
        {
            var st = (MissionsData) stack;
            var ac = (MissionsData) data;
            var ret = false;
            // Returns false when either side is null. Otherwise matching idents count as the same
            // mission.
            if (st != null && ac != null)
            {
                ret = st.ident == ac.ident;
            }
            return ret;
        }

    }

}
