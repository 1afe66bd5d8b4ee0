/*
 * UI receiver that feeds its ExpanderData payload to an InfoHandlerBase. Hovering shows the
 * payload, leaving calls SetDataRecall, and a single left click stores the payload in the
 * handler's stack or clears it. Each frame UpdateCheck shows the _check object while the stack
 * matches this payload, and clears the stack when _enableTarget is hidden. Matching and clicks go
 * through virtual hooks for subclasses, or through an IExtraReceiver component when one is
 * assigned. If the handler is not set, it is found by object name when needed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem.Expander;

namespace CoreSystem
{
    public class InfoReceiverBase : CoreMonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// Fetches the Image on _check once and caches it; stays null while _check is unassigned.
        /// </summary>
        protected Image _checkImage { get { if (_check != null && _image == null) { _image = _check.GetComponent<Image>(); } return _image; } }

        [SerializeField]
        protected GameObject _enableTarget;
        [SerializeField]
        protected GameObject _check;
        [SerializeField]
        public bool Intaractalbe = true;
        [SerializeField]
        protected bool _playsound = true;
        private Image _image;


        [SerializeField]
        protected ExpanderData _ExpanderData;

        public object Data {
            get {
                if(_ExpanderData != null) {
                    return _ExpanderData.Data;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns default(T) when there is no payload; a payload of another type throws
        /// InvalidCastException.
        /// </summary>
        public T Get<T>() {
            T d = default(T);
            if (_ExpanderData != null && _ExpanderData.Data != null)
            {
                d = (T)_ExpanderData.Data;
            }
            return d;
        }

        [SerializeField]
        protected InfoHandlerBase _infoHandlerBase;
        [SerializeField]
        protected string _infoHandlerBaseName;


        public bool NotClear = true;
        public bool LockStack = false;

        /// <summary>
        /// Searches by _infoHandlerBaseName with GameObject.Find, which finds only active objects,
        /// and repeats the search on every access until one is found.
        /// </summary>
        protected InfoHandlerBase infoHandlerBase { get {
                if (_infoHandlerBase == null)
                {
                    GameObject o = GameObject.Find(_infoHandlerBaseName);
                    if (o != null)
                    {
                        _infoHandlerBase = o.GetComponent<InfoHandlerBase>();
                    }
                }
                return _infoHandlerBase; } }

        [SerializeField]
        protected GameObject _IExtraReceiver;


        void Awake() {
            
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            UpdateCheck();
        }

        public void UpdateCheck() {
            if(infoHandlerBase != null && _check != null) {
                // _enableTarget must be assigned, because it is read whenever a handler and _check
                // exist.
                if (_enableTarget.activeSelf)
                {
                    bool b = false;
                    if (_ExpanderData != null && !_ExpanderData.IsNull){
                        b = EqualsStack();
                        // SetActive is called only when the state changes, and an empty payload
                        // leaves the check as it was.
                        if( _check.gameObject.activeSelf != b){ _check.gameObject.SetActive(b); }
                    }
                }
                else
                {
                    // When the target is hidden, the stack is cleared if it holds this payload,
                    // and the check is hidden.
                    if (EqualsStack()) { infoHandlerBase.ClearStack(true); }
                    if (_check.gameObject.activeSelf) { _check.gameObject.SetActive(false); }
                }
            }
        }

        /// <summary>
        /// With an IExtraReceiver the comparison is handed to it. Otherwise the handler's stack
        /// entry for Data is compared through CheckEqualsStack, which returns false unless a
        /// subclass overrides it.
        /// </summary>
        public bool EqualsStack() {
            bool r = false;
            if (_IExtraReceiver != null) {
                if (Data != null) {
                    r = _IExtraReceiver.GetComponent<IExtraReceiver>().CheckEqualsStack(Data);
                }
            } else {
                object d = infoHandlerBase.GetStackData(Data);
                if (d != null && Data != null){ r = CheckEqualsStack(d, Data); }
            }
            return r;
        }

        public virtual bool CheckEqualsStack(object stack,object data) { return false; }

        /// <summary>
        /// Gives subclasses the first say on a click: a true result from OnSetDataStack skips the
        /// default set and clear logic.
        /// </summary>
        private bool OnSetDataStackEvent() {
            bool r = false;
            object d = infoHandlerBase.GetStackData(Data);
            if (d != null && Data != null) { r = OnSetDataStack(d, Data); }
            return r;
        }

        protected virtual bool OnSetDataStack(object stack, object data) { return false; }

        private void OnClearStackEvent() {
            object d = infoHandlerBase.GetStackData(Data);
            if (d != null && Data != null) { OnClearStack(d, Data); }
        }

        protected virtual void OnClearStack(object stack, object data) { }

        protected virtual void OnPointerClickData(PointerEventData ev) { }

        public virtual void OnPointerClick(PointerEventData ev)
        {
            if (infoHandlerBase != null && _ExpanderData != null && Intaractalbe)
            {
                if (ev.button == PointerEventData.InputButton.Left)
                {
                    // Double clicks leave the stack unchanged but still reach OnPointerClickData
                    // below.
                    if (ev.clickCount == 2) { }
                    else if (ev.clickCount == 1)
                    {
                        // Clicking the payload that is already selected deselects it when NotClear
                        // is true.
                        if (EqualsStack() && NotClear) { OnClearStackEvent(); infoHandlerBase.ClearStack(_ExpanderData.Data); }
                        else if (!OnSetDataStackEvent()) {
                            // Clicking an empty slot while the handler holds a stack clears the
                            // stack and hides the panel, unless LockStack is set.
                            if (_ExpanderData.IsNull && infoHandlerBase.IsStack)
                            {
                                if (!LockStack)
                                {
                                    if (_playsound) soundResources.PlayTick2();
                                    OnClearStackEvent();
                                    infoHandlerBase.ClearStack(null);
                                    infoHandlerBase.OnHide();
                                }
                            }
                            else if (!_ExpanderData.IsNull) {
                                // The tick plays only when the handler reports that this payload
                                // already matches its stack.
                                if (_playsound && infoHandlerBase.EqualsStack(_ExpanderData.Data)) soundResources.PlayTick2();
                                infoHandlerBase.SetDataStack(_ExpanderData.Data);
                                infoHandlerBase.OnShow();
                            }
                        }
                    }
                    OnPointerClickData(ev);
                }
            }
        }

        



        /// <summary>
        /// Hover shows the payload but, unlike clicks, ignores Intaractalbe, and does nothing for a
        /// null payload.
        /// </summary>
        public virtual void OnPointerEnter(PointerEventData ev)
        {
            if (infoHandlerBase != null && _ExpanderData != null)
            {
                if (_ExpanderData.Data != null) {
                    infoHandlerBase.SetData(_ExpanderData.Data);
                    infoHandlerBase.OnShow();
                }
            }
        }

        public virtual void OnPointerExit(PointerEventData ev)
        {
            if (infoHandlerBase != null && _ExpanderData != null)
            {
                infoHandlerBase.SetDataRecall();
            }
        }

        /// <summary>
        /// Editor reset and validation resolve _check and _ExpanderData the same way, through
        /// CheckComponents.
        /// </summary>
        public override void ResetComponent()
        {
            _check = this.CheckComponents<GameObject>(_check, "Check");
            _ExpanderData = this.CheckComponents<ExpanderData>(_ExpanderData, "this");
        }

        public override void OnValidateComponent()
        {
            _check = this.CheckComponents<GameObject>(_check, "Check");
            _ExpanderData = this.CheckComponents<ExpanderData>(_ExpanderData, "this");
        }
    }

}
