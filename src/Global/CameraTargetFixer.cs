/*
 * Points an arrow at a stored world target while it lies outside a 20-by-20 square around the map
 * focus object, and hides it once inside. OnMoveTarget jumps the focus onto the target, and the
 * focus handler's LateUpdate then brings the camera along.
 */
using System;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;

public class CameraTargetFixer :MonoBehaviour {
    [SerializeField] private MapMove2CameraHandler _move;
    [SerializeField] private Camera _camera;
    [SerializeField] private GameObject _arrow;
    [SerializeField] private Vector3 _tartget;
    [SerializeField] private Vector3 _pos;
    [SerializeField] private float _ang = -90;
    [SerializeField] private bool _visble;

    private Rect rect = new Rect(0,0,1,1);

    private void Start() {
        
    }

    private void Update() {
        UpdateTarget();
    }
    public void SetTarget(Vector3 v) {
        _tartget = v;
    }
    private void UpdateTarget() {
        if (_move != null && _arrow != null) {
            var b = false;
            if (_visble) {
                // Rect.Contains reads only x and y, so swapping y and z tests the target's x and z
                // against the square; with _visble false the test is skipped and the arrow always
                // shows.
                var w = new Vector3(_tartget.x, _tartget.z, _tartget.y); 
                var n = _move.transform.position;
                rect = new Rect(n.x - 10, n.z - 10, 20, 20);
                b = rect.Contains(w);
            }
            if (b) {
                _arrow.SetActive(false);
            }
            else {
                _arrow.SetActive(true);

                var vrd = new Vector3(_tartget.x, _tartget.z, _tartget.y);
                var vrpos = new Vector3(_move.transform.position.x,_move.transform.position.z,_move.transform.position.y);
                var vvc = (vrd - vrpos).normalized;
                // Example: a target straight along +x gives Atan2 of 0, so with the default _ang
                // of -90 the arrow is turned -90 degrees about z.
                var ang = Mathf.Atan2(vvc.y,vvc.x)*Mathf.Rad2Deg +_ang;
                _arrow.transform.rotation = Quaternion.Euler(0,0,ang);
            }
        }
    }
    public void OnMoveTarget(ButtonEventData ev) {
        if (_move != null && _arrow != null) {
            _move.SetPosition(_tartget);
        }
    }
}
