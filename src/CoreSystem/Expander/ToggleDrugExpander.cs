/*
 * Binds the generic drag handling of DrugExpanderBase to a ToggleExpander and its Toggle. It
 * requires both, plus a CanvasGroup, on the same object, and adds no code of its own.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Expander/ToggleDrugExpander")]
    [RequireComponent(typeof(ToggleExpander))]
    [RequireComponent(typeof(CanvasGroup))]
    [DisallowMultipleComponent]
    public class ToggleDrugExpander : DrugExpanderBase<ToggleExpander, Toggle>, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler
    {


	}
}
