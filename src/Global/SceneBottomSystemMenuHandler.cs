/*
 * Standalone system button bar covering save, load, quick save and quick load, options, help, user
 * store and restore, and links to the front scene and inventory. Each handler clears the modal
 * lock before acting, except that quick load clears it only when it can run. The SaveLoadMode
 * instance is fetched from the core system in Awake and used by quick save, quick load and
 * store/restore. UpdateSetData refreshes the character side panel and then the game data panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;

using UnityEngine.Events;
using UnitScene;

public class SceneBottomSystemMenuHandler : CoreMonoBehaviour, IModalStartDelay {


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
  [SerializeField]
  protected SaveLoadMode     _saveLoadMode;
  [SerializeField, SetComponent("system/Config" )]
  protected ButtonExpander _Config = null;

  [SerializeField] private CharaSideHandler   _charaSide;

  [SerializeField] private GameDataStatusHandler _gameData;

  private void Awake()
  {
    // Overwrites any inspector value, and runs before any button handler can use it.
    _saveLoadMode = GetCoreSystemComponent<SaveLoadMode>();
  }
  void Start () {
  }

  void Update () {
  }

  /// <summary>
  /// Both panels come only from the inspector and are used here without a null check.
  /// </summary>
  public void UpdateSetData()
  {
    _charaSide.UpdateSetData();
    _gameData.UpdateSetData();
  }


  public void OnSaveShow(ButtonEventData ev) {
    CoreModalControl.Instance.SetLock(false);
    SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save);
  }
  public void OnLoadShow(ButtonEventData ev) {
    CoreModalControl.Instance.SetLock(false);
    SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load);
  }
  public void OnQuickSave(ButtonEventData ev) {
    CoreModalControl.Instance.SetLock(false);
    _saveLoadMode.QuickSaveCall(true);
  }
  public void OnQuickLoad(ButtonEventData ev) {
    // Only when a quick load is available are the lock cleared and the load started. Otherwise the
    // press does nothing.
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
  public void UserStor() {
    _saveLoadMode.UserStorCall();
  }

  /// <summary>
  /// On yes, this restores through UserRestor. Unlike SceneBottomMenu2Handler's version, it leaves
  /// buttonMode unchanged.
  /// </summary>
  public void OnUserRestor(ButtonEventData ev) {
    DialogControl.QueueDialog("",
      TextResource.Get("scene_map2", "dialog_restor", false), b => {
        if (b)
        {
          UserRestor();
        }
      }, DialogControl.Mode.YesNo, true);
  }

  public void UserRestor() {
    CoreModalControl.Instance.SetLock(false);
    _saveLoadMode.UserRestorLoadCall();
  }

  public void ToFront(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    CoreModalControl.Instance.RestorModalGoScene("FrontScene");
  }
  public void ToInvent(ButtonEventData e) {
    CoreModalControl.Instance.SetLock(false);
    // The pressed button's index selects which inventory view opens.
    InventScene.InventControl.OnShow(e.buttonIndex);
  }
}
