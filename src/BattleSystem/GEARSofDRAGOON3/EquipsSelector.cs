/*
 * Lists the equipment a BattleSelecter party member may wear in one category and slot, and records
 * the choice. Dataset takes battleStarter.LDunitDataSet and starts Init. Init looks up the current
 * member's unit, waits on initializeEnd, then lists equip entries whose permission includes that
 * unit's job. A pick goes to battleStarter.AddEquipData and then EquipsSetting. posion,
 * ChangePosition and CallBackClick scroll the opened list as in the other selectors.
 */
using CoreSystem;
using DataSet;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class EquipsSelector : MonoBehaviour
    {
        public BattleSelecter battleStarter;
        /// <summary>
        /// Equip category this dropdown lists and passes to AddEquipData; EquipsInputField also
        /// reads it.
        /// </summary>
        public string category;
        /// <summary>
        /// Equip slot index passed to AddEquipData and read by EquipsInputField.
        /// </summary>
        public int location;

        private int armyNumber;
        /// <summary>
        /// Unit index per real option; option n maps to entry n - 1.
        /// </summary>
        private List<int> unitNumbers;
        private DataSet.LDUnitDataSet unitDataSet;
        private int posion;
        private float ysize = 20;
        private Coroutine coroutine;


        public void Start()
        {
            battleStarter = GameObject.Find("SelectorCanvas").GetComponent<BattleSelecter>();
        }

        public void Dataset()
        {
            unitNumbers = new List<int>();
            unitDataSet = battleStarter.LDunitDataSet;
            StartCoroutine(Init());
        }

        public IEnumerator Init(string id = "")
        {
            // No member chosen (-1), or no unit whose id matches the member's memberID, leaves the
            // options as they are.
            if (battleStarter.playerPartyCurrent == -1) yield break;
            var ud = unitDataSet.Find(a => a.id == battleStarter.playerPartyData[battleStarter.playerPartyCurrent].memberID);
            if (ud.IsNull()) yield break;
                CDebug.Logx(CDEnum.BTL,"[装備]初期化："+ unitDataSet, new object[0]);
            yield return new WaitForSecondsSkipFunc(-1, () => battleStarter.initializeEnd == false);

            GetComponent<Dropdown>().options.Clear();
            GetComponent<Dropdown>().options.Add(new Dropdown.OptionData("選択してください"));

            for (int i = 0; i < unitDataSet.Count; i++)
            {
                if (unitDataSet[i].type != "装備") continue;
                if (unitDataSet[i].category != category) continue;
                // permission is split on ';' and each part is parsed, with unparseable parts
                // becoming -1. For "1;3;x" the list is [1, 3, -1]: a unit of job 3 is found at
                // position 1 and the item is listed, while job 2 gives -1 and the item is skipped.
                var job = Array.ConvertAll(unitDataSet[i].permission.Split(';'), (string s) => int.TryParse(s, out var v) ? v : -1).ToList().FindIndex(a => a == ud.job);
                if (job == -1) continue;

                GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(string.Format("[{0:000}]{1}", unitDataSet[i].index, unitDataSet[i].name)));
                unitNumbers.Add(unitDataSet[i].index);
            }

            // When battleStarter.reseter is set, the selection goes back to the prompt.
            if (battleStarter.reseter)
            {
                GetComponent<Dropdown>().value = 0;
            }

            GetComponent<Dropdown>().RefreshShownValue();
        }

        public void OnChangeArmyNumber()
        {

        }

        public void OnValueChanged(int result)
        {
            CDebug.Logx(CDEnum.BTL, "--OnValueChanged( res:" + result + ")  loc:" + location, new object[0]);
            if (result == 0)
            {
                return;
            }
            Debug.Log(string.Format("メンバ：{0} 装備位置：{1} 装備種別：{2}", battleStarter.playerPartyCurrent, location, category));
            // The chosen item is stored for the current member at this slot; EquipsSetting runs
            // after posion is computed.
            battleStarter.AddEquipData(battleStarter.playerPartyCurrent, location, category, unitNumbers[result - 1]);
            // Same capping as in DivisionSelecter: with 10 options and value 8, 8 > 3 gives posion
            // 4.
            posion = GetComponent<Dropdown>().value > GetComponent<Dropdown>().options.Count - 7 ? GetComponent<Dropdown>().options.Count - 6 : GetComponent<Dropdown>().value;

            battleStarter.EquipsSetting();

        }

        /// <summary>
        /// Opens the list with a synthetic click and restarts the scroll coroutine by name, so the
        /// StopCoroutine(string) call can end an earlier run.
        /// </summary>
        public void CallBackClick()
        {
            CDebug.Logx(CDEnum.BTL, "CallBackClick()", new object[0]);
            var pointer = new PointerEventData(EventSystem.current);
            pointer.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(this.gameObject, pointer, ExecuteEvents.pointerClickHandler);

            if (!coroutine.IsNull())
            {
                StopCoroutine("ChangePosition");
                coroutine = null;
            }
            coroutine = StartCoroutine("ChangePosition");
        }

        public IEnumerator ChangePosition()
        {
            while (true)
            {
                GameObject col = GameObject.Find("Content");
                if (col != null)
                {
                    col.transform.localPosition = new Vector3(col.transform.localPosition.x, posion * ysize, col.transform.localPosition.z);
                    CDebug.Logx(CDEnum.BTL, col.gameObject.name + ".localPosition=" + col.transform.localPosition, new object[0]);
                    break;
                }
                else
                {
                    yield return 0;
                }
            }
            CDebug.Logx(CDEnum.BTL, "コルーチン終了", new object[0]);
        }
    }
}
