/*
 * Drives a full-screen RawImage cover for screen transitions. Close coroutines move it to the
 * origin, fade its alpha from 0 to 1 and leave it covering the screen. Open coroutines start it
 * opaque, fade it to 0 and then deactivate it. CloseMotionSnap saves a screen capture in the
 * static SnapTexture, which outlives this instance, and Awake shows that capture while it is set.
 * Coroutine waits use WaitForSecondsRealtime, so Time.timeScale does not scale them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using CoreSystem.SoundManager;

public class FrontView : CoreMonoBehaviour {
	[SerializeField][SetComponent("Front")]	private RawImage	_Front;
	public RawImage front{ get { return _Front; } }
	[SerializeField]	private GameObject[]	_addFront;
	public GameObject[] AddFront{ get { return _addFront; } }

	[SerializeField]	private bool		_StartTrue;
	[SerializeField]	private bool		_Snap;

	public static Texture2D 		SnapTexture;
	[SerializeField]	private Texture2D[] 		BlackTexture;

	void Awake(){
		// A capture left by an earlier CloseMotionSnap is shown at once. With _StartTrue the cover
		// also starts active and opaque.
		if( SnapTexture != null ) _Front.texture = SnapTexture;
		if( _StartTrue ){
			_Front.gameObject.SetActive (true);
			_Front.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
			_Front.color = new Color (1,1,1,1);
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	//クリア
	public void ToClear(){
		// Frees the capture before showing the first black texture, so BlackTexture needs at least
		// one entry.
		if( SnapTexture != null ) Destroy (SnapTexture);
		_Front.texture = BlackTexture [0];
	}

	public void SetTexture(int n){
		_Front.texture = BlackTexture [n];
	}

	//開く
	public void Open(){
		_Front.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
		_Front.color = new Color (1, 1, 1, 1);
		_Front.gameObject.SetActive (true);
	}
	public void Close(){
		_Front.gameObject.SetActive (false);
	}
	public void OpenFirst(){
		_Front.gameObject.SetActive (false);
	}
	public void CloseFirst(){
		_Front.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
		_Front.color = new Color (1, 1, 1, 1);
		_Front.gameObject.SetActive (true);
	}
	public void OpenMotionStart(){
		// The no-argument start uses 0.5 seconds, while the no-argument OpenMotion coroutine uses
		// 0.2.
		StartCoroutine (OpenMotion (0.5f));
	}
	public void OpenMotionStart( float tm ){
		StartCoroutine (OpenMotion (tm));
	}
	public void OpenMotionStart( float tm, float dl ){
		StartCoroutine (OpenMotion (tm,dl));
	}

	public IEnumerator OpenMotion(){
		yield return OpenMotion (0.2f);
	}
	public IEnumerator OpenMotion( float tm, float dl=0 ){
		_Front.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
		_Front.color = new Color (1, 1, 1, 1);
		_Front.gameObject.SetActive (true);

		_Front.DOFade( 0, tm ).SetDelay(dl).SetEase(Ease.Linear);
		// The wait covers the delay plus the fade, so the cover is switched off only after it has
		// fully faded.
		yield return new WaitForSecondsRealtime ( tm+dl );
		_Front.gameObject.SetActive (false);
	}
	public IEnumerator OpenMotionSnap( float tm=0.2f, float dl=0 ){
		_Front.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
		_Front.color = new Color (1, 1, 1, 1);
		_Front.gameObject.SetActive (true);

		_Front.DOFade( 0, tm ).SetDelay(dl).SetEase(Ease.Linear);
		yield return new WaitForSecondsRealtime ( tm+dl );
		_Front.gameObject.SetActive (false);
	}
	/// <summary>
	/// These run the coroutine on m, so its lifetime follows m rather than this component.
	/// </summary>
	public Coroutine OpenMotion (float tm, MonoBehaviour m ){		return OpenMotion (tm, 0f, m);	}
	public Coroutine OpenMotion (float tm, float dl, MonoBehaviour m ){
		return m.StartCoroutine ( OpenMotion (tm,dl));
	}

	public IEnumerator OpenMotionWait( float mo ,float tm ){
		_Front.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
		// With _Snap the image is drawn untinted; otherwise it is tinted black. The cover is
		// hidden after tm even if the mo-second fade is still running.
		_Front.color = _Snap ? new Color (1, 1, 1, 1) :new Color (0, 0, 0, 1);
		_Front.gameObject.SetActive (true);

		_Front.DOFade( 0, mo ).SetEase(Ease.Linear);
		yield return new WaitForSecondsRealtime (tm);
		_Front.gameObject.SetActive (false);
	}


	//Close********************
	public void CloseMotionStart(){		StartCoroutine (CloseMotion (0.3f) );	}
	public void CloseMotionStart( float tm ){		StartCoroutine (CloseMotion (tm) );	}
	public void CloseMotionStart( float tm, float dl ){		StartCoroutine (CloseMotion (tm, dl) );	}


	public IEnumerator CloseMotion(float tm=0.2f, float dl=0){
		// The capture is destroyed first, so a later Awake will not show it. The cover stays
		// active and opaque when this ends.
		if( SnapTexture != null ) Destroy (SnapTexture);
		_Front.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
		_Front.color = new Color (1, 1, 1, 0);
		_Front.gameObject.SetActive (true);

		_Front.DOFade( 1f, tm ).SetDelay(dl).SetEase(Ease.Linear);
		yield return new WaitForSecondsRealtime ( tm+dl );
	}
	public IEnumerator CloseMotionSnap(){
		if( SnapTexture != null ) Destroy (SnapTexture);
		// ReadPixels needs the finished frame, which exists only at end of frame. The capture is
		// full-screen RGB with no mipmaps.
		yield return new WaitForEndOfFrame ();
		SnapTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		SnapTexture.ReadPixels( new Rect(0, 0, Screen.width, Screen.height), 0, 0);    // 画面左下の座標(0, 0)の地点から、スクリーンの幅と高さ分を保存
		SnapTexture.Apply();
	}
	public IEnumerator CloseMotionAdd(int ad , float tm=0.2f, float dl=0){
		_addFront[ad].gameObject.SetActive (true);
		_addFront[ad].GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
		MaterialHandler mh = _addFront[ad].GetComponent<MaterialHandler> ();
		mh.color = new Color (1, 1, 1, 1);
		mh.material.SetFloat("_Range", 1);
		// Tweens the _Range material float of the chosen extra cover from 1 down to 0 over tm and
		// waits for the tween to finish.
		yield return mh.material.DOFloat (0f, "_Range", tm).SetEase(Ease.Linear).WaitForCompletion();
	}
	public IEnumerator CloseSoundMotion(float tm, float dl){
		_Front.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
		_Front.color = new Color (1, 1, 1, 0);
		_Front.gameObject.SetActive (true);

		// Sounds stop at once, while the music fades over tm, the same time the cover takes to
		// fade in.
		SoundManager5.Instance.StopSoundAll ();
		SoundManager5.Instance.StopBgm (tm);

		yield return _Front.DOFade( 1f, tm ).SetDelay(dl).SetEase(Ease.Linear).WaitForCompletion();
	}
	public Coroutine CloseMotion (float tm, MonoBehaviour m ){		return CloseMotion (tm, 0f, m);	}
	public Coroutine CloseMotion (float tm, float dl, MonoBehaviour m ){
		return m.StartCoroutine ( CloseMotion (tm,dl));
	}

	public void ShowAdd( int ad ){ _addFront [ad].SetActive (true);}
	public void HideAdd( int ad ){ _addFront [ad].SetActive (false);	}
}
