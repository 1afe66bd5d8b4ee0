/*
 * Keeps a camera trailing a focus point: this transform is the focus, and _cameraTrans is held
 * hightmove above and behind it, turned about world Y by rotmove. Each LateUpdate recomputes that
 * spot and eases the camera toward it, snapping instead when the rotation has just changed or
 * easing is off. Other methods move the focus directly or by tween, snap both at once, or tween
 * the field of view.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using CoreSystem;

public class MapMove2CameraHandler :MonoBehaviour {
    [SerializeField] private float _yoffset = 5;
    [SerializeField] private float _height = 20;
    public float hightmove = 20;
    [SerializeField] private float hightmovebk = 20;
    [SerializeField] private float _scount = 10;
    [SerializeField] private Transform _cameraTrans;
    [SerializeField] private float _distance = 150;
    [SerializeField] private bool _fps;
    [SerializeField] private int _rotmove;
    /// <summary>
    /// Starting at -9999 makes the first LateUpdate apply rotmove.
    /// </summary>
    [SerializeField] private int _rotmoveb = -9999;
    [SerializeField] private bool _hk = true;
    public Transform Camera => _cameraTrans;

    public float height => _height;

    public int rotmove {
        get => _rotmove;
        set => _rotmove = value;
    }
    
    void Awake() {
        ResetHight();
        
    }
    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    void LateUpdate() {
        GetLatePositionUpdate();
    }


    public void GetPositionUpdate() {
        _cameraTrans.position = GetOffsetPosition(transform.position);
    }
    public void GetLatePositionUpdate() {
        bool uphk = true;
        // A changed rotmove is applied to the Y angle of both transforms, and the camera snaps
        // this frame rather than easing from its spot for the old heading.
        if (_rotmove != _rotmoveb) {
            var vt = _cameraTrans.localEulerAngles;
            vt.y = _rotmove;
            _cameraTrans.localEulerAngles = vt;
            vt = transform.localEulerAngles;
            vt.y = _rotmove;
            transform.localEulerAngles = vt;
            _rotmoveb = _rotmove;
            uphk = false;
        }

        var tv = GetOffsetPosition(transform.position);
        if (_hk && uphk) {
            var lv = _cameraTrans.position;
            // Lerp clamps its factor: with _scount 10 at 60 fps each frame covers about 16% of the
            // remaining gap, and a factor over 1 lands exactly on the target.
            lv = Vector3.Lerp(lv, tv, Time.deltaTime * _scount);
            _cameraTrans.position = lv;

        }
        else {
            _cameraTrans.position = tv;
        }
    }
    public void SetPositionUpdate(Vector3 vp) {
        transform.position = vp;
        _cameraTrans.position = GetOffsetPosition(transform.position);
    }
    public void SetPosition(Vector3 vp) {
        transform.position = vp;
    }
    public void ResetHight() {
        hightmove = _height;
    }
    public float HightScale() {
        return hightmove/20;
    }
    public Vector3 GetOffsetPosition(Vector3 v) {
        // 回転によって位置がずれないように調整
        var ret = v;
        ret.x =v.x;
        // Pulls back by the ground distance of a line pitched at localEulerAngles.x that drops
        // hightmove: with hightmove 20 and a 45 degree pitch the tangent is 1, so z drops 20,
        // _yoffset adds 5, and at rotmove 0 the camera sits at v + (0,20,-15).
        ret.z -= hightmove/Mathf.Tan(_cameraTrans.localEulerAngles.x * Mathf.Deg2Rad);
        ret.z +=_yoffset;
        ret.y =hightmove + v.y;

        // 回転させるための四元数
        Quaternion qua = Quaternion.AngleAxis(_rotmove,Vector3.up);
        // Subtracting v, rotating and adding v back turns only the offset, so the camera circles
        // the focus.
        ret -= v;
        ret = qua * ret;
        ret += v;

        return ret;
    }

    public Vector3 GetScrollPosition(Vector3 pos) {
        return TopViewScroll(pos);
    }

    public Vector3 TopViewScroll(Vector3 pos) {
        Vector3 st = new Vector3();
        st.y = _distance;
        st.x = pos.x;
        st.z = pos.z;
        Ray ray = new Ray(st, new Vector3(0, -1f, 0));
        RaycastHit hit;
        int layerMask = (1 << 8);
        // Casts down from height _distance at pos's x and z, on layer 8 only, for _distance+30
        // units, so a _distance of 150 scans y from 150 to -30; with no hit, pos comes back
        // unchanged.
        if (Physics.Raycast(ray, out hit, _distance + 30f, layerMask)) {
            pos.y = hit.point.y;
        }
        return pos;
    }
    public Vector3 FpsScroll(Vector3 pos) {
        Vector3 st = new Vector3();
        st.y = _distance;
        st.x = pos.x;
        st.z = pos.z;
        Ray ray = new Ray(st, new Vector3(0, -1f, 0));
        RaycastHit hit;
        int layerMask = (1 << 8);
        if (Physics.Raycast(ray, out hit, _distance + 30f, layerMask)) {
            pos.y = hit.point.y;
        }
        return pos;
    }

    public IEnumerator FovCameraWait(float vs = 45.0f,float ve = 45.0f,float t = 0.0f,float w = 0.0f,bool ws = true,Ease e = Ease.OutQuart) {
        Debug.LogFormat("MoveCamera {0} {1} -> {2}", transform.position, vs, ve);
        var cam = _cameraTrans.GetComponent<Camera>(); 
        cam.fieldOfView = vs;
        // Field of view jumps to vs, then tweens to ve over t after a delay of w; the wait below
        // lasts t, counted from this call.
        cam.DOFieldOfView(ve, t).SetDelay(w).SetEase(e);
        if (ws) {
            yield return new WaitForSeconds(t);
        } else {
            yield return null;
        }
    }
    public IEnumerator FovCamera(float vs = 45.0f,float ve = 45.0f,float t = 0.0f,bool ws = true,Ease e = Ease.OutQuart) {
        Debug.LogFormat("MoveCamera {0} {1} -> {2}", transform.position, vs, ve);
        var cam = _cameraTrans.GetComponent<Camera>(); 
        cam.fieldOfView = vs;
        cam.DOFieldOfView(ve, t).SetEase(e);
        if (ws) {
            yield return new WaitForSeconds(t);
        } else {
            yield return null;
        }
    }
    
    public IEnumerator MoveCameraPlayer(Vector3 v,float t,bool b = false,Ease e = Ease.Linear) {
        CDebug.Logx(CDEnum.MAP,"MoveCamera {0} -> {1}", transform.position, v);
        // Only the focus is tweened; LateUpdate carries the camera along.
        transform.DOMove(v, t).SetEase(e);
        yield return new WaitForSeconds(t);
    }
    public IEnumerator MoveCameraPlayer(Vector3 v) {
        CDebug.Logx(CDEnum.MAP,"MoveCamera {0} -> {1}", transform.position, v);
        // Easing is turned off, so LateUpdate snaps from now on; nothing in this class turns it
        // back on.
        _hk = false;
        transform.position =v;
        _cameraTrans.position= GetOffsetPosition(transform.position);

        yield return null;
    }
}
