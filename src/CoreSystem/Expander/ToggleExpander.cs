/*
 * Extends a Toggle through ExpanderBase and offers static helpers that read or set which toggle of
 * a ToggleGroup is on, by child name, index, name suffix or boolean. The helpers find toggles with
 * GetComponentsInChildren under the group's object, so order and membership come from that
 * hierarchy. Most setters first clear the group with SetAllTogglesOff and then turn one toggle on.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Expander/ToggleExpander")]
    [RequireComponent(typeof(Toggle))]
    [DisallowMultipleComponent]
    public class ToggleExpander : ExpanderBase<Toggle>
    {
        [SerializeField]
        private bool SetSelectOn = false;

        [SerializeField]
        protected bool m_SetUnlock = false;

        /// <summary>
        /// A toggle that belongs to no group counts as a plain toggle.
        /// </summary>
        public bool IsToggle { get => m_ButtonTarget.group == null; }

        public bool isOn
        {
            get { return m_ButtonTarget.isOn; }
            set { m_ButtonTarget.isOn = value; }
        }


        private void Update()
        {
            // Inside a group and while not unlocked, enabledEvent is kept equal to the opposite of
            // isOn. It is written only when the value differs.
            if (!IsToggle && m_SetUnlock == false)
            {
                if (enabledEvent != !m_ButtonTarget.isOn)
                {
                    enabledEvent = !m_ButtonTarget.isOn;
                }
            }
        }

        public override void OnSelect(UnityEngine.EventSystems.BaseEventData eventData)
        {
            base.OnSelect(eventData);
            // With SetSelectOn, gaining selection also turns the toggle on.
            if (SetSelectOn)
            {
                m_ButtonTarget.isOn = true;
            }
        }

        //指定の文字のトグルを返す
        public static Toggle GetToggle(ToggleGroup tg, string nm)
        {
            if (tg == null)
            {
                return null;
            }
            // Returns the first child toggle whose GameObject name matches exactly, or null.
            return tg.GetComponentsInChildren<Toggle>().FirstOrDefault(a => a.gameObject.name == nm);
        }

        //指定の文字のトグルをonにする
        public static void SetToggleGroup(ToggleGroup tg, string nm)
        {
            if (tg == null)
            {
                return;
            }
            // Does not clear the group first. Each child toggle is set on or off according to
            // whether its name equals nm.
            foreach (Toggle obj in tg.GetComponentsInChildren<Toggle>())
            {

                if (obj.gameObject.name == nm)
                {
                    obj.isOn = true;
                    Debug.Log("SetToggleGroup= " + nm);
                }
                else
                {
                    obj.isOn = false;
                }
            }
        }


        //断しかないトグルグループから断を返す
        public static bool GetToggleGroupBool(ToggleGroup tg)
        {
            if (tg == null)
            {
                return false;
            }
            // Reads the second child toggle as the result, so at least two toggles are expected,
            // e.g. off then on.
            var tlogs = tg.GetComponentsInChildren<Toggle>();

            if (tlogs[1].isOn)
            {
                return true;
            }

            return false;
        }


        //子オブジェクトから指定のトグルグループの指定の名前のトグルだけをonにする
        public static void SetToggleGroup(Transform tf, String ts, string nm)
        {
            if (tf == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(ts))
            {
                return;
            }
            // Transform.Find looks up a child of tf by name or by slash-separated path.
            var str = tf.Find(ts);
            if (str == null)
            {
                return;
            }
            ToggleGroup tg = str.GetComponent<ToggleGroup>();//tg関数にtoggleグループを入れる
            tg.SetAllTogglesOff(true);//toggleグループoffにする

            // Searches toggles under the found child and turns on only the first one whose name
            // matches.
            Toggle[] tog = str.GetComponentsInChildren<Toggle>();
            Debug.Log("SetToggleGroup(" + str.name + ").get= " + tog.Length);

            foreach (Toggle obj in tog)
            {

                if (obj.gameObject.name == nm)
                {
                    obj.isOn = true;
                    return;
                }
            }
        }



        //指定のトグルグループの今選択されているトグルを数字で帰す
        public static int GetToggle(ToggleGroup tg)
        {
            if (tg == null)
                return -1;

            Toggle[] toggles = tg.GetComponentsInChildren<Toggle>();

            // Returns the hierarchy index of the first toggle that is on. For example, three
            // toggles with the second on gives 1. Returns -1 when none is on.
            for (int i = 0; i < toggles.Length; i++)
            {
                if (toggles[i].isOn)
                {
                    return i;
                }
            }

            return -1;
        }


        //指定のトグルグループの指定の数字のを選択する
        public static void SetToggleGroup(ToggleGroup tg, int nm)
        {
            if (tg == null)
            {
                return;
            }
            tg.SetAllTogglesOff(true);

            Toggle[] tog = tg.GetComponentsInChildren<Toggle>();
            Debug.Log("SetToggleGroup(" + tg.name + ").get= " + tog.Length);
            if (tog.Length <= 0)
                return;

            // An index at or past the toggle count leaves every toggle off.
            if (nm >= tog.Length)
                return;


            tog[nm].isOn = true;
        }


        //指定のトグルグループの指定の数字のを選択する
        public static void SetToggleGroup2(ToggleGroup tg, int nm)
        {
            if (tg == null)
            {
                return;
            }
            tg.SetAllTogglesOff(true);

            Toggle[] tog = tg.GetComponentsInChildren<Toggle>();
            Debug.Log("SetToggleGroup(" + tg.name + ").get= " + tog.Length);
            foreach (Toggle obj in tog)
            {
                // Names are read as prefix_number, so every child needs a numeric part after the
                // first underscore. For example, "Tab_2" matches nm 2.
                var ss = obj.name.Split(new char[] { '_' });
                if (nm == int.Parse(ss[1]))
                {
                    obj.isOn = true;
                    return;
                }
            }
        }


        //指定のトグルグループの指定の断のを選択する
        public static void SetToggleGroup(ToggleGroup tg, bool nm)
        {
            if (tg == null)
            {
                return;
            }
            tg.SetAllTogglesOff(true);

            // false picks index 0 and true picks index 1.
            var num = nm ? 1 : 0;
            // Passing true also counts inactive toggles, which the other overloads do not.
            Toggle[] tog = tg.GetComponentsInChildren<Toggle>(true);

            if (tog.Length <= 0)
                return;

            if (num >= tog.Length)
                return;


            tog[num].isOn = true;
        }


        //指定のトグルグループの指定の数字のを選択する
        public static void SetToggleGroup(ToggleGroup tg, int num, string[] str)
        {
            if (tg == null)
            {
                return;
            }
            tg.SetAllTogglesOff(true);

            Toggle[] tog = tg.GetComponentsInChildren<Toggle>();
            foreach (Toggle obj in tog)
            {
                // str maps num to a toggle name, so num must be a valid index into str. For
                // example, str {"Off","On"} with num 1 turns on the toggle named On.
                if (obj.gameObject.name == str[num])
                {
                    obj.isOn = true;
                    return;
                }
            }
            return;
        }


        //指定のトグルグループの指定の断のを選択する
        public static void SetToggleGroup(ToggleGroup tg, bool num, string[] str)
        {
            if (tg == null)
            {
                return;
            }
            tg.SetAllTogglesOff(true);

            // false picks the name in str[0] and true the name in str[1].
            var nm = num ? 1 : 0;

            Toggle[] tog = tg.GetComponentsInChildren<Toggle>();
            foreach (Toggle obj in tog)
            {
                if (obj.gameObject.name == str[nm])
                {
                    obj.isOn = true;
                    return;
                }
            }
            return;
        }



    }
}
