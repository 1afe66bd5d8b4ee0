/*
 * Map-scene bottom menu that hides the base SetMenuMode with an empty method, so the call in Start
 * leaves every button state untouched. UpdateData is the base class's empty method.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;
using System.Linq.Expressions;
using FunctionSets;

public class SceneMapBottomMenuHandler : SceneBottomMenuHandler, IModalStartDelay {

  private GamedataJunction _gamedataJunction;


  public new void SetMenuMode(MenuMode m) {
  }

  private void Awake()
  {
  }

  public void MenuStart()
  {
  }

  // Use this for initialization
  void Start () {
    SetMenuMode(_menuMode);
    UpdateData();
  }

  // Update is called once per frame
  void Update () {
  }

}
