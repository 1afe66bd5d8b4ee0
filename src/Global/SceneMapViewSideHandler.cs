/*
 * Rotates the map view. The saved StayPlyerViewRot angle is applied on Start to the camera handler
 * and to an arrow's rotation. Next and prev buttons step it by 45 degrees and save at once, and
 * center resets it to 0. A horizontal drag turns it one degree per pixel and saves only when the
 * drag ends. Angles are kept within -180..180.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine.EventSystems;
using DataSet;

public class SceneMapViewSideHandler : CoreMonoBehaviour, IModalStartDelay
, IBeginDragHandler, IEndDragHandler, IDragHandler {
    [SerializeField] private MapMove2CameraHandler _mapMove;
    [SerializeField] private RectTransform _mapMoveAw;
    [SerializeField] private int _value = 0;


  public Vector2 _moves = new Vector2();
  public float   _moven = 0f;
  public float   _zooms = 0f;
  public float   _zoomn = 0f;

  private void Awake()
  {
  }

  void Start () {

    MapDataControl _mapData = UserDataSet.Save.mapData;
    SetSideMode(_mapData.StayPlyerViewRot);
  }

  void Update () {
  }

    public void SetSideMode(int m) {
    _mapMove.rotmove = m;

    // Sets the arrow's absolute Z rotation to the angle, replacing any earlier rotation.
    _mapMoveAw.eulerAngles = new Vector3(1, 1, m);
  }

  /// <summary>
  /// Shifts n into 0..360, snaps it to the next (m = 1) or previous (m = -1) multiple of 45 with
  /// integer division, wraps it, then shifts back. For example, n = -10 with m = 1 gives 170, then
  /// 180, then 0, and with m = -1 gives 125 → 90 → -90. Any other m returns n unchanged.
  /// </summary>
  public int GetSideModeCheck(int n, int m) {
    n += 180;
    if (m == 1) {
      n = ((n+45)/45)*45;
      if (n > 360) {
        n -= 360;
      }
    } else if (m == -1) {
      n = ((n-45)/45)*45;
      if (n < 0) {
        n += 360;
      }
    }
    n -= 180;
    return  n;
  }

  public void OnNext(ButtonEventData e) {
    MapDataControl _mapData = UserDataSet.Save.mapData;
    _mapData.StayPlyerViewRot = GetSideModeCheck(_mapData.StayPlyerViewRot, -1);

    SetSideMode(_mapData.StayPlyerViewRot);
  }
  public void OnPrev(ButtonEventData e) {
    MapDataControl _mapData = UserDataSet.Save.mapData;
    _mapData.StayPlyerViewRot = GetSideModeCheck(_mapData.StayPlyerViewRot, 1);

    SetSideMode(_mapData.StayPlyerViewRot);
  }
  public void OnCenter(ButtonEventData e) {
    MapDataControl _mapData = UserDataSet.Save.mapData;
    _mapData.StayPlyerViewRot = 0;

    SetSideMode(_mapData.StayPlyerViewRot);
  }

  public void OnBeginDrag(PointerEventData e) {
    _moves = e.position;
    _moven = 0;
  }
  public void OnDrag(PointerEventData e) {
    // Saved angle minus the horizontal pixel offset from the drag start, wrapped once. For
    // example, saved 170 dragged 30 px left gives 200, which becomes -160.
    _moven = UserDataSet.Save.mapData.StayPlyerViewRot +-(e.position - _moves).x;
    if (_moven < -180) {
      _moven += 360f;
    } else if (_moven > 180) {
      _moven -= 360f;
    }
    SetSideMode((int)_moven);
  }
  public void OnEndDrag(PointerEventData e) {
    // Only here is the dragged angle saved. During the drag, only the view changes.
    UserDataSet.Save.mapData.StayPlyerViewRot = (int)_moven;
  }
}
