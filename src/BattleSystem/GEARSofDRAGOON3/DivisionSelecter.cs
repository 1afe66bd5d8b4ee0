/*
 * Fills a Dropdown with enemy parties read from an LDEnemyPartyDataSet and shows the chosen
 * party's title and up to five members' stats in TextMeshPro fields. Start finds the
 * BattleSelecter on SelectorCanvas, blanks the texts and runs Init. Init waits on
 * battleStarter.initializeEnd before reading any data, and OnReload reruns it. A selection writes
 * the party's index into battleStarter.enemyPartyNumber, clears battleStarter.diviDelete and
 * stores a scroll row in posion. ChangePosition later applies that row to the open list's Content
 * object once CallBackClick has opened the list.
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
    public class DivisionSelecter : MonoBehaviour
    {
        /// <summary>
        /// Member slots filled by GetDivisionUnitList; it writes indexes 0 to 4, so at least five
        /// entries are needed.
        /// </summary>
        public List<TextMeshProUGUI> diviText;
        public TextMeshProUGUI diviTitle;
        public BattleSelecter battleStarter;
        public Toggle testDivisionOnly;

        private int armyNumber;
        private int posion;
        /// <summary>
        /// Pixel height of one list row; ChangePosition multiplies posion by it.
        /// </summary>
        private float ysize = 20;
        private Coroutine coroutine;
        private DataSet.LDEnemyPartyDataSet enemyPartyDataSet;
        /// <summary>
        /// Party index for each real option, in option order: option n (n ≥ 1) maps to entry n - 1,
        /// because option 0 is the prompt.
        /// </summary>
        private List<int> enemyPartyIndexList = new List<int>();

        public void Start()
        {
            battleStarter = GameObject.Find("SelectorCanvas").GetComponent<BattleSelecter>();
            for (int i = 0; i < diviText.Count; i++)
            {
                diviText[i].text = "";
            }
            StartCoroutine(Init());
        }

        public IEnumerator Init()
        {
            // Everything below needs battleStarter's data, so the dataset is not read until the
            // WaitForSecondsSkipFunc condition on initializeEnd lets the coroutine go on.
            yield return new WaitForSecondsSkipFunc(-1, () => battleStarter.initializeEnd == false);

            Debug.Log("battleStarter=" + battleStarter);

            Debug.Log("battleStarter.LDenemyPartyDataSet=" + battleStarter.LDenemyPartyDataSet);
            Debug.Log("battleStarter.LDenemyPartyDataSet=" + battleStarter.LDenemyPartyDataSet.Count);
            // The dataset path takes a value from battleStarter in its {0} slot, so each value
            // loads its own party file.
            enemyPartyDataSet = LDDataSetBase<LDEnemyPartyDataSet, EnemyPartyDataSet>.ReadDataSet("dataset/LDEnemyPartyDataSet_{0}".Params(battleStarter.D1));
            Debug.Log("難易度：" + battleStarter.D1);
            // Options and the index list are cleared together so both stay aligned when Init runs
            // again from OnReload.
            GetComponent<Dropdown>().options.Clear();
            enemyPartyIndexList.Clear();
            GetComponent<Dropdown>().options.Add(new Dropdown.OptionData("<難:" + battleStarter.D1 + ">選択してください"));

            for (int i = 0; i < enemyPartyDataSet.Count; i++)
            {
                // Entries with an empty name never get an option. The toggle splits the rest: when
                // on, only parties named テスト用 are listed; when off, those are the ones left out.
                if (!enemyPartyDataSet[i].name.IsEmpty())
                {
                    if (testDivisionOnly.isOn)
                    {
                        if (enemyPartyDataSet[i].name != "テスト用") continue;
                    }
                    else
                    {
                        if (enemyPartyDataSet[i].name == "テスト用") continue;
                    }
                    GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(string.Format("[{0:000}]{1}", enemyPartyDataSet[i].index, enemyPartyDataSet[i].name)));
                    enemyPartyIndexList.Add(enemyPartyDataSet[i].index);
                }
            }
            GetComponent<Dropdown>().RefreshShownValue();
        }

        /// <summary>
        /// Dropdown callback; result is the option position, and 0, the prompt, does nothing.
        /// </summary>
        public void OnValueChanged(int result)
        {
            Debug.Log("--OnValueChanged(" + result + ")");
            if (result == 0)
            {
                return;
            }
            battleStarter.enemyPartyNumber = enemyPartyIndexList[result - 1];

            GetDivisionUnitList(enemyPartyIndexList[result - 1]);

            battleStarter.diviDelete = false;

            // Scroll row for ChangePosition: any value above options.Count - 7 is replaced by
            // options.Count - 6. With 20 options, value 15 gives posion 14 (Content y = 280) and
            // value 5 keeps 5 (y = 100).
            posion = GetComponent<Dropdown>().value > GetComponent<Dropdown>().options.Count - 7 ? GetComponent<Dropdown>().options.Count - 6 : GetComponent<Dropdown>().value;
        }

        /// <summary>
        /// result is used directly as a position in enemyPartyDataSet. Each of five member slots is
        /// first blanked; a slot whose member id is empty, or whose id is not found in the
        /// LDUnitDataSet instance, stays blank. A found unit gets three lines: slot number, level
        /// and HP; id, name and size; then the six other basic stats.
        /// </summary>
        public void GetDivisionUnitList(int result)
        {
            // attribute 0 labels the party 雑魚, any other value ボス.
            diviTitle.text = "[" + enemyPartyDataSet[result].index.ToString("000") + "] " + enemyPartyDataSet[result].unique + "(PT属性 : " + (enemyPartyDataSet[result].attribute == 0 ? "雑魚" : "ボス");
            for (int i = 0; i < 5; i++)
            {
                diviText[i].text = "";
                List<string> stx = new List<string>();
                if (enemyPartyDataSet[result].member[i].id.IsEmpty())
                {
                    stx.Add(string.Format("{0}.\n\n", i));
                    continue;
                }
                var id = LDDataSetBase<LDUnitDataSet, DataSet.UnitDataSet>.Instance.Find(a => a.id == enemyPartyDataSet[result].member[i].id);
                if (id != null)
                {
                    // Order matters: the format calls below read status by position, with hp at 6
                    // and pow to she at 0 to 5.
                    var status = new List<int>();
                    status.Add(id.basic.pow);
                    status.Add(id.basic.def);
                    status.Add(id.basic.spd);
                    status.Add(id.basic.tec);
                    status.Add(id.basic.mnd);
                    status.Add(id.basic.she);
                    status.Add(id.basic.hp);
                    status.Add(id.basic.mp);

                    stx.Add(string.Format("No.{0} Lv.{1}  <color=#88FF88>HP:{2}</color>\n", i, enemyPartyDataSet[result].member[i].level, status[6]));
                    stx.Add("[" + id.id + "] 【" + id.name + "】  [size:" + id.size + "]\n");
                    stx.Add(string.Format("攻撃: {0} / 防御: {1} / 速度: {2} / 技量:{3} / 精神:{4} / 抵抗:{5}\n", status[0], status[1], status[2], status[3], status[4], status[5]));
                }
                diviText[i].text = String.Join("", stx.ToArray());
            }
        }

        /// <summary>
        /// Sends a synthetic left click to this object, which makes the Dropdown open its list,
        /// then restarts ChangePosition. Both start and stop use the method name string, since
        /// Unity's StopCoroutine(string) only stops coroutines started by name.
        /// </summary>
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
            coroutine = StartCoroutine("ChangePosition");
        }

        /// <summary>
        /// Polls once a frame for an object named Content, searched across the whole scene, since
        /// it appears only after the list opens; once found it sets its local y to posion * ysize
        /// and ends.
        /// </summary>
        public IEnumerator ChangePosition()
        {
            while (true)
            {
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

        /// <summary>
        /// リロードボタン
        /// </summary>
        public void OnReload()
        {
            // Rebuilds the option list, for example after testDivisionOnly changes.
            StartCoroutine(Init());
        }
    }
}
