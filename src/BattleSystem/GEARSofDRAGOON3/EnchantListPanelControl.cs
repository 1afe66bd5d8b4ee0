/*
 * Shows a battle panel listing one character's enchantment skills and their power. OnClick or
 * InitEnchantList fills the list for the character selected in the character-info controller and
 * moves the panel to a fixed on-screen position. A right-button release, the close button or
 * HidePassiveInformation restores the panel's starting position and destroys the entries. Each
 * entry is an active clone of a hidden template, tracked in passivePrefabs so the next fill or
 * hide can destroy it. Start must run before any fill, because it creates that list and records
 * the starting position.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DataSet;
using SkillConfig;
using CoreSystem;
using CoreSystem.SoundManager;
using CoreSystem.Expander;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class EnchantListPanelControl : MonoBehaviour
    {
        [SerializeField]
        private BattleView view;
        [SerializeField]
        private BattleCalc calc;
        [SerializeField]
        private UiHandler ui;

        [SerializeField]
        private CharacterInformationController charInfoCtrl;

        [SerializeField]
        private GameObject enchantPrefab;
        [SerializeField]
        private GameObject parent;

        [SerializeField]
        private Button closeButton;

        /// <summary>
        /// Recorded in Start and restored on hide.
        /// </summary>
        private Vector2 defaultPosion;

        /// <summary>
        /// Assigned inside the expression in SetEnchantDatas that picks the division.
        /// </summary>
        private int current;

        private DivisionData dd;

        private List<GameObject> passivePrefabs;

        public bool mode;

        public bool isView;

        /// <summary>
        /// Set when the list opens so Update reacts to a right-button release; cleared on hide.
        /// </summary>
        private bool isRightClick;

        private void Start()
        {
            defaultPosion = GetComponent<RectTransform>().anchoredPosition;
            passivePrefabs = new List<GameObject>();
            enchantPrefab.SetActive(false);
        }

        private void Update()
        {
            // GetMouseButtonUp is true only on the release frame, and the flag is cleared at once,
            // so one release hides the panel once.
            if (isRightClick && Input.GetMouseButtonUp(1)) {
                isRightClick = false;
                SoundManager5.Instance.PlaySound("", "effectaudio/SE0898_general_07");
                CDebug.Logx(CDEnum.BTL, $"右クリック - 魔石情報消去");
                HideWindow();
            }
        }

        public void InitEnchantList()
        {
            SetEnchantDatas();
            // Fixed on-screen position; the hidden position comes from Start.
            GetComponent<RectTransform>().anchoredPosition = new Vector2(-157f, 0f);
            isView = true;

            isRightClick = true;
        }

        public void SetEnchantDatas()
        {
            // Reads the division of the first party at the index the controller reports, and
            // stores that same index in current.
            dd = calc.battleParty[0].division[current = charInfoCtrl.GetCurrentCharacterNumber()];

            // Existing entries are destroyed before new ones are built, so reopening never stacks
            // two lists.
            DestroyPrefab();
            CreatePassivePrefabs(dd);
            CDebug.Logx(CDEnum.BTL, $"！{dd.unique}のパッシブスキル効果ウインドウ表示中！");
        }

        public void HidePassiveInformation()
        {
            GetComponent<RectTransform>().anchoredPosition = defaultPosion;
            DestroyPrefab();
            mode = false;
            isView = false;

            isRightClick = false;
        }

        private void DestroyPrefab()
        {
            foreach (var passivePrefab in passivePrefabs) {
                // Entries already destroyed elsewhere are skipped, and the list is cleared either
                // way.
                if (!CoreExtensions.IsNull(passivePrefab)) {
                    Destroy(passivePrefab);
                }
            }
            passivePrefabs.Clear();
        }

        private void HideWindow()
        {
            HidePassiveInformation();
            // Paired with the same call OnClick makes before opening. HidePassiveInformation alone
            // does not make this call.
            charInfoCtrl.SwitchRigthClick();
        }

        public void OnClose(ButtonEventData b)
        {
            HideWindow();
        }

        public void OnClick(ButtonEventData b)
        {
            charInfoCtrl.SwitchRigthClick();
            InitEnchantList();
        }

        /// <summary>
        /// Skips ID F0001 and shows power / 1000 as a signed whole percent, for example 15000 gives
        /// +15%. Zero prints as an empty string because the format's zero section is empty.
        /// </summary>
        private void CreateEnchantPrefabs(DivisionData dd)
        {
            var enchants = FunctionDataSet.Instance.divisionDataF.GetPassiveEquip(dd);
            for (int i = 0; i < enchants.Count; i++) {

                if (enchants[i].id == "F0001") continue;

                var obj = Instantiate(enchantPrefab, parent.transform);
                obj.SetActive(true);
                obj.GetComponent<EnchantListPrefablControl>().SetText(enchants[i].name ?? "", $"{string.Format("{0:+#;-#;}%", enchants[i].power / 1000f)}");

                passivePrefabs.Add(obj);
            }
        }

        private void CreatePassivePrefabs(DivisionData dd)
        {
            FunctionDataSet.Instance.calcStatusF.RefreshStatusBaseAll(dd);
            // Status is refreshed first so the stone list and the power map read current values.
            // Sorting by ID gives a stable display order.
            var enchants = FunctionDataSet.Instance.divisionDataF.GetMStoneEquip(dd, -1, true).OrderBy(a => a.id).ToList();

            // Keyed by skill ID, with the current power at index 0 and the maximum at index 1. Any
            // listed ID missing from this map throws KeyNotFoundException below.
            Dictionary<string, List<int>> calcSkillPower = FunctionDataSet.Instance.skillsControlF.GetSkillFPowerNowMax(dd.units[0]);
            
            CDebug.Logx(CDEnum.BTL, $"エンチャント数：{enchants.Count}");
            for (int i = 0; i < enchants.Count; i++) {
                if (enchants[i].id == "F0001") continue;
                
                var obj = Instantiate(enchantPrefab, parent.transform);
                obj.SetActive(true);

                float now = calcSkillPower[enchants[i].id][0]/10f;
                float max = calcSkillPower[enchants[i].id][1]/10f;
                // Shows the current value until it reaches the maximum, then the maximum with the
                // max marker. For example, now 125 and max 200 give +12.5%, and 200 of 200 gives
                // +20%(最大).
                var s = now < max ? $"{string.Format("{0:+0.#;-0.#;}%", now)}" : $"{string.Format("{0:+0.#;-0.#;}%(最大)", max)}";

                CDebug.Logx(CDEnum.BTL, $"　＋ｽｷﾙ：{enchants[i].name} [{now}/{max}]");
                obj.GetComponent<EnchantListPrefablControl>().SetText(enchants[i].id, enchants[i].name, s);
                passivePrefabs.Add(obj);
            }
        }

        /// <summary>
        /// Builds rnd entries with generated labels and random values of 5 to 120 in steps of 5,
        /// passing color to each entry. It reads dd, so SetEnchantDatas must have run first.
        /// </summary>
        private void CreateTESTPrefabs(int rnd, string type, int color)
        {
            for(int i = 0; i < rnd; i++) {
                var obj = Instantiate(enchantPrefab, parent.transform);
                obj.SetActive(true);
                obj.GetComponent<EnchantListPrefablControl>().SetText($"{dd.unique}の{type}パッシブスキル{i:00}", $"{string.Format("{0:+#;-#;}%", UnityEngine.Random.Range(1, 25) * 5)}", color);

                passivePrefabs.Add(obj);
            }
        }
    }
}
