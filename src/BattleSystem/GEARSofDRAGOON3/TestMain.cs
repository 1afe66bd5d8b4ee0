/*
 * Runs an in-scene test bench for battle particle effects. Start scans the fx prefab folder, and
 * Init loads every prefab, groups them by their ParticleSetter label into a category dropdown plus
 * fixed index ranges, and fills the effect dropdown through GetParticleSelect. Deploy takes the
 * attacker and defenders from the direction flag and the target and repeat dropdowns, then starts
 * one of nine coroutines chosen by the selected prefab's label; each coroutine spawns copies at
 * unit guide beacons. Hits also draws random damage plates and shows damage, attribute and running
 * total numbers through ViewDamage, whose five-slot totals it resets at the start of each run.
 * Init must finish before Deploy plays anything, because Init sets fxTestMode, particleObject,
 * tags and numbers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem;
using BattleSystem.GEARSofDRAGOON3;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// All bench state lives in fields. The coroutines started by Deploy read attackFlag again at
    /// each step, so toggling the direction during a run changes how later steps are sorted and
    /// placed.
    /// </summary>
    public class TestMain : MonoBehaviour
    {
        //コントロール
        [SerializeField]
        private TestPanelControl panelCtrl;
        [SerializeField]
        private BattleView view;
        [SerializeField]
        private BattleControl ctrl;
        [SerializeField]
        private ParticlePlayer pp;
        [SerializeField]
        private UiHandler ui;
        //オブジェクト
        [SerializeField]
        private GameObject camera;
        [SerializeField]
        private GameObject fxTestPanel;
        [SerializeField]
        private GameObject debugPanel;
        [SerializeField]
        private GameObject commandAreas;
        /// <summary>
        /// Hidden one by one by Deploy when it starts loading.
        /// </summary>
        [SerializeField]
        private List<GameObject> commandImage;

        public GameObject[] Skills;
        [SerializeField]
        private GameObject[] specialEffects;
        [SerializeField]
        private GameObject playerBeacon;

        [SerializeField]
        private List<GameObject> enemyObjectList;

        /// <summary>
        /// Index into Skills, stepped and wrapped by Select.
        /// </summary>
        [SerializeField]
        private int id;
        /// <summary>
        /// Shows the selected prefab name, the loading notice or the load progress, and is the text
        /// that ToClipBoard copies.
        /// </summary>
        [SerializeField]
        private Text effects;
        [SerializeField]
        private Button deploy;
        [SerializeField]
        private Text attackerText;
        [SerializeField]
        private Dropdown dropdown1;
        [SerializeField]
        private Dropdown dropdown2;
        [SerializeField]
        private Dropdown dropdown3;
        [SerializeField]
        private Button clip;
        [SerializeField]
        private Button ping;
        [SerializeField]
        private Dropdown categorySelecter;
        [SerializeField]
        private Dropdown particleSelecter;
        /// <summary>
        /// Indexed by attribute in ViewDamage when an attribute number is shown.
        /// </summary>
        [SerializeField]
        private List<Sprite> attributeIcons;
        /// <summary>
        /// Indexed by damage plate 0 to 4 in ViewDamage.
        /// </summary>
        [SerializeField]
        private List<Sprite> plateImages;

        /// <summary>
        /// Read from the status group on each access, so SetActor and SetAttack use whichever enemy
        /// is selected there at that moment.
        /// </summary>
        private int enemyTarget { get { return enemyStatusCtrl.target; } }

        private Text nowParticle;
        /// <summary>
        /// Category names in the same order as categorySelecter's options, because Init adds to
        /// both together. Option index r therefore selects tags[r] in GetParticleSelect.
        /// </summary>
        private List<string> tags = new List<string>();
        /// <summary>
        /// Maps each particleSelecter option to its index in particleObject. Every
        /// GetParticleSelect call rebuilds it.
        /// </summary>
        private List<int> numbers = new List<int>();
        /// <summary>
        /// Currently chosen particleSelecter option; numbers[no] gives the prefab index that Deploy
        /// plays.
        /// </summary>
        private int no = 0;
        private List<int> damages = new List<int>();

        [SerializeField]
        private Toggle fxAutoLoad;
        [SerializeField]
        private Toggle playToHide;


        [SerializeField]
        private EnemyStatusGroupControl enemyStatusCtrl;
        /// <summary>
        /// Damage view prefabs, used by ViewDamage as index 0 for the main number, 1 for the
        /// attribute number and 2 for the total. The enemy list serves P-&gt;E hits and the player
        /// list serves E-&gt;P hits.
        /// </summary>
        [SerializeField]
        private List<GameObject> playerDamagePrefabs;
        [SerializeField]
        private List<GameObject> enemyDamagePrefabs;
        [SerializeField]
        private List<GameObject> panelCanvas;

        /// <summary>
        /// Indexed by a player unit's no in Hits, which passes the entry to SetObjectPosison for
        /// E-&gt;P hits.
        /// </summary>
        [SerializeField]
        private List<GameObject> defPlayershake = new List<GameObject>();
        /// <summary>
        /// panelCanvas without its first entry, built by SetActor for E-&gt;P. ViewDamage uses
        /// panelCanvas[0] for enemy damage views and panelCanvas[no + 1] for a player unit.
        /// </summary>
        private List<GameObject> defPlayerUnit = new List<GameObject>();

        /// <summary>
        /// Prefabs loaded by Init in file order. Only non-null loads are added, so an index here
        /// can differ from the matching fxFiles index.
        /// </summary>
        [HideInInspector]
        public List<GameObject> particleObject = new List<GameObject>();

        /// <summary>
        /// True means the player attacks the enemies (P-&gt;E). ActorChoice flips it.
        /// </summary>
        private bool attackFlag = true;
        /// <summary>
        /// Dropdown1 index as used by SetAttack: 0 is the selected single target, 1 is every active
        /// unit and 2 is one random active unit.
        /// </summary>
        private int target;
        /// <summary>
        /// Dropdown2 index. SetAttack repeats its pass number + 1 times, matching the 1回 to 10回
        /// options that Init writes.
        /// </summary>
        private int number;
        /// <summary>
        /// Dropdown3 index. ViewDamage adds an attribute number only when this is above zero, and
        /// also uses it to pick the icon.
        /// </summary>
        private int attribute;
        /// <summary>
        /// Makes Init call GetParticleSelect(0) only the first time it completes.
        /// </summary>
        private bool isFirst = true;
        public bool isFxAuotLoad = false;
        /// <summary>
        /// Set at the end of Init; until then, Deploy starts loading instead of playing.
        /// </summary>
        private bool fxTestMode = false;
        /// <summary>
        /// Set by Deploy and cleared by Update once a right-click restores the panels.
        /// </summary>
        private bool isFxPlaying;

        /// <summary>
        /// Number of repeat options that Init writes into dropdown2.
        /// </summary>
        private int maxAttack = 10;

        /// <summary>
        /// Last scroll position of the effect list. OnValueChanged saves it, ChangePosition
        /// restores it, and GetParticleSelect zeroes it when the list is rebuilt.
        /// </summary>
        private Vector3 contentPos = Vector3.zero;
        private Transform content;

        /// <summary>
        /// Attacker and defender pool chosen by SetActor. SetAttack copies the attacker and expands
        /// the pool into the attacker and defender fields that the coroutines receive.
        /// </summary>
        private GameObject att;
        private List<GameObject> def = new List<GameObject>();

        private GameObject attacker;
        private List<GameObject> defender;

        // プレイヤー側の攻撃時のターゲット
        int playerTarget = 0;

        /// <summary>
        /// Every prefab file under the fx folder, found once in Start and loaded by Init.
        /// </summary>
        FileInfo[] fxFiles;
        DirectoryInfo[] fxDirectorys;

        /// <summary>
        /// first lets the initial GetParticleSelect call skip the reset. reset makes the next
        /// OnValueChanged skip its automatic Deploy after GetParticleSelect has forced the value
        /// back to 0.
        /// </summary>
        private bool first = true;
        private bool reset = false;

        /// <summary>
        /// auto lets OnValueChanged call Deploy right after a selection. hide makes Deploy hide the
        /// panels and lets Update restore them on right-click.
        /// </summary>
        private bool auto = true;
        private bool hide = true;

        // 攻撃：ダメージ
        private List<int> total = new List<int> { 0, 0, 0, 0, 0 };
        // 攻撃：ヒット数
        private List<int> count = new List<int> { 0, 0, 0, 0, 0 };
        // トータル表示のフラグ
        private List<bool> toflg = new List<bool> { false, false, false, false, false };
        // トータル表示対象のオブジェクト
        private List<GameObject> totalObje = new List<GameObject> { null, null, null, null, null };
        // トータル表示対象のビュー
        private List<DamageView> totalview = new List<DamageView> { null, null, null, null, null };
        /// <summary>
        /// Face names indexed by the attacker slot in CreateActionTagCode. Since GetTarget returns
        /// 0 to 4, only the first five entries are reached.
        /// </summary>
        List<string> fn = new List<string>
            {
                "msd_0001",
                "msd_0101",
                "msd_0201",
                "msd_0301",
                "msd_0401",
                "msd_0501",
                "msd_0601",
                "msd_0701",
                "msd_0801",
                "msd_0901",
                "msd_1001",
                "msd_1101",
                "msd_1201",
            };

        /// <summary>
        /// Effect codes that both tag builders pick at random with Random.Range(0, IconID1.Count),
        /// so any entry can be drawn.
        /// </summary>
        public static List<string> IconID1 = new List<string>{
            "SC001",
            "SC011",
            "SC012",
            "SC019",
            "SC020",
            "SC021",
            "SC023",
            "SC024",
            "SC025",
            "SC026",
            "SC027",
            "SC028",
            "SC029",
            "SC032",
            "SC033",
            "SC034",
            "SC035",
            "SA002",
            "SA003",
            "SA007",
            "SA005",
            "SA006",
            "SC008",
            "SA007",
            "SA008",
            "SA009",
            "SA010",
            "SA011",
            "SA012",
            "SA014",
            "SA015",
            "SA016",
            "SA017",
            "SA018",
            "SA019",
            "SC002",
            "SC003",
            "SC004",
            "SC013",
            "SC014",
            "SC015",
            "SC022",
            "SB005",
            "Null",
        };


        // Start is called before the first frame update
        void Start()
        {
            // Stays hidden until Init has loaded the prefabs and shows it.
            fxTestPanel.SetActive(false);
            attackerText.text = attackFlag ? "P->E" : "E->P";

            // Fills att and def so that a later Deploy has a pool even before the direction is
            // toggled.
            SetActor();

            // Recursive scan of the fx folder under the project data path. The folder has to
            // exist, because DirectoryInfo.GetFiles throws when it does not.
            DirectoryInfo root = new DirectoryInfo(Application.dataPath + "/StreamingBundles/fx");
            fxFiles = root.GetFiles("*.prefab", SearchOption.AllDirectories);
            fxDirectorys = root.GetDirectories("*", SearchOption.AllDirectories);

            // With isFxAuotLoad set, loading starts at once; otherwise the first Deploy press
            // starts it.
            if (isFxAuotLoad) StartCoroutine(Init());
        }

        // Update is called once per frame
        void Update()
        {
            // Restores the battle panels when the right mouse button is released during a run, but
            // only when hide is on.
            if (hide && isFxPlaying && Input.GetMouseButtonUp(1))
            {
                panelCtrl.PanelShowAll();
                isFxPlaying = false;
            }
        }
        /// <summary>
        /// Returns each active enemy to its Normal motion and leaves inactive ones as they are.
        /// </summary>
        private void UnitInit()
        {
            foreach (GameObject go in enemyObjectList)
            {
                if (go.activeSelf)
                {
                    go.GetComponent<UnitMotionControl>().Normal();
                }
            }
        }
        public void Ping()
        {
        }
        /// <summary>
        /// Copies the shown effect name to the system clipboard, and skips the copy when the text
        /// is empty.
        /// </summary>
        public void ToClipBoard()
        {
            if (!effects.text.IsEmpty())
            {
                GUIUtility.systemCopyBuffer = effects.text;
            }
        }

        /// <summary>
        /// テスト用に利用しているぷらぐをインスペクターから変えられるようにする
        /// </summary>
        /// <param name="sw"></param>
        public void Select(bool sw)
        {
            // Steps the index and wraps in both directions. For example, with 3 skills, id 2
            // stepping up becomes 0 and id 0 stepping down becomes 2.
            if (sw) { id++; } else { id--; }
            if (id >= Skills.Length) { id = 0; }
            if (id < 0) { id = Skills.Length - 1; }

            effects.text = Skills[id].name;
        }

        /// <summary>
        /// DropDown:FX番号
        /// </summary>
        /// <param name="r">DropDown:FX番号(Index)</param>
        public void GetParticleSelect(int r)
        {
            // Rebuilds the effect list for category option r, discarding the previous options and
            // index map first.
            particleSelecter.GetComponent<Dropdown>().options.Clear();
            no = 0;
            numbers.Clear();

            contentPos = Vector3.zero;

            // j counts the entries added so far and i is the particleObject index. With j 5, i 42
            // and name Fire, the format "{0:000}.[{1:0000}] {2}" gives 005.[0042] Fire.
            int j = 0;
            for (int i = 0; i < particleObject.Count; i++)
            {
                // Prefabs without a ParticleSetter are never listed, not even under the index
                // range tags.
                if (particleObject[i].GetComponent<ParticleSetter>() != null)
                {
                    var lavel = (int)particleObject[i].GetComponent<ParticleSetter>().lavel;
                    // Matches the prefab's label text, or the 全部 tag, which lists every prefab
                    // that has a ParticleSetter.
                    if (ParticleSetter.lavelText[lavel] == tags[r] || tags[r] == "全部")
                    {
                        Dropdown.OptionData op = new Dropdown.OptionData(string.Format("{0:000}.[{1:0000}] {2}", j++, i, particleObject[i].name));
                        particleSelecter.options.Add(op);
                        numbers.Add(i);
                    }

                    // Index range tags, counted by particleObject index: 0-500 covers 0 to 500,
                    // 501-1000 covers 501 to 1000, and 1001-Max covers everything from 1001 up.
                    if (tags[r] == "0-500" && i > -1 && i < 501 || tags[r] == "501-1000" && i > 500 && i < 1001 || tags[r] == "1001-Max" && i > 1000 && i < particleObject.Count)
                    {
                        Dropdown.OptionData op = new Dropdown.OptionData(string.Format("{0:000}.[{1:0000}] {2}", j++, i, particleObject[i].name));
                        particleSelecter.options.Add(op);
                        numbers.Add(i);
                    }
                }
            }
            // Updates the caption after the options were replaced.
            particleSelecter.RefreshShownValue();

            // After the first call, a list left on a later entry is sent back to 0. reset tells
            // OnValueChanged that the change came from here, so it does not play the effect.
            if (first)
            {
                first = false;
            }
            else
            {
                if (particleSelecter.value > 0)
                {
                    reset = true;
                    particleSelecter.value = 0;
                }
            }

            Debug.Log("[no:" + no + "] numbers.Count=" + numbers.Count);
            // An empty category leaves effects.text unchanged. Otherwise the text shows the first
            // listed prefab, since no was set to 0.
            if (numbers.Count == 0) return;
            Debug.Log("numbers[no:" + no + "]=" + numbers[no]);
            effects.text = particleObject[numbers[no]].name;
        }

        /// <summary>
        /// 左に続く！
        /// </summary>
        public void CallBackClick()
        {
            // Sends a synthetic left click to the effect dropdown, which opens its list the way a
            // user click would.
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(particleSelecter.GetComponent<Dropdown>().gameObject, pointerEventData, ExecuteEvents.pointerClickHandler);
            // Started by name so that the coroutine can poll until the list exists.
            StartCoroutine("ChangePosition");
        }
        /// <summary>
        /// 左はここ！
        /// </summary>
        /// <returns></returns>
        public IEnumerator ChangePosition()
        {
            // Polls once per frame until the dropdown has built its list content. It then sets
            // only the content's y to the saved contentPos, so the list reopens where it was.
            while (true)
            {
                content = particleSelecter.GetComponent<Dropdown>().gameObject.transform.Find("Dropdown List/Viewport/Content");
                if (content != null)
                {
                    content.localPosition = new Vector3(content.localPosition.x, contentPos.y, content.localPosition.z);
                    yield break;
                }
                else
                {
                    yield return 0;
                }
            }
        }

        /// <summary>
        /// ドロップダウンクリックイベント
        /// </summary>
        /// <param name="r">ドロップダウンインデックス</param>
        public void OnValueChanged(int r)
        {
            // The option index r is translated to a prefab index through numbers, so numbers must
            // already hold an entry for r.
            no = r;
            Debug.Log("FX番号：" +  numbers[no] +  " auto=" + auto + " reset=" + reset);
            effects.text = particleObject[numbers[no]].name;
            // With auto on, a user's pick plays at once. A change forced by GetParticleSelect has
            // set reset, and that one change is skipped instead.
            if (auto)
            {
                if (reset)
                {
                    reset = false;
                }
                else
                {
                    Deploy();
                }
            }
            // content is set only by ChangePosition, so the scroll position is saved only after
            // the list has been opened through CallBackClick.
            if (content != null)
            {
                contentPos = content.localPosition;
            }
        }

        /// <summary>
		/// 初回起動時の演出読み込み
		/// </summary>
		/// <returns></returns>
		public IEnumerator Init()
        {
            // Deploy stays disabled until loading ends.
            deploy.interactable = false;
            particleObject.Clear();
            Debug.Log("fxFiles.Length=" + fxFiles.Length);
            for (int i = 0; i < fxFiles.Length; i++)
            {
                // Builds the asset key from the file path: the part from the first "fx" on, with
                // forward slashes and no extension, then with slashes turned into @. For example,
                // .../StreamingBundles/fx/hit/a.prefab becomes fx@hit@a.
                var fxFile = fxFiles[i].ToString().Substring(fxFiles[i].ToString().IndexOf("fx")).Replace("\\", "/").Replace(".prefab", "");
                GameObject psa = AssetLoad.Load<GameObject>(fxFile.Replace("/", "@"));
                // Yields one frame after each load and one after each progress update, so each
                // file takes two frames and the counter text can redraw.
                yield return null;

                if (psa != null)
                {
                    particleObject.Add(psa);
                }
                else
                {
                    Debug.LogError("Null Object：" + fxFile);
                }
                // Progress shown as loaded count over file count; failed loads keep the left
                // number behind the right.
                effects.text = particleObject.Count + "/" + fxFiles.Length;
                yield return null;
            }
            // Adds one category option per distinct label, in order of first appearance, and adds
            // the same text to tags at the same time so both lists stay aligned.
            categorySelecter.GetComponent<Dropdown>().options.Clear();
            for (int i = 0; i < particleObject.Count; i++)
            {
                if (particleObject[i] != null)
                {
                    if (particleObject[i].GetComponent<ParticleSetter>() != null)
                    {
                        var lavel = (int)particleObject[i].GetComponent<ParticleSetter>().lavel;
                        if (categorySelecter.GetComponent<Dropdown>().options.Find((Dropdown.OptionData a) => a.text == ParticleSetter.lavelText[lavel]) == null)
                        {
                            Dropdown.OptionData op = new Dropdown.OptionData(ParticleSetter.lavelText[lavel]);
                            categorySelecter.GetComponent<Dropdown>().options.Add(op);
                            tags.Add(ParticleSetter.lavelText[lavel]);
                            yield return null;
                        }
                    }
                    else
                    {
                        Debug.Log(particleObject[i].name + " に<ParticleSetter>がないの。");
                        yield return null;
                    }
                }
                else
                {
                    Debug.Log("GameObjectがないの。");
                }
            }

            // Four fixed options follow the labels. GetParticleSelect recognises them by their
            // text in tags.
            Dropdown.OptionData op0 = new Dropdown.OptionData("全部");
            categorySelecter.GetComponent<Dropdown>().options.Add(op0);
            tags.Add("全部");

            Dropdown.OptionData op1 = new Dropdown.OptionData("0-500");
            categorySelecter.GetComponent<Dropdown>().options.Add(op1);
            tags.Add("0-500");

            Dropdown.OptionData op2 = new Dropdown.OptionData("501-1000");
            categorySelecter.GetComponent<Dropdown>().options.Add(op2);
            tags.Add("501-1000");

            Dropdown.OptionData op3 = new Dropdown.OptionData("1001-Max");
            categorySelecter.GetComponent<Dropdown>().options.Add(op3);
            tags.Add("1001-Max");
            categorySelecter.GetComponent<Dropdown>().RefreshShownValue();

            // Only the first completed load fills the effect list automatically, using option 0,
            // which is the first label found.
            if (isFirst)
            {
                GetParticleSelect(0);

                isFirst = false;
            }

            dropdown2.GetComponent<Dropdown>().options.Clear();

            // Writes maxAttack repeat options, 1回 to 10回 with the default of 10. SetAttack reads
            // option k as k + 1 passes.
            for (int i = 1; i < maxAttack + 1; i++)
            {
                Dropdown.OptionData op = new Dropdown.OptionData(i.ToString() + "回");
                dropdown2.GetComponent<Dropdown>().options.Add(op);
            }
            categorySelecter.GetComponent<Dropdown>().RefreshShownValue();

            // Test mode is flagged and the controls are enabled only after everything above, so
            // from now on Deploy plays the selected prefab.
            view.CameraControlX();
            fxTestMode = true;
            fxTestPanel.SetActive(true);
            deploy.interactable = true;
            clip.interactable = true;
            ping.interactable = true;
        }

        /// <summary>
        /// Copies the fxAutoLoad toggle's isOn into auto, which OnValueChanged reads.
        /// </summary>
        public void Auto(bool b)
        {
            if (fxAutoLoad.isOn)
            {
                auto = true;
            }
            else
            {
                auto = false;
            }
        }

        /// <summary>
        /// Copies the playToHide toggle's isOn into hide, which Deploy and Update read.
        /// </summary>
        public void Hide(bool b)
        {
            if (playToHide.isOn)
            {
                hide = true;
            }
            else
            {
                hide = false;
            }
        }

        /// <summary>
        /// キャラクターのシーケンス動作
        /// </summary>
        private void SetActor()
        {
            // def is rebuilt on each call, so it never keeps defenders from the other direction.
            def.Clear();
            if (attackFlag)
            {
                // P->E: the player beacon attacks, and every enemy, active or not, goes into the
                // pool. SetAttack filters by activeSelf later.
                att = playerBeacon;
                def.AddRange(enemyObjectList);
            }
            else
            {
                // E->P: the enemy selected in the status group attacks, and the player side is the
                // list of panel canvases after the first.
                att = enemyObjectList[enemyTarget];
                def.Add(playerBeacon);
                defPlayerUnit.Clear();
                defPlayerUnit.AddRange(panelCanvas);
                defPlayerUnit.RemoveAt(0);
            }
        }

        /// <summary>
        /// 攻撃側選択ボタンクリック
        /// </summary>
        public void ActorChoice()
        {
            // Flips the direction and refreshes both the label and the attacker/defender pool.
            attackFlag = !attackFlag;
            attackerText.text = attackFlag ? "P->E" : "E->P";
            SetActor();
        }

        /// <summary>
        /// These three handlers copy dropdown indices into fields that the next Deploy reads.
        /// </summary>
        public void OnAttributeChanged()
        {
            attribute = dropdown3.value;
        }

        public void OnTargetChanged()
        {
            target = dropdown1.value;
        }

        public void OnNumberChanged()
        {
            number = dropdown2.value;
        }

        /// <summary>
        /// 攻撃側と防御側の設定
        /// </summary>
        private void SetAttack()
        {
            // For each of number + 1 passes, appends defenders for the target mode. For example,
            // number 2, target 1 and three active enemies give nine entries, and the coroutines
            // play one effect per entry.
            attacker = att;
            defender = new List<GameObject>();
            for (int i = 0; i < number + 1; i++)
            {
                // 実際行動出来るのはどちらの施設のみになる。
                List<GameObject> li = new List<GameObject>();
                if (attackFlag)
                {
                    foreach (GameObject enemy in def)
                    {
                        if (enemy.activeSelf) li.Add(enemy);
                    }

                    switch (target)
                    {
                        case 0:
                            // Picks the selected enemy by its index into def, which holds every
                            // enemy whether active or not.
                            defender.Add(def[enemyTarget]);
                            break;
                        case 1:
                            defender.AddRange(li);
                            break;
                        case 2:
                            // The integer Random.Range excludes its upper bound, so this picks an
                            // index from 0 to li.Count - 1.
                            defender.Add(li[Random.Range(0, li.Count)]);
                            break;
                    }
                }
                else
                {
                    // プレイヤーの生き残りを取得する。
                    foreach (GameObject player in defPlayerUnit)
                    {
                        if (player.activeSelf)
                        {
                            li.Add(player);
                        }
                        else
                        {
                            // Each inactive unit met before any active one moves playerTarget
                            // forward and wraps it at the list length. Starting at 0 with the
                            // first two units inactive, it ends at 2.
                            if (li.Count == 0)
                            {
                                playerTarget++;
                                if (defPlayerUnit.Count == playerTarget) playerTarget = 0;
                            }
                        }
                    }
                    switch (target)
                    {
                        case 0:
                            // Single-target mode on the player side uses playerTarget, which keeps
                            // its value between calls.
                            defender.Add(defPlayerUnit[playerTarget]);
                            break;
                        case 1:
                            defender.AddRange(li);
                            break;
                        case 2:
                            defender.Add(li[Random.Range(0, li.Count)]);
                            break;

                    }
                }
            }
        }
        /// <summary>
        /// 設置ボタン
        /// </summary>
        public void Deploy()
        {
            // Before loading is done, a press starts Init and puts the battle UI aside: it sets up
            // the common commands and hides the debug panel, the command areas and each command
            // image.
            if (!fxTestMode)
            {
                effects.text = "Now loading FX Prefab.";
                StartCoroutine(Init());
                // 戦闘シーンの操作盤をリセットする。
                ui.SetupCommonCommand();
                debugPanel.SetActive(false);
                commandAreas.SetActive(false);
                foreach (GameObject go in commandImage)
                {
                    go.SetActive(false);
                }
            }
            else
            {
                // Update reads this flag to restore the panels on right-click.
                isFxPlaying = true;
                if (hide)
                {
                    // 戦闘シーンの操作盤を非アクティブにする。
                    panelCtrl.PanelHideAll();
                }

                // Refreshes att and def so the current enemy selection and direction are used.
                SetActor();
                // Resets id to 0 when it lies outside Skills.
                if (id >= Skills.Length || id < 0) id = 0;

                // The prefab's own ParticleSetter chooses the play style, and CreateSpawn is
                // called on it before any copies are made.
                ParticleSetter ps = particleObject[numbers[no]].GetComponent<ParticleSetter>();
                ps.CreateSpawn();
                // Each case builds the attacker and defender first and then hands them to the
                // matching coroutine. A label not listed here plays nothing.
                switch (ps.lavel)
                {
                    case ParticleSetter.Lavel.Shot:
                        SetAttack();
                        StartCoroutine(Shot(particleObject[numbers[no]], attacker, defender));
                        break;
                    case ParticleSetter.Lavel.Direction:
                        SetAttack();
                        StartCoroutine(Direction(particleObject[numbers[no]], attacker, defender));
                        break;
                    case ParticleSetter.Lavel.Laser:
                        SetAttack();
                        StartCoroutine(Laser(particleObject[numbers[no]], attacker, defender));
                        break;
                    case ParticleSetter.Lavel.Emission:
                        SetAttack();
                        StartCoroutine(Emission(particleObject[numbers[no]], attacker, defender));
                        break;
                    case ParticleSetter.Lavel.Slash:
                        SetAttack();
                        StartCoroutine(Slash(particleObject[numbers[no]], attacker, defender));
                        break;
                    case ParticleSetter.Lavel.Bomb:
                        SetAttack();
                        StartCoroutine(Bomb(particleObject[numbers[no]], attacker, defender));
                        break;
                    case ParticleSetter.Lavel.Aura:
                        SetAttack();
                        StartCoroutine(Aura(particleObject[numbers[no]], attacker, defender));
                        break;
                    case ParticleSetter.Lavel.Hits:
                        SetAttack();
                        StartCoroutine(Hits(particleObject[numbers[no]], attacker, defender));
                        break;
                    case ParticleSetter.Lavel.Misc:
                        SetAttack();
                        StartCoroutine(Misc(particleObject[numbers[no]], attacker, defender));
                        break;
                }
            }
        }

        /// <summary>
        /// なんか飛ばす奴
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private IEnumerator Shot(GameObject skill, GameObject A, List<GameObject> D)
        {
            // Spawns one copy per defender entry, spaced by attackDelay in unscaled time, so
            // Time.timeScale does not change the spacing.
            Debug.Log("弾道：" + skill.name + " A:" + A.name + " D:" + string.Join("/", D.ConvertAll<string>(a => a.name).ToArray()));
            for (int i = 0; i < D.Count; i++)
            {
                // The spawn point is the attacker's guide beacon chosen by shotPos, cast to an
                // index.
                Vector3 pos = A.GetComponent<UnitMotionControl>().guideBeacons[(int)skill.GetComponent<ParticleSetter>().shotPos].transform.position;
 
                GameObject fx = Instantiate(skill, pos, skill.transform.rotation);
                fx.transform.SetParent(A.transform);

                // In both directions the sort order comes from the enemy unit's no: the defender's
                // for P->E and the attacker's for E->P.
                if (attackFlag)
                {
                    EffectData.SetSortingOrder(D[i].GetComponent<UnitMotionControl>().no, fx);
                }
                else
                {
                    EffectData.SetSortingOrder(A.GetComponent<UnitMotionControl>().no, fx);
                }

                ParticleSetter ps = fx.GetComponent<ParticleSetter>();
                ps.SetObjectPosison(A, D[i]);
                ps.PlayShot(pp);

                yield return new WaitForSecondsRealtime(ps.attackDelay);
            }
        }

        /// <summary>
        /// 足元とか飛んで来る奴
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private IEnumerator Direction(GameObject skill, GameObject A, List<GameObject> D)
        {
            Debug.Log("Direction(" + skill.name + ")");
            for (int i = 0; i < D.Count; i++)
            {
                Vector3 pos;

                // Wall orbit: the copy is placed from beacon 1, moved wallDistance along the
                // attacker's forward axis and wallOffset along its right axis. For E->P the
                // distance is negated, so 3 becomes -3.
                if (skill.GetComponent<ParticleSetter>().orbit == ParticleSetter.Orbit.wall)
                {
                    ParticleSetter ps = skill.GetComponent<ParticleSetter>();

                    float toggle;

                    toggle = attackFlag ? ps.wallDistance : -ps.wallDistance;

                    pos = A.GetComponent<UnitMotionControl>().guideBeacons[1].transform.position + A.transform.forward * toggle + A.transform.right * ps.wallOffset;


                }
                else
                {
                    pos = A.GetComponent<UnitMotionControl>().guideBeacons[1].transform.position;
                }

                GameObject fx = Instantiate(skill, pos, skill.transform.rotation);
                fx.transform.SetParent(A.transform);
                // Only P->E sets the sorting order here.
                if (attackFlag)
                {
                    EffectData.SetSortingOrder(D[i].GetComponent<UnitMotionControl>().no, fx);
                }

                ParticleSetter ps2 = fx.GetComponent<ParticleSetter>();
                ps2.SetObjectPosison(A, D[i]);
                ps2.PlayDirection(pp);
                // A wall plays once, for the first entry, and ends the coroutine, so later entries
                // get no copy.
                if (ps2.orbit == ParticleSetter.Orbit.wall) yield break;

                yield return new WaitForSecondsRealtime(ps2.attackDelay);
            }
        }

        /// <summary>
        /// レーザー
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private IEnumerator Laser(GameObject skill, GameObject A, List<GameObject> D)
        {
            Debug.Log("Laser(" + skill.name + ")");
	        // Spawns a single copy aimed at the first defender and passes the entry count to
	        // PlayLaser instead of repeating.
	        Vector3 pos = A.GetComponent<UnitMotionControl>().guideBeacons[(int)skill.GetComponent<ParticleSetter>().shotPos].transform.position;

            GameObject fx = Instantiate(skill, pos, skill.transform.rotation);
            fx.transform.SetParent(A.transform);
            if (attackFlag) {
                EffectData.SetSortingOrder(D[0].GetComponent<UnitMotionControl>().no, fx);
            }
            ParticleSetter ps2 = fx.GetComponent<ParticleSetter>();
            // Tells the copy which side is attacking.
            ps2.attSide = attackFlag;
            ps2.SetObjectPosison(A, D[0]);
            ps2.PlayLaser(D.Count, pp);
            yield break;
        }

        /// <summary>
        /// 放射
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private IEnumerator Emission(GameObject skill, GameObject A, List<GameObject> D)
        {
            Debug.Log("Emission(" + skill.name + ")");
	        // Like Laser, spawns one copy for the first defender; PlayEmission gets the count and
	        // the direction, and no sorting order is set.
	        Vector3 pos = A.GetComponent<UnitMotionControl>().guideBeacons[(int)skill.GetComponent<ParticleSetter>().shotPos].transform.position;

            GameObject fx = Instantiate(skill, pos, skill.transform.rotation);
            fx.transform.SetParent(A.transform);

            ParticleSetter ps = fx.GetComponent<ParticleSetter>();
            ps.SetObjectPosison(A, D[0]);
            ps.PlayEmission(D.Count, attackFlag, pp);
            yield break;
        }

        /// <summary>
        /// 斬撃
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private IEnumerator Slash(GameObject skill, GameObject A, List<GameObject> D)
        {
            for (int i = 0; i < D.Count; i++)
            {
                // Spawns at the defender's beacon chosen by beacon and parents the copy to the
                // defender.
                Vector3 pos = D[i].GetComponent<UnitMotionControl>().guideBeacons[(int)skill.GetComponent<ParticleSetter>().beacon].transform.position;

                GameObject fx = Instantiate(skill, pos, skill.transform.rotation);
                fx.transform.SetParent(D[i].transform);
                if (attackFlag)
                {
                    EffectData.SetSortingOrder(D[i].GetComponent<UnitMotionControl>().no, fx);
                }

                ParticleSetter ps2 = fx.GetComponent<ParticleSetter>();
                ps2.SetObjectPosison(A, D[i]);
                ps2.PlaySlash(pp);
                yield return new WaitForSecondsRealtime(ps2.attackDelay);
            }
        }

        /// <summary>
        /// 爆撃
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private IEnumerator Bomb(GameObject skill, GameObject A, List<GameObject> D)
        {
            Debug.Log("爆撃：" + skill.name + " A:" + A.name + " D:" + string.Join("/", D.ConvertAll<string>(a => a.name).ToArray()));
            for (int i = 0; i < D.Count; i++)
            {
                // Starts at the attacker's meteorPos beacon but is parented to the defender;
                // PlayBomb also receives the camera.
                Vector3 pos = A.GetComponent<UnitMotionControl>().guideBeacons[(int)skill.GetComponent<ParticleSetter>().meteorPos].transform.position;
                GameObject fx = Instantiate(skill, pos, skill.transform.rotation);
                fx.transform.SetParent(D[i].transform);
                if (attackFlag)
                {
                    EffectData.SetSortingOrder(D[i].GetComponent<UnitMotionControl>().no, fx);
                }
                ParticleSetter ps2 = fx.GetComponent<ParticleSetter>();
                ps2.SetObjectPosison(A, D[i]);

                ps2.PlayBomb(camera, pp);

                yield return new WaitForSecondsRealtime(ps2.attackDelay);
            }
        }

        /// <summary>
        /// キャラの足元発動
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private IEnumerator Aura(GameObject skill, GameObject A, List<GameObject> D)
        {
            Debug.Log("オーラ：" + skill.name + " A:" + A.name + " D:" + string.Join("/", D.ConvertAll<string>(a => a.name).ToArray()));
            for (int i = 0; i < D.Count; i++)
            {
                // Sits at the defender's auraPos beacon but is parented to the attacker.
                Vector3 pos = D[i].GetComponent<UnitMotionControl>().guideBeacons[(int)skill.GetComponent<ParticleSetter>().auraPos].transform.position;

                GameObject fx = Instantiate(skill, pos, skill.transform.rotation);
                fx.transform.SetParent(A.transform);
                ParticleSetter ps = fx.GetComponent<ParticleSetter>();
                if (attackFlag)
                {
                    // For P->E, sortOrder chooses between SetSortingOrder and
                    // SetSortingOrderMinus; for E->P, neither is called.
                    if (ps.sortOrder)
                    {
                        EffectData.SetSortingOrder(D[i].GetComponent<UnitMotionControl>().no, fx);
                    }
                    else
                    {
                        EffectData.SetSortingOrderMinus(D[i].GetComponent<UnitMotionControl>().no, fx);
                    }
                }
                ps.SetObjectPosison(A, D[i]);

                // Creates the Spawn sub effect at this bench object's transform before PlayAura.
                ps.CreateSubParticle(ParticleSetter.SubEffects.Spawn, this.transform.position, this.transform.rotation, false);
                ps.PlayAura(pp);

                yield return new WaitForSecondsRealtime(ps.attackDelay);
            }
        }

        /// <summary>
        /// ダメージの耐性を5種類に分ける
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private IEnumerator Hits(GameObject skill, GameObject A, List<GameObject> D)
        {
            Debug.Log("近接：" + skill.name + " A:" + A.name + " D:" + string.Join("/", D.ConvertAll<string>(a => a.name).ToArray()));
            // Fresh five-slot totals for each run, so the combo and total numbers start from zero
            // for every Hits sequence.
            total = new List<int> { 0, 0, 0, 0, 0 };
            count = new List<int> { 0, 0, 0, 0, 0 };
            toflg = new List<bool> { false, false, false, false, false };
            totalObje = new List<GameObject> { null, null, null, null, null };
            totalview = new List<DamageView> { null, null, null, null, null };
            // panelCanvas index for the damage views. It stays 0 for P->E and is set to the player
            // unit's no + 1 for E->P.
            int parent = 0;
            for (int i = 0; i < D.Count; i++)
            {
                // Draws a plate from 0 to 9 for each hit. Plate 3 plays specialEffects[0], plate 1
                // plays specialEffects[1] and any other plate plays the chosen skill; ViewDamage
                // then scales the number by the same plate.
                int damagePlateNo = Random.Range(0, 10);
                UnitMotionControl umc = D[i].GetComponent<UnitMotionControl>();
                
                Vector3 pos = D[i].GetComponent<UnitMotionControl>().guideBeacons[(int)skill.GetComponent<ParticleSetter>().beacon].transform.position;

                List<GameObject> dmlist;
                if (attackFlag)
                {
                    dmlist = enemyDamagePrefabs;
                }
                else
                {
                    dmlist = playerDamagePrefabs;
    
                    parent = umc.no+1;
                }

                GameObject fx = null;
                ParticleSetter ps;

                switch (damagePlateNo)
                {
                    case 3:     //EvadeMorph
                        pos = D[i].GetComponent<UnitMotionControl>().guideBeacons[0].transform.position;
                        fx = Instantiate(specialEffects[0], pos, specialEffects[1].transform.rotation, A.transform);
                        ps = fx.GetComponent<ParticleSetter>();
                        if (attackFlag)
                        {
                            EffectData.SetSortingOrder(umc.no, fx);
                        }
                        if (attackFlag) ps.SetObjectPosison(A, D[i]);
                        else
                        {
                            // E->P also passes the player unit's shake object and the camera to
                            // the copy.
                            ps.SetObjectPosison(A, D[i], defPlayershake[umc.no]);
                            ps.SetCamera(camera);
                        }
                        ps.PlayHits(pp, true);
                        break;
                    case 1:     //カウンター
                        pos = D[i].GetComponent<UnitMotionControl>().guideBeacons[0].transform.position;
                        fx = Instantiate(specialEffects[1], pos, specialEffects[1].transform.rotation, A.transform);
                        ps = fx.GetComponent<ParticleSetter>();
                        if (attackFlag)
                        {
                            EffectData.SetSortingOrder(umc.no, fx);
                        }
                        if (attackFlag) ps.SetObjectPosison(A, D[i]);
                        else
                        {
                            ps.SetObjectPosison(A, D[i], defPlayershake[umc.no]);
                            ps.SetCamera(camera);
                        }
                        ps.PlayHits(pp, true);
                        break;
                    default:
                        fx = Instantiate(skill, pos, skill.transform.rotation, A.transform);
                        ps = fx.GetComponent<ParticleSetter>();
                        if (attackFlag)
                        {
                            EffectData.SetSortingOrder(umc.no, fx);
                        }
                        if (attackFlag) ps.SetObjectPosison(A, D[i]);
                        else
                        {
                            ps.SetObjectPosison(A, D[i], defPlayershake[umc.no]);
                            ps.SetCamera(camera);
                        }
                        ps.PlayHits(pp, true);
                        break;
                }
                // Waits shakeDelay in scaled time before the numbers appear. It then waits the
                // unscaled attackDelay before the next hit, or 0.1 s when IsNull is true for ps.
                yield return new WaitForSeconds(ps.shakeDelay);

                ViewDamage(umc, dmlist, parent, damagePlateNo);

                if (ps.IsNull())
                {
                    yield return new WaitForSecondsRealtime(0.1f);
                }
                else
                {
                    yield return new WaitForSecondsRealtime(ps.attackDelay);
                }
            }
        }

        /// <summary>
        /// 攻撃種別の選択一覧の表示外の設定に相当するメンツ
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private IEnumerator Misc(GameObject skill, GameObject A, List<GameObject> D)
        {
            Debug.Log("その他汎用(fadeType:" + skill.GetComponent<ParticleSetter>().fadeType + ")：" + skill.name + " A:" + A.name + " D:" + string.Join("/", D.ConvertAll<string>(a => a.name).ToArray()));
            for (int i = 0; i < D.Count; i++)
            {
                Vector3 pos = D[i].GetComponent<UnitMotionControl>().guideBeacons[(int)skill.GetComponent<ParticleSetter>().auraPos].transform.position;

                GameObject fx = Instantiate(skill, pos, skill.transform.rotation);
                fx.transform.SetParent(A.transform);
                ParticleSetter ps2 = fx.GetComponent<ParticleSetter>();
                if (attackFlag)
                {
                    EffectData.SetSortingOrder(D[i].GetComponent<UnitMotionControl>().no, fx);
                }
                ps2.SetObjectPosison(A, D[i]);
                ps2.CreateSubParticle(ParticleSetter.SubEffects.Spawn, this.transform.position, this.transform.rotation, false);
                ps2.PlayAura(pp);

                yield return new WaitForSecondsRealtime(ps2.attackDelay);
            }
        }

        /// <summary>
        /// ダメージを表示する処理
        /// </summary>
        /// <param name="umc"></param>
        /// <param name="dmPrefab"></param>
        /// <param name="parent"></param>
        /// <param name="damagePlateNo"></param>
        /// <returns></returns>
        private int ViewDamage(UnitMotionControl umc, List<GameObject> dmPrefab, int parent, int damagePlateNo)
        {
            // The main number is two draws of 1 to 498, so 2 to 996 before the plate scales it.
            DamageView view1 = Instantiate(dmPrefab[0], panelCanvas[parent].transform).GetComponent<DamageView>();
            int num = Random.Range(1, 499) + Random.Range(1, 499);
            // Plate 0 triples the number, 1 and 3 set it to zero, 2 and 4 halve it with integer
            // division, and 5 to 9 keep it. For example, 401 on plate 2 shows 200.
            switch (damagePlateNo)
            {
                case 0:
                    num *= 3;
                    break;
                case 1:
                    num = 0;
                    break;
                case 2:
                    num /= 2;
                    break;
                case 3:
                    num = 0;
                    break;
                case 4:
                    num /= 2;
                    break;
            }
            //物理タイプではなく魔法・ブレス・貫通・貫通魔法に切り替える。
            if (damagePlateNo > -1 && damagePlateNo < 5) view1.SetDamagePlate(plateImages[damagePlateNo], damagePlateNo);
            
            // Only plates 0 to 4 swap the plate image just above; every plate's number is then set
            // here.
            view1.SetDamage(0, num);

            // total, count, toflg, totalObje and totalview each have five slots, so umc.no must be
            // 0 to 4.
            total[umc.no] += num;

            if (attackFlag)
            {
                // Enemy-side views are set up with the camera, the panel and the unit's beacon 8;
                // player-side views use InitPlayer instead.
                view1.Init(umc.no, camera.GetComponent<UnityEngine.Camera>(), panelCanvas[parent], umc.guideBeacons[8].transform, Vector2.zero, view, umc);
            }
            else
            {
                view1.InitPlayer(umc.no, view, umc);
            }
            view1.Play(attackFlag);
            // Plate 1 is not counted as a hit, while plate 3 counts with zero damage.
            if (damagePlateNo != 1) count[umc.no]++;
            
            // The attribute number adds two draws of 1 to 98, so 2 to 196, to the same total and
            // is placed at beacon 9.
            if (attribute > 0 && damagePlateNo != 1)
            {
                DamageView subView = Instantiate(dmPrefab[1], panelCanvas[parent].transform).GetComponent<DamageView>();
                int subNum = Random.Range(1, 99) + Random.Range(1, 99);
                subView.SetDamage(4, subNum);
                subView.SetAttribute(attributeIcons[attribute]);
                total[umc.no] += subNum;
                if (attackFlag)
                {
                    subView.Init(umc.no, camera.GetComponent<UnityEngine.Camera>(), panelCanvas[parent], umc.guideBeacons[9].transform, Vector2.zero, view, umc);
                }
                else
                {
                    subView.InitPlayer(umc.no, view, umc);
                }
                subView.Play(attackFlag);
            }

            // The total view is created once per unit per Hits run and updated on each hit. For
            // example, hits of 300 and 150 with attribute 0 show 450 with a combo of 2. While only
            // plate 1 hits have landed, count is 0 and nothing is shown.
            if (count[umc.no] > 0)
            {
                if (!toflg[umc.no])
                {
                    totalObje[umc.no] = Instantiate(dmPrefab[2], panelCanvas[parent].transform);
                    totalview[umc.no] = totalObje[umc.no].GetComponent<DamageView>();
                    if (attackFlag)
                    {
                        totalview[umc.no].Init(umc.no, camera.GetComponent<UnityEngine.Camera>(), panelCanvas[parent], umc.guideBeacons[10].transform, Vector2.zero, view, umc);
                    }
                    else
                    {
                        totalview[umc.no].InitPlayer(umc.no, view, umc);
                    }
                    toflg[umc.no] = true;
                }

                totalview[umc.no].SetDamage(5, total[umc.no]);
                totalview[umc.no].SetComb(count[umc.no]);
                totalview[umc.no].Play(attackFlag);
            }
            return no;
        }



        /// <summary>
        /// Draws slots 0 to 4 until it finds an occupied one in the given side's division. At least
        /// one slot must be occupied for the loop to end.
        /// </summary>
        private int GetTarget(int side)
        {
            // 対象を決める
            int targetIndex;
            do
            {
                targetIndex = Random.Range(0, 5);
            } while (ctrl.calc.battleParty[side].division[targetIndex].IsNull());
            Debug.Log(string.Format("GetTarget({0}) = ", side) + (side == (int)DataSetDef.GroupSide.party ? "自軍" : "敵軍") + "目標!! " + targetIndex + "番!");
            return targetIndex;
        }

        /// <summary>
        /// Occupied slot indices of the side, in ascending order.
        /// </summary>
        private List<int> GetTargetAll(int side)
        {
            List<int> targetIndex = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                if (!ctrl.calc.battleParty[side].division[i].IsNull())
                {
                    targetIndex.Add(i);
                }
            }
            return targetIndex;
        }

        /// <summary>
        /// 宣言テストタグの作成
        /// </summary>
        /// <param name="c"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public List<ActionCode> CreateActionTagCode(int c, int s)
        {
            // Returns one attacker entry followed by one defender entry per target hit.
            List<ActionCode> list = new List<ActionCode>();

            int side = s;

            // target is the empty string, so the switch below takes the default branch: one
            // opposing slot repeated hit times, for example slot 3 twice.
            string target = "";
            int hit = 2;	        // 参照先回数
            string particle = "52S_ElementalBall";

            // 技宣言（攻撃側）
            int centerIndex = GetTarget(side);
            Debug.Log(string.Format("att={0}", centerIndex));

            //対象を決める
            List<int> targetIndex = new List<int>();

            switch (target)
            {
                case "ALL":
                    for (int i = 0; i < hit; i++)
                    {
                        targetIndex.AddRange(GetTargetAll(side == (int)DataSetDef.GroupSide.party ? 1 : 0));
                    }
                    break;
                case "Random":
                    for (int i = 0; i < hit; i++)
                    {
                        targetIndex.Add(GetTarget(side == (int)DataSetDef.GroupSide.party ? 1 : 0));
                    }
                    break;
                default:
                    int team = GetTarget(side == (int)DataSetDef.GroupSide.party ? 1 : 0);
                    for (int i = 0; i < hit; i++)
                    {
                        targetIndex.Add(team);
                    }
                    break;
            }
            // name takes c as two digits, so c 7 gives ..._07. color is 0 to 6, recovery holds 99
            // to 498 and 1 to 98, and range and scope are each 0 or 1.
            ActionCode ac = new ActionCode
            {
                side = side,
                index = (side == (int)DataSetDef.GroupSide.party ? "P" : "E") + centerIndex,
                hierarchy = 0,
                type = 0,
                // 攻撃ならsub：属性、sub[0]:攻撃ダメージに属性ダメージを加算、sub[1]:属性攻撃
                // main:物理・魔法・ブレスの順、一番大きい値が優先
                active = true,
                local = centerIndex,
                name = "Something_like_a_great_skill_:_" + c.ToString("00"),
                color = Random.Range(0, 7),     //-1:該当無し、0：赤、1：青、2：緑、3：黄、4：橙、5：紫、6：茶
                viewMode = 2,
                recovery = { Random.Range(99, 499).ToString(), Random.Range(1, 99).ToString() },
                face = "sd/" + fn[centerIndex],
                particle = particle,
                maxParticle = particle.IsEmpty() ? 0 : targetIndex.Count,
                range = Random.Range(0, 2),
                scope = Random.Range(0, 2),
            };
            // The loop bound is drawn again at each check, so the first entry is always added and
            // a second one is added half the time.
            for (int j = 0; j < Random.Range(1, 3); j++)
            {
                ac.panels.Add("Test_Attacker_:_" + j.ToString("00"));
                ac.effect.Add(IconID1[Random.Range(0, IconID1.Count)]);
            }
            ac.target.AddRange(targetIndex);

            list.Add(ac);
            // 技宣言（防御側）

            // 組み立て始めさせてください
            // メイン値
            List<int> main = DataSetDef.SetInitialize<int>(5, 0);
            // ダメージ発生カウント
            List<int> combo = DataSetDef.SetInitialize<int>(5, 0);
            // Each defender entry records the running total for its slot and the hit's own damage.
            // For example, hits of 120 then 80 on slot 2 give main 120,120 with combo 1, then
            // 200,80 with combo 2.
            for (int j = 0; j < targetIndex.Count; j++)
            {
                // 基礎ダメージ
                int subDamage = 0;
                int attIndex = 0;

                // メイン処理
                // ダメージ＋＝ダメージ
                int mainDamage = Random.Range(10, 100) + Random.Range(10, 100);
                main[targetIndex[j]] += (mainDamage + subDamage);
                combo[targetIndex[j]]++;

                ac = new ActionCode();
                ac.side = side == (int)DataSetDef.GroupSide.party ? (int)DataSetDef.GroupSide.enemy : (int)DataSetDef.GroupSide.party;
                ac.index = (ac.side == (int)DataSetDef.GroupSide.party ? "P" : "E") + targetIndex[j];
                ac.hierarchy = 0;
                ac.type = 1;
                // 攻撃ならsub：属性、main:物理・魔法・ブレスの順、一番大きい値が優先
                ac.active = true;
                ac.local = targetIndex[j];
                ac.color = -1;     //-1:該当無し、0：赤、1：青、2：緑、3：黄、4：橙、5：紫、6：茶
                ac.damageMode = "物理";
                ac.viewMode = 0;   // 0:完全透過、1:半透過、2:完全に出てる、3：点滅
                ac.hit = j;
                ac.combo = combo[targetIndex[j]];
                ac.target.Add(centerIndex);
                ac.main.Add(main[targetIndex[j]].ToString());
                ac.main.Add(mainDamage.ToString());
                // subDamage stays 0, so no sub or attribute entries are added here.
                if (subDamage > 0)
                {
                    ac.sub.Add(subDamage.ToString());
                    ac.attribute.Add(attIndex);
                }
                ac.particle = "52S_Explode01";
                for (int k = 0; k < Random.Range(1, 3); k++)
                {
                    ac.panels.Add("Test_Defence_:_" + k.ToString("00"));
                    ac.effect.Add(IconID1[Random.Range(0, IconID1.Count)]);
                }
                ac.maxParticle = particle.IsEmpty() ? 0 : targetIndex.Count;
                // Death with one chance in three; otherwise the empty string.
                ac.life = Random.Range(0, 3) == 0 ? "Death" : "";      // Death/""
                list.Add(ac);
            }
            return list;
        }

        /// <summary>
        /// ラウンド終了タグの作成
        /// </summary>
        /// <returns></returns>
        public List<ActionCode> CreateRoundEndTagCode()
        {
            // Builds five enemy entries for slots 0 to 4, then five party entries; every entry
            // targets 0 and carries no particle count.
            List<ActionCode> list = new List<ActionCode>();

            // メイン値
            List<int> main = DataSetDef.SetInitialize<int>(5, 0);
            // ダメージ発生カウント
            List<int> combo = DataSetDef.SetInitialize<int>(5, 0);
            for (int j = 0; j < 5; j++)
            {
                // メイン処理
                // ダメージ＋＝ダメージ
                int mainDamage = Random.Range(10, 100) + Random.Range(10, 100);
                main[j] += mainDamage;
                combo[j]++;

                ActionCode ac = new ActionCode
                {
                    type = 1,   // 攻撃ならsub：属性、main:物理・魔法・ブレスの順、一番大きい値が優先
                    side = (int)DataSetDef.GroupSide.enemy,
                    hierarchy = 0,
                    active = true,
                    local = j,
                    color = -1,     //-1:該当無し、0：赤、1：青、2：緑、3：黄、4：橙、5：紫、6：茶
                    damageMode = "物理",
                    hit = j,
                    combo = combo[j],
                    target = { 0 },
                    main = { main[j].ToString(), mainDamage.ToString() },
                    particle = "52S_Explode01",
                    maxParticle = 0,
                };

                list.Add(ac);
            }

            // Only combo is reset here. main keeps the enemy loop's sums, so a party entry's
            // running total includes that slot's enemy damage: for example, 50 then 70 gives
            // 120,70.
            combo = DataSetDef.SetInitialize<int>(5, 0);
            for (int j = 0; j < 5; j++)
            {
                int mainDamage = Random.Range(10, 100) + Random.Range(10, 100);
                main[j] += mainDamage;
                combo[j]++;

                ActionCode ac = new ActionCode
                {
                    type = 1,
                    side = (int)DataSetDef.GroupSide.party,
                    hierarchy = 0,
                    active = true,
                    local = j,
                    color = -1,
                    damageMode = "物理",
                    hit = j,
                    combo = combo[j],
                    target = { 0 },
                    main = { main[j].ToString(), mainDamage.ToString() },
                    particle = "52S_Explode01",
                    maxParticle = 0,
                };

                list.Add(ac);
            }
            return list;
        }


        /// <summary>
        /// Logs the pre values of the first unit in each present slot. Null or NONINDEX slots are
        /// skipped, and dead ones get only a line with their marker.
        /// </summary>
        public void ViewBattlePreSkill()
        {
            Debug.Log("---------------------ViewBattlePreSkill()");
            foreach (DataSet.PartyData party in view.calc.battleParty)
            {   // 敵味方の処理
                for (int j = 0; j < party.division.Count; j++)
                {   // 位置の処理
                    if (party.division[j] != null && party.division[j].index != (int)DataSetDef.NONINDEX)
                    {   // 敵かプレイヤーがいる
                        if (!party.division[j].DEATH)
                        {   // 死んでいる状態じゃない
                            Debug.Log("[" + j + "]" + party.division[j].unique );
                            // string.Join puts the name between items, so values 12 and 5 print as
                            // preDamage[0]12, preDamage[1]5.
                            Debug.Log("preDamage" + string.Join(", preDamage", party.division[j].units[0].work.preDamage.Select((value, index) => $"[{index}]{value}").ToArray()));
                            Debug.Log("preRecovery" + string.Join(", preRecovery", party.division[j].units[0].work.preRecovery.Select((value, index) => $"[{index}]{value}").ToArray()));
                            Debug.Log("preDamage[0] = " + party.division[j].units[0].work.preDamage[0]);

                        }
                        else
                        {   // 死んでいる状態
                            Debug.Log("[" + j + "]" + party.division[j].unique + "  死亡中");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same walk as ViewBattlePreSkill, for the postDamage1 and postRecovery1 values.
        /// </summary>
        public void ViewBattlePostSkill1()
        {
            Debug.Log("---------------------ViewBattlePostSkill1()");
            foreach (DataSet.PartyData party in view.calc.battleParty)
            {   // 敵味方の処理
                for (int j = 0; j < party.division.Count; j++)
                {   // 位置の処理
                    if (party.division[j] != null && party.division[j].index != (int)DataSetDef.NONINDEX)
                    {   // 敵かプレイヤーがいる
                        if (!party.division[j].DEATH)
                        {   // 死んでいる状態じゃない
                            Debug.Log("[" + j + "]" + party.division[j].unique );
                            Debug.Log("postDamage1" + string.Join(", postDamage1", party.division[j].units[0].work.postDamage1.Select((value, index) => $"[{index}]{value}").ToArray()));
                            Debug.Log("postRecovery1" + string.Join(", postRecovery1", party.division[j].units[0].work.postRecovery1.Select((value, index) => $"[{index}]{value}").ToArray()));
                            Debug.Log("postDamage1[0] = " + party.division[j].units[0].work.postDamage1[0]);
                        }
                        else
                        {   // 死んでいる状態
                            Debug.Log("[" + j + "]" + party.division[j].unique + "  死亡中");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same walk again, for the postDamage2 and postRecovery2 values.
        /// </summary>
        public void ViewBattlePostSkill2()
        {
            Debug.Log("---------------------ViewBattlePostSkill2()");
            foreach (DataSet.PartyData party in view.calc.battleParty)
            {   // 敵味方の処理
                for (int j = 0; j < party.division.Count; j++)
                {   // 位置の処理
                    if (party.division[j] != null && party.division[j].index != (int)DataSetDef.NONINDEX)
                    {   // 敵かプレイヤーがいる
                        if (!party.division[j].DEATH)
                        {   // 死んでいる状態じゃない
                            Debug.Log("[" + j + "]" + party.division[j].unique );
                            Debug.Log("postDamage2" + string.Join(", postDamage2", party.division[j].units[0].work.postDamage2.Select((value, index) => $"[{index}]{value}").ToArray()));
                            Debug.Log("postRecovery2" + string.Join(", postRecovery2", party.division[j].units[0].work.postRecovery2.Select((value, index) => $"[{index}]{value}").ToArray()));
                            Debug.Log("postDamage2[0] = " + party.division[j].units[0].work.postDamage2[0]);
                        }
                        else
                        {   // 死んでいる状態
                            Debug.Log("[" + j + "]" + party.division[j].unique + "  死亡中");
                        }
                    }
                }
            }
        }        
    }
}
