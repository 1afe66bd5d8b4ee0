/*
 * Forwards system button events to the adventure controllers. Hiding the window goes to
 * AdventureUiControl, and each other handler passes its ButtonEventData to the AdventureControl
 * method of the same name. The component holds no state of its own.
 */
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.AdvSystem
{
    public class SystemButtonHandler : CoreMonoBehaviour
    {
        /// <summary>
        /// Both references must be assigned, since each handler calls into them without a null
        /// check.
        /// </summary>
        [SerializeField] AdventureControl _control;
        [SerializeField] AdventureUiControl _ui;

        void Start()
        {
        }

        void Update()
        {
        }

        public void OnWindowHide(ButtonEventData e)
        {
            // The event data is not passed on; hiding takes no arguments.
            _ui.OnWindowHide();
        }

        public void OnClick(ButtonEventData e)
        {
            _control.OnClick(e);
        }
        public void OnSaveShow(ButtonEventData e)
        {
            _control.OnSaveShow(e);
        }

        public void OnLoadShow(ButtonEventData e)
        {
            _control.OnLoadShow(e);
        }

        public void OnQuickSave(ButtonEventData e)
        {
            _control.OnQuickSave(e);
        }

        public void OnQuickLoad(ButtonEventData e)
        {
            _control.OnQuickLoad(e);
        }

        public void OnOptionShow(ButtonEventData e)
        {
            _control.OnOptionShow(e);
        }
        public void OnLogShow(ButtonEventData e)
        {
            _control.OnLogShow(e);
        }
        public void OnLogShowSelect(ButtonEventData e)
        {
            _control.OnLogShowSelect(e);
        }

        public void OnHelpManuScene(ButtonEventData e)
        {
            _control.OnHelpManuScene(e);
        }
    }
}
