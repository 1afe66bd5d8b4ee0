/*
 * Bottom menu whose navigation handlers record the target mode in the static nextMode, then clear
 * the modal lock and load a scene by name. The next scene can read which entry led there.
 * menuMode, nextMode, buttonMode and the select fields are static and shared across instances and
 * scenes. SetMenuMode and UpdateBttonMode apply the same button rules as SceneBottomMenu2Handler.
 * Here, though, Start reaches only the empty UpdateData, so button states change only when a
 * caller or subclass invokes them. Two static coroutines scale a window open or closed with
 * DOTween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;

public class SceneBottomMenuHandler : CoreMonoBehaviour, IModalStartDelay {

  public enum MenuMode {
    home = 0,
    order = 1,
    unit = 2,
    stone = 3,
    shop = 4,
    data = 5,
    none = 6,
    map = 7,
    camp = 8,
    itemuse = 9,
    survive = 10,
    atelier = 11,
    rest = 12,
  }
  /// <summary>
  /// Static and separate from the serialized _menuMode. Nothing in this class writes it.
  /// </summary>
  public static MenuMode menuMode = MenuMode.home;

  /// <summary>
  /// Set by each navigation handler just before its scene load. ToInvent leaves it untouched
  /// because it only opens a window.
  /// </summary>
  public static MenuMode nextMode = MenuMode.home;

  [SerializeField]
  protected MenuMode _menuMode = MenuMode.home;
  [SerializeField, SetComponent("backGround")]
  private Image     _backGround;
  [SerializeField] private FrontImageObject _frontImageObject;

  [SerializeField, SetComponent("panel")]
  protected GameDataStatusHandler _GameDataStatus;

  [SerializeField, SetComponent("menu/map")   ]
  protected ButtonExpander _map = null;
  [SerializeField, SetComponent("menu/home")  ]
  protected ButtonExpander _home = null;
  [SerializeField, SetComponent("menu/order") ]
  protected ButtonExpander _order = null;
  [SerializeField]
  protected ButtonExpander _shop = null;
  [SerializeField]
  protected ButtonExpander _survive = null;
  [SerializeField]
  protected ButtonExpander _atelier = null;
  [SerializeField]
  protected ButtonExpander _rest = null;

  public static int    buttonMode        = 0;
  public static int    selectBG          = 1;
  public static int    selectChar        = 0;
  public static string selectBGM         = "";

  /// <summary>
  /// The button matching m is disabled and checked, and the others are enabled and unchecked. For
  /// example, m = rest disables only _rest. The map button is always left fully interactable.
  /// </summary>
  public void SetMenuMode(MenuMode m) {

    if (_map != null)
    {
      _map.SetInteractableAll(true);
    }

    if (_home != null)
    {
      _home    .SetInteractable(m != MenuMode.home);
      _home    .SetActiveCheck(m == MenuMode.home);
    }
    if (_order != null)
    {
      _order   .SetInteractable(m != MenuMode.order);
      _order   .SetActiveCheck(m == MenuMode.order);
    }
    if (_shop != null)
    {
      _shop    .SetInteractable(m != MenuMode.shop);
      _shop    .SetActiveCheck(m == MenuMode.shop);
    }
    if (_survive != null)
    {
      _survive .SetInteractable(m != MenuMode.survive);
      _survive .SetActiveCheck(m == MenuMode.survive);
    }
    if (_atelier != null)
    {
      _atelier .SetInteractable(m != MenuMode.atelier);
      _atelier .SetActiveCheck(m == MenuMode.atelier);
    }
    if (_rest != null)
    {
      _rest    .SetInteractable(m != MenuMode.rest);
      _rest    .SetActiveCheck(m == MenuMode.rest);
    }
  }

  /// <summary>
  /// Empty here, so Start and UpdateBottomMenu refresh nothing in this class.
  /// </summary>
  public void UpdateData() {
  }

  private void Awake()
  {
  }
  // Use this for initialization
  void Start () {
    UpdateBottomMenu();

  }
  
  public void UpdateBottomMenu() {
    UpdateData();
  }

  /// <summary>
  /// Case 0 shows every menu button except map, and case 1 shows only map. Other values change
  /// nothing.
  /// </summary>
  public void UpdateBttonMode() {
    switch (buttonMode)
    {
      case 0:
        _map     .gameObject   .SetActive(false);
        _home    .gameObject  .SetActive(true);
        _order  .gameObject  .SetActive(true);
        _shop    .gameObject  .SetActive(true);
        _survive .gameObject  .SetActive(true);
        _atelier .gameObject  .SetActive(true);
        _rest    .gameObject  .SetActive(true);
        break;
      case 1:
        _map    .gameObject   .SetActive(true);
        _home   .gameObject  .SetActive(false);
        _order  .gameObject  .SetActive(false);
        _shop    .gameObject  .SetActive(false);
        _survive .gameObject  .SetActive(false);
        _atelier .gameObject  .SetActive(false);
        _rest    .gameObject  .SetActive(false);
        break;
    }
  }

  // Update is called once per frame
  void Update () {
  }

  public static void ToMap() {
    CoreModalControl.Instance.RestorModalGoScene("MapScene2");
  }

  /// <summary>
  /// Always goes to FrontScene whatever buttonMode holds. It sets nextMode and clears the lock
  /// itself, so static callers need no extra steps.
  /// </summary>
  public static void ReturnHome() {
    nextMode = MenuMode.home;
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("FrontScene");
  }

  public void ToMap(ButtonEventData e) {
    nextMode = MenuMode.map;
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("MapScene2");
  }

  /// <summary>
  /// Same steps as ToMap(e): nextMode becomes map and MapScene2 loads.
  /// </summary>
  public void ToDungeon(ButtonEventData e) {
    nextMode = MenuMode.map;
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("MapScene2");
  }
  public void ToInvent(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    // The pressed button's index selects which inventory view opens.
    InventScene.InventControl.OnShow(e.buttonIndex);
  }
  public void ToHome(ButtonEventData e) {
    nextMode = MenuMode.home;
    CoreModalControl.Instance.SetLock(false);
    SceneBottomMenuHandler.ReturnHome();
  }
  public void ToOrder(ButtonEventData e) {
    nextMode = MenuMode.order;
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("OrderScene");
  }

  public void ToShop(ButtonEventData e) {
    nextMode = MenuMode.shop;
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("ShopScene");
  }
  public void ToSurvive(ButtonEventData e) {
    nextMode = MenuMode.survive;
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("SurviveScene");
  }
  public void ToAtelier(ButtonEventData e) {
    nextMode = MenuMode.atelier;
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("AtelierScene");
  }
  public void ToRest(ButtonEventData e) {
    nextMode = MenuMode.rest;
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("RestScene");
  }

  /// <summary>
  /// Starts a 0.2 s scale-up to full size and ends at once. A coroutine yielding on this resumes
  /// before the tween finishes.
  /// </summary>
  public static IEnumerator OpenWindow(RectTransform _win) {
    _win.DOScale(new Vector3( 1f,  1f,  1f), 0.2f).SetEase(Ease.InCubic);
    yield break;
  }
  /// <summary>
  /// Starts a 0.2 s scale-down to zero and then waits 0.2 s of real time. A caller yielding on it
  /// resumes once the shrink is done, even when Time.timeScale is 0.
  /// </summary>
  public static IEnumerator CloseWindow(RectTransform _win) {
    _win.DOScale(new Vector3( 0f,  0f,  0f), 0.2f).SetEase(Ease.InCubic);
    yield return new WaitForSecondsRealtime( 0.2f);
  }

}
