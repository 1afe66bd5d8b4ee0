/*
 * Opens or slides one or two door objects according to the inherited Types code: 0 and 1 rotate,
 * 10 and 11 slide along X, 20 slides along Y, and codes 1 and 11 move both doors. Awake records
 * each assigned door's starting transform in a PositionBackup. Action either places the doors at
 * once through Actioned or tweens them with DOTween over half a second. ResetPosition hands back
 * to those backups, while Active and SetState toggle the doors and the Emblems object.
 */
using UnityEngine;
using System.Collections;
using DataSet;
using System.Collections.Generic;
using DG.Tweening;

namespace MapScene
{
    public class TargetHandlerDoors : TargetHandler
    {
        [SerializeField]
        public GameObject Door1;
        [SerializeField]
        public GameObject Door2;

        /// <summary>
        /// Created only in Awake and only when the matching door is assigned, so these stay null
        /// for an empty door slot.
        /// </summary>
        private PositionBackup _door1;
        private PositionBackup _door2;

        /// <summary>
        /// Distance added to or subtracted from the backed-up position on one axis by the instant
        /// branch of Actioned.
        /// </summary>
        float slidv = 2.3f;

        /// <summary>
        /// Runs before any Action or Actioned call, so the backups hold the doors' scene-start
        /// transforms.
        /// </summary>
        void Awake()
        {
            if (Door1 != null)
            {
                _door1 = new PositionBackup(Door1);
            }
            if (Door2 != null)
            {
                _door2 = new PositionBackup(Door2);
            }
        }

        /// <summary>
        /// Only acts when b is true; op and ix are not read. The rotation cases keep the backed-up
        /// X and Z angles and zero only Y. The slide cases offset the backed-up position by slidv.
        /// </summary>
        public override void Actioned(bool b, bool op, int ix)
        {
            if (b == true)
            {
                var r = this.Types;
                switch (r)
                {
                    case 0:
                        var r1 = 0f;
                        if (Door1 != null)
                        {
                            r1 = _door1.rotation.y;
                            r1 = 0f;
                            Vector3 ax = _door1.rotation;
                            ax.y = r1;
                            Door1.transform.localEulerAngles = ax;
                        }
                        break;
                    case 1:
                        var r2 = 0f;
                        if (Door1 != null)
                        {
                            r2 = _door1.rotation.y;
                            r2 = 0f;
                            Vector3 ay = _door1.rotation;
                            ay.y = r2;
                            Door1.transform.localEulerAngles = ay;
                        }
                        var r3 = 0f;
                        if (Door2 != null)
                        {
                            r3 = _door2.rotation.y;
                            r3 = 0f;
                            Vector3 az = _door2.rotation;
                            az.y = r3;
                            Door2.transform.localEulerAngles = az;
                        }
                        break;
                    case 10:
                        var r4 = 0f;
                        if (Door1 != null)
                        {
                            r4 = _door1.position.x;
                            r4 = r4 - slidv;
                            Vector3 ax = _door1.position;
                            ax.x = r4;
                            Door1.transform.position = ax;
                        }
                        break;
                    // With a backed-up X of 5, Door1 lands at 2.7 and Door2 at 7.3, so the pair
                    // part in opposite directions.
                    case 11:
                        var r5 = 0f;
                        var r6 = 0f;
                        if (Door1 != null)
                        {
                            r5 = _door1.position.x;
                            r5 = r5 - slidv;
                            Vector3 ay = _door1.position;
                            ay.x = r5;
                            Door1.transform.position = ay;
                        }
                        if (Door2 != null)
                        {
                            r6 = _door2.position.x;
                            r6 = r6 + slidv;
                            Vector3 az = _door2.position;
                            az.x = r6;
                            Door2.transform.position = az;
                        }
                        break;
                    case 20:
                        var r7 = 0f;
                        if (Door1 != null)
                        {
                            r7 = _door1.position.y;
                            r7 = r7 - slidv;
                            Vector3 ax = _door1.position;
                            ax.y = r7;
                            Door1.transform.position = ax;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// A true b makes the doors jump to their end state and ends the coroutine at once, with no
        /// wait.
        /// </summary>
        public override IEnumerator Action(bool b, bool op, int ix)
        {
            if (b == true)
            {
                this.Actioned(b, op, ix);
                yield break;
            }

            // An unmatched Types value starts no tween but still reaches the half-second wait
            // below.
            switch (Types)
            {
                case 0:
                    if (Door1 != null)
                    {
                        // The tween animates the door to all-zero local angles, unlike the instant
                        // branch, which keeps the backed-up X and Z.
                        Door1.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutCubic);
                    }
                    break;
                case 1:
                    if (Door1 != null)
                    {
                        Door1.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutCubic);
                    }
                    if (Door2 != null)
                    {
                        Door2.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutCubic);
                    }
                    break;
                case 10:
                    if (Door1 != null)
                    {
                        // These tween targets are fixed local coordinates, not offsets from the
                        // backed-up position or slidv.
                        Door1.transform.DOLocalMoveX(-3f, 0.5f).SetEase(Ease.InOutCubic);
                    }
                    break;
                case 11:
                    if (Door1 != null)
                    {
                        Door1.transform.DOLocalMoveX(-2f, 0.5f).SetEase(Ease.InOutCubic);
                    }
                    if (Door2 != null)
                    {
                        Door2.transform.DOLocalMoveX(2f, 0.5f).SetEase(Ease.InOutCubic);
                    }
                    break;
                case 20:
                    if (Door1 != null)
                    {
                        Door1.transform.DOLocalMoveY(-5f, 0.5f).SetEase(Ease.InOutCubic);
                    }
                    break;
            }
            // Matches the 0.5 second tween length, so a caller that yields on this coroutine
            // resumes after the doors finish moving.
            yield return new WaitForSeconds(0.5f);
        }

        /// <summary>
        /// Checks the backups rather than the door fields, so a door that was unassigned at Awake
        /// is skipped.
        /// </summary>
        public override void ResetPosition()
        {

            if (_door1 != null)
            {
                _door1.Reset();
            }
            if (_door2 != null)
            {
                _door2.Reset();
            }

        }

        public override void Active(bool b)
        {
            if (Door1 != null)
            {
                Door1.SetActive(b);
            }
            if (Door2 != null)
            {
                Door2.SetActive(b);
            }
        }
        /// <summary>
        /// Emblems is shown only when b is 0 and hidden for any other value. The call does nothing
        /// when Emblems is unset.
        /// </summary>
        public override void SetState(int b)
        {
            if (Emblems != null)
            {
                Emblems.SetActive((b == 0));
            }
        }
    }
}
