/*
 * Turns mouse-wheel scroll events on this UI object into one of two UnityEvents set in the
 * inspector. Scrolling up (positive y delta) fires the subtract callback, and scrolling down fires
 * the add callback, so the wheel can step a value down or up.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


using UnityEngine.Events;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/OnScrollReceiver")]
    [DisallowMultipleComponent]
    public class OnScrollReceiver : MonoBehaviour, IScrollHandler
    {

        [SerializeField]
        private OnScrollReceiverEvent _callbackAdd;

        [SerializeField]
        private OnScrollReceiverEvent _callbackSub;

        [System.Serializable]
        public class OnScrollReceiverEvent : UnityEvent { };

        private void Awake()
        {

        }

        void Start()
        {


        }

        public void OnScroll(PointerEventData eventData)
        {
            // Both callbacks must be assigned, or neither fires. A y delta of exactly zero, as
            // from a purely horizontal scroll, fires nothing.
            if (this._callbackAdd != null && this._callbackSub != null)
            {

                if (eventData.scrollDelta.y > 0)
                {
                    _callbackSub.Invoke();
                }
                else if (eventData.scrollDelta.y < 0)
                {
                    _callbackAdd.Invoke();
                }
            }
        }
    }
}
