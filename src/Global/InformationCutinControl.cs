/*
 * Runs the information cut-in queue. Entries are added through the static QueueInfo methods and
 * shown one at a time while isDialog is set. Each frame DrawUpdate takes the first entry whose
 * index is 0 or equals the current dialog index, instantiates the prefab named by its className
 * under _Stage and activates this control as a modal. OnOpen plays the view's motion and hands
 * control back to CoreModalControl. OnClose destroys the view and clears IsShow so the next entry
 * can be taken, and when nothing matches endDialogEvent fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Reflection;
using CoreSystem;
using UnityEngine.Events;

public class InformationCutinControl : ControlBase
{
    [SerializeField, SetComponent("Stage")] RectTransform _Stage;
    ViewBase _ViewBase;
    public static bool Quiting = false;
    /// <summary>
    /// The queue belongs to the user data set, not to this component, so entries queued while no
    /// instance exists stay there until one processes them.
    /// </summary>
    static InformationCutinQueueDataQueue DialogQueue => GameDataSaveSet.Instance.userControlDataSet.DialogQueue;

    GameObject _infomationObject;
    //-------------------------------------------------
    public InformationCutinQueueData execQueue = null;
    public bool isDialog = false;
    public int index = 0;
    public int dialogCount;

    private static HashSet<object> _callback;
    //-------------------------------------------------
    public UnityAction endDialogEvent = null;
    /// <summary>
    /// Waits while a dialog run is active or a cut-in is on screen; it reads Instance, so the
    /// CoreSystem/InformationCutin object must exist while waiting.
    /// </summary>
    public class WaitForDialogEvent : CustomYieldInstruction
    {
        public override bool keepWaiting
        {
            get
            {
                return Instance.isDialog || Instance.IsShow;
            }
        }
    }

    //-------------------------------------------------
    public static InformationCutinControl Instance
    {
        // Looks the object up with GameObject.Find on every access and returns null when it is
        // absent, which is why the static callers check for null.
        get
        {
            InformationCutinControl dl = null;
            var obj = GameObject.Find("CoreSystem/InformationCutin");
            if (obj != null)
            {
                dl = obj.GetComponent<InformationCutinControl>();
            }
            return dl;
        }
    }
    //-------------------------------------------------
    public void SetClassData()
    {
        // The set is static and built once: each type in each loaded assembly that carries
        // InformationCutinCallbackAttribute is created with its parameterless constructor.
        if (_callback == null)
        {
            _callback = new HashSet<object>();
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var c in asms)
            {
                foreach (var type in c.GetTypes())
                {
                    if (type.GetCustomAttributes(typeof(InformationCutinCallbackAttribute), true).Length > 0)
                    {
                        _callback.Add(Activator.CreateInstance(type));
                    }
                }
            }
            CDebug.Logx(CDEnum.CORE, "Create InformationCutinControl.callback= {0}", _callback.Count);
        }
    }

    /// <summary>
    /// Calls the public method named s with no arguments on each callback instance and skips
    /// instances without it. SetClassData must run first, because _callback stays null until then.
    /// </summary>
    public void InvorkClassFindType(string s)
    {
        foreach(object ob in _callback)
        {
            var mi = ob.GetType().GetMethod(s);
            if (mi!=null)
            {
                mi.Invoke(ob, null);
            }
        }
    }
    //-------------------------------------------------
    public override void ResetControlComponents()
    {

    }
    public override void SetControlComponents()
    {
    }
    // Use this for initialization
    void Awake()
    {
        IsShow = false;
        isDialog = false;
        execQueue = null;
        isDialog = false;
    }
    
    void Start()
    {
       
    }

    /// <summary>
    /// Starts a run for dialog id n, which makes entries with this index or index 0 eligible; ua is
    /// called when the run ends.
    /// </summary>
    public void SetDialogId(int n, UnityAction ua = null)
    {
      
        CDebug.Logx(CDEnum.CORE, "SetDialogId({0})= {1}", n, DialogQueue.Count);
        index = n;
        endDialogEvent = ua;
        Instance.isDialog = true;
    }
    //-------------------------------------------------

    public bool CheckDialog()
    {
        // True while entries are waiting or a cut-in is shown; the dialog index is not considered
        // here.
        return DialogQueue.Count > 0 || IsShow;
    }
    //-------------------------------------------------
    public static void QueueInfo(string t,string l, string c)
    {
        DialogQueue.Add(new InformationCutinQueueData(t, l,c, ""));
        CDebug.Logx(CDEnum.CORE, "QueueDialog({0},{1},{2})= {3}", t, l, c, DialogQueue.Count);
    }

    /// <summary>
    /// Same as QueueInfo, but also sets isDialog on the live instance so DrawUpdate starts showing
    /// without SetDialogId. The index-less overloads queue with index 0.
    /// </summary>
    public static void QueueInfoNow(string t,string l, string c)
    {
        DialogQueue.Add(new InformationCutinQueueData(t, l, c, ""));
        CDebug.Logx(CDEnum.CORE, "QueueDialog({0},{1},{2})= {3}", t, l, c, DialogQueue.Count);
        
        if (Instance != null)
        {
            Instance.isDialog = true;
        }
    }
    
    public static void QueueInfo(int i, string t, string c)
    {
        DialogQueue.Add(new InformationCutinQueueData(i, t, c, ""));
        CDebug.Logx(CDEnum.CORE, "QueueDialog({0},{1},{2})= {3}", i, t, c, DialogQueue.Count);
    }
    public static void QueueInfoNow(int i, string t, string c)
    {
        DialogQueue.Add(new InformationCutinQueueData(i, t, c, ""));
        CDebug.Logx(CDEnum.CORE, "QueueDialog({0},{1},{2})= {3}", i, t, c, DialogQueue.Count);
        if (Instance != null)
        {
            Instance.isDialog = true;
        }
    }
    public static void QueueInfo(int i, string t,  string c,string d)
    {
        DialogQueue.Add(new InformationCutinQueueData(i, t, c, d));
        CDebug.Logx(CDEnum.CORE, "QueueDialog({0},{1},{2})= {3}", i, t, c, DialogQueue.Count);
    }
    public static void QueueInfoNow(int i, string t, string c, string d)
    {
        DialogQueue.Add(new InformationCutinQueueData(i, t, c, d));
        CDebug.Logx(CDEnum.CORE, "QueueDialog({0},{1},{2})= {3}", i, t, c, DialogQueue.Count);
        if (Instance != null)
        {
            Instance.isDialog = true;
        }
    }


    /// <summary>
    /// Drops every pending entry and stops the run; an entry already being shown is not touched.
    /// </summary>
    public static void ClearQueue()
    {
        DialogQueue.Clear();
        if (Instance != null)
        {
            Instance.isDialog = false;
        }
    }
    //-------------------------------------------------

    public void ShowDialog(InformationCutinQueueData eq)
    {
        execQueue = eq;
        CDebug.Logx(CDEnum.CORE, "ShowDialog= {0}", execQueue.text);
        
        // The prefab path is InformationCutin/<className>; when no prefab is found, nothing is
        // instantiated.
        var infoview = (GameObject)Resources.Load("InformationCutin/" + execQueue.className);
        if (infoview != null)
        {
            CDebug.Logx(CDEnum.CORE, "ShowDialog.prefab= {0}", infoview);
            _infomationObject = Instantiate(infoview);
            _infomationObject.name = execQueue.className;
            // Parented to _Stage and reset to the stage origin at unit scale, so the view lines up
            // whatever its prefab position.
            _infomationObject.transform.SetParent(_Stage);
            _infomationObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            _infomationObject.GetComponent<RectTransform>().localScale = Vector3.one;
            _infomationObject.SetActive(true);
            _ViewBase = _infomationObject.GetComponent<ViewBase>();
            CoreModalControl.Instance.ActiveModal(gameObject);
            
        }

    }
    //-------------------------------------------------

    // Update is called once per frame
    void Update()
    {
        // dialogCount mirrors the queue length each frame.
        dialogCount = DialogQueue.Count;
        DrawUpdate();
    }

    void LateUpdate()
    {
           
    }


    /// <summary>
    /// Returns the queue position of the first entry shown under dialog id nx, or -1 when there is
    /// none; IsDialogingCount counts these entries instead.
    /// </summary>
    public int IsDialoging(int nx)
    {
        if (DialogQueue.Count > 0)
        {
            return DialogQueue.FindIndex((a) => a.index == 0 || a.index == nx);
        }
        return -1;
    }

    public int IsDialogingCount(int nx)
    {
        var n = 0;
        if (DialogQueue.Count > 0)
        {
            n = DialogQueue.FindAll((a) => a.index == 0 || a.index == nx).Count;
        }
        return n;
    }

    //-------------------------------------------------
    public void DrawUpdate()
    {
       
        // Example: with index 2 and entries indexed 3, 0, 2, the 0 entry is taken first and then
        // the 2. The 3 stays queued, and the run ends with endDialogEvent.
        if (DialogQueue.Count > 0 && isDialog)
        {
            if (!IsShow)
            {
                var z = DialogQueue.FindIndex((a) => a.index == 0 || a.index == index);
                if (z != -1)
                {
                    IsShow = true;
                    var q = DialogQueue[z];
                    DialogQueue.RemoveAt(z);
                    ShowDialog(q);

                }
                else
                {
                    OnEndDialog();
                    isDialog = false;
                }

            }

        }
        else
        {
            // Runs on every frame without an active run; OnEndDialog does nothing once the event
            // has been used.
            OnEndDialog();
            isDialog = false;
        }
    }

    public void OnEndDialog()
    {
        if (endDialogEvent != null)
        {
            // The field is cleared before the call, so a callback that sets a new endDialogEvent
            // keeps it.
            var ev = endDialogEvent;
            endDialogEvent = null;
            ev ();
        }
    }
    //-------------------------------------------------
    public override IEnumerator OnOpen()
    {
        IsShow = true;

        // The stage is brought on screen for the view's motion and moved 1000 units down
        // afterwards to hide it.
        _Stage.anchoredPosition = Vector2.zero;
        
        _infomationObject.SetActive(true);
        yield return ((IInformationCutin)_ViewBase).OnOpenMotion(execQueue.text);
        execQueue = null;
        _Stage.anchoredPosition = new Vector2(0, -1000);

        // The count of remaining matching entries tells RestorModal whether more cut-ins follow.
        var z = DialogQueue.FindAll((a) => a.index == 0 || a.index == index);

        CoreModalControl.Instance.RestorModal(gameObject, z.Count>0);
        
    }



    public override IEnumerator OnClose()
    {
        // Destroying the view and clearing IsShow lets the next DrawUpdate take another entry.
        Destroy(_infomationObject);
        _infomationObject = null;
        IsShow = false;

        yield break;
    }

    public override void OnKeyUpdate()
    {

    }
    public override void OnRightClick()
    {
    }
    public override void OnClick()
    {
    }

}
