// Stand-in for the event data of UnityEngine.EventSystems: BaseEventData, PointerEventData (button,
// position, scroll, drag, click count) and RaycastResult. Plain state. Not Unity's code.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { this.eventSystem = eventSystem; }
		public EventSystem eventSystem { get; }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

		public InputButton button { get; set; }
		public Vector2 position { get; set; }
		public Vector2 scrollDelta { get; set; }
		public bool dragging { get; set; }
		/// <summary>
		/// Starts at 1; Unity's starts at 0.
		/// </summary>
		public int clickCount { get; set; } = 1;
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}
}
