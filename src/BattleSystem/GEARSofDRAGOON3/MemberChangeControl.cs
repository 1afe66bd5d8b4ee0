/*
 * Drives the in-battle member swap window. Hover and click handlers on the swap button decide
 * whether the window may open. Opening fills an 18-slot memberList of unit data IDs from the first
 * battle party's divisions and spawns one box per slot. The apply button writes the new order and
 * leader position back to the saved party and spends one gauge stock. memberList, its snapshot
 * originalMemberList and leaderID are the shared state, and ApplyCheck compares them to enable or
 * disable apply. Closing or applying destroys the spawned boxes and moves the back screen away,
 * and Start does the same once so the window begins hidden.
 */
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DataSet;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// 戦闘シーンに表示するメンバー交代UIを制御するクラスです。
    /// </summary>
    public class MemberChangeControl : MonoBehaviour
    {
        /// <summary>
        /// 戦闘の制御に関するクラスのインスタンスの参照です。
        /// コンストラクタを用いていないので、Unityのフィールドに入れて参照します。
        /// </summary>
        [SerializeField]
        private BattleView view;

        /// <summary>
        /// 戦闘の計算処理に関するクラスのインスタンスの参照です。
        /// コンストラクタを用いていないので、Unityのフィールドに入れて参照します。
        /// </summary>
        [SerializeField]
        private BattleCalc calc;

        /// <summary>
        /// UI制御に関するクラスのインスタンスの参照です。
        /// </summary>
        [SerializeField]
        private UiHandler ui;

        /// <summary>
        /// ユニット情報のインスペクタです。
        /// </summary>
        [SerializeField]
        private InformationScroll info;

        /// <summary>
        /// メンバー交代で使用する、ユニットの情報表示を行うメンバープレハブです。
        /// 設置場所で、見た目の大きさが変わります。親になるオブジェクトの大きさを極端に小さくすると読み込めなくなるので注意してください。
        /// </summary>
        [SerializeField]
        private List<GameObject> memberBoxPrefab;

        /// <summary>
        /// メンバー交代で使用する、メンバープレハブを設置するフィールド。
        /// 操作する順番が、上から左から、みたいに人が読む順番になっていないので(センターが3番目など)気をつける。
        /// </summary>
        [SerializeField]
        private List<GameObject> memberBoxField;

        private bool isApply;

        /// <summary>
        /// メニューを表示した際に、先頭に表示するユニットのデータIDです。
        /// </summary>
        public string leaderID = "";

        /// <summary>
        /// 入替え更新ボタンです。
        /// </summary>
        [SerializeField]
        private Button apply;

        /// <summary>
        /// 閉じるボタンです。
        /// </summary>
        [SerializeField]
        private Button close;

        /// <summary>
        /// プレイヤーの奥義ゲージ制御のインスタンスです。
        /// </summary>
        [SerializeField]
        private SpecialGaugeControl playerGauge;

        /// <summary>
        /// BLURからメンバー交代のUIを出している間だけ表示する背景画像のオブジェクトです。
        /// </summary>
        [SerializeField]
        private GameObject backScreen;

        /// <summary>
        /// メンバー交代の一式が入っているパネルのオブジェクトです。
        /// </summary>
        [SerializeField]
        private GameObject panel;

        /// <summary>
        /// パネルのRecttransformです。
        /// </summary>
        private RectTransform panelRect;

        /// <summary>
        /// 処理開始から変更を行うまでの並び順がコピーされます。
        /// ボタンのチェックと開始処理に用います。
        /// </summary>
        public List<string> originalMemberList;

        /// <summary>
        /// メンバーのユニットデータIDが格納されます。
        /// </summary>
        public List<string> memberList;

        /// <summary>
        /// メンバープレハブのインスタンスを別途参照しておきます。
        /// </summary>
        private List<GameObject> memberBoxs;

        /// <summary>
        /// メンバーチェンジの画面が表示しているかどうかのフラグです。
        /// </summary>
        public bool isView;

        /// <summary>
        /// メンバーチェンジの初期化処理をしているかどうかのフラグです。
        /// </summary>
        private bool isInit;

        /// <summary>
        /// 選択状態のフラグです。画面を閉じると解除されます。
        /// </summary>
        public bool selected;

        /// <summary>
        /// Defaults to -1, which is below every box index, since CreateInstance numbers boxes from
        /// 0.
        /// </summary>
        public int selectedNumber = -1;

        /// <summary>
        /// ドラゴン交代ボタンのホバー開始時に出る説明文です。
        /// </summary>
        /// <param name="b">ボタンに入っているスクリプトからの参照です。</param>
        public void OnEnter(ButtonEventData b)
        {
            // The base text is always shown. Each warning below is appended when its condition
            // holds; these are the two conditions that make OnOpen refuse, so the tooltip explains
            // why a click would fail.
            string txt = "パーティメンバーを入替えます。";

            // Same test as the first half of OnOpen's guard: swapping is refused while the current
            // commander's number is above topNumber.
            if (view.btlCtrl.currentCommander > view.btlCtrl.topNumber)
            {
                txt += "<color=#FF00FF>メンバーが先頭位置ではありません。</color>";
            }

            // Second half of OnOpen's guard: applying a swap spends one stock, so zero stock
            // blocks opening.
            if (UserDataSet.Save.partys.player.stock == 0)
            {
                txt += "<color=#FF0000>奥義ゲージが１つ必要です</color>";
            }

            info.Init(txt);
        }

        /// <summary>
        /// ドラゴン交代ボタンのホバー終了時に説明文をクリアすることなどを行います。
        /// </summary>
        /// <param name="b">ボタンに入っているスクリプトからの参照です。</param>
        public void OnExit(ButtonEventData b)
        {
            info.ClearText();
        }

        /// <summary>
        /// ドラゴン交代ボタンを押した際の、ボタンのスクリプトから呼ばれる処理です。
        /// メンバーを入替えるウィンドウを開き、特定の条件下なら入替えできないようにしています。
        /// </summary>
        /// <param name="b">ボタンに入っているスクリプトからの参照です。</param>
        public void OnOpen(ButtonEventData b)
        {
            // If either condition holds, only a sound plays, and memberList, the boxes and the
            // back screen stay as they were.
            if (view.btlCtrl.currentCommander > view.btlCtrl.topNumber || UserDataSet.Save.partys.player.stock == 0)
            {
                //再生
                SoundManager5.Instance.PlaySystem("", "effectaudio/TMA1_se16");
                return;
            }

            // Reset to 18 slots of DataSetDef.NULL before building, so slots that get no box stay
            // NULL and no order from a previous opening survives.
            memberList = DataSetDef.SetInitialize(18, DataSetDef.NULL);//メンバー欄の初期化
            InitMemberChangeWindow();
        }

        /// <summary>
        /// メンバー入替UIの閉じるボタンを押した際の処理です。
        /// </summary>
        /// <param name="b">ボタンに入っているスクリプトからの参照です。</param>
        public void OnClose(ButtonEventData b)
        {
            HideMemberChangeWindow();
        }

        /// <summary>
        /// メンバーの入替先を変更する際に、一つ前のユニットの選択を解除するメソッドです。
        /// </summary>
        /// <param name="index">ボタンのインデックスです。</param>
        public void CancelSelected(int index)
        {
            // Looks the control up under the field slot, not in memberBoxs, so index is a field
            // position and must be within memberBoxField.
            memberBoxField[index].GetComponentInChildren<MemberBoxControl>().SetSelected(false);
        }

        /// <summary>
        /// ドラゴン交代の更新ボタンを押したときの処理です。
        /// 奥義ゲージのストックを1減らして、他のユニットに命令権を渡しています。
        /// </summary>
        /// <param name="b">ボタンに入っているスクリプトからの参照です。</param>
        public void OnApply(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "　＋＋ メンバー入替え 更新");
            // isMemberChangeWait is raised only for the span of the save update below and is
            // lowered again before the window closes.
            ui.isMemberChange = true;
            ui.isMemberChangeWait = true;

            //プレイヤーパーティを作成する
            FunctionDataSet.Instance.partyDataF.SetPartyDataIdList(memberList);

            //リーダー位置を再設定する
            UserDataSet.Save.partys.player.SetLeader(GetLeaderPosition());

            //ストック奥義ゲージを消耗する
            var player = UserDataSet.Save.partys.player;
            // The party order and leader index are written before the stock is spent, and
            // RefreshStok then redraws the gauge from the lowered count. OnOpen's guard ensured
            // stock was at least 1 when the window opened.
            player.stock--;
            playerGauge.RefreshStok();

            SoundManager5.Instance.PlaySystem("", "effectaudio/SE0850_systemse_06");

            CDebug.Logx(CDEnum.BTL, "リーダー位置：" + UserDataSet.Save.partys.player.leader);

            ui.isMemberChangeWait = false;
            ui.SwitchStatusButton(false);

            // Closing last destroys the boxes; memberList keeps the applied order until the next
            // OnOpen resets it.
            HideMemberChangeWindow();
        }

        /// <summary>
        /// memberListからリーダー位置を出して返すメソッドです。
        /// </summary>
        /// <returns>memberListから割り出したリーダー位置。</returns>
        private int GetLeaderPosition()
        {
            // Finds the leader by unit ID rather than by slot, so the index after reordering is
            // returned. For example, if the leader's ID moved from slot 0 to slot 3, the result is
            // 3.
            for (int i = 0; i < memberList.Count; i++)
            {
                if (leaderID == memberList[i])
                {
                    return i;
                }
            }

            // -1 comes back when the leader's ID is no longer in memberList, and OnApply passes it
            // to SetLeader unchanged.
            return -1;//条件に合うメンバーがいなければ負数を返す
        }

        /// <summary>
        /// ドラゴン交代のパネルを出して、他の動作をストップさせ、
        /// ドラゴン交代のView状態に移行するメソッドです。
        /// </summary>
        private void InitMemberChangeWindow()
        {
            // Right-click is disabled and the panel kept transparent while the boxes are built;
            // both are restored once the fade starts.
            ui.rightClickPermit = false;
            panel.GetComponent<CanvasGroup>().alpha = 0f;
            isInit = true;

            panelRect = panel.GetComponent<RectTransform>();
            // A fresh list each time the window opens. InitBackScreen treats a null memberBoxs as
            // "never opened".
            memberBoxs = new List<GameObject>();

            CDebug.Logx(CDEnum.BTL, $"calc.battleParty[0].division.Count={calc.battleParty[0].division.Count}");
            CDebug.Logx(CDEnum.BTL, $"memberList.Count={memberList.Count}");
            // Walks the divisions in party order, so slot i shows division i, and CreateInstance
            // sets memberList[i] from that division.
            for (int i = 0; i < calc.battleParty[0].division.Count; i++)
            {
                DivisionData dd = calc.battleParty[0].division[i];
                if (dd.IsNull())
                {
                    CDebug.Logx(CDEnum.BTL, $"{memberList.Count} < {i} ");
                    // An empty division past the end of memberList gets no box. Within range, it
                    // produces an empty box and a NULL slot.
                    if (memberList.Count <= i)
                    {
                        continue;
                    }
                    else
                    {
                        memberList[i] = DataSetDef.NULL;
                    }
                }

                CreateInstance(i, dd);
            }

            // The snapshot is taken after every slot is filled, so ApplyCheck can tell whether the
            // order has changed since opening.
            originalMemberList = new List<string>(memberList);
            // Reads the first unit's data ID of the division at the saved leader index, so
            // GetLeaderPosition can find the leader again by ID after reordering.
            leaderID = calc.battleParty[0].division[UserDataSet.Save.partys.player.leader].units[0].unitDatas.id;

            // On open, memberList still equals its snapshot, so the apply button starts disabled.
            ApplyCheck();
            // Brings the back screen to (0,0); InitBackScreen moves it back to x = -1335 on close.
            backScreen.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            // Fades the panel from the alpha 0 set above to 1 over 0.25 seconds.
            panel.GetComponent<CanvasGroup>().DOFade(1f, 0.25f).SetEase(Ease.Linear);
            isInit = false;
            isView = true;
            ui.rightClickPermit = true;
        }

        /// <summary>
        /// memberListを一度読み込んで、順番を守って並び変えるメソッドです。
        /// </summary>
        public void CreateMemberBox()
        {
            // Rebuilds every box in memberList's current order instead of division order. Each ID
            // is matched to a non-empty division by its first unit's ID, and an ID with no match
            // becomes NULL with an empty box.
            DestroyMemberBox();
            for (int i = 0; i < memberList.Count; i++)
            {
                DivisionData dd = calc.battleParty[0].division.Find(a => !a.IsNull() && a.units[0].unitDatas.id == memberList[i]);
                if (dd.IsNull())
                {
                    memberList[i] = DataSetDef.NULL;
                }
                CreateInstance(i, dd);
            }
        }

        /// <summary>
        /// 入替え更新ボタン(apply)を押せるかどうかのチェックを行います。
        /// originalMemberListとmemberListの比較、
        /// リーダーが死んでいないかどうかを確認し、問題なかったら入替え更新ボタンを解除します。
        /// </summary>
        public void ApplyCheck()
        {
            CDebug.Logx(CDEnum.BTL, $"更新ボタンチェック[{originalMemberList.SequenceEqual(memberList)} / {CheckMemberList()} / {CheckMemberDeath()}]");
            // Apply stays disabled when nothing moved, when the first five slots are all empty, or
            // when none of them holds a living unit. Swapping two different filled slots while the
            // first five still hold a living unit enables it.
            if (originalMemberList.SequenceEqual(memberList) || CheckMemberList() || CheckMemberDeath())
            {
                CDebug.Logx(CDEnum.BTL, "更新ボタンNG");
                apply.interactable = false;
            }
            else
            {
                CDebug.Logx(CDEnum.BTL, "更新ボタンOK");
                apply.interactable = true;
            }
        }

        /// <summary>
        /// メンバー一覧が空ユニットだらけでないかどうかのチェック。
        /// </summary>
        /// <returns>メンバー5ユニットが空ユニット出ないかのチェック結果返す。</returns>
        private bool CheckMemberList()
        {
            int empty = 0;
            // Only the first five slots are counted, which are the ones CreateInstance gives the
            // first prefab; later slots never affect this check.
            for (int _i = 0; _i < 5; _i++)
            {
                empty += memberList[_i].IsEmpty() ? 1 : 0;
            }

            return empty == 5;
        }

        /// <summary>
        /// リーダーが死んでいないかどうかのチェック。
        /// </summary>
        /// <returns>リーダー位置がデスでないかの結果を返す。</returns>
        private bool CheckMemberDeath()
        {
            // Counts living units in the first five slots and returns true only when that count is
            // zero. For example, three filled slots that all have DEATH set give 0, which blocks
            // apply.
            int aliveLeader = 0;
            for (int i = 0; i < 5; i++)
            {
                if (memberList[i].IsEmpty())
                {
                    //Empty
                }
                else
                {
                    // An ID with no matching non-empty division adds nothing, the same as an empty
                    // slot.
                    var div = calc.battleParty[0].division.Find(a => !a.IsNull() && a.units[0].unitDatas.id == memberList[i]);
                    if (!div.IsNull())
                    {
                        aliveLeader += div.DEATH ? 0 : 1;
                    }
                }
            }

            if (aliveLeader <= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// メンバーボックスオブジェクトのインスタンスを作成し、
        /// 中身のデータを設定したうえで、所属させているリストにアイテムとして入れるための処理です。
        /// </summary>
        /// <param name="i">何番目のインスタンスを作っているか。</param>
        /// <param name="dd">作る対象のユニットの部隊データ。</param>
        private void CreateInstance(int i, DivisionData dd)
        {
            CDebug.Logx(CDEnum.BTL, $"番号：[{i}] {(dd.IsNull() ? "NULL" : dd.unique)}  memberBoxField[{memberBoxField.Count}]");

            int size = 0;
            // Slots 0 to 4 use memberBoxPrefab[0], and slot 5 onward uses memberBoxPrefab[1].
            if (i > 4)
            {
                size = 1;
            }

            //MemberBoxを設置する
            var instance = Instantiate(memberBoxPrefab[size], memberBoxField[i].transform);
            instance.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

            MemberBoxControl mbc = instance.GetComponent<MemberBoxControl>();
            // Stores the slot number on the box's button; it is the same index used for
            // memberBoxField and memberList.
            mbc.BUTTON.gameObject.GetComponent<ButtonExpander>().buttonIndex = i;

            //スプライトに情報を設定する
            mbc.SetMembers(dd, i);

            memberBoxs.Add(instance);
            // Writes the slot's ID so memberList matches the box just placed: NULL for an empty
            // division, otherwise its first unit's data ID.
            memberList[i] = dd.IsNull() ? DataSetDef.NULL : dd.units[0].unitDatas.id;
        }

        /// <summary>
        /// メンバー交換を終了し、初期化するメソッドです。
        /// </summary>
        public void HideMemberChangeWindow()
        {
            InitBackScreen();
        }

        /// <summary>
        /// ドラゴン交代のパネルを隠す代わりに背景を使用して、初期化するメソッドです。
        /// </summary>
        private void InitBackScreen()
        {
            // Moves the back screen to x = -1335 on every call, even before any window has been
            // built.
            backScreen.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1335, 0);

            // memberBoxs is null until the first InitMemberChangeWindow, so the call from Start
            // stops here and leaves the flags at their defaults.
            if (memberBoxs.IsNull())
            {
                return;
            }

            DestroyMemberBox();

            isInit = false;
            selected = false;
            isView = false;
        }

        /// <summary>
        /// コマンドウィンドウと、ドラゴン交代ウィンドウを初期化するメソッドです。
        /// メンバー交代に出したメンバーボックスのインスタンスを
        /// すべて取り払います。
        /// </summary>
        private void DestroyMemberBox()
        {
            // Destroys each box object that still exists, then empties the list so later calls do
            // not touch the same objects again.
            for (int i = 0; i < memberBoxs.Count; i++)
            {
                if (!memberBoxs[i].IsNull())
                {
                    Destroy(memberBoxs[i]);
                }
            }

            memberBoxs.Clear();
        }

        /// <summary>
        /// Runs InitBackScreen once so the window starts hidden.
        /// </summary>
        private void Start()
        {
            InitBackScreen();
        }

        private void Update()
        {
        }
    }
}
