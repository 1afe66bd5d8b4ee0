/*
 * Shows a timed notice from one comma-separated string: text, seconds, image, sound. OnOpenMotion
 * splits it with Split3, and ShowMotion fills or hides the text and image, plays the sound, fades
 * the CanvasGroup in over 0.3 s, waits the given seconds, fades out over 0.2 s and deactivates the
 * panel. Awake hides and clears the panel first.
 */
using System.Collections;
using CoreSystem;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// 時間で閉じるお知らせ (cut1, cut2, cutfix) : "テキスト,秒数,画像,音"
public class InfoCutinView : ViewBase, IInformationCutin
{
   
    [SerializeField,SetComponent("this")] private GameObject _Panel;
    [SerializeField,SetComponent("this")] private CanvasGroup _CanvasGroup;
    [SerializeField, SetComponent("Text")] private CoreSystem.Expander.ValueControl _Text;
    [SerializeField, SetComponent("RawImage")] private RawImage _Image;
   
    private void Awake()
    {
        
        _Panel.SetActive(false);
        _Text.text = "";
        _CanvasGroup.alpha = 0;
    }

    public IEnumerator OnOpenMotion(string txt)
    {
        var tarr = txt.Split3(',','\"');
        yield return ShowMotion(tarr);
        
    }

    IEnumerator ShowMotion(string[] txt)
    {
        if (!string.IsNullOrEmpty(txt[0])&&txt[0]!="null")
        {
            // Semicolons become line breaks, so 'Saved;Done' shows two lines.
            _Text.text = txt[0].Replace(';', '\n');
            _Text.gameObject.SetActive(true);
        }
        else
        {
            _Text.gameObject.SetActive(false);
        }
          //-//-//-//-//-
        if (txt.Length > 2 && !string.IsNullOrEmpty(txt[2])&&txt[2]!="null")
        {
            _Image.texture = AssetLoad.Load<Texture2D>(txt[2]);
            _Image.gameObject.SetActive(true);
        }
        else
        {
            _Image.gameObject.SetActive(false);
        }
          //-//-//-//-//-
        if (txt.Length > 3 && !string.IsNullOrEmpty(txt[3]))
        {
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem(txt[3]);
        }

        // Alpha is reset before activation so the panel does not appear at a leftover alpha before
        // the fade starts.
        _CanvasGroup.alpha = 0;
        _Panel.SetActive(true);
        _CanvasGroup.DOFade(1, 0.3f);
        yield return new WaitForSecondsRealtime(0.3f);
        // The second part is the hold time; for 'Saved,2' the panel is shown for about 0.3 + 2 +
        // 0.2 = 2.5 s in total.
        yield return new WaitForSecondsSkip(float.Parse(txt[1]));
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
