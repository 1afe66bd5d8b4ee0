// Stand-in for TextMeshPro's text components (TMP_Text, TextMeshProUGUI, TextMeshPro) and TMP_InputField:
// the text, colour and font size as plain state; nothing is laid out or drawn. Written from the game's
// callers; not TextMeshPro's code.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public class TMP_Text : MaskableGraphic
	{
		[SerializeField] string m_text = "";
		[SerializeField] float m_fontSize = 36f;

		public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
		public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
	}

	public class TextMeshProUGUI : TMP_Text { }

	public class TextMeshPro : TMP_Text { }

	public class TMP_InputField : Selectable
	{
		[SerializeField] string m_Text = "";
		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}
}
