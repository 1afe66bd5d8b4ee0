/*
 * Displays one information cut-in. A comma-joined record is split into a background texture, a
 * face sprite, a speaker name and one or more text pages. The panel then fades in, steps through
 * the pages and fades out. InformationCutinControl.OnOpen drives it through OnOpenMotion, passing
 * the record built by InfomationTalkDataSet.GetData.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InfoCutwinView : ViewBase, IInformationCutin
{
   
    [SerializeField,SetComponent("this")] private GameObject _Panel;
    [SerializeField,SetComponent("this")] private CanvasGroup _CanvasGroup;
    [SerializeField, SetComponent("Text")] private CoreSystem.Expander.ValueControl _Text;
    [SerializeField, SetComponent("NameSize/NameImage/Name")] private CoreSystem.Expander.ValueControl _Name;
    [SerializeField, SetComponent("NameSize")] private GameObject _NameSize;
    [SerializeField, SetComponent("RawImage")] private RawImage _Image;
    [SerializeField, SetComponent("FaceImage")] private Image _faceImage;
    [SerializeField, SetComponent("MarkImage")] private GameObject _markImage;
   
    /// <summary>
    /// Starts hidden and fully transparent, so nothing shows before ShowMotion fades the panel in.
    /// </summary>
    private void Awake()
    {
        
        _Panel.SetActive(false);
        _markImage.SetActive(false);
        _Name.text = "";
        _Text.text = "";
        _CanvasGroup.alpha = 0;
    }

    private void Start()
    {
        
    }
    
    public IEnumerator OnOpenMotion(string txt)
    {
        var tarr = txt.Split3(',','\"');
        yield return ShowMotion(tarr);
        
    }

    /// <summary>
    /// Fields 0 to 2 count as absent when empty or equal to the literal text "null", which
    /// InfomationTalkData stores for blank cells; an absent field hides its image or name box. The
    /// array needs at least three elements.
    /// </summary>
    IEnumerator ShowMotion(string[] txt)
    {
        if (!string.IsNullOrEmpty(txt[0])&&txt[0]!="null")
        {
            _Image.texture = AssetLoad.Load<Texture2D>(txt[0]);
            _Image.gameObject.SetActive(true);
        }
        else
        {
            _Image.gameObject.SetActive(false);
        }
          //-//-//-//-//-
        if (!string.IsNullOrEmpty(txt[1])&&txt[1]!="null")
        {
            _faceImage.sprite = AssetLoad.Load<Sprite>(txt[1]);
            _faceImage.gameObject.SetActive(true);
        }
        else
        {
            _faceImage.gameObject.SetActive(false);
        }
          //-//-//-//-//-
        if (!string.IsNullOrEmpty(txt[2])&&txt[2]!="null")
        {
            _Name.text = txt[2];
            _NameSize.SetActive(true);
        }
        else
        {
            _NameSize.SetActive(false);
        }
       
        _CanvasGroup.alpha = 0;
        _Panel.SetActive(true);
        _CanvasGroup.DOFade(1, 0.3f);
        // Waits 0.3 s of unscaled time, matching the fade length, before the first page is shown.
        yield return new WaitForSecondsRealtime(0.3f);
        //テキスト
        for (int i = 3; i < txt.Length; i++)
        {
            _markImage.SetActive(false);
            // Each page is parsed on ':' and a non-empty second part is played as a system sound.
            // In the first part trailing ';' are dropped and the rest become line breaks, so
            // "Hi;there;" shows as two lines.
            var tdef = txt[i].GetParse(':');
            if (!string.IsNullOrEmpty(tdef[1]))
            {
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem(tdef[1]);
            }
            _Text.text = tdef[0].TrimEnd(';').Replace(';', '\n');
             // One frame passes before the mark image appears; then the counter is reset and
             // WaitForSecondsSkip(-1) holds this page.
             yield return null;
            _markImage.SetActive(true);
            WaitForSecondsSkip.ResetWaitForSecondsCounter();
            yield return new WaitForSecondsSkip(-1);
        }
        _markImage.SetActive(false);
        _CanvasGroup.DOFade(0, 0.2f);
        yield return new WaitForSecondsRealtime(0.2f);
        _Panel.SetActive(false);
    }

    
    public override void SetInitialize(object obj)
    {
    }
    public override void DrawUpdate()
    {
       
        
    }
}
