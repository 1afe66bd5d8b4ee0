// Stand-in for UnityEngine.EventSystems.ExecuteEvents: Execute<T> calls the handler on each component of an
// active GameObject that implements T (skipping disabled behaviours) and says whether any was found. An
// exception in a handler is logged and the rest go on, as in Unity. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine.EventSystems
{
	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		/// <summary>
		/// A BaseEventData that is not a PointerEventData reaches the handler as null here; Unity
		/// checks the type first and throws ArgumentException instead.
		/// </summary>
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, e) => h.OnPointerClick(e as PointerEventData);
		public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, e) => h.OnPointerEnter(e as PointerEventData);
		public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, e) => h.OnPointerExit(e as PointerEventData);
		public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, e) => h.OnPointerDown(e as PointerEventData);
		public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, e) => h.OnPointerUp(e as PointerEventData);
		public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, e) => h.OnBeginDrag(e as PointerEventData);
		public static EventFunction<IDragHandler> dragHandler { get; } = (h, e) => h.OnDrag(e as PointerEventData);
		public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, e) => h.OnEndDrag(e as PointerEventData);
		public static EventFunction<IDropHandler> dropHandler { get; } = (h, e) => h.OnDrop(e as PointerEventData);
		public static EventFunction<IScrollHandler> scrollHandler { get; } = (h, e) => h.OnScroll(e as PointerEventData);
		public static EventFunction<ISelectHandler> selectHandler { get; } = (h, e) => h.OnSelect(e);
		public static EventFunction<ISubmitHandler> submitHandler { get; } = (h, e) => h.OnSubmit(e);

		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			if (target == null || !target.activeInHierarchy) return false;
			List<T> handlers = target.GetComponents<Component>()
				.Where(c => c is T && !(c is Behaviour b && !b.enabled))
				.Cast<T>().ToList();
			foreach (T handler in handlers)
			{
				if (handler is Object o && o == null) continue;
				try { functor(handler, eventData); }
				catch (Exception e)
				{
					Engine.Exceptions.Add(e);
					Debug.LogError(e);
				}
			}
			return handlers.Count > 0;
		}
	}
}
