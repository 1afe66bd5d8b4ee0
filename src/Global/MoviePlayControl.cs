/*
 * Plays the video named by the static movieName as a modal node. Opening locks input, logs the
 * scene, mounts the asset bundle, plays the clip through SoundManager5 and waits for its length,
 * then moves the modal flow to the "next" node. Closing pauses the video and runs the front view's
 * close motion only when the wait's callback flagged the end; it always stops the video.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using TMPro;
using UnityEngine.Video;

public class MoviePlayControl : ControlBase, IModalStartDelay
{

    public static string movieName = null;
    public static float duration = 0;
    
    VideoClip _movie = null;
    private float addtime = 0;
    public string nowTime;
    public string clipTime;
    public string testfile;

    bool _movieEnd;
    
    void Awake()
    {
        // A non-empty testfile overrides movieName, so the scene can play a clip without a caller
        // setting it.
        if(!string.IsNullOrEmpty(testfile))
        {
            movieName = testfile;
        }
    }
    // Use this for initialization
    void Start()
    {
        _movieEnd = false;
        CoreModalControl.Instance.ActiveModal(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        nowTime = CoreSystem.SoundManager.SoundManager5.Instance.videoPlayer.time.ToString();
    }

    public override void OnKeyUpdate()
    {
    }

    public void OnPointerClick(ButtonEventData e)
    {
    }

    //動画終了
    public void OnEndMoview(VideoPlayer vp)
    {
        // Both end handlers jump to the "next" node in the same way ShowMotion does.
        CoreModalControl.Instance.RestorModalGoNode("next");
    }
    
    //動画終了
    public void OnEndMoview()
    {
        CoreModalControl.Instance.RestorModalGoNode("next");
    }

    public override IEnumerator OnOpen()
    {
        OnlockInput();

        yield return ShowMotion();

    }


    public override IEnumerator OnClose()
    {
        OnlockInput();

        yield return CloseMotion();
    }

    IEnumerator ShowMotion()
    {
        IsShow = true;

        SystemDataSet.Save.advDataControl.SetSceneLog(movieName);

        _FrontView.OpenFirst();

        yield return AssetLoad.AssetBundleMount(movieName);
        // The clip is loaded after its bundle is mounted; the wait below uses the clip length in
        // seconds.
        _movie = AssetLoad.LoadToUnMount<VideoClip>(movieName);

        CoreSystem.SoundManager.SoundManager5.Instance.PlayVideo( _movie);
        
        float vt = (float)_movie.length;
            
        Debug.Log(StringExtensions.Field("MoviePlayControl.wait", vt));
        clipTime = CoreSystem.SoundManager.SoundManager5.Instance.videoPlayer.clip.length.ToString();
        // The third argument is a callback that sets _movieEnd, which CloseMotion reads later.
        yield return new WaitForSecondsSkip(vt, null,()=> 
        {
            _movieEnd = true;
        });
        
        CoreModalControl.Instance.RestorModalGoNode("next");

    }

    IEnumerator CloseMotion()
    {

        IsShow = false;
        if (_movieEnd)
        {
            CoreSystem.SoundManager.SoundManager5.Instance.PauseVideo();
            yield return _FrontView.CloseMotion(0.5f,0);
        }

        CoreSystem.SoundManager.SoundManager5.Instance.StopVideo();
    }

}
