/*
 * Shows one entry of a serialized int array on a label as "x" followed by the number. Each click
 * reported by the sibling ButtonExpander advances to the next entry, wrapping from the last entry
 * back to the first. After each click-driven step, the draw event tells listeners, who can read
 * count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TMPro;

namespace CoreSystem.Expander
{
	[Serializable]
	public class ValueCountUpControlEvent : UnityEvent
	{
	}

	[AddComponentMenu("Core/Value/ValueCountUpControl")]
	[DisallowMultipleComponent]
	public class ValueCountUpControl : MonoBehaviour
	{
		[SerializeField]
		private	int[]	values = new int[3] ;
		[SerializeField]
		private	int		_index = 0 ;
		[SerializeField]
		private TextMeshProUGUI	label = null;

		public int index 
		{
			get {
				return _index ;
			}
			set {
				SetIndex(value);
			}
		}
		public int count 
		{
			get {
				return values[index] ;
			}
		}

		[SerializeField]
		private ValueCountUpControlEvent	_OnDrawEvent = null ;

		void Awake() {
		}

		// Use this for initialization
		void Start () {
			// Registers OnShiftValue with the ButtonExpander on this GameObject, so that component
			// must be present here.
			GetComponent<ButtonExpander>().AddClick(OnShiftValue);
		}

		public void DrawUpdate()
		{
			label.text = "x"+values[_index].ToString();
		}
		public void SetIndex(int n)
		{
			_index = n ;
			// Only the upper end is clamped: with three values, SetIndex(5) lands on index 2 and
			// shows that entry.
			if(_index >= values.Length) _index = values.Length-1 ;
			DrawUpdate();
		}

		public void OnShiftValue(ButtonEventData e)
		{
			_index++;
			if(_index >= values.Length) _index = 0 ;
			DrawUpdate();

			if(_OnDrawEvent != null) {
				_OnDrawEvent.Invoke();
			}
		}

	}
}
