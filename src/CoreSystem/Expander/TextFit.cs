/*
 * Resizes a target RectTransform to the preferred width and/or height of a legacy UI Text on the
 * same object, each time text is assigned through the text property.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace CoreSystem.Expander
{
    public class TextFit : MonoBehaviour
    {
        [SerializeField] private bool HorizontalFit = false;
        [SerializeField] private bool VerticalFit = false;
        [SerializeField] private RectTransform target = null;

        private Text _uiText = null;
        /// <summary>
        /// Looks up the Text component on first access and caches it.
        /// </summary>
        public Text uiText { get { _uiText = _uiText ?? this.GetComponent<Text>(); return _uiText; } }

        public string text { get { return this.uiText.text; } set { this.uiText.text = value; this.SetFit();} }
        public Color color { get { return this.uiText.color; } set => this.uiText.color = value; }


        void Start()
        {
        }

        void Update()
        {
        }

        public void SetFit()
        {
            Vector2 size = target.sizeDelta;
            // Each axis takes the text's preferred size only when its fit flag is set, and
            // otherwise keeps its current size. The target must be assigned.
            target.sizeDelta = new Vector2(HorizontalFit ? this.uiText.preferredWidth : size.x, VerticalFit ? this.uiText.preferredHeight : size.y);
        }
    }
}
