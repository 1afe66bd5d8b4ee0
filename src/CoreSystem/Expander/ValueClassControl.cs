/*
 * Maps the first ValueControl value to a class label and colour for the text target. The value is
 * clamped first. Then the first threshold in m_ClassNum that is greater than the value picks the
 * name and colour at the same index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueClassControl")]
    [DisallowMultipleComponent]
    public class ValueClassControl : ValueControl
    {
        [SerializeField]
        private List<string> m_ClassName;

        [SerializeField]
        private List<int> m_ClassNum;

        [SerializeField]
        private List<Color> m_ClassColor;

        public override void drawValue()
        {
            double v1 = m_value1;
            // A maximum of 0 turns off the upper clamp, while the lower clamp always applies.
            if (m_max1 < v1 && m_max1 != 0)
            {
                v1 = m_max1;
            }
            if (m_min1> v1)
            {
                v1 = m_min1;
            }

            double v2 = m_value2;
            if (m_max2 <v2 && m_max2 != 0)
            {
                v2 = m_max2;
            }
            if (m_min2 > v2)
            {
                v2 = m_min2;
            }

            //テキスト表示
            if (m_TextTarget != null)
            {

                Color color = Color.white;
                string name = "";
                // Thresholds are scanned in list order, so they should rise. For example,
                // thresholds 10, 20 and 30 with a value of 15 pick entry 1. m_ClassNum needs at
                // least as many entries as m_ClassName.
                for (int i = 0; i < m_ClassName.Count; i++)
                {
                    if (v1 < m_ClassNum[i])
                    {
                        if (i < m_ClassName.Count)
                        {
                            name = m_ClassName[i];
                        }
                        // A class without a matching colour entry keeps white. If no threshold
                        // exceeds the value, the text is empty and the colour is white.
                        if (i < this.m_ClassColor.Count)
                        {
                            color = this.m_ClassColor[i];
                        }
                        break;
                    }
                }

                m_TextTarget.text = name;
                m_TextTarget.color = color;
            }
        }
    }
}
