/*
 * Raises UnityEvents set in the inspector for mouse-wheel scrolling while isWheelEnable is true. A
 * negative y delta fires m_OnWheelUp and a positive one fires m_OnWheelDown.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Expander/WheelExpander")]
    [DisallowMultipleComponent]
    public class WheelExpander : MonoBehaviour, IScrollHandler, IEventSystemHandler
    {

        [SerializeField]
        protected GameObject m_ParentControl = null;

        [SerializeField]
        protected UnityEvent m_OnWheelUp = null;

        [SerializeField]
        protected UnityEvent m_OnWheelDown = null;

        public bool isWheelEnable = true;


        private void Update()
        {

        }

        public void OnScroll(PointerEventData eventData)
        {
            if (isWheelEnable)
            {
                // Deltas within ±0.1 are ignored, so small or horizontal scrolls fire nothing.
                // Both events must be assigned once the wheel moves further than that.
                if (eventData.scrollDelta.y < -0.1f)
                {
                    m_OnWheelUp.Invoke();
                }
                else if (eventData.scrollDelta.y > 0.1f)
                {
                    m_OnWheelDown.Invoke();
                }
            }
        }



    }
}
