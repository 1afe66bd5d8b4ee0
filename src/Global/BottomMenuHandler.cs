/*
 * Drives the bottom menu bar: it fills the status readouts from the saved game data and sets which
 * menu buttons can be pressed for the current menu mode. SetMenuMode is the single place that sets
 * interactability for a mode. It runs on Start, from the menuMode setter and on any direct call.
 * SetData refreshes the readouts and re-checks only the win and turn buttons. The public button
 * handlers either move to another scene through the modal controller or open save, load and option
 * screens.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

public class BottomMenuHandler : CoreMonoBehaviour, IStatusHandler {

	/// <summary>
	/// Mission and none are handled apart from the other modes in SetMenuMode; the remaining values
	/// each match one navigation button.
	/// </summary>
	public enum MenuMode{
		command = 0,
        opration = 1,
		division = 2,
		equipment = 3,
		employment = 4,
        infomation = 5,
	    mission = 6,
		none = 7,
    }

	/// <summary>
	/// Set in the inspector; Start applies it, so the bar opens in this mode.
	/// </summary>
	[SerializeField]
	MenuMode _menuMode;
    /// <summary>
    /// WinLock and TurnLock are read only when SetMenuMode or SetData runs, so setting either one
    /// alone does not change the buttons until the next such call.
    /// </summary>
    public bool WinLock;
    public bool TurnLock;

	/// <summary>
	/// Assigning through this property, unlike writing _menuMode, reapplies the button states at
	/// once.
	/// </summary>
	public MenuMode menuMode
    {
        get { return _menuMode;}
        set { _menuMode = value; SetMenuMode(_menuMode); }
	}
	public void SetMenuMode(MenuMode m)
    {
		// Mission mode blocks every navigation, win and turn button but keeps system, help and all
		// four save and load buttons usable.
		if (m == MenuMode.mission)
        {
			_bt_Win.SetInteractableAll(false);
			_bt_Turn.SetInteractableAll(false);
			_bt_System.SetInteractableAll(true);
			_bt_Help.SetInteractableAll(true);
			_bt_Command.SetInteractableAll(false);
			_bt_Opration.SetInteractableAll(false);
			_bt_Division.SetInteractableAll(false);
			_bt_Equipment.SetInteractableAll(false);
			_bt_Employment.SetInteractableAll(false);
			_bt_Infomation.SetInteractableAll(false);
			_bt_Save.SetInteractableAll(true);
			_bt_Load.SetInteractableAll(true);
			_bt_Qsave.SetInteractableAll(true);
			_bt_Qload.SetInteractableAll(true);

		}
		else if (m != MenuMode.none)
        {
			// Reached by every mode except mission and none; none leaves every button as it was.
			_bt_System.SetInteractableAll(true);
			_bt_Help.SetInteractableAll(true);
			List<bool> n = new List<bool>();
			n.Add(false);
			n.Add(false);
			n.Add(false);
			n.Add(false);
			n.Add(false);
            // The command and information buttons only toggle interactable and get no active check
            // mark, unlike the four scene buttons below.
            _bt_Command.interactable = (m != MenuMode.command);
            // Each scene button is checked and made non-pressable when it is the current mode. For
            // example, in equipment mode the equipment button shows checked and disabled while
            // operation, division and employment stay pressable.
            _bt_Opration.SetActiveCheck(m == MenuMode.opration);
			if(n[0]){
				_bt_Opration.SetInteractableAll(false);
			}else{
				_bt_Opration.SetInteractable(!(m == MenuMode.opration));
			}
            _bt_Division.SetActiveCheck(m == MenuMode.division);
			if(n[1]){
				_bt_Division.SetInteractableAll(false);
			}else{
				_bt_Division.SetInteractable(!(m == MenuMode.division));
			}
			_bt_Equipment.SetActiveCheck(m == MenuMode.equipment);
			if(n[2]){
				_bt_Equipment.SetInteractableAll(false);
			}else{
				_bt_Equipment.SetInteractable(!(m == MenuMode.equipment));
			}
			_bt_Employment.SetActiveCheck(m == MenuMode.employment);
			if(n[3]){
				_bt_Employment.SetInteractableAll(false);
			}else{
				_bt_Employment.SetInteractable(!(m == MenuMode.employment));
			}
			_bt_Infomation.interactable = !(m == MenuMode.infomation);
            // Win and turn need command mode and a cleared lock, while the save and load buttons
            // need command mode only. In every other mode all six are disabled.
            _bt_Win.SetInteractableAll(m == MenuMode.command && WinLock == false);
            _bt_Turn.SetInteractableAll(m == MenuMode.command && TurnLock == false);
            _bt_Save.SetInteractableAll(m == MenuMode.command);
            _bt_Load.SetInteractableAll(m == MenuMode.command);
            _bt_Qsave.SetInteractableAll(m == MenuMode.command);
            _bt_Qload.SetInteractableAll(m == MenuMode.command);

        }

	}
    [SerializeField]
    [SetComponent("menu/status/food")]
    ValueControl _food;
    [SerializeField]
    [SetComponent("menu/status/magic")]
    ValueControl _magic;
    [SerializeField]
    [SetComponent("menu/status/material")]
    ValueControl _material;
    [SerializeField]
    [SetComponent("menu/status/gold")]
    ValueControl _gold;
    [SerializeField]
    [SetComponent("menu/status/Value")]
    ValueControl _Value;
    [SerializeField]
    [SetComponent("menu/status/chapter")]
    ValueControl _chapter;
    [SerializeField]
    [SetComponent("menu/status/turn")]
    ValueControl _turn;
    [SerializeField]
    [SetComponent("menu/status/active")]
    ValueControl _active;
    [SerializeField]
    [SetComponent("menu/status/time")]
    ValueControl _time;
    [SerializeField]
    [SetComponent("menu/status/element")]
    ValueControl _element;
	[SerializeField]
    [SetComponent("menu/Win")]
	ButtonExpander _bt_Win;
	[SerializeField]
    [SetComponent("menu/Turn")]
	ButtonExpander _bt_Turn;

	[SerializeField]
    [SetComponent("menu/Command")]
	ButtonExpander _bt_Command;
	[SerializeField]
    [SetComponent("menu/Opration")]
	ButtonExpander _bt_Opration;
	[SerializeField]
    [SetComponent("menu/Division")]
	ButtonExpander _bt_Division;
	[SerializeField]
    [SetComponent("menu/Equipment")]
	ButtonExpander _bt_Equipment;
	[SerializeField]
    [SetComponent("menu/Employment")]
	ButtonExpander _bt_Employment;
    [SerializeField]
    [SetComponent("menu/Infomation")]
	ButtonExpander _bt_Infomation;
    [SerializeField]
    [SetComponent("menu/System")]
	ButtonExpander _bt_System;
	[SerializeField]
    [SetComponent("menu/Help")]
	ButtonExpander _bt_Help;

	[SerializeField]
    [SetComponent("menu/Save")]
	ButtonExpander _bt_Save;
	[SerializeField]
    [SetComponent("menu/Load")]
	ButtonExpander _bt_Load;
	[SerializeField]
    [SetComponent("menu/Qsave")]
	ButtonExpander _bt_Qsave;
	[SerializeField]
    [SetComponent("menu/Qload")]
	ButtonExpander _bt_Qload;

    [SerializeField]
	[SetComponent("menu/Qload")]
	SaveLoadMode _saveLoadMode;
	[SerializeField]
	UnityEvent _OnWin = null;
	[SerializeField]
	UnityEvent _OnTrun = null;
	// Use this for initialization
	void Awake () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Forwards to SetData with no arguments.
	/// </summary>
	public void UpdateData(){
		SetData();
	}
	/// <summary>
	/// The arguments are ignored and every value comes from the saved game data. For example,
	/// chapter 3 gives the label "第3章".
	/// </summary>
	public void SetData(params object[] obj){
		GameData  g = UserDataSet.Save.gameData;
		_Value.text = GetMapCount();
		_chapter.text = "第"+g.chapter+"章";
		_turn.max1 = 999;
		_time.value1 = g.weekTime.time;
		_element.value1 = g.weekTime.week;
		
		// Repeats the win and turn rule from SetMenuMode, so a lock changed before a data refresh
		// takes effect without resetting the mode.
		_bt_Win.SetInteractableAll(_menuMode == MenuMode.command && WinLock == false);
		_bt_Turn.SetInteractableAll(_menuMode == MenuMode.command && TurnLock == false);
	}

    /// <summary>
    /// Always returns the fixed text "--/--".
    /// </summary>
    public string GetMapCount()
    {
        string s = "--/--";
        return s;
    }
    public void ClearData(){

	}
	/// <summary>
	/// Applies the inspector-set mode once the scene's objects exist.
	/// </summary>
	void Start () {
		SetMenuMode(_menuMode);
	}
    /// <summary>
    /// Each To* handler ignores its event data and passes a fixed scene name to the modal
    /// controller's scene change.
    /// </summary>
    public void ToCommand(ButtonEventData e)
    {
		CoreModalControl.Instance.RestorModalGoScene("MapScene");
    }
    public void ToOperation(ButtonEventData e)
    {
		CoreModalControl.Instance.RestorModalGoScene("OperationScene");
    }
    public void ToDivision(ButtonEventData e)
    {
		CoreModalControl.Instance.RestorModalGoScene("DivisionScene");
    }
    public void ToEquipment(ButtonEventData e)
    {
		CoreModalControl.Instance.RestorModalGoScene("EquipScene");
    }
    public void ToEmployment(ButtonEventData e)
    {
		CoreModalControl.Instance.RestorModalGoScene("EmployScene");
    }
    public void ToInfomation(ButtonEventData e)
    {
		CoreModalControl.Instance.RestorModalGoScene("InfomationScene");
    }
    /// <summary>
    /// Raises the inspector-assigned event, so what a win or turn does is wired outside this class.
    /// </summary>
    public void OnWin(ButtonEventData e)
    {
        _OnWin.Invoke();
    }
    public void OnTurn(ButtonEventData e)
    {
        _OnTrun.Invoke();
    }
    /// <summary>
    /// Releases the modal lock before opening the save screen; the load handler below does the same
    /// for the load screen.
    /// </summary>
    public void OnSaveShow(ButtonEventData ev)
    {
        CoreModalControl.Instance.SetLock(false);
        SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save);
    }
    public void OnLoadShow(ButtonEventData ev)
    {
        CoreModalControl.Instance.SetLock(false);
        SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load);
    }
    public void OnQuickSave(ButtonEventData ev)
    {
        CoreModalControl.Instance.SetLock(false);
        _saveLoadMode.QuickSaveCall(true);
    }
    /// <summary>
    /// Does nothing, not even releasing the modal lock, unless the save/load component reports that
    /// a quick load is available.
    /// </summary>
    public void OnQuickLoad(ButtonEventData ev)
    {
        if(_saveLoadMode.IsQuickLoadCall)
        {
            CoreModalControl.Instance.SetLock(false);
            _saveLoadMode.QuickLoadCall();
        }
    }

    public void OnOptionShow(ButtonEventData ev)
	{
	    OptionControl.OnShow();
	}
	public void OnHelpManuScene(ButtonEventData ev)
	{
	}

}
