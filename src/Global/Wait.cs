/*
 * Yield instructions that wait a number of real-time seconds and can be ended early by OnSkip; a
 * negative duration waits until skipped. WaitForSecondsSkip also counts live waits in a static
 * counter. Each new wait adds one and each finished wait removes one. Once
 * ResetWaitForSecondsCounter sets the counter to 0, every pending wait runs its callback and ends
 * on its next check.
 */
using UnityEngine;
using CoreSystem;

public class WaitForSecondsSkip : CustomYieldInstruction {
	private static int _waitForSecondsCounter;

	private float _wait;
	private System.Func<bool> _func;
	private System.Action _call;

	public static void ResetWaitForSecondsCounter(){
		_waitForSecondsCounter = 0;
	}
	public override bool keepWaiting {
		get {
			if( _waitForSecondsCounter==0 ) {
				if( _call!=null ) _call();
				_wait = 0;
			}

			// A condition that returns false ends the wait.
			if (_func != null && _func () == false) {
				_wait = 0;
			}

			// A negative _wait keeps waiting until something sets it to 0, and a duration of 0
			// ends on the first check.
			bool b = (_wait < 0 || Time.realtimeSinceStartup < _wait);
			if( b==false ){
				if( _waitForSecondsCounter>0 ) _waitForSecondsCounter--;
				Debug.Log ("WaitForSecondsCounter= " + _waitForSecondsCounter.ToString ());
			}
			return b;
		}
	}

	public WaitForSecondsSkip(float f, System.Func<bool> fc=null, System.Action ac=null){
		_func = fc;
		_call = ac;
		_waitForSecondsCounter++;
		if (f < 0) {
			_wait = f;
		} else {
			_wait = Time.realtimeSinceStartup + f;
		}
	}
	public void OnSkip(){
		// The callback runs only if the wait has not already ended.
		if (_wait != 0) {
			if( _call!=null ) _call();

			_wait=0;
		}
	}
}
public class WaitForSecondsSkipFunc : CustomYieldInstruction {
	private float _wait;
	private System.Func<bool> _func;
	public override bool keepWaiting {
		get {
			if (_func != null && _func () == false) {
				_wait = 0;
			}

			return (_wait < 0 || Time.realtimeSinceStartup < _wait);
		}
	}

	public WaitForSecondsSkipFunc(float f, System.Func<bool> fc){
		SetWaitForSecondsSkip (f, fc);
	}
	private void SetWaitForSecondsSkip(float f, System.Func<bool> fc){
		_func = fc;
		if (f < 0) {
			_wait = f;
		} else {
			_wait = Time.realtimeSinceStartup + f;
		}
	}
	public void OnSkip(){
		_wait=0;
	}
}

public class WaitForSecondsSkipEvent : CustomYieldInstruction {
	private float _wait;
	public override bool keepWaiting {
		get {
			return (_wait < 0 || Time.realtimeSinceStartup < _wait);
		}
	}

	public WaitForSecondsSkipEvent(float f, ref WaitForSecondsSkipEvent cm ){
		// The ref parameter hands out this instance before it is yielded, so other code can call
		// OnSkip on it.
		cm = this;
		if (f < 0) {
			_wait = f;
		} else {
			_wait = Time.realtimeSinceStartup + f;
		}
	}
	public void OnSkip(){
		_wait=0;
	}
}

//for Message witing loop
public class WaitForCoroutine : CustomYieldInstruction {
	public override bool keepWaiting{
		// Waits as long as CoreMonoBehaviour.stakCounter is above 0.
		get{	return	CoreMonoBehaviour.stakCounter>0;	}
	}
}
