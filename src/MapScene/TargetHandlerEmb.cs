/*
 * Emblem target that collects by shrinking its emblem to zero. Awake records the emblem's
 * transform and its starting scale, so Action can restart the shrink from full size and
 * ResetPosition can restore it.
 */
using UnityEngine;
using System.Collections;
using DataSet;
using System.Collections.Generic;
using DG.Tweening;

namespace MapScene
{
    public class TargetHandlerEmb : TargetHandler
    {
        private PositionBackup _emblems;

        private Vector3 _scale;

        /// <summary>
        /// Requires Emblems to be assigned, because its transform is read here.
        /// </summary>
        void Awake()
        {
            _emblems = new PositionBackup(Emblems);
            _scale = Emblems.transform.localScale;
        }


        /// <summary>
        /// b true leaves the emblem at scale zero and inactive; b false does nothing.
        /// </summary>
        public override void Actioned(bool b, bool op, int ix)
        {
            if (b == true)
            {
                Emblems.transform.localScale = Vector3.zero;
                Emblems.SetActive(false);
            }
        }


        public override IEnumerator Action(bool b, bool op, int ix)
        {
            if (b == true)
            {
                this.Actioned(b, op, ix);
                yield break;
            }
            
            // The emblem is set back to its recorded scale before tweening, so the shrink always
            // starts from full size.
            Emblems.transform.localScale = _scale;
            
            Emblems.transform.DOScale(0,0.8f).SetEase(Ease.OutQuart);
            // Waits 0.3 s, which is shorter than the 0.8 s tween, so Active(true) runs while the
            // emblem is still shrinking.
            yield return new WaitForSeconds(0.3f);
            this.Active(true);

        }

        public override void ResetPosition()
        {
            _emblems.Reset();
        }

        public override void Active(bool b)
        {
           Emblems.SetActive(b);
        }
    }
}
