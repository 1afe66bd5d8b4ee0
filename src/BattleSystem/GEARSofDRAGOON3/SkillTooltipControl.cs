/*
 * Fills and shows a tooltip describing one skill effect. GetSkillData stores the effect and its
 * description, and ViewTooltip later fills the name, round count and icon from it, then sizes and
 * places the window at the mouse. ViewTooltip does nothing if tooltips are turned off or no effect
 * has been stored.
 */
using CoreSystem;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// スキル効果のツールチップウィンドウ
    /// </summary>
    public class SkillTooltipControl : TooltipControl
    {

        [SerializeField] Image icon;
        [SerializeField] TextMeshProUGUI round;
        [SerializeField] TextMeshProUGUI eName;
        
        [SerializeField] Button close;
        
        private DataSet.DivisionData dd;

        private SkillConfig.SkillBase skilldata;

        public void InitSkillEffect()
        {

            eName.text = skilldata.name;
            // A count above 99 is shown as DataSetDef.NULL instead of a number.
            round.text = skilldata.count > 99 ? DataSetDef.NULL : skilldata.count.ToString();

            string str = "";

            // Effect ids with no entry in EffectData.icons load the icon path without an icon
            // name.
            if(EffectData.icons.ContainsKey(skilldata.id)){
                str = EffectData.icons[skilldata.id];
            }

            icon.sprite = AssetLoad.Load<Sprite>("commonresource@icon_status_64:" + str);

        }

        /// <summary>
        /// スキルデータと説明文を設定
        /// </summary>
        public void GetSkillData(SkillConfig.SkillBase s,string comm)
        {
            skilldata = s;
            variableTextBox.text = comm;
        }

        public void ViewTooltip()
        {
            if (!ui.isTooltip) return;

            if (skilldata.IsNull()) return;

            isShow = true;
            InitSkillEffect();
            GetWindowBoxSize();
            SetWindowPostion(GetMousePoint());
        }
        /// <summary>
        /// Clears the shown flag and moves the window back to its default position.
        /// </summary>
        public void HideTooltip()
        {
            isShow = false;
            SetDefaultPosition();
        }

    }

}
