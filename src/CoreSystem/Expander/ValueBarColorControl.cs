/*
 * Draws the animated first value of a ValueControl as a filled bar image with optional text. The
 * bar takes one colour when the value sits at its maximum and another otherwise. A background
 * image switches to a warning colour when the fill drops below a threshold.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueBarColorControl")]
    [DisallowMultipleComponent]
    public class ValueBarColorControl : ValueControl
    {
        [SerializeField]
        protected Image _ImageTarget = null;

        [SerializeField]
        protected Image _ImageBackTarget = null;

        [SerializeField]
        protected Color _colorMax = new Color(0f / 255f, 153f / 255f, 255f / 255f, 255f / 255f);
        [SerializeField]
        protected Color _colorNow = new Color(0f, 1f, 0.5f, 1f);

        /// <summary>
        /// Fill fraction below which the background takes the min colour. It is not serialized, so
        /// it stays 0.25 unless code changes it.
        /// </summary>
        protected float _backMin = 0.25f;
        [SerializeField]
        protected Color _colorBack = new Color(0.25f, 0.25f, 0.25f, 1f);
        [SerializeField]
        protected Color _colorBackMin = new Color(255f / 255f, 0f / 255f, 0f / 255f, 255f / 255f);

        public Image ImageTarget => _ImageTarget;

        public Image ImageBackTarget => _ImageBackTarget;

        public Color colorMax => _colorMax;
        public Color colorNow => _colorNow;
        public float backMin => _backMin;
        public Color colorBack => _colorBack;
        public Color colorBackMin => _colorBackMin;

        public override void drawValue()
        {

            // The shown value is offset by aniCount and clamped into m_min1..m_max1 before
            // drawing.
            double v1 = GetClamp((m_value1 - aniCount), m_min1, m_max1);

            //テキスト表示
            if (m_TextTarget != null)
            {
                // Only the first value and its maximum are passed; the second pair is given as
                // zeros.
                m_TextTarget.text = GetString(m_fix, GetInt(v1), GetInt(m_max1), 0, 0);
            }

            //ゲージ量
            var fill = (float)(v1 / m_max1);

            //ゲージ表示
            if (_ImageTarget != null)
            {
                _ImageTarget.fillAmount = fill;
                _ImageTarget.color = v1 == m_max1 ? this._colorMax : this._colorNow;
            }

            //バー背景表示
            if (_ImageBackTarget != null)
            {
                // With the default threshold, a fill of exactly 0.25 keeps the normal back colour,
                // while 29 of 120 switches to the min colour.
                _ImageBackTarget.color = fill < this._backMin ? this._colorBackMin : this._colorBack;
            }
        }
    }
}
