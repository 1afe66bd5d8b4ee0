/*
 * Works as an up-down counter without looping, pushing the count into a ValueControl's value1
 * rather than a text label. SetCount clamps to max first and min second, so if min exceeds max the
 * result is min. The up and down handlers fire the draw event after each step.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TMPro;

namespace CoreSystem.Expander
{
	[Serializable]
	public class ValueCountUpDownVControlEvent : UnityEvent
	{
	}

	[AddComponentMenu("Core/Value/ValueCountUpDownVControl")]
	[DisallowMultipleComponent]
	public class ValueCountUpDownVControl : MonoBehaviour ,
													IPointerClickHandler ,
													IScrollHandler
	{
		[SerializeField]
		private	int					_count		= 0 ;
		[SerializeField]
		private	int					_min		= 1 ;
		[SerializeField]
		private	int					_max		= 0 ;
		[SerializeField]
		private ValueControl		_value		= null ;

		public int count
		{
			get {
				return _count ;
			}
			set {
				_count = value;
			}
		}
		public int min
		{
			get {
				return _min ;
			}
			set {
				_min = value;
			}
		}
		public int max
		{
			get {
				return _max ;
			}
			set {
				_max = value;
			}
		}

		[SerializeField]
		private ValueCountUpDownControlEvent	_OnDrawEvent = null ;

		void Awake() {
		}

		// Use this for initialization
		void Start () {
			DrawUpdate();
		}

		public void DrawUpdate()
		{
			_value.value1 = _count;
		}

		public void SetCount(int n)
		{
			_count = n;
			if(_count>_max) {_count=_max;}
			if(_count<_min) {_count=_min;}
			DrawUpdate();
		}
		public void OnValueUp(ButtonEventData e)
		{
			SetCount(_count+1);
			if(_OnDrawEvent != null) {
				_OnDrawEvent.Invoke();
			}
		}
		public void OnValueDown(ButtonEventData e)
		{
			SetCount(_count-1);
			if(_OnDrawEvent != null) {
				_OnDrawEvent.Invoke();
			}
		}

		/// <summary>
		/// Resetting to min bypasses SetCount and fires no draw event, unlike the up and down
		/// paths.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData)
		{
			_count = _min;
			DrawUpdate();
		}
		public void OnScroll(PointerEventData eventData)
		{
			// Negative scroll y steps up and positive y steps down, with a 0.1 dead zone so small
			// deltas do nothing.
			if( eventData.scrollDelta.y < -0.1f) {
				OnValueUp(null);
			} else
			if( eventData.scrollDelta.y > 0.1f) {
				OnValueDown(null);
			}
		}

	}
}
