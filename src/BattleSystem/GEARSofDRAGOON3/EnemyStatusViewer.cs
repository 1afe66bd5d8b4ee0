/*
 * Fills one enemy status panel from a DivisionData, mostly from its first unit, and shows tooltips
 * for the panel's icons. InitStatus sets the weakness, category, tribe and size icons, the level,
 * name and face, six status numbers, the HP and MP gauges and the attribute and resist rank icons.
 * It then calls CreateSkillEffect, which places one icon object per shown skill in a buff or a
 * debuff area. All the sprite lists it reads sit on the shared EnemyInformationController, and the
 * stored division is handed to the icon tooltip when the pointer enters an icon.
 */
using SkillConfig;
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class EnemyStatusViewer : MonoBehaviour
    {
        [SerializeField] private EnemyInformationController enemyInfo;
        [SerializeField] private TextMeshProUGUI level;
        [SerializeField] private Image category;
        [SerializeField] private Image tribe;
        [SerializeField] private Image size;


        [SerializeField] private List<Image> weakness;


        [SerializeField] private TextMeshProUGUI unique;
        [SerializeField] private Image face;

        [SerializeField] private List<TextMeshProUGUI> status;
        [SerializeField] private GaugeControl HP;
        [SerializeField] private GaugeControl MP;

        [SerializeField] private List<Image> attributeRankIcons;
        [SerializeField] private List<Button> attributeButtons;
        [SerializeField] private List<Image> resistRankIcons;
        [SerializeField] private List<Button> resistButtons;
        [SerializeField] private GameObject buffArea;
        [SerializeField] private GameObject debffArea;
        [SerializeField] private GameObject skillEffectPrefab;

        [SerializeField] private AttributeTooltipControl attributeTooltipPrefab;
        [SerializeField] private ResistTooltipControl resistTooltipPrefab;
        [SerializeField] private SkillTooltipControl skillTooltipPrefab;
        [SerializeField] private ParameterTooltipControl parameterTooltipPrefab;
        [SerializeField] private IconTooltipControl iconTooltipPrefab;


        // スキル効果表示アイテムのGameObject保持用
        private List<GameObject> skillEffects;

        private DataSet.DivisionData divison;


        /// <summary>
        /// Member order is the index into enemyInfo.weaknessIcons, so reordering the members
        /// changes which sprite each weakness string gets.
        /// </summary>
        private enum WeaknessIconMember
        {
            斬突,
            衝打,
            竜撃,
            火熱,
            雷光,
            水冷,
            超常,
            幻視,
            毒気,
            裂傷,
            燃焼,
            麻痺,
            凍結,
            沈黙,
            混乱,
            停止,
            即死,
            呪縛,
            弱体
        }

        /// <summary>
        /// Member order is the index into enemyInfo.categoryIcons, and it serves both the category
        /// and the tribe.
        /// </summary>
        private enum CategoryIconMember
        {
            自然,
            水棲,
            不死,
            変異,
            器物,
            竜族,
            無機
        }

        private enum SizeIconMember
        {
            小,
            中,
            大,
            巨,
            超
        }

        public void InitStatus(DataSet.DivisionData dd)
        {
            // Paired with the decrement at the end of this method. An exception in between leaves
            // the counter raised.
            enemyInfo.isInit++;

            // A new list on every call, so skillEffects exists when CreateSkillEffect calls
            // SkillDestroy.
            skillEffects = new List<GameObject>();
            divison = dd;

            //弱点ここから
            for (int i = 0; i < dd.units[0].unitDatas.weakness.Count; i++)
            {
                // An empty entry or the string "true" hides that weakness slot. Any other value
                // must be a WeaknessIconMember name, or Enum.Parse throws. The weakness image list
                // needs at least as many slots as the unit has entries.
                if (dd.units[0].unitDatas.weakness[i].IsEmpty() || dd.units[0].unitDatas.weakness[i] == "true")
                {
                    weakness[i].enabled = false;
                }
                else
                {
                    weakness[i].sprite
                        = enemyInfo.weaknessIcons[(int)System.Enum.Parse<WeaknessIconMember>(dd.units[0].unitDatas.weakness[i])];
                    weakness[i].enabled = true;
                }
            }
            //弱点ここまで

            level.text = dd.units[0].LEVEL.ToString();
            // The category must be a CategoryIconMember name. The tribe below uses the same enum
            // and sprite list, but it may be empty.
            category.sprite
                = enemyInfo.categoryIcons[(int)System.Enum.Parse<CategoryIconMember>(dd.units[0].unitDatas.category)];

            size.sprite = enemyInfo.GetSizeIcon(dd.units[0].unitDatas.size);
            if (dd.units[0].unitDatas.tribe.IsEmpty()) // 種族情報が設定されていないとき
            {
                tribe.enabled = false;
            }
            else
            {
                tribe.sprite
                    = enemyInfo.categoryIcons[(int)System.Enum.Parse<CategoryIconMember>(dd.units[0].unitDatas.tribe)];
                tribe.enabled = true;
            }

            unique.text = dd.unique;
            // The face sprite is loaded by name from the first unit's image field. It is skipped
            // when no face Image is assigned.
            var path = $"faces@bf_{dd.units[0].unitDatas.image}";
            if (!face.IsNull())
                face.sprite = AssetLoad.Load<Sprite>(path);

            // This order fixes which text field gets which value: status[0] shows pow and
            // status[5] shows she.
            List<int> stats = new List<int>()
                {
                    dd.status.pow,
                    dd.status.def,
                    dd.status.spd,
                    dd.status.tec,
                    dd.status.mnd,
                    dd.status.she
                };

            status[0].text = stats[0].ToString();
            status[1].text = stats[1].ToString();
            status[2].text = stats[2].ToString();
            status[3].text = stats[3].ToString();
            status[4].text = stats[4].ToString();
            status[5].text = stats[5].ToString();

            if (!HP.IsNull())
            {
                GaugeControl gc = HP.GetComponent<GaugeControl>();
                // The gauge takes the maximum first and the current value second, so max 200 and
                // now 150 are passed as [200, 150].
                List<int> temp = new List<int>()
                    {
                        dd.hp.max,
                        dd.hp.now
                    };
                gc.InitPlayGauge(temp, 1.0f);
            }

            if (!MP.IsNull())
            {
                GaugeControl gc = MP.GetComponent<GaugeControl>();
                List<int> temp = new List<int>()
                {
                    dd.mp.max,
                    dd.mp.now
                };
                gc.InitPlayGauge(temp, 1.0f);
            }

            // 属性耐性
            Debug.Log($"【{dd.unique}の属性耐性ランク】");
            // Each attribute icon i reads dd.attribute[i], so the division needs at least as many
            // entries as there are icons. EffectData turns the value and the slot into an index
            // into rankIcons.
            for (int i = 0; i < attributeRankIcons.Count; i++)
            {
                attributeRankIcons[i].sprite
                    = enemyInfo.rankIcons[EffectData.GetAttributeRankIconNumber(dd.attribute[i], i)];
            }

            // 異常耐性
            Debug.Log($"【{dd.unique}の異常耐性ランク】");
            for (int i = 0; i < resistRankIcons.Count; i++)
            {
                resistRankIcons[i].sprite
                    = enemyInfo.rankIcons[EffectData.GetResistRankIconNumber(dd.resist[i], i)];
            }

            // Runs before the counter is lowered, so the skill icons belong to the same setup.
            CreateSkillEffect(dd);

            enemyInfo.isInit--;
        }
        private void CreateSkillEffect(DataSet.DivisionData dd)
        {
            // Removes the icons from an earlier call before new ones are added.
            SkillDestroy();

            CDebug.Logx(CDEnum.BTL,$"【{dd.unique}の付与スキル効果】");
            for (int u = 0; u < dd.units.Count; u++)
            {
                // Units that are null or have index -1 are skipped.
                if (!dd.units[u].IsNull() && dd.units[u].index != -1)
                {
                    CDebug.Logx(CDEnum.BTL, $"{dd.units[u].unitDatas.name}のアビリティ：{dd.units[u].skills.skills.skill.Count}");

                    for (int s = 0; s < dd.units[u].skills.skills.skill.Count; s++)
                    {
                        SkillBase skill = dd.units[u].skills.skills.skill[s];

                        CDebug.Logx(CDEnum.BTL,$"[{skill.id}]{skill.name}　Pow:{skill.power} /count:{skill.count}");

                        // An id in hideIconID0 is hidden only while its power is 0, and an id in
                        // hideIconID1 is always hidden. For example, a hideIconID0 id with power
                        // 10 still gets an icon unless it is also in hideIconID1. Ids that contain
                        // "SE" are placed in the debuff area and all others in the buff area.
                        if (!EffectData.hideIconID0.Contains(dd.units[u].skills.skills.skill[s].id) ||
                            dd.units[u].skills.skills.skill[s].power != 0)
                        {
                            if (!EffectData.hideIconID1.Contains(dd.units[u].skills.skills.skill[s].id))
                            {
                                // 状態異常の場合はdebff
                                GameObject temp = Instantiate(skillEffectPrefab, (skill.id.Contains("SE") ? debffArea : buffArea).transform);
                                SkillEffectPrefabControl skillEffectCtrl = temp.GetComponent<SkillEffectPrefabControl>();
                                // Each clone is switched on explicitly before SetSkillEffect fills
                                // it in.
                                temp.SetActive(true);
                                skillEffectCtrl.SetSkillEffect(skill);
                                skillEffects.Add(temp);
                            }
                        }
                    }
                }
            }

            // 生成されたオブジェクトを表示
            for (int i = 0; i < skillEffects.Count; i++)
            {
                // Only logs each created icon and its active state; nothing is changed here.
                if (!skillEffects[i].IsNull())
                {
                    CDebug.Logx(CDEnum.BTL, $"[{i}]スキルオブジェクト[{skillEffects[i].GetComponent<SkillEffectPrefabControl>().icon}]：{skillEffects[i].activeSelf}");
                }
            }

        }

        //全状態異常表示テスト用
        private void TestCreateSkillEffect()
        {
            // A test path that fills the panel with randomly chosen skills instead of the
            // division's own.
            SkillDestroy();

            var loader = AssetLoad.ReadDataSet<DataSet.LDSkillInformationDataSet>("dataset/LDSkillInformationDataSet");

            SkillListControl loaded = new SkillListControl();
            int rank = Random.Range(0, 1) + Random.Range(0, 1);

            for (int i = 0; i < rank; i++)
            {
                string id = "";
                do
                {
                    // Draws random ids and redraws whenever the id contains SA, SB or AA. The loop
                    // ends only once some other id is drawn.
                    id = loader[Random.Range(0, loader.Count)].id;
                    if (id.Contains("SA") || id.Contains("SB") || id.Contains("AA")) id = "";
                    CDebug.Logx(CDEnum.BTL, $"choiceID = {id}");
                }
                while (id.IsEmpty());

                SkillBase skill = loaded.getClassFindId(id);
                GameObject temp = Instantiate(skillEffectPrefab, (skill.id.Contains("SE") ? debffArea : buffArea).transform);
                SkillEffectPrefabControl skillEffectCtrl = temp.GetComponent<SkillEffectPrefabControl>();

                temp.SetActive(true);
                skillEffectCtrl.SetSkillEffect(skill);
                skillEffects.Add(temp);
            }

        }

        /// <summary>
        /// Closes the attribute, resist, skill and parameter tooltips when they are showing. The
        /// icon tooltip is closed by OnIconExit instead. EnemyInformationController calls this
        /// before it destroys the panel.
        /// </summary>
        public void HideTooltip()
        {
            if (attributeTooltipPrefab.IsSHOW)
            {
                Debug.Log("属性消去");
                attributeTooltipPrefab.HideTooltip();
            }
            if (resistTooltipPrefab.IsSHOW)
            {
                Debug.Log("抵抗消去");
                resistTooltipPrefab.HideTooltip();
            }
            if (skillTooltipPrefab.IsSHOW)
            {
                Debug.Log("スキル消去");
                skillTooltipPrefab.HideTooltip();
            }
            if (parameterTooltipPrefab.IsSHOW)
            {
                Debug.Log("能力値消去");
                parameterTooltipPrefab.HideTooltip();
            }
        }
        private void SkillDestroy() //「スキル」を削除する
        {
            foreach (GameObject o in skillEffects) //付与されてるイベントの中から検索
            {
                if (o) //nullでなければif文の処理
                {
                    // Destroy takes effect at the end of the frame, so the object is deactivated
                    // first to vanish at once. The Unity null check skips objects that are already
                    // destroyed.
                    o.SetActive(false);
                    Destroy(o);
                }
            }
            skillEffects.Clear();
        }

        public void OnIconEnter(ButtonEventData b)
        {
            // The stored division is handed over before showing, so the tooltip reads this panel's
            // data. The button index picks which icon's tooltip is shown.
            iconTooltipPrefab.GetDivisionData(divison);
            iconTooltipPrefab.ViewTooltip(b.buttonIndex);
        }
        public void OnIconExit(ButtonEventData b)
        {
            iconTooltipPrefab.HideTooltip();
        }
    }
}
