using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	//Add this script to the object that you wish to be draggable
	[AddComponentMenu ("Core/Expander/DrugDrop/ButtonDrugExpander")]
	[RequireComponent(typeof(ButtonExpander))]
	[RequireComponent(typeof(CanvasGroup))]
	[DisallowMultipleComponent]
	public class ButtonDrugExpander : DrugExpanderBase<ButtonExpander, Button>,
	IBeginDragHandler, IDragHandler, IEndDragHandler
	{
	}
}
