/*
 * Serializable UnityEvent carrying an int, so inspector-bound handlers receive one integer.
 */
namespace CoreSystem.Expander
{
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.Events;

	[System.Serializable]
	public class ScrollSwipeEvent : UnityEvent<int>
	{
	}
}
