// Stand-in for UnityEngine.Canvas and CanvasGroup: plain state (a group's alpha, interactable and
// blocksRaycasts); nothing is drawn. Written from the game's callers; not Unity's code.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour { }

	public sealed class CanvasGroup : Behaviour
	{
		[SerializeField] float m_Alpha = 1f;
		[SerializeField] bool m_Interactable = true;
		[SerializeField] bool m_BlocksRaycasts = true;

		public float alpha { get { return m_Alpha; } set { m_Alpha = value; } }
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
	}
}
