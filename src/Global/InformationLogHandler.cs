/*
 * Drives one log line. Show stores the message and starts ShowExec, which sizes the line to its
 * text, slides it in and, after TimeOut, flags isTimeOut for InformationLogControl. The control
 * calls Hide and SideDown when the line scrolls away.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InformationLogHandler : ComponentsBase
{
    [SerializeField] private Text m_Text;
    public InformationLogControl.DialogQueueData Data;
     public float TimeOut = 5f;
    public bool isTimeOut = false;
    public bool isRight = false;
    public override void ResetControlComponents()
    {
        SetControlComponents();
    }
    //--------------------------------------------
    public override void SetControlComponents()
    {
        m_Text = this.SetCheckComponents<Text>(m_Text, "Text");
    }
    //------------------------------------------------------------------
    // Use this for initialization
    void Start()
    {
    }
    //------------------------------------------------------------------
    // Update is called once per frame
    void Update()
    {
    }


    //------------------------------------------------------------------
    public void Show(InformationLogControl.DialogQueueData dl, int c)
    {
        
        isTimeOut = false;
        Data = dl;
        StartCoroutine(ShowExec(c));
    }


    public void Hide()
    {
        // Clearing the flag keeps the control from starting a second scroll for this line while it
        // fades; the fade needs a CanvasGroup on the line.
        isTimeOut = false;
        
        GetComponent<CanvasGroup>().DOFade(0, 0.3f).SetEase(Ease.Linear);
    }

    public void SideDown()
    {
        var pos = GetComponent<RectTransform>().anchoredPosition;
        pos.y += 24;
        GetComponent<RectTransform>().anchoredPosition = pos;
    }

    IEnumerator ShowExec(int c)
    {
        InformationLogControl.moveLogs++;
        m_Text.text = Data.text;
        // Waits to the end of the frame before reading the text width.
        yield return new WaitForEndOfFrame();

        // Width is the text width plus 20. With text 180 wide, w = 200 and the line slides from x
        // 0 to -200, or with isRight from -1480 to -1280.
        float w = m_Text.GetComponent<RectTransform>().sizeDelta.x + 20;
        float y = c * -24;
        

        float xi = 0;
        float xo = -w;

        if (isRight)
        {
            xi = -1280 - w;
            xo = -1280;
        }
        
        GetComponent<RectTransform>().sizeDelta = new Vector2(w, 24);
        GetComponent<RectTransform>().anchoredPosition = new Vector2(xi, y);

        GetComponent<RectTransform>().DOAnchorPos(new Vector2(xo, y), 0.3f).SetEase(Ease.OutCubic);
        yield return new WaitForSecondsRealtime(0.4f);

        // moveLogs drops only after the slide, so the control does not scroll while a line is
        // still arriving.
        InformationLogControl.moveLogs--;

        yield return new WaitForSecondsSkip(TimeOut);
        isTimeOut = true;
    }
}
