/*
 * Shows a text tooltip describing a character parameter when the pointer enters a button and
 * clears it when the pointer leaves. The button's index selects the text, and the inherited window
 * helpers size and place the box. The dummy object is shown exactly when the tooltip is hidden.
 */
using BattleSystem.GEARSofDRAGOON3;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class ParameterTooltipControl : TooltipControl
    {
        /// <summary>
        /// Disabled while a tooltip is visible and re-enabled by HideTooltip.
        /// </summary>
        [SerializeField] GameObject dummy;

        DataSet.DivisionData dd;
        SkillConfig.SkillBase skilldata;

        public void ViewTooltip(int no)
        {
            // When the UI's tooltip setting is off, nothing changes, not even isShow.
            if (!ui.isTooltip) return;

            isShow = true;
            dummy.SetActive(false);
            variableTextBox.enabled = false;
            variableTextBox.text = GetParameterText(no);
            variableTextBox.enabled = true;

            // The window is sized for the new text first, then placed at the mouse.
            GetWindowBoxSize(); SetWindowPostion(GetMousePoint());
        }

        public void HideTooltip()
        {
            isShow = false;
            variableTextBox.text = DataSetDef.NULL;
            GetWindowBoxSize(); SetDefaultPosition();
            dummy.SetActive(true);
        }

        /// <summary>
        /// The button index is used directly as the parameter number in GetParameterText.
        /// </summary>
        public void OnEnter(CoreSystem.Expander.ButtonEventData b)
        {
            ViewTooltip(b.buttonIndex);
        }

        public void OnExit(CoreSystem.Expander.ButtonEventData b)
        {
            HideTooltip();
        }

        /// <summary>
        /// Numbers 0 to 5 give multi-line texts headed by the stat name; 6 to 18 give single-line
        /// texts. Any other number returns DataSetDef.NULL, which HideTooltip also uses to empty
        /// the box.
        /// </summary>
        string GetParameterText(int n)
        {
            switch(n)
            {
                case 0:
                    return "攻撃：\n物理攻撃力に強く影響。";
                case 1:
                    return "防御：\n物理防御力に影響。\n異常回避に僅かに影響。";
                case 2:
                    return "速度：\n物理回避に影響。\n物理命中・必殺発生・必殺回避に僅かに影響。\n行動順速度に影響。";
                case 3:
                    return "技量：\n物理命中に影響。術式命中にやや影響。\n物理攻撃力・術式攻撃力に僅かに影響。\n必殺発生・異常命中に強く影響。";
                case 4:
                    return "精神：\n術式攻撃力・術式命中に強く影響。\n異常命中に僅かに影響。";
                case 5:
                    return "抵抗：\n術式防御力・術式抵抗力・治癒威力に影響。\n異常回避に強く影響。";
                case 6:
                    return "物理ダメージ威力";
                case 7:
                    return "物理攻撃の命中力：";
                case 8:
                    return "術式系ダメージ威力";
                case 9:
                    return "術式攻撃のレジストされにくさ";
                case 10:
                    return "状態異常攻撃の成功しやすさ";
                case 11:
                    return "物理ダメージへの軽減力";
                case 12:
                    return "物理攻撃の回避力";
                case 13:
                    return "術式ダメージへの防御力";
                case 14:
                    return "術式攻撃へのレジスト能力";
                case 15:
                    return "状態異常の受けにくさ";
                case 16:
                    return "治癒系スキル発動時の回復力";
                case 17:
                    return "クリティカルの出やすさ";
                case 18:
                    return "イニシアチブ範囲";
                default:
                    return DataSetDef.NULL;
            }
        }
    }
}
