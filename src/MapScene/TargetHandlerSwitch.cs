/*
 * Switch target shown as two objects. For Types 0 it hides Off and shows On, either at once
 * through Actioned or inside Action before a 0.5 s pause. Other Types change nothing.
 */
using UnityEngine;
using System.Collections;
using DataSet;
using System.Collections.Generic;
using DG.Tweening;

namespace MapScene
{
    public class TargetHandlerSwitch : TargetHandler
    {
        [SerializeField]
        public GameObject Off;
        [SerializeField]
        public GameObject On;

        void Awake()
        {
        }


        public override void Actioned(bool b, bool op, int ix)
        {
            if (b == true)
            {
                if (Types == 0)
                {
                    if (Off != null && On != null)
                    {
                        Off.SetActive(false);
                        On.SetActive(true);
                    }
                }
            }
        }


        /// <summary>
        /// b true applies the swap with no delay. For b false the swap also happens immediately and
        /// is followed by a 0.5 s wait, so callers that wait on this coroutine pause for that time.
        /// </summary>
        public override IEnumerator Action(bool b, bool op, int ix)
        {
            if (b == true)
            {
                this.Actioned(b, op, ix);
                yield break;
            }

            switch (Types)
            {
                case 0:
                    if (Off != null && On != null)
                    {
                        Off.SetActive(false);
                        On.SetActive(true);
                    }
                    break;
                case 1:
                    break;
            }
            yield return new WaitForSeconds(0.5f);

        }

        /// <summary>
        /// Empty overrides: this target has no transform to restore and no active flag to toggle.
        /// </summary>
        public override void ResetPosition()
        {

        }

        public override void Active(bool b)
        {

        }
    }
}
