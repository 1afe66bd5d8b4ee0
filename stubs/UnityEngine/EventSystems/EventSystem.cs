// Stand-in for UnityEngine.EventSystems.EventSystem and PhysicsRaycaster. EventSystem.current is the first
// enabled event system, one is made on demand if the scene has none; selecting a GameObject sends it
// OnSelect. There is no screen, so RaycastAll finds nothing. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		static readonly List<EventSystem> systems = new List<EventSystem>();
		static EventSystem madeOnDemand;
		GameObject selected;
		bool selecting;

		public static EventSystem current
		{
			get
			{
				systems.RemoveAll(s => s == null);
				if (systems.Count == 0)
				{
					var go = new GameObject("EventSystem");
					EventSystem made = go.AddComponent<EventSystem>();
					if (!systems.Contains(made)) systems.Insert(0, made);
					madeOnDemand = made;
				}
				return systems[0];
			}
			set
			{
				systems.Remove(value);
				systems.Insert(0, value);
			}
		}

		[SerializeField] bool m_sendNavigationEvents = true;
		public bool sendNavigationEvents { get { return m_sendNavigationEvents; } set { m_sendNavigationEvents = value; } }

		public GameObject currentSelectedGameObject { get { return selected; } }

		public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			if (selecting)
			{
				Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
				return;
			}
			if (this.selected == selected) return;
			selecting = true;
			try
			{
				this.selected = selected;
				if (selected != null) ExecuteEvents.Execute(selected, pointer, ExecuteEvents.selectHandler);
			}
			finally { selecting = false; }
		}

		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }

		// An event system that a scene brings replaces the one made on demand.
		void OnEnable()
		{
			if (madeOnDemand != null && madeOnDemand != this)
			{
				systems.Remove(madeOnDemand);
				Destroy(madeOnDemand.gameObject);
				madeOnDemand = null;
			}
			if (!systems.Contains(this)) systems.Add(this);
		}
		void OnDisable() { systems.Remove(this); }
	}

	public class PhysicsRaycaster : MonoBehaviour { }
}
