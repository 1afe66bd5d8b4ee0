/*
 * Shows the first ValueControl value as tinted block images. Blocks past the maximum are hidden.
 * The rest take the enabled colour either for every index up to the value or, in swap mode, only
 * at the value's index.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueBlockControl")]
    [DisallowMultipleComponent]
    public class ValueBlockControl : ValueControl
    {
        [SerializeField]
        private Color _enabledColor = Color.white;

        [SerializeField]
        private Color _disabledColor = Color.black;

        [SerializeField]
        private bool _swap = false;

        [SerializeField]
        private Image[] _blocks = null;

        public Color enabledColor => _enabledColor;

        public Color disabledColor => _disabledColor;

        public bool swap => _swap;

        public Image[] blocks => _blocks;

        public override void drawValue()
        {
            double v1 = GetClamp((m_value1 - aniCount), m_min1, m_max1);

            for (int i = 0; i < this._blocks.Length; i++)
            {

                if (_blocks[i] != null)
                {
                    // Visibility follows m_max1; for example, a maximum of 3 shows blocks 0 to 2.
                    _blocks[i].gameObject.SetActive(i < m_max1);

                    if (_swap)
                    {
                        // Swap marks a single position, so a value of 2 colours only block 2.
                        _blocks[i].color = i == m_value1 ? _enabledColor : _disabledColor;
                    }
                    else
                    {
                        // Otherwise the blocks form a bar, so a value of 2 colours blocks 0 and 1.
                        _blocks[i].color = i < m_value1 ? _enabledColor : _disabledColor;
                    }
                }
            }
        }

        public void SetActive(bool b)
        {
            // This loop does not skip null entries, so every block must be assigned.
            for (int i = 0; i < this._blocks.Length; i++)
            {
                blocks[i].gameObject.SetActive(b);
            }
        }

    }
}
