/*
 * Fills one skill-effect icon slot in the battle UI and drives its tooltip. SetSkillEffect stores
 * the skill, picks a sprite from EffectData.icons or the default, shows the count, colours it by
 * whether the id contains "C", and builds the tooltip text from power plus the matching
 * view.skillInformationDataSet entry. OnEnter hands the stored skill and that text to the tooltip;
 * OnExit hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0618


namespace BattleSystem.GEARSofDRAGOON3{

    public class SkillEffectPrefabControl : MonoBehaviour {
        [SerializeField]
        public BattleView view;
        [SerializeField]
        public UnityEngine.UI.Image icon;
        [SerializeField]
        public List<UnityEngine.Material> materials;

        [SerializeField]
        public TextMeshProUGUI count; //  どんな状態を現しているか
        [SerializeField]
        public TextMeshProUGUI comment; //  どんな状態を現しているか
        [SerializeField]
        public Button       button;
        [SerializeField]
        public SkillTooltipControl skillTooltipPrefab;

        private SkillConfig.SkillBase skilldata;
        [SerializeField]
        private Sprite              defaultIcon;
        /// <summary>
        /// Tooltip text built by SetSkillEffect; it stays empty until that method runs.
        /// </summary>
        string comm = "";

        /// <summary>
        /// スキルアイコンとツールチップデータ
        /// </summary>
        /// <param name="sk"></param>
        public void SetSkillEffect(SkillConfig.SkillBase sk){
            // A null skill leaves the icon, count and text from the previous call in place.
            if(sk.IsNull()){
                return;
            }
            skilldata = sk;
            Sprite Icon = null;
            string iconResource = "";
            if(EffectData.icons.ContainsKey(sk.id)){
                iconResource = EffectData.icons[sk.id];
            }
            if(iconResource.IsEmpty()){
                Icon = defaultIcon;
            }else{
                Icon  = AssetLoad.Load<Sprite>("commonresource@icon_status_64:" + iconResource);
            }
            icon.sprite = Icon;
            // Counts outside 1 to 99 show DataSetDef.NULL, so both 0 and 100 show it.
            count.text = skilldata.count > 99 || skilldata.count < 1 ?  DataSetDef.NULL : skilldata.count.ToString();
            // materials needs at least two entries: index 0 for ids containing "C", index 1 for
            // the rest.
            if(sk.id.Contains("C")){
                count.color = Color.red;

                icon.material = materials[0];
            }
            else{
                count.color = Color.cyan;
                icon.material = materials[1];
            }

            //  スキルのコメント用
            //  view.skillInformationDataSet が、スキル情報の文章 & スキル名が入っている
            CDebug.Logx(CDEnum.BTL,"sk.id=" + sk.id);
            CDebug.Logx(CDEnum.BTL,$"view.skillInformationDataSet={view.skillInformationDataSet.Count}");
            // Find takes the first entry with a matching id; with no match the comment part stays
            // empty.
            var idata = view.skillInformationDataSet.Find(a => a.id == sk.id);
            string commAPP = "";
            if(!idata.IsNull()){
                commAPP = idata.comment;
            }
            // Power is stored in tenths: 25 gives "2.5", and 30 gives "3" because "0.#" drops a
            // zero decimal.
            comm = "【威力：" + 
                (sk.power / 10f).ToString("0.#") + 
                "】" + 
                commAPP;
        }

        /// <summary>
        /// Only skilldata changes; the icon, count and tooltip text remain from the last
        /// SetSkillEffect.
        /// </summary>
        public void SetSkillData(SkillConfig.SkillBase s){
            skilldata = s;
        }

        public void OnClick(CoreSystem.Expander.ButtonEventData b){
        }

        public void OnEnter(CoreSystem.Expander.ButtonEventData b){
            string skillname = skilldata.IsNull() ? "#スキルデータ無" : skilldata.name;
            CDebug.Logx(CDEnum.BTL, "スキルアイコン -マウスイン:[" + skillname + "]");
            // The data must be passed before ViewTooltip so the tooltip shows this skill.
            skillTooltipPrefab.GetSkillData(skilldata, comm);
            skillTooltipPrefab.ViewTooltip();
        }

        public void OnExit(CoreSystem.Expander.ButtonEventData b){
            skillTooltipPrefab.HideTooltip();
        }

        void Start()
        {

        }

    }
}
