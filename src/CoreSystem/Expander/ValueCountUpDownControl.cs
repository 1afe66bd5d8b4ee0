/*
 * Holds an integer count kept between min and max and shown as plain text. The count steps up or
 * down from buttons or the scroll wheel, and a click on this object resets it to min. Button and
 * scroll steps go through SetCount, which clamps or, when looping, wraps around, then redraws. The
 * handlers then fire the draw event so listeners can read count.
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
	public class ValueCountUpDownControlEvent : UnityEvent
	{
	}

	[AddComponentMenu("Core/Value/ValueCountUpDownControl")]
	[DisallowMultipleComponent]
	public class ValueCountUpDownControl : MonoBehaviour ,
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
		private	bool				_loop		= false ;
		[SerializeField]
		private TextMeshProUGUI		_value		= null ;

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
			_value.text = (_count).ToString();
		}

		public void SetCount(int n, int ad)
		{
			_count = n+ad ;
			// Looping wraps only when the step starts exactly at an end: with min 1 and max 5, n=5
			// with ad=+1 gives 1, but n=4 with ad=+3 clamps to 5.
			if(_loop) {
				if(n == _max && ad>0) _count = _min ;
				else
				if(_count>_max) {_count=_max;}
				if(n == _min && ad<0) _count = _max ;
				else
				if(_count<_min) {_count=_min;}
			}else {
				if(_count>_max) {_count=_max;}
				if(_count<_min) {_count=_min;}
			}
			DrawUpdate();
		}
		public void SetCount(int n, int ad, int mx)
		{
			_max = mx ;
			SetCount(n,ad);
		}

		public void OnValueUp(ButtonEventData e)
		{
			SetCount(_count, 1);
			if(_OnDrawEvent != null) {
				_OnDrawEvent.Invoke();
			}
		}
		public void OnValueDown(ButtonEventData e)
		{
			SetCount(_count, -1);
			if(_OnDrawEvent != null) {
				_OnDrawEvent.Invoke();
			}
		}
		public void OnValueUpDown(ButtonEventData e)
		{
			// The button index itself is used as the step amount, so index 2 adds two and index 0
			// changes nothing apart from clamping.
			SetCount(_count, e.buttonIndex);
			if(_OnDrawEvent != null) {
				_OnDrawEvent.Invoke();
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			_count = _min;
			DrawUpdate();
			if(_OnDrawEvent != null) {
				_OnDrawEvent.Invoke();
			}
		}
		public void OnScroll(PointerEventData eventData)
		{
			// Scrolling with negative y raises the count and positive y lowers it; the 0.1 dead
			// zone ignores tiny deltas.
			if( eventData.scrollDelta.y < -0.1f) {
				OnValueUp(null);
			} else
			if( eventData.scrollDelta.y > 0.1f) {
				OnValueDown(null);
			}
		}

	}
}
