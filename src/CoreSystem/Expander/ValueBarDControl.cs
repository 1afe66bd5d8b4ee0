/*
 * Draws the first ValueControl value as an image fill across the min-to-max range. It supports two
 * text targets, and each uses the masked GetStringP format when its mode string is non-empty and
 * GetString otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueBarDControl")]
    [DisallowMultipleComponent]
    public class ValueBarDControl : ValueControl
    {
        [SerializeField]
        protected Image m_ImageTarget = null;

        public Image ImageTarget => m_ImageTarget;

        public override void drawValue()
        {
            double v1 = GetClamp((m_value1 - aniCount), m_min1, m_max1);
            double v2 = GetClamp(m_value2, m_min2, m_max2);

            //テキスト表示
            if (m_TextTarget != null)
            {
                // A mode other than "" selects the masked format with the mode and the four mask
                // fields.
                if (m_mode != "")
                {
                    m_TextTarget.text = GetStringP(m_fix, GetInt(v1), GetInt(m_max1), GetInt(v2), GetInt(m_max2), m_mode, m_value1mask, m_max1mask, m_value2mask, m_max2mask);
                }
                else
                {
                    m_TextTarget.text = GetString(m_fix, GetInt(v1), GetInt(m_max1), GetInt(v2), GetInt(m_max2));
                }
            }
            //テキスト表示
            if (m_TextTarget2 != null)
            {
                // The second text target follows the same rule, using its own mode and fix fields.
                if (m_mode2 != "")
                {
                    m_TextTarget2.text = GetStringP(m_fix2, GetInt(v1), GetInt(m_max1), GetInt(v2), GetInt(m_max2), m_mode2, m_value1mask, m_max1mask, m_value2mask, m_max2mask);
                }
                else
                {
                    m_TextTarget2.text = GetString(m_fix2, GetInt(v1), GetInt(m_max1), GetInt(v2), GetInt(m_max2));
                }
            }

            //ゲージ量
            if (m_ImageTarget != null)
            {

                // Fill is measured across the range. For example, min 10, max 110 and value 60
                // give 50 / 100 = 0.5.
                var nm = v1 - m_min1;
                var dm = m_max1 - m_min1;
                m_ImageTarget.fillAmount = (float)(nm / dm);
            }
        }


    }
}
