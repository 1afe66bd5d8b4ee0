/*
 * Bottom menu of the invent scene. The current MenuMode decides which of the four tab buttons
 * shows the check mark and which of four content objects is active. The menuMode property, the tab
 * handlers and Start all draw through SetMenuMode. Start also refreshes the game data status
 * panel, and the back button calls RestorModal on the modal controller.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

public class InventSceneBottomMenuHandler : CoreMonoBehaviour, IModalStartDelay
{

    /// <summary>
    /// none matches no tab, so every tab is unchecked and every content object is hidden.
    /// </summary>
    public enum MenuMode
    {
        unit,       // キャラクター
        stone,      // ユニット
        shop,       // 武器工房
        data,
        none
    }
    [SerializeField]
    MenuMode _menuMode;
    /// <summary>
    /// Assigning the property redraws at once, unlike writing the field directly.
    /// </summary>
    public MenuMode menuMode { get { return _menuMode; } set { _menuMode = value; SetMenuMode ( _menuMode ); } }

    [SerializeField, SetComponent("panel")]
    GameDataStatusHandler _GameDataStatus;
    /// <summary>
    /// The home and order buttons are not touched by SetMenuMode.
    /// </summary>
    [SerializeField, SetComponent("menu/Button_home")]
    ButtonExpander _bt_Home;
    [SerializeField, SetComponent("menu/Button_order")]
    ButtonExpander _bt_Order;
    [SerializeField, SetComponent("menu/Button_unit")]
    ButtonExpander _bt_Unit;
    [SerializeField, SetComponent("menu/Button_stone")]
    ButtonExpander _bt_Stone;
    [SerializeField, SetComponent("menu/Button_workshop")]
    ButtonExpander _bt_Shop;
    [SerializeField, SetComponent("menu/Button_data")]
    ButtonExpander _bt_Data;

    /// <summary>
    /// Content roots for the unit, stone, shop and data tabs. Any of them may be left unassigned,
    /// and is then skipped.
    /// </summary>
    [SerializeField]
    GameObject _chara;
    [SerializeField]
    GameObject _unit;
    [SerializeField]
    GameObject _item;
    [SerializeField]
    GameObject _data;



	public void SetMenuMode(MenuMode m)
	{
        // Every tab stays interactive, including the current one; only the check mark shows the
        // selection.
        _bt_Unit.SetInteractableAll(true);
        _bt_Unit.SetActiveCheck(m == MenuMode.unit);

        _bt_Stone.SetInteractableAll(true);
        _bt_Stone.SetActiveCheck(m == MenuMode.stone);
        
        _bt_Shop.SetInteractableAll(true);
        _bt_Shop.SetActiveCheck(m == MenuMode.shop);

        _bt_Data.SetInteractableAll(true);
        _bt_Data.SetActiveCheck(m == MenuMode.data);

        // The pairing is unit mode to _chara, stone mode to _unit and shop mode to _item.
        if (_chara != null) { _chara.SetActive(m == MenuMode.unit); }
        if (_unit != null) { _unit.SetActive(m == MenuMode.stone); }
        if (_item != null) { _item.SetActive(m == MenuMode.shop); }
        if (_data != null) { _data.SetActive(m == MenuMode.data); }
    }

    public void UpdateData()
	{
        _GameDataStatus.ViewData();
    }

    void Awake()
    {

    }

    public void MenuStart()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        // Applies the Inspector-set mode so the first frame matches it.
        SetMenuMode(_menuMode);
        UpdateData();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ToBack(ButtonEventData e)
	{
        CoreModalControl.Instance.RestorModal ();
    }
    public void ToUnit(ButtonEventData e)
    {
        // The tab handlers write the field and then redraw, the same as assigning menuMode.
        _menuMode = MenuMode.unit;
        SetMenuMode ( _menuMode );
    }
    public void ToStone(ButtonEventData e)
    {
        _menuMode = MenuMode.stone;
        SetMenuMode ( _menuMode );
    }
    public void ToShop(ButtonEventData e)
    {
        _menuMode = MenuMode.shop;
        SetMenuMode ( _menuMode );
    }
    public void ToData(ButtonEventData e)
    {
        _menuMode = MenuMode.data;
        SetMenuMode ( _menuMode );
	}

    public void OnHelpManuScene ( ButtonEventData ev )
    {
    }


}
