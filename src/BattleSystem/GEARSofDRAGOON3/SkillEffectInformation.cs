/*
 * Presents one division's details, or one party's field skills, in a panel that slides in and out
 * with DOTween. The division view shows the leader's portrait, name, tribe, level, a colored
 * status line, seven attribute values and a prefab for each visible skill of every unit.
 * Initialized creates the skillObjects list that SkillDestroy, AllActive and every rebuild rely
 * on, then shows the first non-null division of battleParty[1]. Show and Hide move the panel
 * between anchored Y 0 and 800, switching the surrounding UiHandler buttons off during the tween
 * and on again afterwards.
 */
using System;
using System.Collections.Generic;
using CoreSystem;

#pragma warning disable 0618

using UnityEngine;
using UnityEngine.UI;
using DataSet;
using DG.Tweening;
using TMPro;

namespace BattleSystem.GEARSofDRAGOON3{
    public class SkillEffectInformation : MonoBehaviour {
        [SerializeField]
        private BattleView      view;
        [SerializeField]
        private BattleCalc      calc;
        [SerializeField]
        private UiHandler       ui;
        [SerializeField]
        private GameObject      panel;
        [SerializeField]
        private Image face;         //  部隊リーダーの画像
        [SerializeField]
        private Button          close;      //  閉じるボタン
        [SerializeField]
        private TextMeshProUGUI nameText;   //  部隊名
        [SerializeField]
        private TextMeshProUGUI tribeText;  //  種族
        [SerializeField]
        private TextMeshProUGUI levelTitle; //  部隊レベル
        [SerializeField]
        private TextMeshProUGUI levelText; //  部隊レベル
        [SerializeField]
        private TextMeshProUGUI statusText; //  部隊のステータス
        /// <summary>
        /// Entries 0 to 6 of attributeText and attributeImage are indexed directly, so each list
        /// needs at least seven elements.
        /// </summary>
        [SerializeField]
        private List<TextMeshProUGUI> attributeText; //  部隊の部隊属性
        [SerializeField]
        private List<Image> attributeImage; //  部隊の部隊属性
        [SerializeField]
        private TextMeshProUGUI equipText; //  部隊の固有装備
        [SerializeField]
        private TextMeshProUGUI unitText; //  部隊の編成
        /// <summary>
        /// SwitchEnvButton touches entries 0 and 1 only, so at least two objects are required.
        /// </summary>
        [SerializeField]
        private List<GameObject> SkillEnvs;    //  スキル効果環境確認ボタン
        [SerializeField]
        private GameObject parent;
        [SerializeField]
        private GameObject effectPrefab;    //  スキル効果オブジェクト

        /// <summary>
        /// Prefab instances for the view on screen. They are destroyed and cleared by SkillDestroy
        /// and re-enabled by AllActive. The list is null until Initialized creates it.
        /// </summary>
        private List<GameObject> skillObjects;

        /// <summary>
        /// Becomes true in Initialized and false in AllDestroy at the start of the hide tween.
        /// </summary>
        public  bool      mode = false;

        /// <summary>
        /// The division currently shown. It is assigned in ChangeUnitInformation before
        /// CreateSkillEffect walks its units.
        /// </summary>
        private DivisionData dd;

        /// <summary>
        /// Looks at division slots 0 to 4 of battleParty[1] and shows the first one that is not
        /// null, loading the leader's portrait first. If every slot is null, only the list is
        /// created.
        /// </summary>
        public void Initialized(){
            mode = true;
            // Created here because SkillDestroy iterates it without a null check on every later
            // rebuild or hide.
            skillObjects = new List<GameObject>();
            for(int i = 0; i < 5; ++i){
                if(!calc.battleParty[1].division[i].IsNull()){
                    DivisionData item = calc.battleParty[1].division[i];
                    dd = calc.battleParty[1].division[i];
                    LoadImage(item.units[0].unitDatas.image);
                    // The sprite argument is null, so the portrait loaded by LoadImage stays in
                    // place.
                    ChangeUnitInformation(item, null);
                    break;
                }
            }
        }

