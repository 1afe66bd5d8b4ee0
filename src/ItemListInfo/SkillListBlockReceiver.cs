/*
 * Runs UpdateCheck every frame and treats two stack entries as the same skill when both are
 * StatusSkillData with equal ids.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace ItemListInfo {
    public class SkillListBlockReceiver : InfoReceiverBase
    {
        private void Awake()
        {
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

        public override bool CheckEqualsStack(object stack, object data)
        {
            StatusSkillData im1 = (StatusSkillData)stack;
            StatusSkillData im2 = (StatusSkillData)data;

            bool f = false;

            // A null on either side counts as different, and a non-StatusSkillData argument makes
            // the casts throw.
            if (im1 != null && im2 != null) {
                f = (im1.id == im2.id);
            }
            return f;
        }

    }
}
