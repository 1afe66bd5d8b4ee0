/*
 * Direction picker for map movement. It stores an index, shows its compass label, sends the
 * matching angle to the camera handler, and disables only the button for that index.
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

public class SceneMapBottomSideHandler : CoreMonoBehaviour, IModalStartDelay {


    [SerializeField] private MapMove2CameraHandler _mapMove;

    [SerializeField] private ValueControl _mapMoveText;
    [SerializeField] private ButtonExpander[] _mapMoveButton;
  /// <summary>
  /// rot and rotname are read with the same index. Index 2 gives 270 and "E", and index 8 gives 0
  /// with an empty label, so m must be 0–8.
  /// </summary>
  int[] rot = new int[] { 0,315,270,225,180,135, 90, 45,  0};
  string[] rotname = new string[] {"N","NE","E","ES","S","SW","W","WN",""};
  [SerializeField] int _value = 0;

    private void Awake()
  {
  }

  void Start () {
    SetSideMode(0);
  }

    void Update () {
  }

  public void SetSideMode(int m) {
    _value = m;
    _mapMoveText.text = rotname[_value];
    _mapMove.rotmove = rot[_value];

    for (int i=0; i<_mapMoveButton.Length; i++)
    {
      _mapMoveButton[i].SetInteractable(i != _value);
    }
  }
}
