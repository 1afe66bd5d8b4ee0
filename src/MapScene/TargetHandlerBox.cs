/*
 * Box-style target that opens a box by rotating it to -90° on X (Types 0–2), or shrinks its emblem
 * to zero (Types 5). Awake snapshots the box so ResetPosition can undo the rotation. Action
 * animates the change and then calls Active(true); Actioned jumps straight to the end pose.
 */
using UnityEngine;
using System.Collections;
using DataSet;
using System.Collections.Generic;
using DG.Tweening;

namespace MapScene
{
    public class TargetHandlerBox : TargetHandler
    {
        [SerializeField]
        public GameObject Boxs;


        private PositionBackup _boxs;
        private PositionBackup _lights;

        private Vector3 _scale;

        void Awake()
        {
            // Needs Awake to have run before ResetPosition; an unassigned Boxs gives a backup
            // whose Reset does nothing.
            _boxs = new PositionBackup(Boxs);
        }


        /// <summary>
        /// Instant version of Action. It sets the world Euler angles, while the tween in Action
        /// rotates local angles; both aim at (-90, 0, 0).
        /// </summary>
        public override void Actioned(bool b, bool op, int ix)
        {
            if (b == true)
            {
                switch (Types)
                {
                    case 0:
                        if (Boxs != null)
                        {
                            Boxs.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
                        }
                        break;
                    case 1:
                        if (Boxs != null)
                        {
                            Boxs.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
                        }
                        break;
                    case 2:
                        if (Boxs != null)
                        {
                            Boxs.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
                        }
                        break;
                    case 5:
                        if (Emblems != null)
                        {
                            Emblems.transform.localScale = Vector3.zero;
                        }
                        break;
                }
            }

        }


        /// <summary>
        /// When b is true the end state is applied at once and no frame passes. Otherwise the tween
        /// starts and the coroutine waits its full 0.5 s before re-activating Boxs. Types outside
        /// 0, 1, 2 and 5 start no tween but still wait and activate.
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
                    // Unlike Actioned, this path does not null-check Boxs or Emblems.
                    Boxs.transform.DOLocalRotate(new Vector3(-90f, 0f, 0f), 0.5f).SetEase(Ease.InQuart);
                    break;
                case 1:
                    Boxs.transform.DOLocalRotate(new Vector3(-90f, 0f, 0f), 0.5f).SetEase(Ease.InQuart);
                    break;
                case 2:
                    Boxs.transform.DOLocalRotate(new Vector3(-90f, 0f, 0f), 0.5f).SetEase(Ease.InQuart);
                    break;
                case 5:
                    Emblems.transform.DOScale(0, 0.5f).SetEase(Ease.OutQuart);
                    break;
            }
            yield return new WaitForSeconds(0.5f);
            this.Active(true);

        }

        public override void ResetPosition()
        {
            _boxs.Reset();
        }

        public override void Active(bool b)
        {
            if (Boxs != null)
            {
                Boxs.SetActive(b);
            }
        }
    }
}
