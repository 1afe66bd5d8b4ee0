/*
 * Shows a stack of short log lines. Queued messages become line objects one per frame, and each
 * line slides in and times out through its InformationLogHandler. The oldest line is then scrolled
 * away. The static moveLogs counter, shared with the handlers, blocks scrolling while a line is
 * still sliding in, and coroutine marks a scroll in progress.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class InformationLogControl : ComponentsBase
{
    [SerializeField] private GameObject m_LogLine;
    [SerializeField] private GameObject m_LogLines;
    public static int moveLogs = 0;
    public bool isRight = false;

    //--------------------------------------------
    public class DialogQueueData
    {
        public string text;
        //--------------------------------------------
        public DialogQueueData(string t)
        {
            text = t;
        }
    }

    //--------------------------------------------
    List<GameObject> Logs = new List<GameObject>();
    public float TimeOut = 5f;
    //--------------------------------------------
    Queue<DialogQueueData> DialogQueue = new Queue<DialogQueueData>();
    //--------------------------------------------
    public bool startCue = true;
    
    //--------------------------------------------
    System.Collections.IEnumerator coroutine;

    //--------------------------------------------
    public override void ResetControlComponents()
    {
        SetControlComponents();
    }
    //--------------------------------------------
    public override void SetControlComponents()
    {
    }
    //--------------------------------------------
    // Use this for initialization
    void Awake()
    {
        IsShow = true;
        coroutine = null;
    }

    void OnDestroy()
    {
    }
    
    //------------------------------------------------------------------
    void Start()
    {
    }
    //--------------------------------------------

    public void ClearLog()
    {
        // Stopping mid-scroll leaves the container offset, so ResetLogMotion puts it back before
        // the lines are destroyed.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            ResetLogMotion();
        }

        coroutine = null;

        for (int i = 0; i < Logs.Count; i++)
        {
            Destroy(Logs[i]);
        }
        Logs.Clear();
        // Destroyed lines never finish ShowExec, so the shared counter is reset by hand.
        moveLogs = 0;

    }
    //--------------------------------------------

    public void ClearCue()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            ResetLogMotion();
        }

        coroutine = null;

        // Only pending messages are dropped; lines already on screen stay.
        DialogQueue.Clear();

    }
    //--------------------------------------------

    // 止めたモーションの途中状態を戻す
    void ResetLogMotion()
    {
        isMotion = false;
        m_LogLines.GetComponent<RectTransform>().DOKill();
        m_LogLines.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }
    //------------------------------------------------------------------
    public void QueueDialog(string t)
    {
        DialogQueue.Enqueue(new DialogQueueData(t));
        Debug.Log("QueueDialog( "+IsShow+","+ t + ")= " + DialogQueue.Count);
    }
    
    //--------------------------------------------
    
    public void ShowDialog(DialogQueueData eq)
    {
        // Lines are named and placed by the count after the add, so the first line gets c = 1 and
        // sits at y = -24.
        GameObject logLine = Instantiate(m_LogLine);
        logLine.transform.SetParent(m_LogLines.transform);
        logLine.name = "log" + Logs.Count.ToString();
        Logs.Add(logLine);
        InformationLogHandler ac = logLine.GetComponent<InformationLogHandler>();
        ac.isRight = isRight;
        ac.TimeOut = TimeOut;
        ac.Show(eq, Logs.Count);
    }


    public void LogTimeOut()
    {
        //一列目
        if (coroutine == null && Logs[0].GetComponent<InformationLogHandler>().isTimeOut)
        {
            coroutine = LogTimeOutMotion();
            StartCoroutine(coroutine);
        }
    }

    /// <summary>
    /// Scrolls by one 24-unit row. The oldest line fades while the container moves up for 0.3 s;
    /// then the line is destroyed, the container snaps back and each other line is raised 24.
    /// Example: lines at -24, -48, -72 end at -24 and -48, and the next new line gets c = 3, which
    /// is -72.
    /// </summary>
    IEnumerator LogTimeOutMotion()
    {
        if (isMotion) { yield break; }
        isMotion = true;

        if (Logs.Count > 0)
        {
            Logs[0].GetComponent<InformationLogHandler>().Hide();
        }
        
        m_LogLines.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 24), 0.3f).SetEase(Ease.Linear);
        yield return new WaitForSecondsSkip(0.3f);

        if (Logs.Count > 0)
        {
            Destroy(Logs[0]);
            Logs.RemoveAt(0);
        }
        
        m_LogLines.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        for (int i = 0; i < Logs.Count; i++)
        {
            Logs[i].GetComponent<InformationLogHandler>().SideDown();
        }
        coroutine = null;
        isMotion = false;
        
    }

    //------------------------------------------------------------------
    // Update is called once per frame
    void Update()
    {
        // New lines are taken before any timeout is handled, and not while a scroll is running.
        if (DialogQueue.Count > 0 && startCue && coroutine == null)
        {
            var q = DialogQueue.Dequeue();
            ShowDialog(q);
        }
        else if (Logs.Count > 0 && moveLogs == 0 && coroutine == null)
        {
            LogTimeOut();
        }
    }

}
