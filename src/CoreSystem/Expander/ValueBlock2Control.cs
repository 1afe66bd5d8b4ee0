/*
 * Shows the first ValueControl value as a row of block images, one per unit. Blocks at or past
 * m_max1 are hidden. The rest either swap between a full and an empty sprite, or use one sprite
 * tinted with the enabled or disabled colour. SetActive shows or hides every assigned block at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Value/ValueBlock2Control")]
    [DisallowMultipleComponent]
    public class ValueBlock2Control : ValueControl
    {
        [SerializeField]
        private Color _enabledColor = Color.white;

        [SerializeField]
        private Color _disabledColor = Color.black;

        [SerializeField]
        private bool _blank = true;

        [SerializeField]
        private bool _swap = false;

        [SerializeField]
        private Image[] _blocks = null;

        [SerializeField]
        private Sprite[] _blockSprite = null;


        public Color enabledColor => _enabledColor;

        public Color disabledColor => _disabledColor;

        public bool blank => _blank;

        public bool swap => _swap;

        public Image[] blocks => _blocks;

        public Sprite[] blockSprite => _blockSprite;

        public override void drawValue()
        {
            double v1 = GetClamp((m_value1 - aniCount), m_min1, m_max1);

            for (int i = 0; i < this._blocks.Length; i++)
            {

                if (_blocks[i] != null)
                {
                    // With a maximum of 5, blocks 0 to 4 stay active and any further blocks are
                    // hidden.
                    _blocks[i].gameObject.SetActive(i < m_max1);

                    if (_blank)
                    {
                        // Block i uses sprite 0 while i is below the animated value and sprite 1
                        // otherwise, so _blockSprite needs two entries. For example, a value of 3
                        // gives three sprite-0 blocks followed by sprite-1 blocks.
                        int n = (i < v1) ? 0 : 1;
                        _blocks[i].sprite = _blockSprite[n];
                    }
                    else
                    {
                        // Without blanks, every block uses sprite 0 and is told apart by colour,
                        // which compares against m_value1 itself rather than v1.
                        _blocks[i].sprite = _blockSprite[0];
                        if (_swap)
                        {
                            // Swap lights only the block whose index equals the value.
                            _blocks[i].color = i == m_value1 ? _enabledColor : _disabledColor;
                        }
                        else
                        {
                            // Otherwise every block below the value is lit; for example, a value
                            // of 2 lights blocks 0 and 1.
                            _blocks[i].color = i < m_value1 ? _enabledColor : _disabledColor;
                        }
                    }
                }
            }
        }

        public void SetActive(bool b)
        {
            for (int i = 0; i < this._blocks.Length; i++)
            {
                if (blocks[i] != null)
                {
                    blocks[i].gameObject.SetActive(b);
                }
            }
        }

    }
}
