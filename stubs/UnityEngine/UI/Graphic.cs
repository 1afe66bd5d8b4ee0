// Stand-in for uGUI's graphics: Graphic, MaskableGraphic, Image, RawImage and Text. State only (colour,
// sprite, fill, texture, text); nothing is drawn. Written from the game's callers; not Unity's code.
using System;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_RaycastTarget = true;
		[SerializeField] Material m_Material;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		public virtual Material material { get { return m_Material; } set { m_Material = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		[SerializeField] Sprite m_Sprite;
		[NonSerialized] Sprite m_OverrideSprite;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

		/// Sizes the image to its sprite's pixel size.
		public void SetNativeSize()
		{
			Sprite s = overrideSprite;
			if (s == null || rectTransform == null) return;
			rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] Texture m_Texture;
		[SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
		public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; } }
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		[SerializeField] int m_FontSize = 14;
		[SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;

		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }

		// No font is laid out: a character counts one font size wide, a line one font size high.
		public float preferredWidth
		{
			get
			{
				int longest = 0;
				foreach (string line in m_Text.Split('\n')) longest = Math.Max(longest, line.Length);
				return longest * m_FontSize;
			}
		}
		public float preferredHeight { get { return m_Text.Split('\n').Length * m_FontSize; } }
	}
}
