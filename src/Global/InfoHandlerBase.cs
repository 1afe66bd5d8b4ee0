/*
 * Base for info panels that show one object at a time and can remember one. _data is what the
 * panel shows, and subclasses draw it in ViewData. _stack is a remembered object that
 * SetDataRecall brings back. _stacks lists remembered objects and holds at most one entry unless
 * _multi is set. The UnityEvents tell Inspector listeners when data is set, stacked or released,
 * and when the list changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using CoreSystem;
using CoreSystem.SoundManager;

public abstract class InfoHandlerBase : CoreMonoBehaviour {
	//***********************************
	//_exitStack	表示時にスタック解除
	[SerializeField]	protected GameObject _info;
	[SerializeField]	protected	bool	_exitStack;	//表示後データ解除
	[SerializeField]	protected	bool	_OnShow;	//0.2SDのON時アクティブ変更
	[SerializeField]	protected	bool	_OnHide;	//消去で表示切る
	[SerializeField]	protected	bool	_multi;		//多重モード
	public GameObject InfoPanel { get { return _info; } }

	[Serializable]
	public class InfoHandlerBaseStackEvent : UnityEvent<object>{

	}
	[SerializeField]	private InfoHandlerBaseStackEvent _dataEvent;
	[SerializeField]	private InfoHandlerBaseStackEvent _stackEvent;
	[SerializeField]	private InfoHandlerBaseStackEvent _releaseEvent;
	[SerializeField]	private InfoHandlerBaseStackEvent _stackingEvent;

	[SerializeField]	protected bool _enableStack = true;		//スタックをONにする
	[SerializeField]	protected bool _enableStacLock = true;		//スタック中のさらうップデートロック

	//***********************************
	public bool Multi{ 
		get{ return _multi; } 
		set{ _multi = value; }
	}

	//***********************************
	protected object _data{		get;private set; }
	public object Data{ 		get{ return _data; } }

	//スタック→スタックデータ
	protected object _stack{		get;set; }
	public object Stack{ 		get{ return _stack; } }

	//参照データ
	public object _datas{		get;private set; }

	//多重スタック
	protected List<object> _stacks = new List<object> ();
	public List<object> Stacks { get { return _stacks; } }

	// Use this for initialization
	void Awake () {
	}
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// True when obj is not the same reference as _data; object comparison here is by reference.
	/// </summary>
	public bool EqualsData( object obj ){ return _data != obj; }
	public bool EqualsStack( object obj ){ return (obj != null && _stack != obj); }

	//***********************************
	public void SetDataStack( object obj ){
		_data = obj;
		// _stackEvent fires before _exitStack drops the stack, so listeners still receive it.
		// Nothing is drawn here.
		_stack = _enableStack ? obj : null;		//スタック設定がオンならスタックセット
		if( _stack!=null ) _stackEvent.Invoke (_stack);
		if( _exitStack ) _stack = null;
		SetDataStacks (obj);
	}

	//***********************************
	public void SetDataRecall(){
		// When nothing is stacked and _OnHide is set, the panel is cleared and hidden instead of
		// drawn.
		_data = _stack;
		if( _data != null )	ViewData();
		else			{ if( _OnHide ) OnHide (true); }
	}
	public void SetShowStack( object obj ){
		_data = obj;
		_stack = obj;
		if( obj != null ) ViewData();
		// The panel is shown or hidden by whether obj is null, whatever _OnShow says.
		_info.SetActive (obj != null);
	}
	public bool IsStack{ get { return _stack != null; } }

	public void SetDataStacks( object obj ){
		// In single mode the list is emptied first, so adding A then B leaves only B. A duplicate
		// is not added and fires no event.
		if( !_multi ) _stacks.Clear ();
		if (!_stacks.Contains (obj)) {
			_stacks.Add (obj);
			_stackingEvent.Invoke (null);
		}
	}
	public void ClearStacks(){
		_stacks.Clear ();
	}


	//***********************************
	public void ClearStack( object obj=null ){
		_stack = null;
		if( _multi && _stacks.Contains (obj) ){
			_stacks.Remove (obj);
			_stackingEvent.Invoke (null);
		}
		// Fires on every call with _stack, which is null by now. A list entry is removed only in
		// multi mode.
		_releaseEvent.Invoke (_stack);
	}

	//***********************************
	public void ClearStack( bool b ){
		if( b ) ClearStack ();
	}

	//***********************************
	public int FindStack<T>( List<T> da , Predicate<T> fc){
		int max = -1;
		// Returns -1 when nothing is stacked; otherwise returns the first match in da, or -1 if
		// none matches.
		if( _stack!=null ) max = da.FindIndex (fc);
		return max;
	}

	//***********************************
	public void OnShow(){ OnShow (_OnShow); }
	//***********************************
	public void OnShow(bool b ){
		if (b) {
			_info.SetActive (true);
		}
		OnShowEvent ();
	}
	public virtual void OnShowEvent(){}

	//***********************************
	public void OnHide(){ OnHide(_OnHide); }
	//***********************************
	public void OnHide(bool b){
		// ClearStack fires the release event before _data is dropped and the panel is optionally
		// hidden.
		ClearStack ();
		_data = null;
		if (b) {
			_info.SetActive (false);
		}
		OnHideEvent ();
	}
	public virtual void OnHideEvent(){}

	//***********************************
	public void SetData( object obj){
		// Null or the same reference is ignored, so setting the shown object again does not
		// redraw; UpdateData redraws it.
		if( obj !=null && _data!= obj ){
			_data = obj;
			if( _data != null ) {
				ViewData ();
				_dataEvent.Invoke (_data);
			}
		}
	}

	//***********************************
	public T GetData<T>()where T:class{	//ソースを返す
		T ret = null;
		if( _data!= null ) ret = _data as T;
		return ret;
	}
	//***********************************
	public T GetStackData<T>()where T:class{	//ソースを返す
		T ret = null;
		if( _stack!= null ) ret = _stack as T;
		return ret;
	}
	//***********************************
	public	object GetStackData(){	//ソースを返す
		object ret = null;
		if( _stack!= null ) ret = _stack;
		return ret;
	}
	//***********************************
	public	object GetStackData( object da ){	//ソースを返す
		object ret = null;
		if( _multi ){
			// In multi mode da is returned only if it is in the list; the single stack is not
			// consulted.
			if( _stacks.Contains (da) ) ret = da;
		} else{
			if( _stack!= null ) ret = _stack;
		}
		return ret;
	}

	//***********************************
	public T GetDataSelect<T>()where T:class{	//ソースを返す
		T ret = null;
		if( _stack!= null ) ret = _stack as T;
		return ret;
	}

	public void SetDataObject( object obj){
		if( obj !=null && _datas!= obj ){
			// Keeps its own reference in _datas but still redraws through ViewData.
			_datas = obj;
			if( _datas != null )	ViewData();
		}
	}
	public void UpdateData(){
		if( _data != null )  ViewData();
	}

	public void ClearData(){
		_data = null;
	}

	//***********************************
	//ユーザーが継承固有で作る部分
	//***********************************
	public virtual void ViewData(){}
	public virtual void ViewClear(){}
}
