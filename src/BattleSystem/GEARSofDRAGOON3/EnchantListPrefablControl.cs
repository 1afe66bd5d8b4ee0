/*
 * Fills one row of an enchantment list with a title, a value and a colored frame. Each overload
 * except the plain two-string one takes its colors from a slot index: either the caller passes it,
 * or GetFlameColor finds which of four effect slots in a stone data entry holds the given id. The
 * slot index picks a frame color from flameColors and a matching text color from textColors. The
 * text color is wrapped around both labels as TextMeshPro rich-text color tags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using CoreSystem.Expander;
using System.Linq.Expressions;
using UnityEngine.EventSystems;
using CoreSystem.SoundManager;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class EnchantListPrefablControl : MonoBehaviour
    {
        ////属性値にアタッチされているEnchantList_Ctrl
        [SerializeField] private EnchantListPanelControl enchantListCtrl;
        ////タイトルにアタッチされているTitleのComponent
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private TextMeshProUGUI percent;
        [SerializeField] private Image flame;//エフェクトにアタッチされているItemEffect

        /// <summary>
        /// Text colors by effect slot. Index i here pairs with flameColors[i], and both lists need
        /// four entries because GetFlameColor and the int overload index them directly.
        /// </summary>
        private List<string> textColors = new List<string> { "#ff7f7f", "#7fbfff", "#ffff7f", "#7fff7f" }; //任意の色に
        private List<string> flameColors = new List<string> { "#ffc1c1", "#c1c1ff", "#ffffc1", "#c1ffc1" };

        private void Start()
        {

        }
        private List<string> GetFlameColor(string id)
        {
            // Index 0 holds the frame color and index 1 the text color. Both stay white when no
            // stone entry carries the id in any of the four slots.
            var result = new List<string>() { "#ffffff", "#ffffff" };

            int i = 0;
            DataSet.MStoneDataSet data;
            while (i < 4)
            {
                // Looks for a stone entry whose effect at slot i has this id, and the first slot
                // that matches wins. An id found at slot 2 yields flameColors[2] and
                // textColors[2].
                data = DataSet.LDMStoneDataSet.Instance.Find(p => { return p.effect[i].id == id; });
                Debug.Log($"　＋[{i}]検索中： {data}");
                if (!data.IsNull())//ヌルでなければif文の処理を実行
                {
                    Debug.Log($"　＋[{i}]検索ID： {data.id}");
                    result[0] = flameColors[i];
                    result[1] = textColors[i];
                    break;
                }
                i++;
            }

            return result;
        }
        public void SetText(SkillConfig.SkillBase sk)
        {
            var hex = GetFlameColor(sk.id);
            if (ColorUtility.TryParseHtmlString(hex[0], out Color outcol)) //色を生成し、outColに代入
            {
                flame.color = outcol; //変換したoutcolをにflを代入
            }

            // Power is kept in tenths, so a power of 120 becomes 12 and is shown as +12%.
            float temp = (float)sk.power / 10;

            //タイトルに名前の代入、percentにアイテムの%を代入
            title.text = $"<color={hex[1]}>{sk.name}</color>";
            // These two ids show the raw power, with no division by ten and no percent sign.
            if(sk.id == "F0801" || sk.id == "F0802")
            {
                // The custom format has a positive section with a plus sign and a negative section
                // with its own minus sign, so 7 prints as +7 and -5 as -5.
                percent.text = string.Format("<color={0}>{1:+#;-#;}</color>", hex[1], sk.power);

            }
            else
            {
                percent.text = string.Format("<color={0}>{1:+#;-#;}%</color>", hex[1], temp);

            }
        }

        public void SetText(DataSet.MStoneEffect ms)
        {
            var hex = GetFlameColor(ms.id);
            if (ColorUtility.TryParseHtmlString(hex[0], out Color outcol)) //色を生成し、outColに代入
            {
                flame.color = outcol; //変換したoutcolをにflを代入
            }

            float temp = (float)ms.power / 10;

            //タイトルに名前の代入、percentにアイテムの%を代入
            title.text = $"<color={hex[1]}>{ms.name}</color>";

            if (ms.id == "F0801" || ms.id == "F0802")
            {
                percent.text = string.Format("<color={0}>{1:+#;-#;}</color>", hex[1], ms.power);
            }
            else
            {
                percent.text = string.Format("<color={0}>{1:+#;-#;}%</color>", hex[1], temp);
            }
        }
        public void SetText(string id, string name, string val)
        {
            var hex = GetFlameColor(id);
            if (ColorUtility.TryParseHtmlString(hex[0], out Color outCol)) //色を生成し、outColに代入
            {
                flame.color = outCol; //変換したoutcolをにflを代入
            }
            title.text = $"<color={hex[1]}>{name}</color>";
            percent.text = $"<color={hex[1]}>{val}</color>";
        }
        /// <summary>
        /// Sets plain text only, with no color tags. The frame keeps whatever color it already had.
        /// </summary>
        public void SetText(string id, string val)
        {
            title.text = id;
            percent.text = val;
        }
        /// <summary>
        /// color selects the slot directly and must be 0 to 3 to stay inside both color lists.
        /// </summary>
        public void SetText(string id, string val, int color)
        {
            if (ColorUtility.TryParseHtmlString(flameColors[color], out Color outCol)) //色を生成し、outColに代入
            {
                flame.color = outCol; //変換したoutcolをにflを代入
            }
            title.text = $"<color={textColors[color]}>{id}</color>";
            percent.text = $"<color={textColors[color]}>{val}</color>";
        }

    }
}
