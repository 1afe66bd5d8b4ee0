/*
 * Moves the map camera from UI pointer input and from scripted tweens. Drag pans it in x and z
 * from where the drag began, scroll changes its height, and both pass through PosCorrection, which
 * clamps height to _limitZoom and ground position to _limitRect; SetLimit fills those limits from
 * data unless inspector overrides are set. The offset helpers turn a ground point into a camera
 * position by shifting z by height divided by the tangent of a view angle, and the IEnumerator
 * methods start a tween and then wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class MapMoveHandler : MonoBehaviour, IScrollHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{

    [SerializeField] private Transform _camera;
    [SerializeField] private Slider _slider;
    [SerializeField] private Vector2 _CenterZoom = new Vector2( 0f, 0f );
    /// <summary>
    /// x and y are the lowest and highest camera heights allowed by PosCorrection and mapped onto
    /// the slider.
    /// </summary>
    [SerializeField] private Vector3 _limitZoom = new Vector3( 30f, 80f, 40f );
    [SerializeField] private Vector3 _limitZoomSet;
    /// <summary>
    /// x and y bound the camera's x position; z and w bound its z position.
    /// </summary>
    [SerializeField] private Vector4 _limitRect = new Vector4( -170f, 170f, -150f, 150f );
    [SerializeField] private Vector4 _limitRectSet;
    [SerializeField] private Vector3 _limitTest = Vector3.zero;
    [SerializeField] private bool _zoomlock;
    [SerializeField] private UnityEvent _BeginDrag;
    [SerializeField] private UnityEvent _EndDrag;
    [SerializeField] private UnityEvent _PointerClick;
    [SerializeField] private UnityEvent _PointerEnter;
    [SerializeField] private UnityEvent _PointerExit;

    public Vector3 startPos;
    public Vector2 mousePos;

    private float scale;
    private float backDist;
    private Vector3 startPinch;
    public bool zoomStart;
    private Vector3 tt;

    private void Start()
    {
        // The main camera replaces whatever was assigned in the inspector.
        _camera = Camera.main.transform;
    }

    private void Update()
    {
        // While zoomStart is set, the slider follows the camera height each frame.
        if (zoomStart)
        {
            UpdateSlider();
        }
    }

    private void LateUpdate()
    {
    }

    private void Pinch()
    {
        if (Input.touchCount >= 2)
        {
            Debug.Log(StringExtensions.Monitor("Input.touchCount = {0}", new object[] { Input.touchCount }));

            var touch0 = Input.GetTouch(0);
            var touch1 = Input.GetTouch(1);

            if (touch1.phase == TouchPhase.Began)
            {
                startPinch = Camera.main.transform.position;
                backDist = Vector2.Distance(touch0.position, touch1.position);
            }
            else if (touch0.phase == TouchPhase.Moved && touch1.phase == TouchPhase.Moved)
            {
                var dist = Vector2.Distance(touch0.position, touch1.position);
                scale = (dist - backDist) / 10;

                Debug.Log(StringExtensions.Monitor("scale = {0}", new object[] { scale }));
                if (scale != 0f)
                {
                    ScrollPos(startPinch, scale);
                }
            }
        }

        if (Input.GetMouseButton(2))
        {
            Debug.Log(StringExtensions.Monitor("Input.touchCount = {0}", new object[] { Input.touchCount }));

            Vector3 dd = new Vector2(10,10);
            if (Input.GetMouseButtonDown(2) )
            {
                startPinch = Camera.main.transform.position;
                tt = Input.mousePosition;
                dd = tt + dd;
                backDist = Vector2.Distance(tt, dd);
                return;
            }

            var dist = Vector2.Distance(tt, Input.mousePosition + dd);
            scale = (dist - backDist) / 10;

            Debug.Log(StringExtensions.Monitor("scale = {0}", new object[] { scale }));
            if (scale != 0f)
            {
                ScrollPos(startPinch, scale);
            }
        }
    }

    public void SetLimit(List<float> cnt, List<float> lmt)
    {
        _CenterZoom.x = cnt[0];
        _CenterZoom.y = cnt[1];

        // A non-zero override component wins over the data value. Example: _limitZoomSet (0, 60,
        // 0) with lmt[4] = 20 and lmt[5] = 90 gives heights 20 to 60. lmt needs at least six
        // entries: 0 to 3 for the rectangle, 4 and 5 for the heights.
        _limitZoom.x = _limitZoomSet.x != 0 ? _limitZoomSet.x : lmt[4];
        _limitZoom.y = _limitZoomSet.y != 0 ? _limitZoomSet.y : lmt[5];

        _limitRect.x = _limitRectSet.x != 0 ? _limitRectSet.x : lmt[0];
        _limitRect.y = _limitRectSet.y != 0 ? _limitRectSet.y : lmt[1];
        _limitRect.z = _limitRectSet.z != 0 ? _limitRectSet.z : lmt[2];
        _limitRect.w = _limitRectSet.w != 0 ? _limitRectSet.w : lmt[3];
	}

    public IEnumerator MoveCamera(Vector3 v, float t, bool b = false, Ease e = Ease.OutQuart)
    {
        if (!b)
        {
            // GetOffset pulls the target back along z so the tilted camera looks at v instead of
            // sitting above it; b true uses v as the final camera position.
            v = GetOffset(v);
        }
        Debug.LogFormat("MoveCamera {0} -> {1}", transform.position, v);
        _camera.DOMove(v, t).SetEase(e);
        // Waits the tween's duration, so a caller yielding on this resumes when the move ends.
        yield return new WaitForSeconds(t);
    }

    public IEnumerator MoveCameraWait(Vector3 v, float t = 0f, bool w = true, Ease e = Ease.OutQuart)
    {

        v = GetOffset(v);
        Debug.LogFormat("MoveCamera {0} -> {1}", transform.position, v);
        _camera.DOMove(v, t).SetEase(e);
        // With w false the caller resumes after one frame while the tween keeps running.
        if (w)
            yield return new WaitForSeconds(t);
        else
            yield return null;
    }

    public IEnumerator FovCameraWait(float v = 1f, float t = 0f, bool w = true, Ease e = Ease.OutQuart)
    {
        _camera.GetComponent<Camera>().DOFieldOfView(v, t).SetEase(e);
        if (w)
            yield return new WaitForSeconds(t);
        else
            yield return null;
    }

    public IEnumerator MoveCamera(Vector3 v0, Vector3 v1, float t)
    {
        // Centers on the midpoint of the two points, shifted by the fixed 66 degree angle of
        // GetZPos.
        Vector3 v = Vector3.Lerp(v0, v1, 0.5f);
        v = GetZPos(v);

        _camera.DOMove(v, t).SetEase(Ease.OutQuart);
        yield return new WaitForSeconds(t);
    }

    public void SetCamera(Vector3 v, bool b = false)
    {
        Vector3 vv = !b ? GetZPos(v) : v;

        _camera.transform.position = vv;
    }

	#region IPointerDown Functions

	public void OnBeginDrag(PointerEventData ev)
    {
        if (Input.touchCount >= 2)
        {
            return;
        }

        if (ev.button == PointerEventData.InputButton.Left)
        {
            _BeginDrag.Invoke();
			mousePos = ev.position;
            // Each OnDrag recomputes the position from these saved start values rather than from
            // the previous frame.
            startPos = _camera.position;
            _limitTest = _camera.position;
        }
    }

    public void OnDrag(PointerEventData ev)
    {
        if (Input.touchCount >= 2)
        {
            return;
        }

        if (ev.button == PointerEventData.InputButton.Left)
        {
            // Movement scales with the starting height so panning keeps pace with the view.
            // Example: at height 40, dragging 100 pixels to the right gives dist.x = -100 and x
            // changes by -100 * 40 / 400 = -10, so the map follows the pointer.
            Vector2 dist = mousePos - ev.position;
            Vector3 wk = startPos;

            float hy = startPos.y;
            wk.x += (dist.x * hy / 400);
            wk.z += (dist.y * hy / 400);

            wk = PosCorrection(wk);

            _camera.position = wk;
            _limitTest = _camera.position;
        }
    }

    public void OnScroll(PointerEventData ev)
    {
        // _zoomlock must be true for scrolling to change the height.
        if (_zoomlock)
        {
            float scl = 1f;

            // マルチタッチ
            if (Input.touchCount >= 2)
            {
                return;
            }

            // ズーム
            float scale = 1f;
            Vector3 vv = _camera.position;
            // Scrolling up raises the camera by one unit and down lowers it by one, before
            // PosCorrection clamps it.
            if (ev.scrollDelta.y > 0)
            {
                scale = scl;
            }
            else if (ev.scrollDelta.y < 0)
            {
                scale = -scl;
            }
            ScrollPos(vv, scale);
        }
    }

    public void ScrollPos(Vector3 v, float f)
    {
        v.y += f;
        v = PosCorrection(v);

        Camera.main.transform.position = v;
    }

    public Vector3 PosCorrection(Vector3 v)
	{
        // Height is clamped first, then x and z to the rectangle; the caller applies the returned
        // value.
        v.y = Mathf.Clamp( v.y, _limitZoom.x, _limitZoom.y);
        float h = Mathf.InverseLerp(_limitZoom.x, _limitZoom.z, v.y);

        Vector4 _limitRect_Y = new Vector4(_limitRect.x, _limitRect.y, _limitRect.z, _limitRect.w);
        v.x = Mathf.Clamp(v.x, _limitRect_Y.x, _limitRect_Y.y);
        v.z = Mathf.Clamp(v.z, _limitRect_Y.z, _limitRect_Y.w);

        return v;
    }

    public void UpdateSlider()
    {
        Vector3 v = _camera.position;
        // Example: heights 30 to 80 and y = 55 give a slider value of 0.5.
        _slider.value = Mathf.InverseLerp(_limitZoom.x, _limitZoom.y, v.y);
    }

    public void ScrollPosY(float f)
    {
        // スライダーのぶん
        float fw = Mathf.Lerp(_limitZoom.x, _limitZoom.y, f);
        Vector3 v = _camera.position;
        v.y = fw;
        // The height comes from Lerp, which clamps f to 0..1, so it stays within the limits;
        // PosCorrection is not applied, so x and z stay as they were.
        _camera.position = v;
    }

    public Vector3 GetOffsetOrig(Vector3 v)
    {
        // y / tan(角度ラジアンに変換) 
        float zOffset = GetZOffset(v.y, _camera.localEulerAngles.x);

        // Adds the offset that GetOffset subtracts, so GetOffsetOrig(GetOffset(v)) returns v when
        // both read the same angle.
        v.z += zOffset;
        return v;
    }

    public Vector3 GetOffset(Vector3 v)
    {
        // y / tan(角度ラジアンに変換) 
        float zOffset = GetZOffset(v.y, _camera.localEulerAngles.x);

        // Example: at height 40 with a 45 degree pitch, tan is 1 and z moves back by 40.
        v.z -= zOffset;
        return v;
    }

    public Vector3 GetOffset(Vector3 v, float d, float a)
    {
        // y / tan(角度ラジアンに変換) 
        float zOffset = GetZOffset(v.y, d);
        float raisedZOffset = GetZOffset(v.y + a, d );

        // zOffset minus raisedZOffset equals -a / tan(d), so z moves back by a / tan(d); with d =
        // 45 and a = 10 it moves back by 10.
        v.z = v.z + zOffset - raisedZOffset;
        return v;
    }

    public float GetZOffset(float y, float d)
    {
        // d is an angle in degrees; near 90 the offset is near zero, and toward 0 it grows without
        // bound.
        float radian = d * Mathf.Deg2Rad;
        return y / Mathf.Tan(radian);
    }

    public Vector3 GetZPos( Vector3 v )
    {
        // Uses a fixed 66 degree angle; at height 40 the z shift is 40 / tan(66) ≈ 17.8.
        return new Vector3(v.x, v.y, v.z) { z = v.z - GetZPos(v.y) };
    }

    public Vector3 GetZPos(Vector3 v, Vector3 d)
    {
        return new Vector3(v.x, v.y, v.z) { z = v.z - GetZPos(v.y, d.x) };
    }

    public float GetZPos(float y)
    {
        // y / tan(角度ラジアンに変換) 
        float radian = 66 * Mathf.Deg2Rad;
        return y / Mathf.Tan(radian);
    }

    public float GetZPos(float y, float d)
    {
        // y / tan(角度ラジアンに変換) 
        float radian = (90 - d) * Mathf.Deg2Rad;
        // Here d is measured from the vertical: tan(90 - d) makes the result y * tan(d), so
        // GetZPos(y, 24) equals GetZPos(y).
        return y / Mathf.Tan(radian);
    }

    public void OnPointerClick(PointerEventData ev)
    {
        _PointerClick.Invoke();
    }

    public void OnPointerEnter(PointerEventData ev)
    {
        _PointerEnter.Invoke();
    }

    public void OnPointerExit(PointerEventData ev)
    {
        _PointerExit.Invoke();
    }

    public void OnEndDrag(PointerEventData ev)
    {
        // Unlike the begin and drag handlers, this fires for any button and any touch count.
        _EndDrag.Invoke();
    }

	#endregion
}
