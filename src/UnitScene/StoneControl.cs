/*
 * Modal screen control that registers itself as the active modal on Start. On its first open it
 * fills the unit list, plays the front view's open motion and sets information dialog 1. Further
 * opens only unlock input. IsShow records whether the screen is currently shown.
 */
using UnityEngine;
using System.Collections;

namespace UnitScene
{
    using System.Collections.Generic;
    using UnityEngine.UI;
    using CoreSystem;
    using DataSet;
    public class StoneControl : ControlBase , IModalStartDelay
    {
        [SerializeField]
        [CoreSystem.SetComponent("EventCanvas/unitList")]
        UnitListHandler _unitList;

        // Use this for initialization
        void Awake() { }

        void Start ()
        {
            CoreModalControl.Instance.ActiveModal(gameObject);
        }
	
        // Update is called once per frame
        void Update () {

        }


        /// <summary>
        /// When already shown, only input is unlocked; the list is not refilled and the open motion
        /// is not replayed.
        /// </summary>
        public override IEnumerator OnOpen()
        {

            if (IsShow == true)
            {
                OnUnlockInput();
            }
            else
            {
                IsShow = true;


                _unitList.StartSetData();

                if (_FrontView != null)
                {
                    yield return _FrontView.OpenMotion();
                }
                // Input unlocks only after the open motion has finished, when a front view exists.
                OnUnlockInputFirst();

                var ic = InformationCutinControl.Instance;

                ic.SetDialogId(1);

            }
        }

        public override IEnumerator OnClose()
        {
            IsShow = false;
            // Input is locked before the 0.2 s close motion, and IsShow is cleared, so the next
            // OnOpen runs the full first-open path again.
            OnlockInput();
            if (_FrontView != null)
            {
                yield return _FrontView.CloseMotion(0.2f);
            }

        }
        public override void OnKeyUpdate()
        {
        }
        public override void OnRightClick()
        {
        }
    }
}