        /// <summary>
        /// Fills the panel from division d: text, status and attributes come from d and its leader
        /// units[0], then the skill prefabs for all real units are rebuilt. Needs d.units[0], eight
        /// status values and seven attribute values.
        /// </summary>
        public void ChangeUnitInformation(DivisionData d, Sprite sp){
            // Removes the prefabs of the previous division before new ones are made.
            SkillDestroy();
            dd = d;
            if(!sp.IsNull()){
                face.sprite = sp;
            }
            nameText.text = dd.unique;
            tribeText.text = string.Format("種族：{0}", dd.units[0].unitDatas.tribe);
            // Values 0 to 3 are the four stats and values 4 to 7 the HP and MP pairs, so eight
            // entries are expected.
            List<int> status = FunctionDataSet.Instance.calcStatusF.GetStatus(dd);
            List<int> attribute = dd.attribute;

            // Creates four slots, one per stat; each is overwritten below.
            List <string> arrow = DataSetDef.SetInitialize(4,string.Empty);

            // A rate above 1000 shows ↑, below 1000 shows ↓, and exactly 1000 shows a space. For
            // example, a def rate of 1000 gives " " and 1001 gives ↑.
            arrow[0] = dd.units[0].work.statusRate.pow > 1000 ? "↑" : dd.units[0].work.statusRate.pow < 1000 ? "↓" : " " ;
            arrow[1] = dd.units[0].work.statusRate.def > 1000 ? "↑" : dd.units[0].work.statusRate.def < 1000 ? "↓" : " " ;
            arrow[2] = dd.units[0].work.statusRate.tec > 1000 ? "↑" : dd.units[0].work.statusRate.tec < 1000 ? "↓" : " " ;
            arrow[3] = dd.units[0].work.statusRate.mnd > 1000 ? "↑" : dd.units[0].work.statusRate.mnd < 1000 ? "↓" : " ";
            CDebug.Logx(CDEnum.BTL, "POW=" + dd.units[0].work.statusRate.pow.ToString());
            CDebug.Logx(CDEnum.BTL, "DEF=" + dd.units[0].work.statusRate.def.ToString());
            CDebug.Logx(CDEnum.BTL, "TEC=" + dd.units[0].work.statusRate.tec.ToString());
            CDebug.Logx(CDEnum.BTL, "MND=" + dd.units[0].work.statusRate.mnd.ToString());

            // The left-hand HP value takes the highlight color when status[4] is greater than
            // status[6]. With 120 and 90 the line reads "90 / 120" with 90 in FF0000, and with
            // equal values it keeps AEA2F8FF. The MP pair uses status[5] and status[7] the same
            // way.
            string hp_break = status[4] > status[6] ? "FF0000" : "AEA2F8FF";
            string mp_break = status[5] > status[7] ? "FF0000" : "F1F8A2FF";

            //  攻1000/↑ 防1234 技4321 精5678  HP 100[破損]/100 MP 50/100
            levelTitle.gameObject.SetActive(true);
            levelText.text = dd.units[0].LEVEL.ToString();
            // Arguments are printed out of order: {5} / {4} is status[6] over status[4], {7} / {6}
            // is status[7] over status[5], and {10} to {13} prefix each stat with its arrow.
            statusText.text = string.Format("<color=#E84C22FF>ATK:{10}{0}</color> <color=#E8AE22FF>DEF:{11}{1}</color> <color=#83F48FFF>TEC:{12}{2}</color> <color=#83E8F4FF>MND:{13}{3}</color>  HP: <color=#{8}>{5}</color> / <color=#AEA2F8FF>{4}</color> MP: <color=#{9}>{7}</color> / <color=#F1F8A2FF>{6}</color>",
                status[0],
                status[1],
                status[2],
                status[3],
                status[4],
                status[6],
                status[5],
                status[7],
                hp_break,
                mp_break,
                arrow[0],
                arrow[1],
                arrow[2],
                arrow[3]
            );
            // Re-enables the icons that the ViewEnv methods turn off.
            for(int i = 0;i < 7;++i ){
                attributeImage[i].enabled = true;
                attributeText[i].text = attribute[i].ToString();
            }

            equipText.text = "";
            unitText.text = "";
            // The ViewEnv methods hide the portrait, so it is shown again here.
            face.enabled = true;

            // Built last so the skill prefabs come from the dd set above.
            CreateSkillEffect();
        }

