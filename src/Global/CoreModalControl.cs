/*
 * Manages a stack of modal UI panels whose open and close steps run one at a time from a queue of
 * coroutines. StartModal collects the panels in the active scene that carry ICoreModalControl and
 * starts MainLoop. MainLoop mounts the pre-load asset bundles, applies the RootManager BGM
 * settings, and then starts ModalUpdaterEvent, which runs each queued coroutine to completion but
 * only while the state is Standby. Clearing _startCue ends that loop. ModalUpdaterEvent then
 * clears the stacks, unmounts the bundles and performs the scene or node transition named by the
 * current ModalState. Update forwards clicks, keys and right clicks to the active panel, gated by
 * the lock flags.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

using CoreSystem;
using CoreSystem.SoundManager;
using CoreSystem.RootManager;

//---------------------------------------------------------------------------
/// <summary>
/// モーダル管理.
/// </summary>
//---------------------------------------------------------------------------
public class CoreModalControl : MonoBehaviour
{
    //---------------------------------------------------------------------------
    public enum State
	{
        /// <summary>
        /// Standby is the only state in which ModalUpdaterEvent dequeues work. When the loop ends,
        /// the LoadScene, AsyncLoadScene, GoNode, GoToNode, GoToNodeName and GoToTitle values
        /// select what happens next.
        /// </summary>
        Start,
        Setting,
        Standby,

        modeling,
        Open,
        Close,
        OpenClose,
		Execute,

		PreOpen,
		CloseAdd,

		Action,

		LoadScene,
		LoadSceneAdd,
		UnLoadScene,

		Quit,
		Dequeue,

		GoNode,
		GoToNode,
		GoToNodeName,

		GoToTitle,
		End,
		Null,
		AsyncLoadScene,
    }
    /// <summary>
    /// Normally written through ModalState, which logs each change; RestorModal writes the field
    /// directly.
    /// </summary>
    State _State = State.Start;

    [SerializeField] private EventSystem _EventSystemTarget;
    /// <summary>
    /// Assign through the avtiveGameObject property so that _avtiveControlBase stays in step with
    /// it.
    /// </summary>
    [SerializeField] private GameObject _avtiveGameObject;
    private ICoreModalControl _avtiveControlBase;
    /// <summary>
    /// Panels that may be opened or closed; ActiveModal, switchModal and RestorModal ignore any
    /// object that is not in this list.
    /// </summary>
    private List<GameObject> _controlList = new List<GameObject>();
    /// <summary>
    /// Opened panels, with the frontmost on top; ActiveModalExec pushes, and RestorModal and
    /// switchModal pop.
    /// </summary>
    private Stack<GameObject> _modalStack = new Stack<GameObject>();
    private Stack<GameObject> _modalButton = new Stack<GameObject>();
    /// <summary>
    /// FIFO of pending coroutines; the updater runs each to its end before it looks at the next.
    /// </summary>
    private Queue<CueModals> _modalCue = new Queue<CueModals>();
    /// <summary>
    /// Pairs a coroutine with the panel it concerns so IsModalCueAny can spot a panel already
    /// queued; obj is null for scene loads and end-of-loop actions, and an empty id gets a new
    /// GUID.
    /// </summary>
    public class CueModals
    {
        public string id;
        public GameObject obj;
        public IEnumerator action;
        public CueModals( GameObject o, IEnumerator a, string i )
        { obj = o; action = a; if (string.IsNullOrEmpty(i)) id = System.Guid.NewGuid().ToString(); else id = i; }
    }
    public string startGameObject;
    public string[] addSceneList;
	[SerializeField] private GameObject _defaultHelpPrefab;
    public bool startLockInput = true;
    public bool focusActive = true;
    public GameObject HelpObject;
    private bool _masterLockInput;
    /// <summary>
    /// When true, Update forwards Escape, right click and key updates, and SetLock turns on the
    /// active panel's raycasts.
    /// </summary>
    private bool _LockInput;
    /// <summary>
    /// When true, Update stops forwarding clicks and key updates, though Escape and right click
    /// still pass.
    /// </summary>
    private bool _InputLockInput;
    /// <summary>
    /// One-shot flag: the next SetLock(true) is dropped and the flag is cleared.
    /// </summary>
    private bool _UnLockInputCancel;

    /// <summary>
    /// Gates all input handling in Update; MainLoop sets it, and RestorModal clears it once the
    /// stack is empty.
    /// </summary>
    public bool IsStartInput;

	[SerializeField]
    private bool _multiTouchEnabled;							// マルチタッチを有効にするかどうか

	[SerializeField] private Vector2 m_ScreenSize = new Vector2(1280, 720);
    /// <summary>
    /// Keeps ModalUpdaterEvent looping; clearing it ends the loop and triggers the transition.
    /// </summary>
    private bool _startCue;
	private int _nextNode;
	private string _nextScene = "";
	private string _nextNodeName = "";

	/// <summary>
	/// Static, so it survives scene loads; RestorModalGoSceneReturn reads it to go back.
	/// </summary>
	private static string _prevScene = "";

	private Coroutine _task;
	private Coroutine _taskcue;
	/// <summary>
	/// Scene load started with activation held back; it is released when the loop ends in
	/// AsyncLoadScene.
	/// </summary>
	private AsyncOperation AsyncScene;

	/// <summary>
	/// Runs GameObject.Find on every access and returns null if no object named "CoreSystem" exists
	/// or it lacks this component.
	/// </summary>
	public static CoreModalControl Instance
	{
		get
		{
			CoreModalControl modalControlBase = null;
			GameObject modalObj = GameObject.Find("CoreSystem");
			if (modalObj != null)
			{
				modalControlBase = modalObj.GetComponent<CoreModalControl>();
			}
			return modalControlBase;
		}
	}

#region Propaty

	public State ModalState
	{
		get
		{
			return _State;
		}
		set
		{
			_State = value;

			CDebug.Sys("CoreModalControl.ModalState = {0}", _State.ToString());
		}
	}

	public EventSystem EventSystemTarget
	{
		get
		{
			return _EventSystemTarget;
		}
	}

	public GameObject avtiveGameObject
    {
        get
        {
			return _avtiveGameObject;
		}
		set
		{
			if (value != null)
			{
				_avtiveGameObject = value;
				// GetComponent can return null here; the callback helpers check for null before
				// calling through it.
				_avtiveControlBase = avtiveGameObject.GetComponent<ICoreModalControl>();
			}
			else
			{
				_avtiveGameObject = null;
				_avtiveControlBase = null;
			}
		}
	}

    public GameObject[] controlList
    {
        get
        {
            return _controlList.ToArray();
        }
    }

    public GameObject[] modalStack
    {
        get
        {
            return _modalStack.ToArray();
        }
    }

    public GameObject[] modalButton
    {
        get
        {
            return _modalButton.ToArray();
        }
    }

    /// <summary>
    /// Returns an empty array when the stack is empty, the top panel is destroyed, it has no
    /// ControlBase, or it reports no raycasters.
    /// </summary>
    public GameObject[] GetRaycastList()
    {
        GameObject[] list = new GameObject[] { };
        if (_modalStack.Count > 0 )
        {
            GameObject comp = _modalStack.Peek();
            if ( comp != null )
            {
                ControlBase cb = comp.GetComponent<ControlBase>();
                if ( cb != null )
                {
                    GraphicRaycaster[] ary = cb.GetRaycastList();
                    if (ary.Length != 0)
                    {
                        list = new GameObject[ary.Length];
                        for (int i=0; i < ary.Length; i++)
                        {
                            list[i] = ary[i].gameObject;
                        }
                    }
                }
            }
        }
        return list;
    }

	public CueModals[] modalCue
    {
        get
        {
            return _modalCue.ToArray();
        }
    }

    public bool isLockInput
    {
        get
        {
            return _LockInput;
        }
    }

    public bool isInputLockInput
    {
        get
        {
            return _InputLockInput;
        }
    }

    public GameObject backupSelectTarget
    {
        get
        {
            return (CoreSystem.Expander.ExpanderEventBase.backupSelectTarget);
        }
    }

#endregion

    /// <summary>
    /// Forces every CanvasScaler found to scale with screen size against m_ScreenSize; Expand keeps
    /// the whole reference area visible on any aspect ratio.
    /// </summary>
    private void SetCanvasScaler()
    {
        CanvasScaler[] sa = GameObject.FindObjectsOfType<CanvasScaler>();
        for (int i = 0; i < sa.Length; i++)
        {
			sa[i].uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
			sa[i].referenceResolution = m_ScreenSize;
			sa[i].screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
        }
    }

	/// <summary>
	/// Navigation events are turned off, and IModalStartDelay components stay disabled until
	/// MainLoop reaches Standby.
	/// </summary>
	void Awake()
    {
        // マルチタッチを有効にするかどうか
		Input.multiTouchEnabled = _multiTouchEnabled;

        ModalState = State.Start;
		CDebug.Sys( "CoreModalControl.Awake" );

        //  start lock
        _LockInput = startLockInput;
		// stack clear
		_modalStack.Clear();
		// _EventSystemTarget must be assigned in the inspector, or this line throws.
		EventSystemTarget.sendNavigationEvents = false;
        WaitForSecondsSkip.ResetWaitForSecondsCounter();

        EnabledDelayList(false);
    }

	void OnDestroy()
    {
        if ( _task != null )
        {
            StopCoroutine(_task);
        }
		CDebug.Sys( "OnDestroy" );
	}

	/// <summary>
	/// Linear search by name over all loaded scenes.
	/// </summary>
	private bool ContainsScene(string sceneName)
	{
		for (int i = 0; i < SceneManager.sceneCount; i++)
		{
			if (SceneManager.GetSceneAt(i).name == sceneName)
			{
				return true;
			}
		}
		return false;
	}

    void Start()
	{
	}

	/// <summary>
	/// Call this to begin modal handling. It rescans the active scene's panels and stops any
	/// running updater before starting MainLoop again.
	/// </summary>
	public void StartModal()
    {
		_controlList.Clear();
		FindObjectOfInterfacesGameObjects(_controlList);
		if (_task != null)
		{
			StopCoroutine(_task);
		}
		StartCoroutine( MainLoop() );
    }

    /// <summary>
    /// Order matters: bundles are mounted and BGM set before Standby, and the updater starts only
    /// after that, so queued panels open once assets are mounted.
    /// </summary>
    IEnumerator MainLoop()
	{
        // 設定
        ModalState = State.Setting;
		CDebug.Sys("CoreModalControl.Start");
		yield return PreMountLoad();

		// If bgmStop is set, it fades out and waits the fade time; otherwise it mounts and plays
		// bgmMain when that is not empty. Then it clears bgmStop on the returned setting.
		if (RootManager.Instance != null)
		{
			RootManager.BgmSetting bg = RootManager.Instance.GetBgmSetting();
			if (bg.bgmStop)
			{
				SoundManager5.Instance.StopBgm(bg.bgmFadeOut);
				yield return new WaitForSeconds(bg.bgmFadeOut);
			}
			else if (!string.IsNullOrEmpty(bg.bgmMain))
			{
				yield return AssetLoad.AssetBundleMount(bg.bgmMain);
				
				AudioClip clip = AssetLoad.LoadToUnMount<AudioClip>(bg.bgmMain);
				if (clip != null)
				{
					SoundManager5.Instance.PlayBgm(clip, bg.bgmMain, bg.bgmRestor ? SoundManager5.PlayType.Restor : SoundManager5.PlayType.BgmLoop, bg.bgmFadeOut);
				}
			}
			bg.bgmStop = false;
		}

		// 待機状態
		ModalState = State.Standby;
		CDebug.Sys("CoreModalControl.Stanby");

        // モーダル
        IsStartInput = true;
		_startCue = true;

		// Waits for the end of the frame, so the updater starts only after this frame has
		// rendered.
		yield return new WaitForEndOfFrame();

		_task = StartCoroutine(ModalUpdaterEvent());

		{
			// Components that wait for the modal system are enabled only now, after the updater
			// has started.
			EnabledDelayList(true);
		}
    }

	/// <summary>
	/// Polling variant: the dequeued coroutine is started alongside the caller rather than awaited.
	/// Setting Dequeue blocks further dequeues until that coroutine sets Standby.
	/// </summary>
	public void ModalUpdater()
	{
		if ( _startCue )
		{
			if ( _modalCue.Count > 0 && ModalState == State.Standby )
			{
				ModalState = State.Dequeue;
				CDebug.Sys("CoreModalControl.ModalUpdater = {0}", _modalCue.Count);
				StartCoroutine(_modalCue.Dequeue().action);

			}
		}
	}

	/// <summary>
	/// yield return on a queued IEnumerator runs it nested to completion. The queue moves on only
	/// if the state is back at Standby. Example: ActiveModal queues an open; the loop sets Dequeue,
	/// and ActiveModalExec sets Open, awaits OnOpen, then calls SetStandby, so the next item can
	/// run.
	/// </summary>
	public IEnumerator ModalUpdaterEvent()
	{
		while (_startCue)
        {
			if (_modalCue.Count > 0 && ModalState == State.Standby)
			{
				ModalState = State.Dequeue;
				CDebug.Sys("CoreModalControl.ModalUpdater = {0}", _modalCue.Count);
				yield return _modalCue.Dequeue().action;

			}
			else
			{
				yield return null;
			}
		};

        // Reached only after _startCue is cleared. ModalState still holds the value set by whoever
        // ended the loop, and the switch below reads it.
        _modalStack.Clear();
        _controlList.Clear();

		yield return PreMountUnLoad();


		CDebug.Sys("CoreModalControl._prevScene = {0} -> _nextScene = {1}", _prevScene, _nextScene);
		// LoadScene waits for a fresh load, AsyncLoadScene releases the load started earlier, the
		// node cases hand control to RootManager, and the remaining states do nothing.
		switch (ModalState)
		{
			case State.LoadScene:
				CDebug.Sys("CoreModalControl.LoadSceneEvent = {0}", _modalStack.Count);
				yield return SceneManager.LoadSceneAsync(_nextScene);
				break;
			case State.AsyncLoadScene:
				CDebug.Sys("CoreModalControl.LoadSceneEvent = {0}", _modalStack.Count);
				AsyncScene.allowSceneActivation = true;
				break;
			case State.GoNode:
				CDebug.Sys("CoreModalControl.GoNodeEvent = {0}", _modalStack.Count);
				RootManager.GoNode(_nextScene);
				break;
			case State.GoToNode:
				CDebug.Sys("CoreModalControl.GoToNodeEvent = {0}", _modalStack.Count);
				RootManager.GoToNode(_nextNode, _nextScene);
				break;
			case State.GoToNodeName:
				CDebug.Sys("CoreModalControl.GoToNodeNameEvent = {0}", _modalStack.Count);
				RootManager.GoToNode(_nextNodeName, _nextScene);
				break;
			case State.GoToTitle:
				CDebug.Sys("CoreModalControl.GoToTitleEvent = {0}", _modalStack.Count);
				RootManager.GoToTitle();
				break;

			case State.LoadSceneAdd:
				break;
			case State.UnLoadScene:
				break;
			case State.Quit:
				break;
			case State.Dequeue:
				break;
		}

		ModalState = State.End;
	}

	/// <summary>
	/// Checks every Component, not only MonoBehaviours, and can return several matches from one
	/// GameObject.
	/// </summary>
	public T[] FindObjectOfInterfaces<T>() where T : class
	{
		var objs = new List<T>();
		foreach ( var mb in FindObjectsOfType<UnityEngine.Component>() )
		{
			if ( mb is T comp )
				objs.Add( comp );
		}
		return objs.ToArray();
	}

	/// <summary>
	/// Same as above, but only MonoBehaviour components are considered.
	/// </summary>
	public T[] FindObjectOfInterfaces2<T>() where T : class
	{
		var objs = new List<T>();
		foreach (var mb in FindObjectsOfType<UnityEngine.MonoBehaviour>())
		{
			if (mb is T comp)
				objs.Add( comp );
		}
		return objs.ToArray();
	}

	/// <summary>
	/// GetComponent returns at most the first match, so each GameObject adds at most one entry.
	/// </summary>
	public T[] FindObjectOfInterfacesCore<T>() where T : class
	{
		var objs = new List<T>();
		foreach ( var mb in FindObjectsOfType(typeof(GameObject)) )
		{
			T c = ((GameObject)mb).GetComponent<T>();
			if (c != null)
			{
				objs.Add( c );
			}
		}
		return objs.ToArray();
	}

	/// <summary>
	/// Only objects in the active scene are taken. Their raycasts are turned off so a panel takes
	/// no input until it is opened, and objects already in the list are skipped.
	/// </summary>
	public void FindObjectOfInterfacesGameObjects( List<GameObject> list )
    {
        foreach (var mb in FindObjectsOfType(typeof(GameObject)))
        {
            // 現在アクティブなシーンにのみ存在する
            GameObject obj = (GameObject)mb;
            if (obj.scene == SceneManager.GetActiveScene() )
            {
                ICoreModalControl c = obj.GetComponent<ICoreModalControl>();
                if (c != null && !list.Contains(obj))
                {
                    list.Add(obj);
                    c.SetRaycastEnabled( false );
					CDebug.Sys("CoreModalControl.ICoreModalControl = {0}", obj.name );
				}
            }
        }
    }

	/// <summary>
	/// Same as above, but it selects objects by scene name, as used for additively loaded scenes.
	/// </summary>
	public void AddFindObjectOfInterfacesGameObjects(List<GameObject> list, string sc )
	{
		foreach (var mb in FindObjectsOfType(typeof(GameObject)))
		{
			GameObject obj = (GameObject)mb;
			if (obj.scene.name == sc )
			{
				ICoreModalControl c = obj.GetComponent<ICoreModalControl>();
				if (c != null && !list.Contains(obj))
				{
					list.Add(obj);
					c.SetRaycastEnabled(false);
					CDebug.Sys("CoreModalControl.ICoreModalControl = {0}", obj.name );
				}
			}
		}
	}

	//----------------------------------
#region etc functions

	public static PointerEventData GetPointerEventData()
	{
		return GetPointerEventData(-1);
	}

	/// <summary>
	/// -1, and any value other than 0, 1 or 2, leaves the default button; 0, 1 and 2 map to left,
	/// right and middle.
	/// </summary>
	public static PointerEventData GetPointerEventData(int n)
	{
		PointerEventData eventData = new PointerEventData(EventSystem.current);

		switch (n)
		{
			case -1:
				break;
			case 0:
				eventData.button = PointerEventData.InputButton.Left;
				break;
			case 1:
				eventData.button = PointerEventData.InputButton.Right;
				break;
			case 2:
				eventData.button = PointerEventData.InputButton.Middle;
				break;
		}

		return eventData;
	}

	public static PointerEventData GetPointerEventDataLeft()
	{
		PointerEventData eventData = new PointerEventData(EventSystem.current);
		eventData.button = PointerEventData.InputButton.Left;

		return eventData;
	}

	public void ExecuteClick(GameObject o)
	{
		ExecuteEventClick(o);
	}

	public void ExecuteEnter(GameObject o)
	{
		ExecuteEventEnter(o);
	}

	public void EventSubmit(GameObject o)
	{
		ExecuteEventSubmit(o);
	}

	/// <summary>
	/// Returns false when no object is found by that name or path, or when no click handler takes
	/// the event.
	/// </summary>
	public static bool ExecuteEventClick(string s)
	{
		return ExecuteEventClick(GameObject.Find(s),0);
	}

	public static bool ExecuteEventClick(string s, int n)
	{
		return ExecuteEventClick(GameObject.Find(s), n);
	}

	public static bool ExecuteEventClick(GameObject s)
	{
		return ExecuteEventClick(s, 0);
	}

	public static bool ExecuteEventClick(GameObject g,int n)
	{
		bool a = false;

		if (g != null)
		{
			a = ExecuteEvents.Execute(g, GetPointerEventData(n), ExecuteEvents.pointerClickHandler);
		}
		return a;
	}

	public static bool ExecuteEventEnter(GameObject g)
	{
		bool a = false;
		if ( g != null )
		{
			a = ExecuteEvents.Execute(g, GetPointerEventData(), ExecuteEvents.pointerEnterHandler);
		}
		return a;
	}

	public static bool ExecuteEventSelect(GameObject g)
	{
		bool a = false;
		if (g != null)
		{
			a = ExecuteEvents.Execute(g, GetPointerEventData(), ExecuteEvents.selectHandler);
		}
		return a;
	}

	public static bool ExecuteEventSubmit(GameObject g)
	{
		bool a = false;
		if (g != null)
		{
			// Submit is sent with null event data.
			a = ExecuteEvents.Execute(g, null,ExecuteEvents.submitHandler);
		}
		return a;
	}

	public void SetSelectFind(string s)
	{
		GameObject obj = GameObject.Find(s);
		if (obj)
		{
			SetSelect(obj);
		}
	}

	public void ClearSelect()
    {
		_EventSystemTarget.SetSelectedGameObject(null, null);
	}

    /// <summary>
    /// Selection is changed only when it differs, so reselecting the current object fires no
    /// deselect or select events.
    /// </summary>
    public void SetSelect(GameObject obj)
    {
        if (obj )
        {
			if (_EventSystemTarget.currentSelectedGameObject != obj)
			{
				_EventSystemTarget.SetSelectedGameObject(obj);
			}
		}

    }

    public void SetSelectString(string str)
    {
        GameObject obj = GameObject.Find(str);
		SetSelect(obj);
    }

	public GameObject GetSelected()
    {

		return _EventSystemTarget.currentSelectedGameObject;
    }

	public bool IsSelected(GameObject g)
	{
		return (_EventSystemTarget.currentSelectedGameObject == g);
	}

	public GameObject SelectedGameObject
    {
		get
		{
			return _EventSystemTarget.currentSelectedGameObject;
		}
	}

#endregion

    /// <summary>
    /// A click is any key down, a downward scroll (negative y) or a first touch beginning. Clicks
    /// are forwarded whenever IsStartInput is set, even while _LockInput is false. Escape, right
    /// click and key updates need both _LockInput and Standby.
    /// </summary>
    void Update()
    {
        if ( IsStartInput )
        {
            bool a = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
            if (((Input.anyKeyDown || Input.mouseScrollDelta.y < 0) || a))
            {
                if (!_InputLockInput)
                {
                    CallClick();
                    WaitForSecondsSkip.ResetWaitForSecondsCounter();
                }

            }

            if (_LockInput && ModalState == State.Standby)
            {
                // Escape opens the quit dialog only when neither Ctrl key, E nor any mouse button
                // is held.
                if (Input.GetKeyDown(KeyCode.Escape) && !Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.RightControl) && !Input.GetKey(KeyCode.E) && !Input.GetMouseButton(0) && !Input.GetMouseButton(1) && !Input.GetMouseButton(2))
                {
                    DialogControl.QuitDialog();
                }
                else if (!Input.GetMouseButton(0) && Input.GetMouseButtonDown(1) && !Input.GetMouseButton(2))
                {
                    CallRightClick();
                }
                else
                {
                    if (!_InputLockInput)
                    {
                        CallKeyUpdate();
                    }
                }
            }
        }

    }

	/// <summary>
	/// Records whether the application has lost focus.
	/// </summary>
	private void OnApplicationFocus( bool focusStatus )
	{
		_paused = !focusStatus;
	}

	private bool _paused = false;

	//---------------------------------------------------------------------------
	// 	操作の停止と開放.
	//---------------------------------------------------------------------------
	public void SetLockAlt()
	{
		this.EventSystemTarget.enabled = false;
		SetLock(false);
	}

	/// <summary>
	/// A pending _UnLockInputCancel swallows exactly one SetLock(true); SetLock(false) passes
	/// through and leaves the flag set. Otherwise the active panel's raycasts follow the new value,
	/// and unlocking re-enables the EventSystem.
	/// </summary>
	public void SetLock(bool b)
    {
        if ( _UnLockInputCancel && b )
        {
            _UnLockInputCancel = false;
            return;
        }
        _LockInput = b;
        if (_avtiveControlBase != null)
        {
            _avtiveControlBase.SetRaycastEnabled(_LockInput);
        }
		if ( _LockInput )
		{
			this.EventSystemTarget.enabled = true;
		}
    }

    /// <summary>
    /// The check is repeated here so that a cancelled unlock also skips the selection change.
    /// </summary>
    public void SetLock(bool b, GameObject obj)
    {
        if (_UnLockInputCancel && b)
        {
            _UnLockInputCancel = false;
            return;
        }
        SetLock(b);
        if (obj != null)
        {
            SetSelect(obj);
        }
    }

    public void setLock(bool b, string str)
    {
        {
            if (_UnLockInputCancel && b)
            {
                _UnLockInputCancel = false;
                return;
            }
            SetLock(b);
            if (!string.IsNullOrEmpty(str))
            {
                SetSelectFind(str);
            }
        }
    }

    public bool GetLock()
    {
        return _LockInput;
    }

    public void SetMasterLock(bool b)
    {
        _masterLockInput = b;
    }

    public bool GetMasterLock()
    {
        return _masterLockInput;
    }

    public void SetInputLockInput(bool b)
    {
        _InputLockInput = b;
    }

    public void SetUnLockInputCancel()
    {
        _UnLockInputCancel = true;
    }

    public bool IsActive(GameObject obj)
    {
        return (avtiveGameObject == obj);
    }

    public bool IsActiveInput(GameObject obj)
    {
        return (avtiveGameObject == obj && _LockInput);
    }

    /// <summary>
    /// Compares by name only, so another object with the same name as the active panel also counts
    /// as active.
    /// </summary>
    public bool IsActive(string str)
    {
        GameObject obj = _controlList.FirstOrDefault(a => a.name == str);
        return (obj != null && avtiveGameObject != null && avtiveGameObject.name == obj.name);
    }


    public void ActiveModal( GameObject obj )
    {
        ActiveModal(obj, null);
    }

    public void ActiveModal( string s )
    {
        ActiveModal(GetModal(s), null);
    }

    public void ActiveModal( string s, GameObject o )
    {
        ActiveModal(GetModal(s), o );
    }


    public void ActiveModal( string s, string o )
    {
        ActiveModal(GetModal(s), GetModal(o) );
    }

    /// <summary>
    /// Does nothing if the panel is already queued or is not in _controlList. Otherwise input is
    /// locked at once and the open runs later from the queue. SetStandby runs in every case.
    /// </summary>
    public void ActiveModal( GameObject obj, GameObject robj)
    {
        if (!IsModalCueAny(obj))
        {
            CDebug.Sys("ActiveModal.Start({0}) = {1}", obj, _controlList.Count);
            if (_controlList.Contains(obj))
            {
                SetLock(false);
                _modalCue.Enqueue(new CueModals(obj, ActiveModalExec(obj, robj), ""));
            }
        }
        SetStandby();
    }

	public bool IsModalCueAny( GameObject obj )
	{
		foreach (CueModals cm in _modalCue)
		{
			if (cm.obj == obj)
			{
				return true;
			}
		}
		return false;
	}

    /// <summary>
    /// Pushes the panel and makes it active in one step. After the end of the frame, ResetInputAxes
    /// clears the input that opened the panel before OnOpen runs.
    /// </summary>
    private IEnumerator ActiveModalExec(GameObject obj, GameObject robj)
    {
        ModalState = State.Open;
		CDebug.Sys("CoreModalControl.Start = {0}", _modalStack.Count);
		_modalStack.Push ( avtiveGameObject = obj );
		yield return new WaitForEndOfFrame();

        Input.ResetInputAxes();
		CDebug.Sys("CoreModalControl.Opened.Start = {0}", _avtiveControlBase );
		yield return _avtiveControlBase.OnOpen();

		CDebug.Sys("CoreModalControl.ActiveModal.Opened = {0}", _avtiveControlBase );
		SetStandby();
    }

    /// <summary>
    /// Swaps the scene pair, so two calls move back and forth. Example: in B after arriving from A,
    /// _nextScene becomes A and _prevScene becomes B.
    /// </summary>
    public void RestorModalGoSceneReturn()
    {
        _nextScene = _prevScene;
        _prevScene = SceneManager.GetActiveScene().name;
        RestorModal(null, EndModalEvent(State.LoadScene));
    }

    public void RestorModalGoScene(string scene)
    {
        _prevScene = SceneManager.GetActiveScene().name;
        _nextScene = scene;
        RestorModal(null, EndModalEvent( State.LoadScene ));
    }

    /// <summary>
    /// The load starts now with activation held back; the scene becomes active only after all
    /// queued closes finish and the loop ends in AsyncLoadScene.
    /// </summary>
    public void RestorModalGoSceneAsync(string scene)
    {
        _prevScene = SceneManager.GetActiveScene().name;
        _nextScene = scene;
        AsyncScene = SceneManager.LoadSceneAsync(_nextScene);
        AsyncScene.allowSceneActivation = false;
        RestorModal(null, EndModalEvent(State.AsyncLoadScene));
    }

    /// <summary>
    /// Starts the held load only; RestorModalGoSceneAsyncPost later closes the panels and ends the
    /// loop.
    /// </summary>
    public void RestorModalGoSceneAsyncPre(string scene)
    {
        _prevScene = SceneManager.GetActiveScene().name;
        _nextScene = scene;
        AsyncScene = SceneManager.LoadSceneAsync(_nextScene);
        AsyncScene.allowSceneActivation = false;
    }

    public void RestorModalGoSceneAsyncPost(string scene)
    {
        RestorModal(null, EndModalEvent(State.AsyncLoadScene));
    }


    public void RestorModalGoNode( string scene = "next" )
    {
        _prevScene = SceneManager.GetActiveScene().name;
        _nextScene = scene;
        RestorModal(null, EndModalEvent(State.GoNode));
    }

    public void RestorModalGoToNode( int node,string file )
    {
        _prevScene = SceneManager.GetActiveScene().name;
		_nextNode = node;
		_nextScene = file;
        RestorModal(null, EndModalEvent(State.GoToNode));
    }

    /// <summary>
    /// Unlike RestorModalGoToNode, this leaves _prevScene unchanged.
    /// </summary>
    public void RestorModalGoToNodeName(string node, string file)
    {
        _nextNodeName = node;
        _nextScene = file;
        RestorModal(null, EndModalEvent(State.GoToNodeName));
    }

    public void RestorModalGoToTitle()
	{
        RestorModal(null, EndModalEvent(State.GoToTitle));
    }

	/// <summary>
	/// Queued after the close coroutines, so the transition runs only after every panel has closed.
	/// It leaves a non-Standby state and clears _startCue, which ends the loop.
	/// </summary>
	private IEnumerator EndModalEvent( State stat )
	{
        ModalState = stat;
		_startCue = false;
		yield break;
	}

	//-------------------
	public void ModalLoadScene(string scene)
	{
		_prevScene = SceneManager.GetActiveScene().name;
		_nextScene = scene;
		ModalState = State.LoadScene;

		_startCue = false;
    }

	public void ModalGoNode( string scene = "next" )
    {
        _prevScene = SceneManager.GetActiveScene().name;
        _nextScene = scene;
		ModalState = State.GoNode;
		_startCue = false;
    }

	public void ModalGoNode(int node,string file)
    {
		_nextNode = node;
		_nextScene = file;
		ModalState = State.GoToNode;
		_startCue = false;
    }

    public void RestorModal()
    {
        RestorModal(avtiveGameObject);
    }

    public void RestorModal(string s)
    {
        GameObject obj = GameObject.Find(s);
        RestorModal(obj);
    }

    /// <summary>
    /// b = true arms _UnLockInputCancel, so the next SetLock(true) after this close is dropped.
    /// </summary>
    public void RestorModal(GameObject obj, bool b = false)
    {
        if (b)
        {
            SetUnLockInputCancel();
        }
        RestorModal(obj, null);
    }

    /// <summary>
    /// Pops panels from the top down to obj and queues a close for each. When obj is reached and a
    /// panel remains below it, that panel is queued to reopen. null closes everything. Example:
    /// stack A,B,C with C on top, and obj B: it queues close C (B gets OnPreOpen), close B (A gets
    /// OnPreOpen), then reactivate A, leaving A on the stack. If obj does not qualify, nothing is
    /// queued, including enu.
    /// </summary>
    public void RestorModal(GameObject obj, IEnumerator enu )
    {
        SetLock(false);
		if ( (_controlList.Contains(obj) && _modalStack.Contains(obj)) || obj == null)
		{
			while (_modalStack.Count > 0)
			{
				GameObject sobj = _modalStack.Pop();
				GameObject close = (_modalStack.Count > 0) ? _modalStack.Peek() : null;
                _modalCue.Enqueue(new CueModals(sobj, RestorModalExec(sobj, close),""));
                if (_modalStack.Count > 0 && sobj == obj)
                {
                    GameObject reactive = _modalStack.Peek();
                    _modalCue.Enqueue(new CueModals(reactive, ReactiveModalExec(reactive, null), ""));
                    CDebug.Sys("CoreModalControl.RestorModal.add = {0}", _modalStack.Count);
                    break;
                }
            }

			if ( enu != null )
			{
	            _modalCue.Enqueue(new CueModals( null,enu,""));
	        }

			if (_modalStack.Count == 0)
	        {
	            IsStartInput = false;
	        }
		}
        // Forces Standby without logging, so the updater can start on the queued closes.
        _State = State.Standby;
    }

    private IEnumerator ReleaseExec()
    {
        _modalStack.Clear();
        _controlList.Clear();
        CDebug.Sys("CoreModalControl.ReleaseExec.End");
		yield break;
    }

	/// <summary>
	/// The panel underneath is told through OnPreOpen before the close begins. The closing panel
	/// becomes active so that OnClose runs on its own control, with input locked.
	/// </summary>
	private IEnumerator RestorModalExec(GameObject obj, GameObject robj)
    {
        ModalState = State.Close;
		SetLock(false);
		CDebug.Sys("CoreModalControl.RestorModalExec.Start = {0}", obj.name );

		if (robj != null)
		{
			robj.GetComponent<ICoreModalControl>().OnPreOpen(obj);
		}
      	avtiveGameObject = obj;

        if (_avtiveControlBase != null)
        {
			yield return _avtiveControlBase.OnClose();
		}

		yield return new WaitForEndOfFrame();
        CDebug.Sys("CoreModalControl.RestorModalExec.End = {0}", _avtiveControlBase );
		SetStandby();
    }

	/// <summary>
	/// Reopens a panel that is already on the stack, so nothing is pushed.
	/// </summary>
	private IEnumerator ReactiveModalExec(GameObject obj, GameObject robj)
	{
        ModalState = State.Open;
		CDebug.Sys("CoreModalControl.ReactiveModalExec.Start = {0}/{1} = {2}", obj.name, robj , _modalStack.Count );
		avtiveGameObject = obj;
		yield return _avtiveControlBase.OnOpen();
		CDebug.Sys("CoreModalControl.ReactiveModalExec.End = {0} = {1}", avtiveGameObject.name, _modalStack.Count );
		SetStandby();
	}
 
	public void switchModal(string s)
    {
        GameObject prev = GameObject.Find(s);
        switchModal(prev, null);
    }

    public void switchModal(GameObject obj)
    {
        switchModal(obj, null);
    }

    /// <summary>
    /// Pops the top panel without checking, so the stack must not be empty (Stack.Pop throws on
    /// empty). Then it queues the close of the old panel and the open of obj.
    /// </summary>
    public void switchModal(GameObject obj, GameObject robj)
    {
        if (_controlList.Contains(obj))
        {
            GameObject sobj = _modalStack.Pop();
            GameObject close = (_modalStack.Count > 0) ? _modalStack.Peek() : null;
            _modalCue.Enqueue(new CueModals( sobj, RestorModalExec(sobj, close),""));
            _modalCue.Enqueue(new CueModals( obj, ActiveModalExec(obj, robj),""));
        }
    }

    //---------------------------------------------------------------------------
    // 	待機状態にする.
    //---------------------------------------------------------------------------
    public void SetStandby()
    {
        ModalState = State.Standby;
        CoreSystem.FullScreenSet.ResetFramerate();
        CDebug.Sys("CoreModalControl.SendWaitUnlocked = {0}", _State);
    }

    public bool IsStandby
    {
        get
        {
            return (ModalState == State.Standby);
        }
    }

    public void resetModal()
    {
        _modalStack.Clear();
        CDebug.Sys("CoreModalControl.resetModal = {0}", _modalStack.Count);
    }

    /// <summary>
    /// obj must have a GraphicRaycaster; its raycasts start off, as with scanned panels.
    /// </summary>
    public void addModal(GameObject obj)
    {
        if (_controlList.Contains(obj) == false)
        {
            _controlList.Add(obj);
            obj.GetComponent<GraphicRaycaster>().enabled = false;
            CDebug.Sys("CoreModalControl.addModal({0}) = {1}", obj, _controlList.Count);
        }
    }

    public void delModal(GameObject obj)
    {
        if (_controlList.Contains(obj))
        {
            _controlList.Remove(obj);
            CDebug.Sys("CoreModalControl.delModal({0}) = {1}", obj, _controlList.Count);
        }
    }
    /// <summary>
    /// Exact name match on the first entry in list order; returns null if none matches.
    /// </summary>
    public GameObject GetModal(string str)
    {
        GameObject go = _controlList.Find(a => { return a.name.Equals(str); });
        CDebug.Sys("CoreModalControl.GetModal = {0} => {1}", str , go );
        return go;
    }

    /// <summary>
    /// Returns default(T) when no panel has that name or the component is missing.
    /// </summary>
    public T GetModal<T>(string str)
    {
        GameObject go = _controlList.FirstOrDefault(a => a.name.Equals(str));
        T res = default(T);
        CDebug.Sys("CoreModalControl.GetModal = {0} => {1}", str , go );
        if ( go != null )
        {
            res = go.GetComponent<T>();
        }
        return res;
    }

    public void CallOpen( string str )
    {
	    GameObject go = _controlList.FirstOrDefault(a => a.name.Equals(str));
        if ( go != null)
        {
            ActiveModal(go);
            CDebug.Sys("CoreModalControl.CallOpen = {0}", go);
        }
    }

    public void CallClose( string str )
    {
        GameObject go = _controlList.FirstOrDefault(a => a.name.Equals(str));
        if ( go != null)
        {
            RestorModal(go );
            CDebug.Sys("CoreModalControl.CallClose = {0}", go);
        }
    }

	//---------------------------------------------------------------------------
	// 各種コールバック.
	//---------------------------------------------------------------------------
	private void CallKeyUpdate()
    {
        if (_avtiveControlBase != null)
        {
            _avtiveControlBase.OnKeyUpdate();
        }
    }

    private void CallRightClick()
    {
        if (_avtiveControlBase != null)
        {
            _avtiveControlBase.OnRightClick();
        }
        CDebug.Sys("CoreModalControl.CallRightClick = {0}", _modalStack.Count);
    }

    private void CallClick()
    {
        if (_avtiveControlBase != null)
        {
            _avtiveControlBase.OnClick();
        }
    }

	public ICoreModalControl GetAvtiveControl()
    {
		return (this._avtiveControlBase);
    }

	public void CallUpdateDrawEvent()
	{
        ICoreModalControl acm = GetAvtiveControl();
        if ( acm != null )
		{
			acm.CallUpdateDrawEvent();
		}
	}

	public static void CheckPause()
	{
		CheckPause("");
	}

	public static void CheckPause( string s )
    {
    }

	/// <summary>
	/// Toggles every IModalStartDelay component on loaded objects. Each one is cast to
	/// MonoBehaviour, so implementers must be MonoBehaviours.
	/// </summary>
	public void EnabledDelayList( bool b )
	{
		GameObject[] allObjects = FindObjectsOfType<GameObject>();
		foreach (GameObject selecteObj in allObjects)
		{
			IModalStartDelay[] moadlDelays = selecteObj.GetComponents<IModalStartDelay>();
			foreach (MonoBehaviour moadlDelay in moadlDelays)
			{
				moadlDelay.enabled = b;
				CDebug.Sys( "CoreModalControl.EnabledDelayList({0})= {1}", moadlDelay.GetType().Name, moadlDelay.enabled);
			}
		}
	}

	public void EnabledDelayList()
	{
		CDebug.Sys( "CoreModalControl.EnabledDelayList.Start");
		EnabledDelayList(true);
	}


	//---------------------------------------------------------------------------

	public void LoadScene( string nm)
	{
        CDebug.Sys("CoreModalControl.LoadScene = {0}", nm);
		_modalCue.Enqueue(new CueModals(null, AddLoadSceneEnum(nm), ""));
	}

	/// <summary>
	/// After the additive load, a root object named like the scene is registered and its open is
	/// queued. The open runs only after this item sets Standby.
	/// </summary>
	IEnumerator AddLoadSceneEnum( string nm )
	{
		ModalState = State.LoadSceneAdd;
		
		yield return SceneManager.LoadSceneAsync(nm, LoadSceneMode.Additive);
		
		GameObject obj = GameObject.Find(nm);
        if (obj != null)
		{

			_controlList.Add(obj);
			obj.GetComponent<ICoreModalControl>().SetRaycastEnabled(false);
            CDebug.Sys("CoreModalControl.LoadOptionSceneEnum.activeModal = {0}", nm);
			_modalCue.Enqueue(new CueModals( obj, ActiveModalExec(obj,null),""));
        }
        SetStandby();
	}

	/// <summary>
	/// Unregisters and unloads only when an object named like the scene exists; otherwise it just
	/// returns to Standby.
	/// </summary>
	public IEnumerator UnloadSceneEnum(string nm)
	{
		ModalState = State.UnLoadScene;
		GameObject obj = GameObject.Find(nm);
		if (obj != null)
		{
            CDebug.Sys("CoreModalControl.UnloadScene = {0}", obj.name );
			_controlList.Remove(obj);
			yield return SceneManager.UnloadSceneAsync(nm);
        }
		SetStandby();
	}

	/// <summary>
	/// Closes panels down to obj and then runs the unload as the last queued item.
	/// </summary>
	public void RestorModalUnloadScene(GameObject obj, string nm)
	{
		RestorModal(obj, UnloadSceneEnum(nm) );
	}

	//----------------------
	public IEnumerator TitleGoback()
    {
        GameObject obj = GameObject.Find("CoreSystem/FrontView");
        if (obj != null)
        {
            FrontView front = obj.GetComponent<FrontView>();
			yield return front.CloseMotion(0.4f, 0);
        }
        RestorModalGoToNodeName("Title", "rootnode");
    }

	//-----------------------------
	public IEnumerator PreMountLoad()
	{
		CDebug.Sys("CoreModalControl.PreMountLoad");
		AssetBundlePreMountObject abp  = Resources.Load<AssetBundlePreMountObject>("AssetBundlePreMount");
		for (int i=0; i < abp.mount.Length; i++)
		{
			yield return AssetLoad.AssetBundleMount( abp.mount[i]);
        }
    }

	/// <summary>
	/// Unmounts the same list synchronously, undoing the mounts from MainLoop after the updater
	/// loop ends.
	/// </summary>
	public IEnumerator PreMountUnLoad()
	{
		CDebug.Sys("CoreModalControl.PreMountUnLoad");
		AssetBundlePreMountObject abp  = Resources.Load<AssetBundlePreMountObject>("AssetBundlePreMount");
		for (int i=0; i < abp.mount.Length; i++)
		{
            AssetLoad.AssetBundleUnMount(abp.mount[i]);
        }
		yield break;
	}


}
