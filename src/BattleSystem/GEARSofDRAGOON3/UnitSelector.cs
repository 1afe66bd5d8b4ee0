/*
 * Lists playable characters from battleStarter.LDunitDataSet and assigns the chosen one to the
 * current party slot. Dataset makes a new index list and starts Init. Init takes the slot from
 * battleStarter.playerPartyCurrent, waits on initializeEnd and rebuilds the options. A pick calls
 * battleStarter.AddUnitData for that slot and then PlayerSetting. CallBackClick and ChangePosition
 * scroll the opened list to posion as in the other selectors.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class UnitSelector : MonoBehaviour
    {
        public BattleSelecter battleStarter;
        /// <summary>
        /// Overwritten by Init with battleStarter.playerPartyCurrent, so it follows the current
        /// member rather than the Inspector value.
        /// </summary>
        public int location;                                        // 部隊の開始位置
        public TextMeshProUGUI number;

        private int armyNumber;
        /// <summary>
        /// Unit index per real option, cleared and refilled on each Init; option n maps to entry n
        /// - 1.
        /// </summary>
        private List<int> unitNumbers;
        private LDUnitDataSet unitDataSet;
        private int posion;
        private float ysize = 20;
        private Coroutine coroutine;


        /// <summary>
        /// Unit ids that are never offered, even when their type is キャラクター.
        /// </summary>
        private List<string> metamorphosis = new List<string> { "c1010", "c1011", "c1012", "c1013", "c1014", "c1015", "c1016", "c1017", "c1018", "c1019", };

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

        /// <summary> 
        /// 初期化
        /// </summary> 
        /// <param name="id">参照除外ID</param>
        /// <returns></returns>
        public IEnumerator Init(string id = "")
        {
            // -1 means no current member: Init stops before changing location or the options.
            if (battleStarter.playerPartyCurrent == -1) yield break;
            location = battleStarter.playerPartyCurrent;

            Debug.Log("[" + location + "]初期化：" + unitDataSet);
            yield return new WaitForSecondsSkipFunc(-1, () => battleStarter.initializeEnd == false);

            GetComponent<Dropdown>().options.Clear();
            GetComponent<Dropdown>().options.Add(new Dropdown.OptionData("選択してください"));
            unitNumbers.Clear();
            for (int i = 0; i < unitDataSet.Count; i++)
            {
                // Only キャラクター units are listed; ids in metamorphosis and the id argument are
                // skipped.
                if (unitDataSet[i].type != "キャラクター") continue;
                if (metamorphosis.FindIndex(a => a == unitDataSet[i].id) != -1) continue;
                if (unitDataSet[i].id == id) continue;
                GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(string.Format("[{0:000}]{1}", unitDataSet[i].index, unitDataSet[i].name)));
                unitNumbers.Add(unitDataSet[i].index);
            }

            // When battleStarter.reseter is set, the selection returns to the prompt before the
            // label refreshes.
            if (battleStarter.reseter)
            {
                GetComponent<Dropdown>().value = 0;
            }

            GetComponent<Dropdown>().RefreshShownValue();

            Debug.Log("プレイヤーPT番号リスト：" + string.Join("/", unitNumbers.ConvertAll(a => a.ToString()).ToArray()));
        } 

        public void SetNumber()
        {
            // Two digits, so location 3 shows 03.
            number.text = location.ToString("00");
        }

        public void OnChangeArmyNumber()
        {

        }

        public void OnValueChanged(int result)
        {
            Debug.Log("--OnValueChanged(" + result + ")");
            if (result == 0)
            {
                return;
            }

            // Uses the location set by the last Init, not playerPartyCurrent as it stands now.
            battleStarter.AddUnitData(location, unitNumbers[result - 1]);

            // With 8 options and value 6, 6 > 1 gives posion 2; with 20 options and value 6 it
            // stays 6.
            posion = GetComponent<Dropdown>().value > GetComponent<Dropdown>().options.Count - 7 ? GetComponent<Dropdown>().options.Count - 6 : GetComponent<Dropdown>().value;

            battleStarter.PlayerSetting();
        }

        public void CallBackClick()
        {
            var pointer = new PointerEventData(EventSystem.current);
            pointer.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(this.gameObject, pointer, ExecuteEvents.pointerClickHandler);

            if (!coroutine.IsNull())
            {
                StopCoroutine("ChangePosition");
                coroutine = null;
            }
            // The run is started by name so the StopCoroutine(string) above can end a previous
            // one.
            coroutine = StartCoroutine("ChangePosition");
        }

        public IEnumerator ChangePosition()
        {
            while (true)
            {
                // Polls each frame because Content only exists once the list is open; the search
                // covers the whole scene by name.
                GameObject col = GameObject.Find("Content");
                if (col != null)
                {
                    col.transform.localPosition = new Vector3(col.transform.localPosition.x, posion * ysize, col.transform.localPosition.z);
                    Debug.Log(col.gameObject.name + ".localPosition=" + col.transform.localPosition);
                    break;
                }
                else
                {
                    yield return 0;
                }
            }
            Debug.Log("コルーチン終了");
        }


    }
}