        /// <summary>
        /// Loads a sprite under a key made from the image id, puts it on the portrait, then calls
        /// AssetBundleUnMount with the same key and false.
        /// </summary>
        private void LoadImage(string id){
            string k = "faces@bf_" + id + ":E00";
            face.sprite = AssetLoad.Load<Sprite>(k);
            AssetLoad.AssetBundleUnMount(k,false);
        }


        /// <summary>
        /// Replaces the division view with the skills of battleParty[0]. It blanks the unit fields
        /// and hides the portrait, attribute icons and level title first.
        /// </summary>
        public void ViewEnvPlayer(){
            SkillDestroy();
            nameText.text = "自軍側フィールド効果一覧";
            levelText.text = "";
            face.enabled = false;
            equipText.text = "";
            unitText.text = "";
            statusText.text = "";
            for(int i = 0;i < 7;++i ){
                attributeText[i].text = "";
                attributeImage[i].enabled = false;
            }
            tribeText.text = "";
            levelTitle.gameObject.SetActive(false);
            CreateSkillEffectField(0);
        }
        /// <summary>
        /// The battleParty[1] counterpart of ViewEnvPlayer.
        /// </summary>
        public void ViewEnvEnemy(){
            SkillDestroy();
            nameText.text = "敵軍側フィールド効果一覧";
            levelText.text = "";
            face.enabled = false;
            equipText.text = "";
            unitText.text = "";
            statusText.text = "";
            for(int i = 0;i < 7;++i ){
                attributeText[i].text = "";
                attributeImage[i].enabled = false;
            }
            tribeText.text = "";
            levelTitle.gameObject.SetActive(false);
            CreateSkillEffectField(1);            
        }



        /// <summary>
        /// Builds one prefab for each skill of battleParty[n] that both hide lists allow, then logs
        /// the tracked objects. n is 0 or 1 as passed by the ViewEnv methods.
        /// </summary>
        private void CreateSkillEffectField(int n){
            CDebug.Logx(CDEnum.BTL,"【" + calc.battleParty[n].unique + "の付与スキル効果】");
            for(int i = 0; i < calc.battleParty[n].skills.skills.skill.Count;++i){
                var sk = calc.battleParty[n].skills.skills.skill[i];
                CDebug.Logx(CDEnum.BTL,"[" + sk.id + "]" + sk.name + "　Pow:" + sk.power + " /count:" + sk.count);
                

                // A skill is skipped here only if its id is in hideIconID0 and its power is 0;
                // with a non-zero power it passes. The next test removes ids in hideIconID1 in all
                // cases.
                if(
                    !EffectData.hideIconID0.Contains(calc.battleParty[n].skills.skills.skill[i].id) 
                    || calc.battleParty[n].skills.skills.skill[i].power != 0 
                ){ //  非表示用＆威力はゼロにしない
                    if(!EffectData.hideIconID1.Contains(calc.battleParty[n].skills.skills.skill[i].id)){  //  完全に非表示
                        // Parenting under parent places the item in that object's layout, and
                        // skillObjects tracks it for SkillDestroy.
                        var Instance = GameObject.Instantiate(effectPrefab, this.parent.transform);
                        var prefab = Instance.GetComponent<SkillEffectPrefabControl>();
                        string id = EffectData.ConvertPassive2ActiveID(sk.id);
                        if(!id.IsEmpty()){
                            CDebug.Logx(CDEnum.BTL,id);
                            Sprite item = CoreSystem.AssetLoad.Load<Sprite>("commonresource@icon_buff:icon_buff_" + id);
                        }

                        // Reads the description for sk.id from view.skillInformationDataSet. The
                        // lookup expects a matching entry for each skill shown.
                        string skcomm = "【威力：" + 
                            FunctionDataSet.Instance.battleCalcF.GetDispVal(sk) + 
                            "】" + 
                            this.view.skillInformationDataSet.Find(a => a.id == sk.id).comment;
                        // SkillEffectPrefabControl on the instance receives the skill to display.
                        prefab.SetSkillEffect(sk);
                        skillObjects.Add(Instance);
                    }
                }
            }
            // Logs each live object's icon and activeSelf; destroyed ones are skipped.
            for(int i = 0; i < skillObjects.Count;++i){
                if(!skillObjects[i].IsNull()){
                    CDebug.Logx(CDEnum.BTL,"[" + i + "]スキルオブジェクト[" + skillObjects[i].GetComponent<SkillEffectPrefabControl>().icon + "]：" + skillObjects[i].activeSelf);
                }
            }
        }

