/*
 * Holds an integer counter that up/down buttons edit and shows it digit by digit in the _number
 * texts. SetUpDown changes value by the rule in _mode, clamps it to 0..valueLimit, snaps it to
 * step, redraws it and passes the result to _callback. The Set methods only change settings and
 * redraw; they do not invoke the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;

public class CountControlExpnder : CoreMonoBehaviour {

	[SerializeField] [SetComponent("value{0}",7)]	private	Text[] _number;

	public int	valueLimit;
	public int	value;
	[SerializeField]	int			_count = 4;
	[SerializeField]	CMODE		_mode;
	[SerializeField]	CountControlEvent	_callback;
	[SerializeField]	private AudioClip	_clickAudio;

	public	float	par=1;
	public	int	step=1;
	public enum CMODE{
		dial,	//ダイアルのぐりぐり回すなら
		clac,	//電卓タイプ
		mix,	//10以上はダイアルそれ以下は電卓にするとか
	}
	[Serializable]
	public class CountControlEvent : UnityEvent<int> { }
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void SetInit(int n){
		value = n;
		UpdateDraw();
	}
	public void SetLimit(int n){
		valueLimit = n;
		UpdateDraw();
	}
	public void SetPar(float n){
		// A fraction becomes a whole step, so 0.25 gives step 4, while any n of 1 or more gives
		// step 1; par is left unchanged.
		step = n < 1 ? (int)(1f / n) : 1;
		UpdateDraw();
	}
	public void SetStep(int n){
		step = n;
		UpdateDraw();
	}

	void UpdateDraw(){
		int[]	nm = GetNumberParse (value, _count);
		for (int i = 0; i < _count; i++) {
			if (_number [i] != null) {
				if( i==0 ){
					_number [i].color = nm [i]==0&&value==0? Color.gray : Color.white;
				} else{
					// A zero entry is greyed while value is below 10^i, so for value 42 entries 2
					// and 3 grey when zero. Entry 0 greys only when value is 0.
					_number [i].color = nm [i]==0&&value<Math.Pow( 10, i ) ? Color.gray : Color.white;
				}
				_number [i].text = nm [i].ToString();
			}
		}
	}
	public void OnUpDown( int e ){
		SetUpDown (e);
		return;
	}
	public void OnReset( ButtonEventData e ){
		if( valueLimit>0 ) SoundManager5.Instance.PlaySystem (_clickAudio);
		value = 0;
		UpdateDraw ();
		if (_callback != null) _callback.Invoke (value);
	}

	public void OnUpDown( ButtonEventData e ){
		SetUpDown (e.buttonIndex);
		return;
	}
	/// <summary>
	/// The sign of nx sets the direction and its size picks the place: 1 for ones, 2 for tens. The
	/// click plays only when valueLimit is above 0.
	/// </summary>
	public void SetUpDown( int nx ){
		if( valueLimit>0 ) SoundManager5.Instance.PlaySystem (_clickAudio);

		switch (_mode) {
		case CMODE.mix:
			int n10 = (int)Math.Pow( 10, Math.Abs(nx) );
			int n11 = Math.Abs( nx )-1==0 ?1: (int)Math.Pow( 10, Math.Abs(nx)-1 );
			// Going down below the chosen place wraps upward: with nx -2 and value 5, value grows
			// by 100-10 to 95 before clamping.
			if( value<n11 )	value += nx>0 ? n11  : n10-n11 ;
			else			value += nx>0 ? n11  : -n11 ;
			break;

		case	CMODE.dial:
			int[]	nm = GetNumberParse (value, _count);
			// Only the chosen entry moves, and a value out of 0..9 wraps, so 9 going up becomes 0.
			nm [Math.Abs(nx)-1] += nx>0 ? 1 : -1;
			for (int i = 0; i < _count; i++) {
				nm [i] = nm [i] < 0 ? 9 : nm [i];
				nm [i] = nm [i] > 9 ? 0 : nm [i];
			}
			value = SetNumberParse (nm);
			break;

		case	CMODE.clac:
			int n20 = (int)Math.Pow( 10, Math.Abs(nx) );
			int n21 = Math.Abs( nx )-1==0 ?1: (int)Math.Pow( 10, Math.Abs(nx)-1 );
			// Going down below the place leaves value unchanged instead of wrapping.
			if( value<n21 )	value += nx>0 ? n21  : 0 ;
			else			value += nx>0 ? n21  : -n21 ;
			break;
		}
		value = value > valueLimit ? valueLimit : value;
		value = value < 0 ? 0 : value;
		// Snaps to a multiple of step. Value 7 with step 5 rises to 10 when going up and 10 fits
		// valueLimit; otherwise it falls to 5.
		if (step > 1 && value % step != 0) {
			int n20 = value - (value % step);
			if (nx > 0 && n20 + step <= valueLimit) {
				value = n20 + step;
			} else {
				value = n20;
			}
		}

		UpdateDraw ();
		if (_callback != null) _callback.Invoke (value);
	}
}
