/*
 * Base behaviour for an interactive map target. Actioned puts the target straight into its
 * finished state, and Action is the coroutine that gets there by animation. Subclasses choose
 * their visuals by the integer Types. PositionBackup saves one transform so that ResetPosition can
 * put it back later.
 */
using UnityEngine;
using System.Collections;
using DataSet;
using System.Collections.Generic;
using DG.Tweening;

namespace MapScene
{
    public class TargetHandler : MonoBehaviour
    {
        [SerializeField]
        public GameObject Bases;
        [SerializeField]
        public GameObject Waves;
        [SerializeField]
        public GameObject Emblems;
        [SerializeField]
        public bool value;
        [SerializeField]
        public int state;

        [SerializeField]
        public AudioClip action;
        [SerializeField]
        public TargetActionAudio targetAudio;

        [SerializeField]
        public int Types;
        [SerializeField]
        public float offset;
        /// <summary>
        /// Applies the finished state with no animation, and only when b is true. In the base,
        /// Types 1 hides Emblems if it is assigned; all other Types, and b false, leave everything
        /// unchanged.
        /// </summary>
        public virtual void Actioned(bool b,bool op,int ix)
        {
            if (b == true)
            {
                switch (Types)
                {
                    case 1:
                        if (Emblems != null)
                        {
                            Emblems.SetActive(false);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The base switch has no cases, so this coroutine ends straight away for every Types
        /// value.
        /// </summary>
        public virtual IEnumerator Action(bool b, bool op, int ix)
        {
            var type = this.Types;
            switch (type)
            {
            }
            yield break;
        }

        public virtual void ResetPosition()
        {

        }

        public virtual void Active(bool b)
        {

        }
        public virtual void SetState(int b)
        {

        }


        /// <summary>
        /// Snapshot of one transform: world position, local scale and local Euler angles. Reset
        /// writes the same three values back.
        /// </summary>
        protected class PositionBackup
        {

            public Transform trans;
            public Vector3 position;
            public Vector3 scale;
            public Vector3 rotation;

            public PositionBackup()
            {
                this.trans = null;
            }

            /// <summary>
            /// A null object leaves trans null, and Reset then does nothing. Otherwise the values
            /// are read once, at construction, so later moves are undone by Reset.
            /// </summary>
            public PositionBackup(GameObject o)
            {
                this.trans = null;
                if (o != null)
                {
                    this.trans = o.transform;
                    this.position = trans.position;
                    this.scale = trans.localScale;
                    this.rotation = trans.localEulerAngles;
                }
            }

            public void Reset()
            {
                if (this.trans != null)
                {
                    trans.position = position;
                    trans.localScale = scale;
                    trans.localEulerAngles = rotation;
                }
            }
        }
    }
}
