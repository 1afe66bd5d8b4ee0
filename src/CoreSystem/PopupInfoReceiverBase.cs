/*
 * Hover-only popup trigger. Entering sends the ExpanderData payload to an InfoHandlerBase assigned
 * in the inspector and shows it, optionally moving it first; leaving calls SetDataRecall.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem.Expander;

namespace CoreSystem{
    public class PopupInfoReceiverBase : CoreMonoBehaviour, IPointerEnterHandler, IPointerExitHandler {


        [SerializeField]
        public bool Intaractalbe = true;
        [SerializeField]
        protected ExpanderData _ExpanderData;
        [SerializeField]
        protected InfoHandlerBase _infoHandlerBase;
        [SerializeField]
        protected bool _fix = false;
        [SerializeField]
        protected bool _pointer = false;
        [SerializeField]
        protected Vector2 _Offset;

        void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public virtual void OnPointerEnter(PointerEventData ev)
        {
            if (Intaractalbe && _infoHandlerBase != null && _ExpanderData != null)
            {
                // _fix takes precedence over _pointer: the handler's InfoPanel is placed at this
                // element's position plus _Offset, so an element at (100, 200) with offset (0,
                // -50) puts it at (100, 150).
                if (_fix)
                {
                    RectTransform vres = gameObject.GetComponent<RectTransform>();
                    RectTransform vhand = _infoHandlerBase.InfoPanel.GetComponent<RectTransform>();
                    Vector2 s = (Vector2)vres.position + _Offset;
                    vhand.position = s;
                }
                else if (_pointer)
                {
                    // Pointer mode moves the handler's own RectTransform, not InfoPanel, to the
                    // pointer position plus _Offset.
                    RectTransform vhand = _infoHandlerBase.GetComponent<RectTransform>();
                    Vector2 s = ev.position + _Offset;
                    vhand.position = s;
                }
                _infoHandlerBase.SetData(_ExpanderData.Data);
                _infoHandlerBase.OnShow();
            }
        }

        public virtual void OnPointerExit(PointerEventData ev)
        {
            // Exit does not check Intaractalbe, so the recall happens even on a disabled receiver.
            if (_infoHandlerBase != null && _ExpanderData != null)
            {
                _infoHandlerBase.SetDataRecall();
            }
        }
    }

}
