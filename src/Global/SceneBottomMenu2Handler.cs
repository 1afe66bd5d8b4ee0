/*
 * Drives a bottom menu bar. The button for the current menu mode is shown as checked and made
 * unclickable. The system button group is shown only in home mode, the background sprite is
 * picked, and a status panel is refreshed. Static fields such as buttonMode and selectBG are
 * shared by every instance and survive scene loads. buttonMode chooses between the full menu and a
 * map-only layout, and also decides where "home" leads. Start applies the inspector mode once
 * through UpdateBottomMenu, and each later assignment to menuMode reapplies the button states at
 * once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;

public class SceneBottomMenu2Handler : CoreMonoBehaviour, IModalStartDelay {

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
  /// Assigning this property stores the mode and calls SetMenuMode at once, so the buttons follow
  /// it. Writing _menuMode directly does not update them.
  /// </summary>
  public MenuMode menuMode {
    get { return _menuMode; }
    set { _menuMode = value; SetMenuMode(_menuMode); }
  }
  /// <summary>
  /// Starting mode, applied by Start through UpdateBottomMenu.
  /// </summary>
  [SerializeField] protected MenuMode _menuMode = MenuMode.home;
  [SerializeField, SetComponent("backGround")]
  private Image     _backGround;
  /// <summary>
  /// Supplies the background array that UpdateBackGround indexes.
  /// </summary>
  [SerializeField] private FrontImageObject _frontImageObject;

  [SerializeField, SetComponent("panel")]
  protected GameDataStatusHandler _GameDataStatus;

  [SerializeField, SetComponent("menu/map")]
  protected ButtonExpander _map = null;
  [SerializeField, SetComponent("menu/home")]
  protected ButtonExpander _home = null;
  [SerializeField, SetComponent("menu/order")]
  protected ButtonExpander _order = null;
  /// <summary>
  /// _shop, _survive, _atelier and _rest have no SetComponent path, unlike the fields above, so
  /// they are set only through the inspector.
  /// </summary>
  [SerializeField]
  protected ButtonExpander _shop = null;
  [SerializeField]
  protected ButtonExpander _survive = null;
  [SerializeField]
  protected ButtonExpander _atelier = null;
  [SerializeField]
  protected ButtonExpander _rest = null;

  [SerializeField, SetComponent("menu/itemuse")]
  protected ButtonExpander _itemuse = null;

  [SerializeField, SetComponent("panel/info/helpbutton")]
  protected ButtonExpander _help = null;

  [SerializeField, SetComponent("system")]
  protected GameObject _system_button = null;
  [SerializeField, SetComponent("system/Save"   )]
  protected ButtonExpander _Save = null;
  [SerializeField, SetComponent("system/Load"   )]
  protected ButtonExpander _Load = null;
  [SerializeField, SetComponent("system/Qsave"  )]
  protected ButtonExpander _Qsave = null;
  [SerializeField, SetComponent("system/Qload"  )]
  protected ButtonExpander _Qload = null;
  /// <summary>
  /// Replaced in Awake by the core system's SaveLoadMode, so any inspector value is overwritten
  /// before Start.
  /// </summary>
  [SerializeField]
  protected SaveLoadMode     _saveLoadMode;
  [SerializeField, SetComponent("system/Config" )]
  protected ButtonExpander _Config = null;


  /// <summary>
  /// Every button that is present is enabled and unchecked except the one matching m, which is
  /// disabled and checked. For example, m = shop disables and checks _shop and leaves home, order,
  /// survive, atelier and rest clickable. Modes without a button here, such as map, unit or none,
  /// leave all of them clickable. The map button is made fully interactable whatever the mode.
  /// </summary>
  public void SetMenuMode(MenuMode m)
  {
    if (_map != null)
    {
      _map.SetInteractableAll(true);
    }

    if (_home != null)
    {
      _home.SetInteractable(m != MenuMode.home);
      _home.SetActiveCheck(m == MenuMode.home);
    }
    if (_order != null)
    {
      _order    .SetInteractable(m != MenuMode.order);
      _order    .SetActiveCheck(m == MenuMode.order);
    }
    if (_shop != null)
    {
      _shop     .SetInteractable(m != MenuMode.shop);
      _shop     .SetActiveCheck(m == MenuMode.shop);
    }
    if (_survive != null)
    {
      _survive  .SetInteractable(m != MenuMode.survive);
      _survive  .SetActiveCheck(m == MenuMode.survive);
    }
    if (_atelier != null)
    {
      _atelier  .SetInteractable(m != MenuMode.atelier);
      _atelier  .SetActiveCheck(m == MenuMode.atelier);
    }
    if (_rest != null)
    {
      _rest     .SetInteractable(m != MenuMode.rest);
      _rest     .SetActiveCheck(m == MenuMode.rest);
    }

    // The save, load and config group is visible only in home mode. For example, m = order hides
    // it.
    if (_system_button != null)
    {
      _system_button.SetActive(m == MenuMode.home);
    }
    
  }

  public void UpdateData()
  {
    _GameDataStatus.ViewData();
  }

  private void Awake()
  {
    // Runs before Start, so the quick save, quick load and store/restore handlers have their
    // component before any button can fire.
    _saveLoadMode = GetCoreSystemComponent<SaveLoadMode>();
  }
  // Use this for initialization
  void Start () {
    UpdateBottomMenu();

  }
  
  /// <summary>
  /// Applies the button states, then the background, then refreshes the status panel.
  /// </summary>
  public void UpdateBottomMenu() {
    SetMenuMode(_menuMode);
    UpdateBackGround();
    UpdateData();
  }

  /// <summary>
  /// In map-only layout (buttonMode 1), entry 0 is always used. Otherwise selectBG picks the entry,
  /// and its default of 1 needs at least two backgrounds. For example, buttonMode 0 with selectBG 1
  /// gives background[1].
  /// </summary>
  public void UpdateBackGround() {
    if (buttonMode == 1)
    {
      _backGround.sprite = _frontImageObject.background[0];
    }
    else
    {
      _backGround.sprite = _frontImageObject.background[selectBG];
    }
  }

  /// <summary>
  /// buttonMode 0 is the full menu and 1 is the map-only layout. Both UpdateBttonMode and
  /// ReturnHome branch on it.
  /// </summary>
  public static int    buttonMode        = 0;
  /// <summary>
  /// Index into the background array, read by UpdateBackGround whenever buttonMode is not 1.
  /// </summary>
  public static int    selectBG          = 1;
  public static int    selectChar        = 0;
  public static string selectBGM         = "";

  /// <summary>
  /// Case 0 hides only the map button and shows the rest. Case 1 shows only the map button. Any
  /// other value leaves visibility unchanged, so call this after changing buttonMode.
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

  /// <summary>
  /// Static route to the map scene for callers without a button event. Unlike the button handlers,
  /// it does not clear the modal lock.
  /// </summary>
  public static void ToMap() {
    CoreModalControl.Instance.RestorModalGoScene("MapScene2");
  }

  /// <summary>
  /// With buttonMode 0 this goes to FrontScene, and with 1 to MapScene2. Any other value does
  /// nothing. It does not clear the modal lock itself.
  /// </summary>
  public static void ReturnHome() {
    switch (SceneBottomMenu2Handler.buttonMode)
    {
      case 0:
        CoreModalControl.Instance.RestorModalGoScene("FrontScene");
        break;
      case 1:
        CoreModalControl.Instance.RestorModalGoScene("MapScene2");
        break;
    }
  }

  /// <summary>
  /// Each button handler below first calls SetLock(false) and then changes scene or opens a window.
  /// The event argument is not read.
  /// </summary>
  public void ToMap(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("MapScene2");
  }
  public void ToInvent(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    // Always opens inventory at index 0, whichever button was pressed.
    InventScene.InventControl.OnShow(0);
  }
  public void ToHome(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    SceneBottomMenu2Handler.ReturnHome();
  }
  public void ToOrder(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("OrderScene");
  }
  public void ToUnit(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("UnitScene");
  }
  public void ToStone(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("StoneScene");
  }
  public void ToShop(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("ShopScene");
  }
  public void ToSurvive(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("SurviveScene");
  }
  public void ToAtelier(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("AtelierScene");
  }
  public void ToRest(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("RestScene");
  }
  public void ToData(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("DataScene");
  }
  public void ToItemUse(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("ItemUseScene");
  }

  public void OnSaveShow(ButtonEventData ev) {
    CoreModalControl.Instance.SetLock(false);
    // Save and load windows open through the static SaveLoadMode.OnShow, so they do not depend on
    // the Awake lookup.
    SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save);
  }
  public void OnLoadShow(ButtonEventData ev) {
    CoreModalControl.Instance.SetLock(false);
    SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load);
  }
  public void OnQuickSave(ButtonEventData ev) {
    CoreModalControl.Instance.SetLock(false);
    // Quick save goes through the instance obtained in Awake.
    _saveLoadMode.QuickSaveCall(true);
  }
  public void OnQuickLoad(ButtonEventData ev) {
    // When quick load is not available, nothing happens, not even the unlock.
    if (_saveLoadMode.IsQuickLoadCall)
    {
      CoreModalControl.Instance.SetLock(false);
      _saveLoadMode.QuickLoadCall();
    }
  }
  public void OnOptionShow(ButtonEventData ev) {
    CoreModalControl.Instance.SetLock(false);
    OptionControl.OnShow();
  }
  public void OnHelpManuScene(ButtonEventData ev) {
    CoreModalControl.Instance.SetLock(false);
    HelpControl.OnShow();
  }
  public void OnUserStor(ButtonEventData ev) {
    CoreModalControl.Instance.SetLock(false);
    UserStor();
  }
  /// <summary>
  /// Split from OnUserStor so code can store without a button event and without clearing the lock.
  /// </summary>
  public void UserStor() {
    _saveLoadMode.UserStorCall();
  }

  public void OnUserRestor(ButtonEventData ev) {
    // Shows a yes/no dialog with text from TextResource. On yes, buttonMode is reset to 0 before
    // restoring, so afterwards the full menu layout applies and home leads to FrontScene. On no,
    // nothing changes.
    DialogControl.QueueDialog("",
      TextResource.Get("scene_map2", "dialog_restor", false), b =>
      {
        if (b)
        {
          SceneBottomMenu2Handler.buttonMode = 0;
          UserRestor();
        }
    }, DialogControl.Mode.YesNo, true);
  }

  /// <summary>
  /// Calling this directly skips the confirmation dialog and leaves buttonMode as it is.
  /// </summary>
  public void UserRestor() {
    CoreModalControl.Instance.SetLock(false);
    _saveLoadMode.UserRestorLoadCall();
  }

}
