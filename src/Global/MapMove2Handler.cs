/*
 * Lets the player pan a map camera by dragging with the mouse or a single touch inside this
 * object's RectTransform area, with optional mouse-wheel zoom, and provides coroutines that tween
 * the camera's position and field of view. Start caches the hit rectangle and the
 * screen-to-reference scale, which Update uses each frame to decide whether a pointer counts. A
 * drag stores the pointer and camera positions at its start and recomputes the camera from that
 * anchor every frame. Each result passes through the camera handler, then the base rectangle, then
 * the limit rectangle.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using UnityEngine.UI;

public class MapMove2Handler : MonoBehaviour
{
    [SerializeField]
    private Canvas _Canvas;
    private CanvasScaler _CanvasScaler;
    private GraphicRaycaster _GraphicRaycaster;

    [SerializeField]
    private MapMove2CameraHandler _camera;
    [SerializeField]
    private Slider _slider;
    [SerializeField]
    private bool _limitZoomEnable = false;
    [SerializeField]
    private bool _limitBaseEnable = false;
    [SerializeField]
    private bool _limitEnable = false;
    [SerializeField]
    private bool _zoomEnable = false;

    [SerializeField]
    private Vector2 _CenterZoom = new Vector2(0.0f,0.0f);
    /// <summary>
    /// x is the lowest and y the highest value allowed for the camera's hightmove. The slider also
    /// maps camera height between these two; z is not read.
    /// </summary>
    [SerializeField]
    private Vector3 _limitZoom = new Vector3(0.0f,200.0f,0.0f);
    /// <summary>
    /// Bounds on the world X/Z plane; the Rect's y range limits world z. Only drags apply it.
    /// </summary>
    [SerializeField]
    private Rect _limitBaseRect = new Rect(-1000.0f,-1000.0f,2000.0f,2000.0f);
    /// <summary>
    /// Applied to drags and to the clamped MoveCamera coroutines; by default it spans -1000 to 1000
    /// on x and z.
    /// </summary>
    [SerializeField]
    private Rect _limitRect = new Rect(-1000.0f,-1000.0f,2000.0f,2000.0f);
    [SerializeField]
    private Vector3 _limitTest = Vector3.zero;

    [SerializeField]
    private float _moves = 16.0f;

    [SerializeField]
    private UnityEngine.Events.UnityEvent _BeginDrag;
    [SerializeField]
    private UnityEngine.Events.UnityEvent _EndDrag;
    [SerializeField]
    private UnityEngine.Events.UnityEvent _PointerClick;
    [SerializeField]
    private UnityEngine.Events.UnityEvent _PointerEnter;
    [SerializeField]
    private UnityEngine.Events.UnityEvent _PointerExit;

    public Vector3 startPos;
    public Vector2 mousePos;

    private float scale = 0.0f;
    private float backDist = 0.0f;
    private Vector3 startPinch;
    public bool zoomStart;

    /// <summary>
    /// Must run before Update so _rect and _refpar exist; both are read once here and not
    /// refreshed.
    /// </summary>
    void Start()
    {
        _CanvasScaler = _Canvas.GetComponent<CanvasScaler>();
        _GraphicRaycaster = _Canvas.GetComponent<GraphicRaycaster>();
        _rect = GetSizeDeltaRect();
        _refpar = GetScreen2Ref();
    }
    
    void Update()
    {
        // When the raycaster is missing or disabled, drag state is dropped so the next press
        // starts a new anchor instead of jumping from the old one.
        if(RaycasterTest())
        {
            OnDrugScroll(Input.mousePosition);
            OnDrugScrollTouch(Input.touchCount);
            if(_zoomEnable)
            {
                OnDrugZoom();
            }
        }
        else
        {
            _drugStart = false;
            _touchStart = false;
        }
    }

    void LateUpdate()
    {
    }
    private bool RaycasterTest()
    {
        bool r = false;

        if(_GraphicRaycaster != null)
        {
            r = _GraphicRaycaster.enabled;
        }

        return r;
    }
    private Rect _rect;
    private Vector2 _refpar;
    private Rect GetSizeDeltaRect()
    {
        Rect r = Rect.zero;

        RectTransform rt = this.GetComponent<RectTransform>();

        if(rt != null)
        {
            // Corner at anchoredPosition, size sizeDelta. Without a RectTransform the rect is
            // zero-sized and no point falls inside it.
            r = new Rect(rt.anchoredPosition,rt.sizeDelta);
        }
        return r;
    }
    private Vector2 GetScreen2Ref()
    {
        Vector2 r = Vector2.zero;

        if(_CanvasScaler != null)
        {
            // Example: reference 1920x1080 on a 960x540 screen gives (2, 2). Without a
            // CanvasScaler the factors stay zero, so every point maps to the origin.
            Vector2 refpar = _CanvasScaler.referenceResolution;
            r.x = refpar.x / Screen.width;
            r.y = refpar.y / Screen.height;
        }
        
        return r;
    }
    private bool CheckRectPosition(Vector2 v)
    {
        bool bRet = false;

        // Example: with factors (2, 2), screen point (100, 50) is tested as (200, 100).
        v.x = v.x * _refpar.x;
        v.y = v.y * _refpar.y;
        
        bRet = _rect.Contains(v);
        return bRet;
    }
    [SerializeField]
    private bool _drugStart = false;
    [SerializeField]
    private bool _touchStart = false;
    /// <summary>
    /// Anchors captured when a drag begins; every DrugScroll offsets from these rather than from
    /// the previous frame.
    /// </summary>
    private Vector3 _startPos;
    private Vector3 _startPosCam;
    private Vector3 _nowpos;
    
    private void DrugScrollBegin(Vector3 pos)
    {
        _startPos = pos;
        _startPosCam = _camera.transform.position;
    }
    private void DrugScroll(Vector3 pos)
    {
        // Offset is start minus current, so dragging left moves the camera toward +x, and screen y
        // maps to world z. Example: pointer 32 px left of the start with _moves 16 adds 2 ×
        // HightScale to x.
        Vector3 posMove = _startPos - pos;
        Vector3 posCam = _startPosCam;
        posCam.x += (posMove.x / _moves) * _camera.HightScale();
        posCam.z += (posMove.y / _moves) * _camera.HightScale();
        posCam = _camera.GetScrollPosition(posCam);

        // Base rect then limit rect, so the limit rect decides the final position.
        posCam = PosCorrectionBase(posCam);
        posCam = PosCorrection(posCam);

        _camera.transform.position = posCam;
    }

    private void OnDrugScroll(Vector2 pos)
    {
        if (Input.GetMouseButton(0))
        {
            if(CheckRectPosition(pos))
            {
                // The first frame of a press inside the area only records the anchor, and panning
                // starts on the next frame. Leaving the area or releasing the button ends the
                // drag.
                if(_drugStart == false)
                {
                    DrugScrollBegin(pos);
                    _drugStart = true;
                }
                else if(_drugStart == true)
                {
                    DrugScroll(pos);
                }
            }
            else
            {
                _drugStart = false;
            }
        }
        else
        {
            _drugStart = false;
        }
    }

    private void OnDrugZoom()
    {
        float scroll = Input.GetAxis("Mouse ScrollWheel");

        DrugZoom(scroll);

    }
    private void DrugZoom(float scroll)
    {
        // Any wheel movement changes hightmove by exactly one. Example: limits 0 to 200, hightmove
        // 200, scroll up gives 201, clamped back to 200.
        if(scroll > 0)
        {
            _camera.hightmove += 1;
        }
        else if(scroll < 0)
        {
            _camera.hightmove -= 1;
        }
        
        _camera.hightmove = Mathf.Clamp(_camera.hightmove,_limitZoom.x,_limitZoom.y);
    }

    private void OnDrugScrollTouch(int tc)
    {
        if(tc >= 1)
        {
            Touch t = UnityEngine.Input.GetTouch(0);
            Vector2 pos = t.position;

            if(CheckRectPosition(pos))
            {
                // Only the first touch is followed: Began sets the anchor, Moved pans from it, and
                // other phases leave the camera alone.
                if(t.phase == TouchPhase.Began)
                {
                    DrugScrollBegin(pos);
                }
                else if(t.phase == TouchPhase.Moved)
                {
                    DrugScroll(pos);
                }
            }
        }
    }

    /// <summary>
    /// lmt holds x min and max at 0 and 1, z min and max at 2 and 3, and zoom min and max at 4 and
    /// 5. It needs six entries when zoom limits are enabled, and four when only the rect is. cnt
    /// needs two entries when not null.
    /// </summary>
    public void SetLimit(List<float> cnt,List<float> lmt)
    {
        if(cnt != null)
        {
            _CenterZoom.x = cnt[0];
            _CenterZoom.y = cnt[1];
        }

        if(_limitZoomEnable)
        {
            _limitZoom.x = lmt[4];
            _limitZoom.y = lmt[5];
        }

        if(_limitEnable)
        {
            _limitRect.xMin = lmt[0];
            _limitRect.xMax = lmt[1];
            _limitRect.yMin = lmt[2];
            _limitRect.yMax = lmt[3];
        }
        
    }
    /// <summary>
    /// Unlike SetLimit, this applies regardless of _limitEnable.
    /// </summary>
    public void SetLimitRect(List<float> lmt)
    {
        _limitRect.xMin = lmt[0];
        _limitRect.xMax = lmt[1];
        _limitRect.yMin = lmt[2];
        _limitRect.yMax = lmt[3];
    }
    public void SetLimitRectReset()
    {
        _limitRect.x = -1000.0f;
        _limitRect.y = -1000.0f;
        _limitRect.width = 2000.0f;
        _limitRect.height = 2000.0f;
    }

    /// <summary>
    /// Takes the bounding box of the points' x and z. Because the bounds start at zero, the result
    /// always contains 0. Example: x values 5 and 20 give xMin 0 and xMax 20. An empty list leaves
    /// a zero-size rect at the origin.
    /// </summary>
    public void SetLimitBase(List<Vector3> lmt)
    {
        if(_limitBaseEnable)
        {
            _limitBaseRect.xMin = 0.0f;
            _limitBaseRect.xMax = 0.0f;
            _limitBaseRect.yMin = 0.0f;
            _limitBaseRect.yMax = 0.0f;

            for(int i = 0 ; i < lmt.Count ; i++)
            {
                Vector3 v = lmt[i];

                if(_limitBaseRect.xMin > v.x)
                {
                    _limitBaseRect.xMin = v.x;
                }
                if(_limitBaseRect.xMax < v.x)
                {
                    _limitBaseRect.xMax = v.x;
                }

                if(_limitBaseRect.yMin > v.z)
                {
                    _limitBaseRect.yMin = v.z;
                }
                if(_limitBaseRect.yMax < v.z)
                {
                    _limitBaseRect.yMax = v.z;
                }

            }
       }

    }
    /// <summary>
    /// Shakes with strength 5, vibrato 50, randomness 90 and fade-out, but ends at once, so a
    /// caller yielding on it does not wait.
    /// </summary>
    public IEnumerator MoveCameraFix(float t,bool b = false, Ease e = Ease.OutQuart)
    {
        Debug.LogFormat("MoveCameraFix {0}",this.transform.position);
        _camera.transform.DOShakePosition(t, 5f, 50, 90f, false, true).SetEase(e);
        yield break;
    }
    public IEnumerator MoveCamera(Vector3 v,float t,bool b = false, Ease e = Ease.OutQuart)
    {
        // Only the limit rect applies here, and before the camera handler's adjustment, the
        // reverse of a drag's order.
        v = PosCorrection(v);
        v = _camera.GetScrollPosition(v);
        Debug.LogFormat("MoveCamera {0} -> {1}",this.transform.position,v);
        _camera.transform.DOMove(v,t,false).SetEase(e);
        yield return new WaitForSeconds(t);
    }
    public IEnumerator MoveCameraWait(Vector3 v,float t = 0.0f,bool w = true, Ease e = Ease.OutQuart)
    {
        v = PosCorrection(v);
        v = _camera.GetScrollPosition(v);
        Debug.LogFormat("MoveCamera {0} -> {1}",this.transform.position,v);
        _camera.transform.DOMove(v,t,false).SetEase(e);
        // With w false the coroutine waits one frame while the tween keeps running.
        if(w)
        {
            yield return new WaitForSeconds(t);
        }
        else
        {
            yield return null;
        }
    }
    public IEnumerator MoveCameraPlayer(Vector3 v,float t,bool b = false, Ease e = Ease.Linear)
    {
        // The target is used as given, with no clamp or camera-handler adjustment.
        Debug.LogFormat("MoveCamera {0} -> {1}",this.transform.position,v);
        _camera.transform.DOMove(v,t,false).SetEase(e);
        yield return new WaitForSeconds(t);
    }
    public IEnumerator FovCameraWait(float v = 1.0f,float t = 0.0f,bool w = true, Ease e = Ease.OutQuart)
    {
        Debug.LogFormat("MoveCamera {0} -> {1}",this.transform.position,v);
        _camera.Camera.GetComponent<Camera>().DOFieldOfView(v,t).SetEase(e);
        if(w)
        {
            yield return new WaitForSeconds(t);
        }
        else
        {
            yield return null;
        }
    }
    public IEnumerator FovCameraWait(float vs = 45.0f,float ve = 45.0f,float t = 0.0f,bool w = true, Ease e = Ease.OutQuart)
    {
        Debug.LogFormat("MoveCamera {0} {1} -> {2}",this.transform.position,vs,ve);
        Camera c = _camera.Camera.GetComponent<Camera>();
        // The field of view jumps to vs first, then tweens to ve over t seconds.
        c.fieldOfView = vs;
        c.DOFieldOfView(ve,t).SetEase(e);
        if(w)
        {
            yield return new WaitForSeconds(t);
        }
        else
        {
            yield return null;
        }
    }

    public IEnumerator MoveCamera(Vector3 v0,Vector3 v1,float t)
    {
        // Example: v0 (0,0,0) and v1 (10,0,20) give (5,0,10) before clamping.
        Vector3 v = Vector3.Lerp(v0,v1,0.5f);

        v = PosCorrection(v);
        v = _camera.GetScrollPosition(v);
        _camera.transform.DOMove(v,t,false).SetEase(Ease.OutQuart);
        yield return new WaitForSeconds(t);
    }

    public void SetCamera(Vector3 v,bool b = false)
    {
        // Places the camera directly, bypassing every clamp.
        _camera.transform.position = v;
    }

    public Vector3 PosCorrectionBase(Vector3 v)
    {
        v.x = Mathf.Clamp(v.x,_limitBaseRect.xMin,_limitBaseRect.xMax);
        v.z = Mathf.Clamp(v.z,_limitBaseRect.yMin,_limitBaseRect.yMax);

        return v;
    }

    public Vector3 PosCorrection(Vector3 v)
    {

        v.x = Mathf.Clamp(v.x,_limitRect.xMin,_limitRect.xMax);
        v.z = Mathf.Clamp(v.z,_limitRect.yMin,_limitRect.yMax);

        return v;
    }

    public void UpdateSlider()
    {
        Vector3 pos = _camera.transform.position;
        // Maps camera height to 0..1 across the zoom limits, clamped at the ends. Example: limits
        // 0 to 200 and height 50 give 0.25.
        _slider.value = Mathf.InverseLerp(_limitZoom.x, _limitZoom.y, pos.y);
    }
}
