/*
 * Swaps the text of a TextMeshProUGUI, which is found in the children when not assigned. It
 * remembers the original text so ClearTextOverride can put it back.
 */
using UnityEngine;
using TMPro;

namespace CoreSystem.Expander
{
	/// <summary>
	/// テキストを一時的に別の文字に置き換える。解除すると元の文字に戻す
	/// </summary>
	[AddComponentMenu("Core/Value/TextValueOverride")]
	[DisallowMultipleComponent]
	public class TextValueOverride : MonoBehaviour
	{
		[SerializeField]
		private TextMeshProUGUI _text = null;

		private string _default = null;

		void Awake()
		{
			if (_text == null)
			{
				_text = GetComponentInChildren<TextMeshProUGUI>();
			}
		}

		public void SetTextOverride(string s)
		{
			if (_text != null)
			{
				// Only the first override saves the text, so overriding "A" with "B" and then "C"
				// still restores "A".
				if (_default == null)
				{
					_default = _text.text;
				}
				_text.text = s;
			}
		}

		public void ClearTextOverride()
		{
			if (_text != null && _default != null)
			{
				_text.text = _default;
				// Forgetting the saved text lets the next override capture whatever the text is
				// then.
				_default = null;
			}
		}
	}
}
