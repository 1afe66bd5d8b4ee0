/*
 * Handles choosing a division for a party side. A slider picks an army whose name comes from
 * dominions, and a dropdown pick asks battleStarter.AddUnitData to place the division at location.
 * The returned data's location selects which diviText line shows the division text, unless
 * battleStarter.diviDelete is set, and the flag is cleared afterwards. Start clears
 * divisionNumbers and the texts and runs Init, which only waits on initializeEnd and logs;
 * OnChangeArmyNumber reruns Start. CallBackClick and ChangePosition scroll the opened list as the
 * other selectors do.
 */
using System.Collections.Generic;

using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using DataSet;
using CoreSystem;
using System.Collections;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class PartySelector : MonoBehaviour
    {
        /// <summary>
        /// Text lines indexed by the location that AddUnitData returns.
        /// </summary>
        public List<Text> diviText;
        public BattleSelecter battleStarter;
        public int location;                                        // 部隊の開始位置
        public int side;                                            // 部隊陣営
        public List<Dropdown> assistSelect;                         // 支援指定プルダウン
        public List<Toggle> assistUse;                              // 支援使用トグル 
        public Toggle testDivisionOnly;                             // 抽出条件付きプルダウントグル
        public Slider armyNumbers;
        public Text armyNumbersName;

        [HideInInspector] public List<int> assistNumber = DataSetDef.SetInitialize(3, -1);     // 指定支援番号
        [HideInInspector] public List<bool> enemyUseAssist = DataSetDef.SetInitialize(3, false);// 支援装備使用フラグ
        private int armyNumber;
        private List<int> divisionNumbers;
        /// <summary>
        /// Army names indexed by the slider value; there are 13 entries, so the slider must stay
        /// within 0 to 12.
        /// </summary>
        private List<string> dominions = new List<string> { "全軍","アルトン公国", "クシナダ公国", "ニヴェルネ公国", "神聖メスキア公国", "機国デルピュネ", "理国ディアボロス", "魔国バシュトラ",
                "ヴァーレ公国ガンダルファ", "覇国ネフェティス",
                "骸獣",//10
                "機械神メルトセゲル",                                   
                "所属不明",//12
            };
        private int posion;
        private float ysize = 20;
        private Coroutine coroutine;

        public void Start()
        {
            divisionNumbers = new List<int>();
            for (int i = 0; i < diviText.Count; i++)
            {
                diviText[i].text = "";
            }
            StartCoroutine(Init());
        }
        public IEnumerator Init()
        {
            yield return new WaitForSecondsSkipFunc(-1, () => battleStarter.initializeEnd == false);
            Debug.Log("難易度：" + battleStarter.D1);
        }

        /// <summary>
        /// 探索対象陣営と陣営を比較してチェック
        /// </summary>
        /// <param name="side"></param>
        /// <param name="dominion"></param>
        /// <returns></returns>
        private bool CheckDominion(int side, int dominion)
        {
            // side 0 matches only dominion 0 and side 1 only dominions above 0; any other side
            // matches nothing. For example, side 1 with dominion 10 is true, and side 0 with 10 is
            // false.
            switch (side)
            {
                case 0:
                    if(dominion == 0)
                    {
                        return true;
                    }
                    break;
                case 1:
                    if (dominion > 0)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Reading the slider and then calling Start clears divisionNumbers and every text line and
        /// reruns Init before the label is set; value 3 gives the label 3.ニヴェルネ公国.
        /// </summary>
        public void OnChangeArmyNumber()
        {
            armyNumber = (int)armyNumbers.value;
            Start();
            armyNumbersName.text = armyNumber + "." + dominions[armyNumber];
        }


        public void OnValueChanged(int result)
        {
            Debug.Log("--OnValueChanged(" + result + ")");
            if (result == 0)
            {
                return;
            }

            // Option n maps to divisionNumbers[n - 1], since option 0 is the prompt.
            var data = battleStarter.AddUnitData(location, divisionNumbers[result - 1]);

            // An empty memberID returns before the text, the diviDelete reset and posion, so all
            // three stay as they were.
            if (data.memberID.IsEmpty()) return;

            Debug.Log("テキスト作成(loc=" + data.location + ")[削除フラグ：" + battleStarter.diviDelete + "]：");
            if (!data.memberID.IsEmpty() && !battleStarter.diviDelete)
{
                diviText[data.location].text = GetDivisionUnitList(divisionNumbers[result - 1]);
            }
            // Cleared after each completed pick, so a set flag skips the text only once.
            battleStarter.diviDelete = false;

            // Same capping as the other selectors: with 12 options and value 9, 9 > 5 gives posion
            // 6.
            posion = GetComponent<Dropdown>().value > GetComponent<Dropdown>().options.Count - 7 ? GetComponent<Dropdown>().options.Count - 6 : GetComponent<Dropdown>().value;
        }

        public string GetDivisionUnitList(int result)
        {
            return "";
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
            // Restarted by name so the StopCoroutine(string) above can stop the earlier run.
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
