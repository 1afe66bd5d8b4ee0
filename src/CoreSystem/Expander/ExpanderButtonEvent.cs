using System;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
	/// <summary>
	/// エキスパンダーのイベント(ButtonEventData を渡す)
	/// </summary>
	[Serializable]
	public class ExpanderButtonEvent : UnityEvent<ButtonEventData>
	{
	}
}
