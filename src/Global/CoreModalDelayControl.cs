/*
 * Turns the modal control's delay list off in Awake and back on in Start, at execution order 500.
 */
using UnityEngine;

[DefaultExecutionOrder(500)]
public class CoreModalDelayControl : MonoBehaviour {
	[SerializeField]	private CoreModalControl _CoreModalControl;

	void Awake(){
		_CoreModalControl.EnabledDelayList (false);
	}
	void OnDestroy(){
	}
	// Use this for initialization
	void Start () {
		_CoreModalControl.EnabledDelayList (true);
	}
}
