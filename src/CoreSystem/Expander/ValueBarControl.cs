/*
 * Shows the first ValueControl value as an image fill amount, and writes both clamped values and
 * their maxima as text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueBarControl")]
    [DisallowMultipleComponent]
    public class ValueBarControl : ValueControl
    {
        [SerializeField]
        protected Image m_ImageTarget = null;

        public Image ImageTarget => m_ImageTarget;

        public override void drawValue()
        {
            // The first value is offset by aniCount for animation, while the second is only
            // clamped.
            double v1 = GetClamp((m_value1 - aniCount), m_min1, m_max1);
            double v2 = GetClamp(m_value2, m_min2, m_max2);

            //テキスト表示
            if (m_TextTarget != null)
            {
                m_TextTarget.text = GetString(m_fix, GetInt(v1), GetInt(m_max1), GetInt(v2), GetInt(m_max2));
            }

            //ゲージ表示
            if (m_ImageTarget != null)
            {
                // Fill is the clamped value divided by m_max1. For example, 50 of 200 gives 0.5;
                // m_min1 is not subtracted.
                m_ImageTarget.fillAmount = (float)(v1 / m_max1);
            }
        }
    }
}