        /// <summary>
        /// For each unit slot of dd that is not null and whose index is not -1, applies the same
        /// hide-list tests as the field view. The prefabs therefore appear grouped by unit in slot
        /// order.
        /// </summary>
        private void CreateSkillEffect(){
            CDebug.Logx(CDEnum.BTL,"【" + dd.unique + "の付与スキル効果】");
            for(int k = 0; k < dd.units.Count; ++k){
                if(!dd.units[k].IsNull() && dd.units[k].index != -1){
                    CDebug.Logx(CDEnum.BTL,dd.units[k].unitDatas.name + "のアビリティ：" + dd.units[k].skills.skills.skill.Count);
                    for(int l = 0; l < dd.units[k].skills.skills.skill.Count;++l){
                        var sk = dd.units[k].skills.skills.skill[l];
                        CDebug.Logx(CDEnum.BTL, "[" + sk.id + "]" + sk.name + "　Pow:" + sk.power + " /count:" + sk.count);
                        
                        if(
                            !EffectData.hideIconID0.Contains(dd.units[k].skills.skills.skill[l].id) 
                            || dd.units[k].skills.skills.skill[l].power != 0 
                            ){ //  非表示用＆威力はゼロにしない
                            if(!EffectData.hideIconID1.Contains(dd.units[k].skills.skills.skill[l].id)){  //  完全に非表示
                                var Instance = GameObject.Instantiate(effectPrefab, parent.transform);
                                var prefab = Instance.GetComponent<SkillEffectPrefabControl>();

                                string id = EffectData.ConvertPassive2ActiveID(sk.id);
                                if(!id.IsEmpty()){
                                    CDebug.Logx(CDEnum.BTL,id);
                                    Sprite item = CoreSystem.AssetLoad.Load<Sprite>("commonresource@icon_buff:icon_buff_" + id);
                                }

                                string skcomm = "【威力：" + 
                                    FunctionDataSet.Instance.battleCalcF.GetDispVal(sk) + 
                                    "】" + 
                                    this.view.skillInformationDataSet.Find(a => a.id == sk.id).comment;

                                prefab.SetSkillEffect(sk);
                                skillObjects.Add(Instance);
                            }
                        }
                    }
                }
            }
            for(int i = 0; i < skillObjects.Count;++i){
                if(!skillObjects[i].IsNull()){
                    CDebug.Logx(CDEnum.BTL,"[" + i + "]スキルオブジェクト[" + skillObjects[i].GetComponent<SkillEffectPrefabControl>().icon + "]：" + skillObjects[i].activeSelf);
                }
            }
        }
        /// <summary>
        /// Makes 1 to 21 bare prefab instances, because the int overload of Random.Range excludes
        /// 22. No skill is set on them.
        /// </summary>
        private void TestCreateSkillEffect(){
            int num = UnityEngine.Random.Range(1, 22);
            for(int i = 0;i < num;++i){
                var Instance = GameObject.Instantiate(effectPrefab, parent.transform);
                var prefab = Instance.GetComponent<SkillEffectPrefabControl>();
                skillObjects.Add(Instance);
            }

        }


