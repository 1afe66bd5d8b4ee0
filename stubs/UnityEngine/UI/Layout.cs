// Stand-in for uGUI's ScrollRect, CanvasScaler, GraphicRaycaster and LayoutRebuilder: settings kept as
// state; there is no layout or screen. Written from the game's callers; not Unity's code.
namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		[SerializeField] bool m_Horizontal = true;
		[SerializeField] bool m_Vertical = true;
		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
	}

	public class CanvasScaler : MonoBehaviour
	{
		public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
		public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

		[SerializeField] ScaleMode m_UiScaleMode;
		[SerializeField] Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
		[SerializeField] ScreenMatchMode m_ScreenMatchMode;

		public ScaleMode uiScaleMode { get { return m_UiScaleMode; } set { m_UiScaleMode = value; } }
		public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }
		public ScreenMatchMode screenMatchMode { get { return m_ScreenMatchMode; } set { m_ScreenMatchMode = value; } }
	}

	public class GraphicRaycaster : MonoBehaviour { }

	public static class LayoutRebuilder
	{
		public static void MarkLayoutForRebuild(RectTransform rect) { }
	}
}
