/*
 * Debug jump panel. Showing the panel reads the DammyJumpData CSV into routes, keyed by its first
 * column. It then shows each button whose GameObject name is a key, labels it and wires its click
 * to a jump. The jump moves the modal controller to the row's node and file, first setting the
 * row's mission when one is given.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using CoreSystem.SoundManager;

public class DammyJumpHandler : CoreMonoBehaviour
{
    /// <summary>
    /// One CSV row: the button label, the target node number, the target file and an optional
    /// mission id.
    /// </summary>
    public class DammyJumpControlData
    {
        public string name;
        public int node;
        public string file;
        public string mission;
    }
    /// <summary>
    /// Each button's GameObject name must equal a routes key for the button to be shown.
    /// </summary>
    [SerializeField, SetComponent("Block{0}", 100)] GameObject[] buttons;
    public Dictionary<string, DammyJumpControlData> routes;
    // 初期化

    void Awake()
    {
    }

    void Start()
    {
    }

    public void OnHidePanel()
    {
        IsShow = false;
        this.gameObject.SetActive(IsShow);
    }

    public void OnShowPanel()
    {
        // OnShowPanel toggles visibility, and data is reloaded only when the panel turns on, so
        // each show reflects the current CSV.
        IsShow = !IsShow;
        if (IsShow)
        {
            StartInit();
        }
        this.gameObject.SetActive(IsShow);
    }

    public void StartInit()
    {
        ReadCsv();
        SetJumpDammyControlButton();
    }

    void Update()
    {
    }

    void ReadCsv()
    {
        // The dictionary is rebuilt on every load. Add throws on a repeated first column, and
        // int.Parse throws when column 2 is not an integer.
        routes = new Dictionary<string, DammyJumpControlData>();
        BinaryLoad.LoadCsv("DammyJumpData", (d) =>
        {
            var work = new DammyJumpControlData();
            work.name = d[1];
            work.node = int.Parse(d[2]);
            work.file = d[3];
            work.mission = d[4];
            routes.Add(d[0], work);
        });
    }

    void SetJumpDammyControlButton()
    {
        for (var i = 0; i < this.buttons.Length; i++)
        {
            // Buttons with no matching row are hidden and keep whatever listener they had.
            var flag = routes.ContainsKey(this.buttons[i].name);
            this.buttons[i].SetActive(flag);
            if (flag)
            {
                // controldata is declared inside the loop, so each listener captures its own row
                // rather than the last one.
                var controldata = routes[this.buttons[i].name];
                this.buttons[i].transform.Find("Text").GetComponent<Text>().text = controldata.name;
                // Old listeners are removed first, so repeated shows do not stack several jumps on
                // one click.
                this.buttons[i].GetComponent<Button>().onClick.RemoveAllListeners();
                this.buttons[i].GetComponent<Button>().onClick.AddListener(() =>
                {
                    OnJumpBlocks(controldata.node, controldata.file, controldata.mission);
                });
            }
        }
    }

    public void OnNext()
    {
        CoreModalControl.Instance.RestorModalGoNode("next");
    }

    public void OnJumpBlocks(string name)
    {
        // Names with no row do nothing. This overload ignores the mission column.
        if (routes.ContainsKey(name))
        {
            var roots = routes[name];
            CoreModalControl.Instance.RestorModalGoToNode(roots.node, roots.file);
        }
    }

    public void OnJumpBlocks(int node, string file)
    {
        CoreModalControl.Instance.RestorModalGoToNode(node, file);
    }
    public void OnJumpBlocks(int node, string file, string mission)
    {
        // With a mission, enemy party data is loaded before the mission is set. The jump happens
        // with or without a mission.
        if (!string.IsNullOrEmpty(mission))
        {
            // 敵パーティーデータベースの読み込みをする
            DataSet.LDEnemyPartyDataSet.ReadDataSet();
            new FunctionSets.MissionJunctionFunction().SetMission(mission);
        }
        CoreModalControl.Instance.RestorModalGoToNode(node, file);
    }


}