        /// <summary>
        /// Runs when the show tween completes, making the header objects and all current prefabs
        /// active.
        /// </summary>
        private void AllActive() {
            face.gameObject.SetActive(true);
            nameText.gameObject.SetActive(true);
            levelText.gameObject.SetActive(true);
            close.gameObject.SetActive(true);
            for (int i = 0; i < skillObjects.Count; ++i) {
                skillObjects[i].SetActive(true);
            }
        }

        /// <summary>
        /// Runs when the hide tween starts. It hides the header objects, destroys the prefabs and
        /// resets mode.
        /// </summary>
        private void AllDestroy() {
            face.gameObject.SetActive(false);
            nameText.gameObject.SetActive(false);
            levelText.gameObject.SetActive(false);
            close.gameObject.SetActive(false);
            SkillDestroy();
            mode = false;
        }

        //  破棄処理
        private void SkillDestroy(){
            // Deactivation comes first because Unity destroys objects only after the current
            // Update loop. if(item) skips objects Unity already treats as destroyed.
            foreach(GameObject item in skillObjects){
                if(item){
                    item.SetActive(false);
                    GameObject.Destroy(item);
                }
            }
            // Empties the list so stale references are not visited again.
            skillObjects.Clear();
        }
        //  環境確認ボタンの操作
        private void SwitchEnvButton(bool sw){
            // Needs SkillEnvs[0] and SkillEnvs[1] to exist.
            CDebug.Logx(CDEnum.BTL, "環境スキル効果表示ボタンON/OFF");
            SkillEnvs[0].SetActive(sw);
            SkillEnvs[1].SetActive(sw);

        }
        /// <summary>
        /// Tweens the panel to anchored Y 0 over view.xWait seconds with OutQuint. OnShowStart
        /// locks the buttons and OnShowComplete unlocks them.
        /// </summary>
        public void Show(){
            this.panel.GetComponent<RectTransform>().DOAnchorPosY(0f, view.xWait*1f).SetEase(Ease.OutQuint)
               .OnStart(() => {
                OnShowStart();

            })
            .OnComplete(() => {
                OnShowComplete();
            }
            );
        }

        /// <summary>
        /// Locks the env, status and card buttons while the panel moves in.
        /// </summary>
        private void OnShowStart(){
            SwitchEnvButton(false);
            CDebug.Logx(CDEnum.BTL, "OnShowStart()"); 
            ui.SwitchStatusButton(false);
            ui.SwitchCardButton(false);

        }
        /// <summary>
        /// Content becomes visible only once the panel is in place; then the buttons and
        /// right-click input are enabled.
        /// </summary>
        private void OnShowComplete(){
            AllActive();
            SwitchEnvButton(true);
            ui.SwitchStatusButton(true);
            ui.SwitchCardButton(true);
            ui.rightClickPermit = true;
        }

        /// <summary>
        /// Tweens the panel back to anchored Y 800 with the same timing as Show.
        /// </summary>
        public void Hide(){
            this.panel.GetComponent<RectTransform>().DOAnchorPosY(800f, view.xWait*1f).SetEase(Ease.OutQuint)
               .OnStart(() => {
                OnHideStart();

            })
            .OnComplete(() => {
                OnHideComplete();
            }
            );

        }
        /// <summary>
        /// Clears the content and locks the common, status, card and env buttons as soon as the
        /// slide starts.
        /// </summary>
        private void OnHideStart(){
            AllDestroy();
            ui.SwitchEnableCommonButtons(false);
            ui.SwitchStatusButton(false);
            ui.SwitchCardButton(false);
            SwitchEnvButton(false);
        }
        private void OnHideComplete(){
    
            // Calls ui.HideInformation only after the tween ends, then unlocks the buttons and
            // right-click input.
            ui.HideInformation();
            ui.SwitchEnableCommonButtons(true);
            ui.SwitchStatusButton(true);
            ui.SwitchCardButton(true);
            ui.rightClickPermit = true;
            CDebug.Logx(CDEnum.BTL, "OnHideComplete()");
        }


        public void SetMember(int no){}
    }
}
