/*
 * Runs a pre-battle setup screen that picks party members and their equipment, difficulty, berserk
 * level, time of day, enemy division, battle map and consumable item counts, then hands the
 * choices to the battle scene. Start begins loading "BattleScene" in the background with
 * activation held back and launches three coroutines. Init waits for save game data, fills the
 * sliders, makes this object the active modal and sets initializeEnd, which UseItemInit and
 * FieldInit wait on before building their dropdowns. Party choices live in playerPartyData, one
 * PlayerPartyDatas per slot, indexed by slot location. BattleStart writes the party back to the
 * default lists, and IsStartting builds the test data, fills gamedata.battleData and clears
 * m_sceneChanged. Update then lets the preloaded scene activate, and on every frame enables
 * StartButton only while a member and an enemy are both chosen.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static StringExtensions;
using static UnityEngine.UI.Dropdown;
using Debug = UnityEngine.Debug;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// Acts as a modal screen controller: Init registers it with CoreModalControl, and
    /// OnOpen/OnClose mark it shown or hidden and unlock input.
    /// </summary>
    public class BattleSelecter : ControlBase, IModalStartDelay
    {
        public GameObject frontCanvas;

        // 進行度
        AsyncOperation m_AsyncOpe;

        // シーン切り替えフラグ
        bool m_sceneChanged = true;

        /// <summary>
        /// Set once scene activation is allowed; after that the load progress text stops updating.
        /// </summary>
        bool loadend;
        /// <summary>
        /// Once true, Update skips the whole loading block, so the scene activation step can run at
        /// most once per Start.
        /// </summary>
        bool selected;
        /// <summary>
        /// Shows the raw AsyncOperation.progress value, which stays at or below 0.9 while
        /// activation is held back.
        /// </summary>
        public TextMeshProUGUI loadText;

       
        /// <summary>
        /// Its interactable state is recomputed by Update on every frame, so setting it elsewhere
        /// has no lasting effect.
        /// </summary>
        public Button StartButton;
        // 難易度スライダー
        public Slider difficulty;
        /// <summary>
        /// Filled by ChangeDifficultyText with the name for D1; values outside 0–4 leave the text
        /// unchanged.
        /// </summary>
        public TextMeshProUGUI diffText;

        // 狂気スライダー
        public Slider berserk;
        public TextMeshProUGUI bersText;

        // 時間スライダー
        public Slider time;
        public TextMeshProUGUI timeText;

        /// <summary>
        /// Reads and writes the save's gameData.difficulty directly, so each slider change lands
        /// straight in the save data; ChangeDifficultyText maps 0–4 to Easy through Nightmare.
        /// </summary>
        [HideInInspector]
        public int D1 { get =>UserDataSet.Save.gameData.difficulty; set => UserDataSet.Save.gameData.difficulty=value; }
        /// <summary>
        /// Wraps gameData.difficulty2, the berserk level that OnChangeBerserk shows as "Lv.N".
        /// </summary>
        [HideInInspector]
        public int D2 { get => UserDataSet.Save.gameData.difficulty2; set => UserDataSet.Save.gameData.difficulty2=value; }

        private UnitDataControl unitdata { get => UserDataSet.Save.unitData; }
        private DivisionDataControl divisions { get => UserDataSet.Save.divisions; }
        /// <summary>
        /// Used by ChangeTimeText and IsStartting to write time of day and battle settings into the
        /// save.
        /// </summary>
        private GameData gamedata { get => UserDataSet.Save.gameData; set => UserDataSet.Save.gameData=value; }
        /// <summary>
        /// Loaded from "dataset/LDUnitDataSet" in Start; selector indices (num, unitNumber) index
        /// into it, and members, equipment icons and face images are all looked up in it by id.
        /// </summary>
        [HideInInspector]
        public LDUnitDataSet LDunitDataSet;

        /// <summary>
        /// Taken from the singleton in Start; here only its count is logged.
        /// </summary>
        [HideInInspector]
        public LDEnemyPartyDataSet LDenemyPartyDataSet;

        [HideInInspector]
        public int MapNumber;

        /// <summary>
        /// Time of day: 0 means day and any other value means night (see ChangeTimeText).
        /// </summary>
        [HideInInspector]
        public int times;

        /***********************************************************************************
        *
        * プレイヤパーティ入力関連
        * 
        ***********************************************************************************/
        public List<GameObject> PlayerSelectorButton;
        /// <summary>
        /// Parallel to PlayerSelectorButton by index; ViewCursor and HideCursor toggle one entry
        /// each.
        /// </summary>
        public List<GameObject> PlayerSelectorButtonCursor;
        public Toggle toggleTestUnit;

        public GameObject playerSelectorPanel;
        /// <summary>
        /// Carries the UnitSelector that lists units for the current slot; PlayerSelectCurrent
        /// tells it which slot is being edited.
        /// </summary>
        public GameObject playerSelectorDropdown;
        /// <summary>
        /// Each entry carries an EquipsSelector; UpdateInputArea addresses the first six, one for
        /// each equipment slot of a member.
        /// </summary>
        public List<GameObject> equipsSelectorDropdown;
        /// <summary>
        /// ViewInputField(0) is called on these and ViewInputField(1) on the socket inputs whenever
        /// a member's equipment area is refreshed.
        /// </summary>
        public List<EquipsInputField> equipsPrefixInput;
        public List<EquipsInputField> equipsSocketInput;
        public GameObject cursor;

        /***********************************************************************************
        *
        * プレイヤ個別表示関連
        * 
        ***********************************************************************************/
        public TextMeshProUGUI names;

        /// <summary>
        /// Shows the slot number, or "??" when the slot's location is -1.
        /// </summary>
        public TextMeshProUGUI location;
        public TextMeshProUGUI equip;

        /// <summary>
        /// Index-aligned with equipsIconList and with the six equipsID/equipDatas entries of a
        /// slot, so DrawTextArea needs at most six entries here.
        /// </summary>
        public List<TextMeshProUGUI> equipsTextList;
        public List<Image> equipsIconList;

        /// <summary>
        /// -1 until a slot button is pressed; DrawTextArea(-1) returns at once, so nothing is drawn
        /// before a selection.
        /// </summary>
        [HideInInspector]
        public int playerPartyCurrent;

        /// <summary>
        /// One entry per slot, indexed by location. CreateMemberData appends 20 blanks on each
        /// call, and CreatePlayerTest removes the empty entries in place when the battle starts.
        /// </summary>
        [HideInInspector]
        public List<PlayerPartyDatas> playerPartyData = new List<PlayerPartyDatas>();

        /***********************************************************************************
        *
        * 敵パーティ入力関連
        * 
        ***********************************************************************************/
        public Dropdown enemy;

        /***********************************************************************************
        *
        * 敵個別データ表示関連
        * 
        ***********************************************************************************/
        public List<TextMeshProUGUI> enemyDataText;

        /// <summary>
        /// -1 means no enemy chosen. Update keeps StartButton disabled while it is -1,
        /// DataDeleteEnemy sets it back, and IsStartting copies it into battleData.enemyData.
        /// </summary>
        [HideInInspector]
        public int enemyPartyNumber = -1;

        /***********************************************************************************
        *
        * 戦場選択関連
        * 
        ***********************************************************************************/
        public Dropdown fieldMapSelector;
        public Dropdown fieldPointSelector;

        /// <summary>
        /// Display names for the map dropdown, kept index-aligned with fieldfileList: FieldInit
        /// builds options from this list and OnValueField maps the chosen index into fieldfileList,
        /// so both lists need the same order and the same length (18 each).
        /// </summary>
        List<String> fieldTitleList = new List<String>() {
        "001-2・深い森",
        "003・岩山＋山道",
        "004・雪山",
        "005・湖畔(晴れ)",
        "006・湖畔（曇り）",
        "007・砂漠",
        "008・境界の荒野",
        "009・宇宙空間",
        "009-2・基地格納庫",
        "101・地底宮",
        "102・自然の岩場洞窟",
        "103・溶岩洞窟",
        "104・自然の水場洞窟",
        "105・自然の氷結洞窟",
        "106・学院の中",
        "107・石造りの迷宮",
        "108・ピラミッド",
        "109・近未来風ダンジョン" };

        /// <summary>
        /// Scene file names; the selected one becomes field and then battleData.field.
        /// </summary>
        List<string> fieldfileList = new List<string>() {
        "BMap001-2",
        "BMap003",
        "BMap004",
        "BMap005",
        "BMap006",
        "BMap007",
        "BMap008",
        "BMap009",
        "BMap009-2",
        "BMap101",
        "BMap102",
        "BMap103",
        "BMap104",
        "BMap105",
        "BMap106",
        "BMap107",
        "BMap108",
        "BMap109"};

        /// <summary>
        /// Map file chosen by FieldInit (initial dropdown value) or OnValueField.
        /// </summary>
        string field;
        /// <summary>
        /// Set to -1 in FieldInit and passed unchanged to battleData.point.
        /// </summary>
        int point;

       
        public TextMeshProUGUI fieldData;

        /// <summary>
        /// When false, OnChangTime ignores one slider event and then sets the flag back to true.
        /// </summary>
        public bool fieldTimeFlag;

       
        //先に出来たデータ
        List<DataSet.UnitData> equips = new List<UnitData>();
        /// <summary>
        /// Each entry is "ID:slot"; CreateMemberData splits on ':' and int.Parses the slot, so an
        /// entry without ':' or with a slot outside the 20 blanks throws.
        /// </summary>
        [SerializeField]
        [Header("--Defult Member List--")]
        [Tooltip("IDのあとに:で区切り、レギオン位置を指定する")]
        List<string> defultPartyMemberList;

        /// <summary>
        /// Position-aligned with the member list, with ids separated by '/'; at most six per entry,
        /// since each slot holds six equipment ids.
        /// </summary>
        [SerializeField]
        [Tooltip("複数の武装を装備する場合は、/で区切る。")]
        List<string> defultPartyEquipsList;

        /// <summary>
        /// Each entry is "ID:count"; Start adds the count to that item's stock through
        /// itemDataF.AddNumber.
        /// </summary>
        [SerializeField]
        [Header("--Defult UseItem List--")]
        [Tooltip("IDのあとに:で区切り、所持数を設定")]
        List<string> defultUseItemList;

        public bool diviDelete;

        /***********************************************************************************
        *
        * 操作変数
        * 
        ***********************************************************************************/
        bool logEnabled = true;

        bool debugWindow;

        // 初期化テスト
        public bool initializeEnd;

        // 作成データのリセットフラグ
        public bool reseter;


        /// <summary>
        /// Clears every equipment line and hides its icon before anything is selected;
        /// equipsIconList must be at least as long as equipsTextList.
        /// </summary>
        private void Awake()
        {
            for (int i = 0; i < equipsTextList.Count; i++)
            {

                equipsTextList[i].text = "";
                equipsIconList[i].gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Starts the scene load first so it runs during setup. The coroutines started at the end
        /// depend on each other through initializeEnd.
        /// </summary>
        private void Start()
        {
            // With allowSceneActivation false, Unity loads the scene but stops progress at 0.9 and
            // does not switch to it; Update later sets it to true.
            m_AsyncOpe = SceneManager.LoadSceneAsync("BattleScene");
            m_AsyncOpe.allowSceneActivation = false;

            playerPartyCurrent = -1;
            MapNumber = 0;
            fieldTimeFlag = true;

            // Must be loaded before Init runs its first lookup, which happens only after the game
            // data wait.
            LDunitDataSet = AssetLoad.ReadDataSet<LDUnitDataSet>("dataset/LDUnitDataSet");
           
            LDenemyPartyDataSet = LDEnemyPartyDataSet.Instance;

            CDebug.Logx(CDEnum.BTL, "LDenemyPartyDataSet=" + LDenemyPartyDataSet.Count.ToString());

            // Runs on every Start, so the configured counts are added on top of the items already
            // held rather than replacing them.
            for (int i = 0; i < defultUseItemList.Count; i++)
            {
                string[] o = defultUseItemList[i].Split(':');
                FunctionDataSet.Instance.itemDataF.AddNumber(o[0], int.Parse(o[1]));
            }




            // Init sets initializeEnd after it registers the modal; UseItemInit and FieldInit wait
            // on that flag, so their dropdowns are filled only after Init's setup.
            StartCoroutine(Init());
            StartCoroutine(UseItemInit());
            StartCoroutine(FieldInit());
            selected = false;

        }

        /// <summary>
        /// プレイヤデータの生成
        /// </summary>
        public void CreateMemberData()
        {

            // プレイヤ初期データの初期化と生成
            for (int i = 0; i < 20; i++)
            {
                // Creates 20 empty slots so that the assignment by location below can index
                // directly; a second call leaves 40 entries, with the defaults written again into
                // the first 20.
                playerPartyData.Add(new PlayerPartyDatas());
            }


            /***********************************************************************************
             *
             * プレイヤ初期データの生成
             * 
             ***********************************************************************************/
            // プレイヤデータとプレイヤ装備データのリストの中身の数が違った場合
            if (defultPartyMemberList.Count != defultPartyEquipsList.Count)
            {
                // プレイヤ装備データリストのほうが少ない場合
                if (defultPartyMemberList.Count > defultPartyEquipsList.Count)
                {
                    // 足りない分を空リストで吸収
                    do
                    {
                        // Pads the shorter equipment list with empty strings; e.g. 3 members and 1
                        // equipment entry add two "" entries for a total of 3.
                        defultPartyEquipsList.Add("");
                        CDebug.Logx(CDEnum.BTL, "装備：" + defultPartyMemberList.Count.ToString() + " : " + defultPartyEquipsList.Count.ToString());
                    }
                    while (defultPartyMemberList.Count != defultPartyEquipsList.Count);
                }
                // プレイヤ装備データリストのほうが多い場合
                if (defultPartyMemberList.Count < defultPartyEquipsList.Count)
                {
                    // 余っている分を削除する
                    defultPartyEquipsList.RemoveRange(defultPartyMemberList.Count, defultPartyEquipsList.Count - defultPartyMemberList.Count);
                }
            }

            // プレイヤ初期データの数だけ
            for (int i = 0; i < defultPartyMemberList.Count; i++)
            {
                PlayerPartyDatas pd = new PlayerPartyDatas();

                // パーティ位置が記入されているかを確認
                string[] o = defultPartyMemberList[i].Split(':');
                // The part before ':' is the unit id and the part after it the slot index.
                pd.memberID = o[0];
                pd.location = int.Parse(o[1]);

                // 装備リストを切る要素を判定、切って代入する
                string[] e = defultPartyEquipsList[i].Split('/');

                // "".Split('/') gives one empty string, so an empty entry only writes "" to
                // equipsID[0]; more than six parts run past the six-entry list.
                for (int j = 0; j < e.Length; j++)
                {
                    // Only the ids are stored; equipDatas stays blank until AddEquipData fills it.
                    pd.equipsID[j] = e[j];
                }

                // 指定のIDの場所に代入、propが入ってきた場合はそのIDの場所に代入
                playerPartyData[pd.location] = pd;


            }

        }


        /// <summary>
        /// Yields a WaitForSecondsSkipFunc whose condition checks whether save game data is still
        /// null, then loads the sliders and face images, activates the modal and fills the
        /// selectors.
        /// </summary>
        IEnumerator Init()
        {
            // ##################################################################
            // ゲームデータ初期化終了待ち
            // ##################################################################

            yield return new WaitForSecondsSkipFunc(-1.000f, () => { return (UserDataSet.Save.gameData.IsNull()); });

            D1 = UserDataSet.Save.gameData.difficulty;
            D2 = UserDataSet.Save.gameData.difficulty2;
            // Takes the stored time of day so the time slider starts at the saved value.
            times = UserDataSet.Save.gameData.weekTime.time;

            //難易度系の初期設定
            difficulty.value = D1;
            berserk.value = D2;
            time.value = times;
            ChangeDifficultyText();
            bersText.text = "Lv." + D2;
            // Also writes times back into gamedata.weekTime.time.
            ChangeTimeText();


            // If playerPartyData is still empty here, the loop body never runs; otherwise each
            // occupied slot gets its face sprite on the button at its location.
            for (int i = 0; i < playerPartyData.Count;i++) {
                if (!IsEmpty(playerPartyData[i].memberID))
                {
                    Debug.Log("playerPartyData[" + i + "].memberID =" + playerPartyData[i].memberID);
                    Debug.Log("ID image: " + LDunitDataSet.Find(a => a.id == playerPartyData[i].memberID).image);
                    // The face path is built from the unit's image field, e.g. image "X" gives
                    // "faces@bf_X:E00".
                    string s = string.Format("faces@bf_{0}:E00", LDunitDataSet.Find(a => a.id == playerPartyData[i].memberID).image);

                    PlayerSelectorButton[playerPartyData[i].location].GetComponent<Image>().sprite = AssetLoad.Load<Sprite>(s);

                }
            }

          
            CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + gameObject.name + "]＋＋＋");
            // Activating the modal before setting initializeEnd means UseItemInit and FieldInit
            // only start once the screen is registered.
            CoreModalControl.Instance.ActiveModal(gameObject);
            initializeEnd = true;
            // Rebuilds the unit list and every equipment list from current data.
            playerSelectorDropdown.GetComponent<UnitSelector>().Dataset();

            for (int i = 0; i < equipsSelectorDropdown.Count; i++)
            {
                equipsSelectorDropdown[i].GetComponent<EquipsSelector>().Dataset();
            }
            frontCanvas.GetComponent<FrontView>().OpenMotionStart(1, 0);
        }
        /// <summary>
        /// Loads a texture from the "backimage/" path and wraps it in a full-size sprite with pivot
        /// (0,0), the bottom-left corner; returns null when the texture is missing.
        /// </summary>
        public Sprite CreateSprite(string fn)
        {
            Texture2D texture2D = AssetLoad.Load<Texture2D>("backimage/" + fn);
            if (texture2D.IsNull())
            {
                return null;
            }
            return Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), Vector2.zero);
        }

        /// <summary>
        /// Pushes D1 and D2 back into the difficulty and berserk sliders and their label.
        /// </summary>
        void FieldDatas()
        {
     

            ChangeDifficultyText();
            diffText.text = "Lv." + D2;
            difficulty.value = D1;
            berserk.value = D2;
        }
        /// <summary>
        /// Difficulty slider handler: stores the value in the save, rebuilds the default party,
        /// restarts the enemy DivisionSelecter and clears the enemy choice, so StartButton stays
        /// disabled until a new enemy is picked.
        /// </summary>
        public void OnChangeDifficulty()
        {
            CDebug.Logx(CDEnum.BTL, "OnChangeDifficulty()");
            D1 = (int)difficulty.value;
            ChangeDifficultyText();

            CreateMemberData();
            enemy.GetComponent<DivisionSelecter>().Start();

            DataDeleteEnemy();
            CDebug.Logx(CDEnum.BTL, "D1=" + D1.ToString());
        }


        /// <summary>
        /// Maps 0 Easy, 1 Normal, 2 Hard, 3 VeryHard, 4 Nightmare; any other value leaves the
        /// previous text in place.
        /// </summary>
        void ChangeDifficultyText()
        {
            switch (D1)
            {
                case 0: diffText.text = "Easy"; break;
                case 1: diffText.text = "Normal"; break;
                case 2: diffText.text = "Hard"; break;
                case 3: diffText.text = "VeryHard"; break;
                case 4: diffText.text = "Nightmare"; break;
            }
        }

        /// <summary>
        /// Berserk slider handler: stores the level in the save and shows it as "Lv.N".
        /// </summary>
        public void OnChangeBerserk()
        {
            D2 = (int)berserk.value;
            bersText.text = "Lv." + D2;

            CDebug.Logx(CDEnum.BTL, "D2=" + D2.ToString());
        }


        /// <summary>
        /// Time slider handler; e.g. with fieldTimeFlag false an event is only logged, the flag
        /// becomes true, and the next event updates times.
        /// </summary>
        public void OnChangTime()
        {
            CDebug.Logx(CDEnum.BTL, "時間変更スライダー" + (fieldTimeFlag ? "実行" : "スルー"));
            if (fieldTimeFlag)
            {
                times = (int)time.value;
                ChangeTimeText();
            }

            fieldTimeFlag = true;
        }
        /// <summary>
        /// 0 shows day and any other value night; it also writes times into the save, so the label
        /// and the stored time stay in step.
        /// </summary>
        void ChangeTimeText()
        {
            if (times == 0)
            {
                timeText.text = "昼";
            }
            else
            {
                timeText.text = "夜";
            }
            gamedata.weekTime.time = times;
        }
        /// <summary>
        /// Resets slot num only when it holds a member; num must be a valid index into
        /// playerPartyData.
        /// </summary>
        public void DataDeletePlayer(int num)
        {
            if (!IsEmpty(playerPartyData[num].memberID))
            {
                playerPartyData[num].Reset();
            }
        }
        /// <summary>
        /// Sets the dropdown back to its first option; setting Dropdown.value raises onValueChanged
        /// when the value actually changes.
        /// </summary>
        public void DataDeleteEnemy()
        {
            enemyPartyNumber = -1;
            enemy.value = 0;
        }
        /// <summary>
        /// Draws slot c: id and name in colored rich text, the location, and one line plus icon for
        /// each equipment slot whose id is non-empty.
        /// </summary>
        void DrawTextArea(int c)
        {
            if (c == -1) { return; }

            if (!IsEmpty(playerPartyData[c].memberID))
            {
                names.text = "[<color=#b0c4de>" + playerPartyData[c].memberID + "</color>]" + "  <color=#deb2af>" + LDunitDataSet.Find(a => a.id == playerPartyData[c].memberID).name + "</color>";

            }
            else
            {
                names.text = "";
            }
            if (playerPartyData[c].location > -1)
            {

                location.text = playerPartyData[c].location.ToString();
            }
            else
            {
                location.text = "??";
            }

            // Whether a line is shown depends on equipsID, but its details come from equipDatas at
            // the same index, so both must be filled together (AddEquipData does this).
            for (int j = 0; j < equipsTextList.Count; j++)
            {

                if (!IsEmpty(playerPartyData[c].equipsID[j]))
                {
                    string id = playerPartyData[c].equipDatas[j].id;
                    string name = playerPartyData[c].equipDatas[j].name;
                    // Prefix 0 gives an empty string and prefix 3 gives "+3".
                    string prefix = playerPartyData[c].equipDatas[j].prefix == 0 ? "" : string.Format("+{0}", playerPartyData[c].equipDatas[j].prefix);

                    int socket = playerPartyData[c].equipDatas[j].socket;
                    List<string> socketInfo = playerPartyData[c].equipDatas[j].socketInfo;

                    Debug.Log(string.Format("[{0}].equip >Datas[{1}] = [{2}] {3} {4:+#;-#;} 【{5} [{6}]】"
                        ,c,j, id, name, prefix, string.Join("/", socketInfo), socket));
                    // Equipment ids are looked up in the same unit dataset, and the icon comes
                    // from "itemresource@" plus its image name.
                    string image = LDunitDataSet.Find(a => a.id == id).image;
                    equipsIconList[j].sprite = AssetLoad.Load<Sprite>("itemresource@" + image);
                    equipsTextList[j].text = string.Format("[({0}) {1}  {2}]  Socket【{3} ({4})】", id, name, prefix, SocketDataConv(socketInfo, socket), socket); ;
                    equipsIconList[j].gameObject.SetActive(true);
                    }
                else
                {

                    equipsTextList[j].text = "";
                    equipsIconList[j].gameObject.SetActive(false);
                    }
            }

        }
        /// <summary>
        /// Redraws the slot currently selected, or nothing if none is selected.
        /// </summary>
        public void DrawTextArea()
        {
            DrawTextArea(playerPartyCurrent);

        }
        /// <summary>
        /// Turns a stone name into a TextMeshPro inline sprite tag using the stone's id; names not
        /// found in LDMStoneDataSet give a "□" placeholder.
        /// </summary>
        private string GetSpraiteStoneID(string name)
        {
            MStoneDataSet ms = LDMStoneDataSet.Instance.Find(a => a.name == name);

            if (!ms.IsNull())
            {
                return "<sprite name=\"" + ms.id + "\">";
            }
            else
            {
                return "□";
            }
        }
        /// <summary>
        /// Hover exit: hides the slot cursor and redraws the selected slot in place of the hovered
        /// one.
        /// </summary>
        public void HideCursor(int i)
        {
            PlayerSelectorButtonCursor[i].SetActive(false);
            DrawTextArea();
        }
        /// <summary>
        /// Hover enter: shows the cursor and previews slot i without changing playerPartyCurrent.
        /// </summary>
        public void ViewCursor(int i)
        {
            PlayerSelectorButtonCursor[i].SetActive(true);
            DrawTextArea(i);
        }



















        /// <summary>
        /// Rebuilds the unit and equipment option lists from current data.
        /// </summary>
        public void AllResetSettings(bool ws)
        {
            // プレイヤデータリストのリセット
            playerSelectorDropdown.GetComponent<UnitSelector>().Dataset();

            // プレイヤ装備リストの再作成
            for (int i = 0; i < equipsSelectorDropdown.Count; i++)
            {
                equipsSelectorDropdown[i].GetComponent<EquipsSelector>().Dataset();

            }


        }
        /// <summary>
        /// Redraws after a prefix input changes so the "+N" text matches the stored data.
        /// </summary>
        public void EquipsPrefixInput()
        {
            DrawTextArea();

        }
        public void EquipsSocketInput()
        {
            DrawTextArea();

        }
        /// <summary>
        /// Joins one sprite tag per stone with no separator; e.g. stones ["A","B"] where only A is
        /// known give "&lt;sprite name=\"idA\"&gt;□".
        /// </summary>
        private string SocketDataConv(List<string> stones, int socket)
        {
            List<string> datas = new List<string>();

            for (int i = 0; i < stones.Count; i++)
            {
                datas.Add(GetSpraiteStoneID(stones[i]));

            }
            return string.Join("", datas);

        }


        /// <summary>
        /// Logs every slot's joined equipment ids, clears reseter, reinitialises each equipment
        /// selector with an empty id and redraws the current slot.
        /// </summary>
        public void EquipsSetting()
        {
            string buff = "PPE:" + string.Join(", ", playerPartyData.ConvertAll<string>(a => "<" + a.JoinEquips() + ">").ToArray());
            CDebug.Logx(CDEnum.BTL, buff);
            reseter = false;

            for (int i = 0; i < equipsSelectorDropdown.Count; i++)
            {
                StartCoroutine(equipsSelectorDropdown[i].GetComponent<EquipsSelector>().Init(""));
            }

            DrawTextArea();
        }
        /// <summary>
        /// Logs member ids, clears reseter, refreshes the slot button faces and redraws the current
        /// slot.
        /// </summary>
        public void PlayerSetting()
        {

            string buff = "PPM:" + string.Join(", ", playerPartyData.ConvertAll<string>(a => a.memberID).ToArray());

            CDebug.Logx(CDEnum.BTL, buff);

            reseter = false;
            SetPlayerPartyDatas();

            DrawTextArea();
        }

        /// <summary>
        /// Walks PlayerSelectorButton by index and reads playerPartyData at the same index, so the
        /// party list needs at least as many entries as there are buttons; empty slots get a null
        /// sprite.
        /// </summary>
        private void SetPlayerPartyDatas()
        {
            for (int i = 0; i < PlayerSelectorButton.Count; i++)
            {

                if (!IsEmpty(playerPartyData[i].memberID))
                {
                    string s = string.Format("faces@bf_{0}:E00", LDunitDataSet.Find(a => a.id == playerPartyData[i].memberID).image);

                    PlayerSelectorButton[i].GetComponent<Image>().sprite = AssetLoad.Load<Sprite>(s);

                }

                else
                {

                    PlayerSelectorButton[i].GetComponent<Image>().sprite = null;
                }
            }
        }

        /// <summary>
        /// Slot button handler: sets reseter, makes the pressed slot current, points the
        /// UnitSelector at it and starts its Init with the slot's member id, then refreshes the six
        /// equipment inputs.
        /// </summary>
        public void PlayerSelectCurrent(ButtonEventData b)
        {
            reseter = true;

            playerPartyCurrent = b.buttonIndex;
            playerSelectorDropdown.GetComponent<UnitSelector>().location = b.buttonIndex;
            playerSelectorDropdown.GetComponent<UnitSelector>().SetNumber();


            Debug.Log(string.Format("カレント番号[{0}] = {1}", playerPartyCurrent, playerPartyData[playerPartyCurrent].memberID));
            StartCoroutine(playerSelectorDropdown.GetComponent<UnitSelector>().Init(playerPartyData[playerPartyCurrent].memberID));
            UpdateInputArea();

            CDebug.Logx(CDEnum.BTL, "[カレント指定]：" + playerPartyCurrent.ToString());
        }

        /// <summary>
        /// Uses a fixed count of six, so equipsSelectorDropdown, equipsPrefixInput and
        /// equipsSocketInput each need at least six entries.
        /// </summary>
        private void UpdateInputArea()
        {

            for (int i = 0; i < 6; i++)
            {

                StartCoroutine(equipsSelectorDropdown[i].GetComponent<EquipsSelector>().Init(playerPartyData[playerPartyCurrent].memberID));

                equipsPrefixInput[i].ViewInputField(0);
                equipsSocketInput[i].ViewInputField(1);

            }
        }

        //パーティ離脱
        public void DelUnitData()
        {
            // The member name is looked up before the reset, while the slot still holds its id.
            CDebug.Logx(CDEnum.BTL, "離脱：" + LDunitDataSet.Find(a => a.id == playerPartyData[playerPartyCurrent].memberID).name);

            // Reset must come before UpdateInputArea so the equipment selectors start with an
            // empty member id.
            playerPartyData[playerPartyCurrent].Reset();

            UpdateInputArea();

            // データの代入
            PlayerSetting();
        }

        /// <summary>
        /// パーティ内の装備を解除
        /// </summary>
        /// <param name="n">装備位置</param>
        public void DelEquipsData(int n)
        {
            CDebug.Logx(CDEnum.BTL, "装備解除：" + LDunitDataSet.Find(a => a.id == playerPartyData[playerPartyCurrent].memberID).name);

            // Clears equipment position n (0–5) of the current slot, then refreshes only that
            // position's selector and inputs.
            playerPartyData[playerPartyCurrent].ResetEquips(n);
            StartCoroutine(equipsSelectorDropdown[n].GetComponent<EquipsSelector>().Init(playerPartyData[playerPartyCurrent].memberID));
            equipsPrefixInput[n].ViewInputField(0);
            equipsSocketInput[n].ViewInputField(1);
        }

        /// <summary>
        /// パーティ内の全ての装備を解除
        /// </summary>
        public void DelEquipsDataAll()
        {

            CDebug.Logx(CDEnum.BTL, "全装備解除：" + LDunitDataSet.Find(a => a.id == playerPartyData[playerPartyCurrent].memberID).name);

            // Replaces all six equipment entries with new blank lists, then refreshes every
            // equipment input.
            playerPartyData[playerPartyCurrent].ResetEquips();
            UpdateInputArea();
        }

        /// <summary>
        /// 戦闘メンバ内にメンバを設定
        /// </summary>
        /// <param name="loc">パーティ内位置</param>
        /// <param name="num">装備する装備番号</param>
        public PlayerPartyDatas AddUnitData(int loc, int num)
        { 
            // 入力イベントが仮に拾われて勝手に装備されるのを防ぐ
            PlayerPartyDatas ret = new PlayerPartyDatas();


            // Returns a detached blank object for no selection or an empty id, so nothing in
            // playerPartyData changes in those cases.
            CDebug.Logx(CDEnum.BTL, "loc=" + loc.ToString() + " / num=" + num.ToString());

            if (num == -1)
            {
                return ret;
            }

            // num indexes LDunitDataSet, not playerPartyData.
            string id = LDunitDataSet[num].id;

            if (IsEmpty(id))
            {
                return ret;
            }

            int tempLoc = -1;

            // パーティに被ったIDがあるか確認
            for (int i = 0; i < playerPartyData.Count; i++)
            {
                // Looks for a slot already holding the chosen unit by comparing dataset indices;
                // if several match, the last one wins.
                if (num == LDunitDataSet.FindIndex(a => a.id == playerPartyData[i].memberID))
                {
                    id = playerPartyData[i].memberID;
                    tempLoc = i;
                    ret = playerPartyData[i];
                }
            }

            CDebug.Logx(CDEnum.BTL, "tempLoc=" + tempLoc.ToString() + " / ret.id="+ret.memberID + " loc = " + loc.ToString());



            // ここで入れ替わった元の番号をtempLocに入れる
            if (tempLoc > -1)
            {
                CDebug.Logx(CDEnum.BTL, "tempLoc=" + tempLoc.ToString() + " loc=" + loc.ToString());

                // MemberwiseClone copies only references, so pd and pd2 share their equipment
                // lists with the original slots. The swap moves those lists between slots; e.g.
                // unit X in slot 2 chosen for slot 5 holding Y puts X and X's equipment in slot 5
                // and Y with Y's equipment in slot 2, and an empty slot 5 leaves slot 2 reset.
                PlayerPartyDatas pd = playerPartyData[tempLoc].Clone();
                PlayerPartyDatas pd2 = playerPartyData[loc].Clone();

                //入れ替わるところのデータがなんか入っていいた場合
                if (!IsEmpty(pd.memberID))
                {
                    playerPartyData[loc].SetMember(pd, loc);
                }
                else
                {
                    playerPartyData[loc].Reset();
                }

                if (!IsEmpty(pd2.memberID))
                {
                    playerPartyData[tempLoc].SetMember(pd2, tempLoc);
                }
                else
                {
                    playerPartyData[tempLoc].Reset();
                }
            }
            else
            {
                CDebug.Logx(CDEnum.BTL, "loc=" + loc.ToString() + " id=" + id);

                // A unit not yet in the party is placed at loc; SetMember(string, int) leaves the
                // slot's current equipment lists as they are.
                playerPartyData[loc].SetMember(id, loc);

            }

            // オリジナルのヤツを返す
            ret = playerPartyData[loc];

            // Returns the live slot object, so callers that change it change the party data.
            return ret;
        }

        /// <summary>
        /// 装備リストの選択UIサブ関数
        /// </summary>
        /// <param name="partyLocation">
        /// パーティ位置
        /// </param>
        /// <param name="equipsPosition">
        /// 装備位置
        /// </param>
        /// <param name="equipsName">
        /// 装備名
        /// </param>
        /// <param name="unitNumber">
        /// 装備番号
        /// </param>
        public void AddEquipData(int partyLocation, int equipsPosition, string equipsName, int unitNumber)
        {
            CDebug.Logx(CDEnum.BTL, "パーティ位置:" + partyLocation.ToString() + ".装備位置:" + equipsPosition.ToString() + " / UnitData Index=" + unitNumber.ToString());
            // -1 means no selection; nothing is written.
            if (unitNumber == -1) { return; }

            Debug.Log(LDunitDataSet[unitNumber].name ?? "");
            Debug.Log(string.Format("装備データ構築　{0} => メンバ位置：{1}　装備位置：{2}", LDunitDataSet[unitNumber].name, partyLocation, equipsPosition));

            playerPartyData[partyLocation].equipsID[equipsPosition] = LDunitDataSet[unitNumber].id;

            // Keeps the slot's existing prefix, socket count and stone list, so changing the item
            // at a position carries those values over to the new item.
            int prefix = playerPartyData[partyLocation].equipDatas[equipsPosition].prefix;
            int socket = playerPartyData[partyLocation].equipDatas[equipsPosition].socket;
            List<string> socketInfo = playerPartyData[partyLocation].equipDatas[equipsPosition].socketInfo;
            // Writes id, name and category from the dataset entry and passes the same socketInfo
            // list back in, so the slot keeps that list object.
            playerPartyData[partyLocation].equipDatas[equipsPosition].SetData(LDunitDataSet[unitNumber].id, LDunitDataSet[unitNumber].name, LDunitDataSet[unitNumber].category, prefix, socket, socketInfo);

            playerPartyData[partyLocation].VewEquipsData();

            CDebug.Logx(CDEnum.BTL, "装備：" + playerPartyData[partyLocation].equipsID[equipsPosition]);
        }


        /// <summary>
        /// Rewrites the default lists from the current party as "id:location" entries; JoinEquips
        /// always gives six '/'-separated fields, e.g. "/////" for no equipment.
        /// </summary>
        void ReturnMemberList()
        {
            defultPartyMemberList.Clear();
            defultPartyEquipsList.Clear();

            for (int i=0;i < playerPartyData.Count; i++)
            {
                if (!IsEmpty(playerPartyData[i].memberID))
                {
                    // メンバ
                    defultPartyMemberList.Add(playerPartyData[i].memberID + ":" + playerPartyData[i].location);
                    string eq = playerPartyData[i].JoinEquips();
                    if (!IsEmpty(eq))
                    {
                        defultPartyEquipsList.Add(eq);
                    }
                }
            }
        }

        /// <summary>
        /// Start sequence: logs the setup, builds player data, waits for CreateEquip, fills
        /// battleData, then clears m_sceneChanged so Update activates the preloaded scene.
        /// </summary>
        IEnumerator IsStartting()
        {
            
            CDebug.Logx(CDEnum.BTL, "playerNumber=" + string.Join("/", playerPartyData.ConvertAll<string>(a => a.memberID).ToArray()));
            CDebug.Logx(CDEnum.BTL, "playerlocation=" + string.Join("/", playerPartyData.ConvertAll<string>(a => a.location.ToString()).ToArray()));
            CDebug.Logx(CDEnum.BTL, "enemy Number=" + enemyPartyNumber.ToString());


            // Removes the empty slots from playerPartyData in place, so after this point list
            // indices no longer match slot locations.
            CreatePlayerTest(playerPartyData);
            // Waits for equipment creation to finish before writing battle settings.
            yield return StartCoroutine(CreateTestData.CreateEquip(false));

            //バトルデータ
            gamedata.battleData.enemyData = enemyPartyNumber;
            gamedata.battleData.field = field;
            gamedata.battleData.point = point;
            // 戦闘設定がされているのでtrue
            gamedata.battleData.selector = true;

            CDebug.Logx(CDEnum.BTL, "＃＃ 戦闘設定 ＃＃");
            CDebug.Logx(CDEnum.BTL, "戦場シーンファイル　　：" + gamedata.battleData.field);
            CDebug.Logx(CDEnum.BTL, "戦場内戦闘位置　　　　：" + gamedata.battleData.point);
            CDebug.Logx(CDEnum.BTL, "作成敵師団インデックス：" + gamedata.battleData.enemyData);
            CDebug.Logx(CDEnum.BTL, "開始ラウンド　　　　　：" + gamedata.battleData.round);
            CDebug.Logx(CDEnum.BTL, "戦闘勝敗フラグ　　　　：" + gamedata.battleData.result);
            CDebug.Logx(CDEnum.BTL, "セレクタフラグ　　　　：" + gamedata.battleData.selector);

            // シーン切り替えフラグ
             m_sceneChanged =false;

            
            // Releases the background and face asset bundles before the scene switch.
            AssetLoad.AssetBundleUnMount("backimage");
            AssetLoad.AssetBundleUnMountContains("faces");

            // 戦闘シーンへ移行
            CDebug.Logx(CDEnum.BTL, "＋＋戦闘開始＋＋");

        }
        /// <summary>
        /// 戦闘開始ボタン
        /// </summary>
        public void BattleStart()
        {
            // Runs before the coroutine so the default lists are rebuilt from the party before
            // IsStartting changes playerPartyData.
            ReturnMemberList();
            StartCoroutine(IsStartting());

        }

        /// <summary>
        /// 作るテストデータ
        /// </summary>
        private void CreateUnitDatas()
        {
        }

        /// <summary>
        /// 装備データの追加
        /// </summary>
        /// <param name="dd"></param>
        /// <param name="ud"></param>
        private void EquipUnitData(DivisionData dd, UnitData ud)
        {


            // t stays -1 unless the unit's type is "装備".
            int t = -1;
            int cc = 0;

            // Finds the highest index from 1 up whose unit is null; e.g. units [a, null, b, null,
            // c] give cc = 3, and for equipment t = 4.
            for (int i = 1; i < dd.units.Count; i++)
            {
                if (dd.units[i].IsNull())
                {
                    cc = i;
                }
            }
            if (ud.unitDatas.type == "装備")
            {
                t = cc + 1;
            }
            // Places ud in division dd with slot arguments 0 and t.
            FunctionDataSet.Instance.divisionDataF.SetUnit(dd, 0, t, ud);

        }

        /// <summary>
        /// RemoveAll works on the list passed in, which is playerPartyData itself, so the empty
        /// slots are gone for the rest of the scene.
        /// </summary>
        private void CreatePlayerTest(List<PlayerPartyDatas> data)
        {
            // Stores the number of entries removed, for the log line below.
            int i = data.RemoveAll(a => a.memberID == "");
            CDebug.Logx(CDEnum.BTL, "data.count=" + data.Count.ToString() + " 削除数：" + i.ToString());

            CDebug.Logx(CDEnum.BTL, string.Join("/", data.ConvertAll<string>(a => a.memberID).ToArray()));

            CreateTestData.CreatePlayerTest(data);
        }




        /****************************
         * UseItem
         ***************************/
        List<String> itemIndex;
        public Dropdown useItemSetter;
        public Button add;
        public Button sub;

        /// <summary>
        /// Waits for initializeEnd, then rebuilds the item dropdown. itemIndex is filled in step
        /// with the options, so option index i maps to itemIndex[i].
        /// </summary>
        IEnumerator UseItemInit()
        {

            yield return new WaitForSecondsSkipFunc(-1.000f, () => { return (!initializeEnd); });

            // ユニットの一覧からIDだけ取得したリスト
            itemIndex = new List<string>();

            // 現在のSetterの中身を初期化
            useItemSetter.options.Clear();

            // 44より上のメンバを全表示
            for (int i = 44; i < UserDataSet.Save.itemData.Count; i++)
            {
                if (UserDataSet.Save.itemData[i].datas.flags == 4)
                {
                    // Option text is "[saveIndex]name:count".
                    useItemSetter.options.Add(new OptionData(string.Format("[{0}]{1}:{2}", i, UserDataSet.Save.itemData[i].datas.name, UserDataSet.Save.itemData[i].number)));
                    itemIndex.Add(UserDataSet.Save.itemData[i].datas.id);
                }

            }

            // 合わせUI上とデータを合わせる処理
            useItemSetter.RefreshShownValue();

        }

        // 現在のデータを読み込む
        public void SelectUseItems()
        {
            // Disables the minus button when the selected item's count is 0, so SubItems cannot be
            // pressed at zero.
            if (UserDataSet.Save.itemData.Find(a => a.datas.id == itemIndex[useItemSetter.value]).number == 0)
            {
                sub.interactable = false;
            }
            else
            {
                sub.interactable = true;
            }
        }
        public void AddItems()
        {

            // Adds one of the selected item, refreshes the minus button, then rebuilds the list so
            // the count text matches.
            FunctionDataSet.Instance.itemDataF.AddNumber(itemIndex[useItemSetter.value],1);

            SelectUseItems();
            StartCoroutine(UseItemInit());
        }
        public void SubItems()
        {
            // Same flow as AddItems but removes one.
            FunctionDataSet.Instance.itemDataF.SubNumber(itemIndex[useItemSetter.value], 1);

            SelectUseItems();
            StartCoroutine(UseItemInit());
        }
        /// <summary>
        /// Waits for initializeEnd, fills the map dropdown as "[i]title" and takes the initial map
        /// from its current value; the point is reset to -1.
        /// </summary>
        IEnumerator FieldInit()
        {

            yield return new WaitForSecondsSkipFunc(-1.000f, () => { return (!initializeEnd); });

            fieldMapSelector.options.Clear();
            for (int i = 0; i < fieldTitleList.Count; i++)
            {
                fieldMapSelector.options.Add(new OptionData(string.Format("[{0}]{1}", i, fieldTitleList[i])));
            }
            fieldMapSelector.RefreshShownValue();

            field = fieldfileList[fieldMapSelector.value];
            point = -1;
        }

        public void OnValueField()
        {

            // Dropdown handler: maps the chosen index into fieldfileList, so the two map lists
            // must stay index-aligned.
            CDebug.Logx(CDEnum.BTL, "--OnValueChanged(" + fieldMapSelector.value + ")");

            field = fieldfileList[fieldMapSelector.value];
            CDebug.Logx(CDEnum.BTL, "戦場選択=" + field);
        }
        public void SetLogEnabled(bool b)
        {
            logEnabled = b;
            CDebug.Logx(CDEnum.BTL, "ログスイッチ=" + logEnabled);

        }
        public void SetDebugWindow(bool b)
        {
            debugWindow = b;
            CDebug.Logx(CDEnum.BTL, "ウインドウスイッチ=" + debugWindow);

        }
        public void HpFullSet()
        {

        }
       

        /// <summary>
        /// Runs the deferred scene switch and recomputes StartButton every frame.
        /// </summary>
        private void Update()
        {
            if (!selected)
            {
                // Shows progress only while the scene is still loading.
                if (!loadend && !m_AsyncOpe.IsNull())
                {
                    loadText.text = "ロード：" + m_AsyncOpe.progress;

                }

                // Progress stops at 0.9 while activation is held back, so reaching 0.9 means
                // loading is done; once IsStartting clears m_sceneChanged, activation is allowed
                // exactly once.
                if ((!m_sceneChanged) && (m_AsyncOpe.progress >= 0.9f))
                {
                    m_AsyncOpe.allowSceneActivation = true;
                    m_sceneChanged = true;


                    loadend = true;
                    selected = true;

                }
            }

            if (!playerPartyData.IsNull())
            {
                // Start needs at least one member id that is not "" and an enemy index of 0 or
                // more.
                if (playerPartyData.Exists(a => a.memberID != "") && enemyPartyNumber > -1)
                {
                    StartButton.interactable = true;
                }
                else
                {
                    StartButton.interactable = false;
                }
            }


        }

        /// <summary>
        /// Marks the screen shown and unlocks input; finishes in a single step.
        /// </summary>
        public override IEnumerator OnOpen()
        {
            CDebug.Logx(CDEnum.BTL, "<color=red>BattleSelector.OnOpen() 実行</color>");

            IsShow = true;
            OnUnlockInput();

            yield break;
        }

        public override IEnumerator OnClose()
        {
            CDebug.Logx(CDEnum.BTL, "<color=red>BattleSelector.OnClose() 実行</color>");

            IsShow = false;
            yield break;
        }

        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }

        public override void OnKeyUpdate()
        {

        }
        public override void OnRightClick()
        {
        }

        public override void OnClick()
        {
        }
        /// <summary>
        /// One party slot: memberID "" and location -1 mean empty, and equipsID and equipDatas are
        /// parallel six-entry lists.
        /// </summary>
        public class PlayerPartyDatas
        {
            // メンバのリスト
            public string memberID;
            // 装備のリスト
            public List<string> equipsID;
            // 装備データのリスト
            public List<EquipsData> equipDatas;

            // パーティ内配置位置(初期含めて-1)
            public int location;

            /// <summary>
            /// Every new instance starts empty with six blank equipment entries.
            /// </summary>
            public PlayerPartyDatas()
            {
                Reset();
            }
            /// <summary>
            /// Shallow copy: memberID and location are copied, but both lists stay shared with the
            /// source.
            /// </summary>
            public PlayerPartyDatas Clone()
            {
                return (PlayerPartyDatas)MemberwiseClone();
            }
            public void Reset()
            {
                ResetData();
                ResetEquips();
            }
            /// <summary>
            /// Replaces the lists with new ones instead of clearing them, so any other object still
            /// holding the old lists keeps their contents.
            /// </summary>
            public void ResetEquips()
            {
                // 初期化
                equipsID = DataSetDef.SetInitialize<string>(6, "");
                // 装備[6]=<装備なし>
                equipDatas = new List<EquipsData>()
                { new EquipsData(), new EquipsData(), new EquipsData(), new EquipsData(), new EquipsData(), new EquipsData() };
            }
            /// <summary>
            /// n must be 0–5; the slot keeps its member and other equipment.
            /// </summary>
            public void ResetEquips(int n)
            {
                equipsID[n] = "";
                equipDatas[n].Reset();
            }
            public void ResetData()
            {
                // プレイヤ1の初期化
                memberID = "";
                location = -1;
                ResetEquips();

            }
            /// <summary>
            /// メンバ情報を丸々コピーする
            /// </summary>
            /// <param name="pd"></param>
            public void SetMember(PlayerPartyDatas pd, int n)
            {
                // Resets, then adopts pd's list references instead of copies, so afterwards this
                // slot and pd share equipment lists.
                ResetData();
                ResetEquips();

                memberID = pd.memberID;
                location = n;
                equipsID = pd.equipsID;
                equipDatas = pd.equipDatas;
            }
            /// <summary>
            /// メンバIDと位置を設定する
            /// </summary>
            /// <param name="s"></param>
            /// <param name="n"></param>
            public void SetMember(string s, int n)
            {
                // 新規パーティメンバ登録
                memberID = s;
                location = n;

                // The joined string is not stored, so the slot's equipment lists are left
                // untouched.
                JoinEquips();

            }


            /// <summary>
            /// Joins all six ids with '/', e.g. ["a","","b","","",""] gives "a//b///".
            /// </summary>
            public string JoinEquips()
            {
                return String.Join("/", equipsID.ConvertAll<String>(a=>a.ToString()).ToArray());
            }
            public void VewEquipsData()
            {
                Debug.Log("＋＋装備設定状況＋＋");
                for (int i = 0; i < equipDatas.Count; i++)
                {
                    // Format "{4:+#;-#;}" prints prefix 3 as "+3", -2 as "-2" and 0 as nothing.
                    Debug.Log(string.Format("　- [{0}：{1}] [{2}] {3} {4:+#;-#;}", i, equipDatas[i].category, equipDatas[i].id, equipDatas[i].name, equipDatas[i].prefix));
                }
            }
            /// <summary>
            /// One equipped item: dataset id, name and category, the "+N" prefix, the socket count
            /// and the names of the stones in its sockets.
            /// </summary>
            public class EquipsData
            {
                public string id;
                public string name;

                public string category;
                public int prefix;   //接頭語
                public int socket;   //ソケット
                public List<string> socketInfo;  //ソケットの中身

                public EquipsData()
                {
                    SetData();
                }

                // 装備のデータも消去
                public void Reset()
                {
                    SetData();
                }

                /// <summary>
                /// データ設定サブ
                /// </summary>
                public void SetData()
                {
                    id = "";
                    name = "";
                    prefix = 0;
                    category = "";
                    socket = 0;
                    // Each reset creates a new stone list rather than clearing the shared one.
                    socketInfo = new List<string>();
                }

                /// <summary>
                /// データ設定サブ
                /// </summary>
                public void SetData(string _id, string _name, string _category, int _prefix, int _socket, List<string> _socketInfo)
                {
                    Debug.Log(_id + _name);
                    id = _id;
                    name = _name;
                    category = _category;
                    prefix = _prefix;
                    socket = _socket;
                    // Keeps a reference to the list given; AddEquipData passes the slot's own list
                    // back in, so its contents survive an item change.
                    socketInfo = _socketInfo;
                }

            }

        }

    }
}
