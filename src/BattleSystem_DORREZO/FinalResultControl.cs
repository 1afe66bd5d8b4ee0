/*
 * Drives the final-result modal. Once game data exists, it makes itself the active modal and waits
 * for its window to be built before sliding the window into view. FinalResultView passes the
 * result data in through the three Get methods. CreateWindow then fills the payment texts, spawns
 * a VS panel for each battle and a panel for each merged treasure item, and sets isCreate to
 * release the slide-in. OnOpen or TagExec push the tag strings in tags into the view's cue queue,
 * and the view's completion callback returns through OnCallback. Closing moves to the modal node
 * "next", and OnClose slides the window out.
 */
using System;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using TMPro;
using CoreSystem;
using CoreSystem.SoundManager;

namespace BattleSystem_DORREZO
{
    /// <summary>
    /// 最終結果のコントロールを行うクラスです。
    /// </summary>
    public class FinalResultControl : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// View whose cue queue runs the result tags and which passes the decoded data back through
        /// the Get methods.
        /// </summary>
        [SerializeField] private FinalResultView       view;
        /// <summary>背景(暗幕)のゲームオブジェクト</summary>
        public GameObject       backGround;
        /// <summary>閉じるボタンのゲームオブジェクト</summary>
        public GameObject       close;
        /// <summary>ウィンドウのゲームオブジェクト</summary>
        public GameObject       Window;
        /// <summary>ＶＳ一覧の親オブジェクト</summary>
        public GameObject   vsDataParent;
        /// <summary>宝箱一覧の親オブジェクト</summary>
        public GameObject   treasureDataParent;
        /// <summary>支払の総額を表示するテキスト</summary>
        public TextMeshProUGUI  paymentText;
        /// <summary>支払の内訳を表示するテキスト</summary>
        public List<TextMeshProUGUI>    payment;
        /// <summary>戦闘回数を表示するテキスト</summary>
        public TextMeshProUGUI  clash;
        /// <summary>ＶＳ一覧のプレハブ</summary>
        public GameObject   vsDataPrefab;
        /// <summary>宝箱一覧のプレハブ</summary>
        public GameObject   treasureDataPrefab;
        /// <summary>勝敗登録無しの際に適用するマテリアル</summary>
        public Material     grayscale;
        /// <summary>ラグナタイプの画像ファイル<b>[0～12]</b>は軍種のロゴを入れる</summary>
        public List<Sprite>     ragnas;
        /// <summary>お手伝いの画像</summary>
        public GameObject        next;
        /// <summary>ＶＳ一覧の配列</summary>
        private List<GameObject>    vsDataPanels;
        /// <summary>宝箱一覧の配列</summary>
        private List<GameObject>    treasureDataPanels;

        /// <summary>
        /// Payment summary shown by CreateWindow; GetPaymentCode replaces it, so only the last
        /// object passed in is displayed.
        /// </summary>
        private FinalResultPaymentCode paymentCode;
        /// <summary>
        /// One entry per battle, and each entry becomes one VS panel in CreateWindow.
        /// </summary>
        private List<FinalResultBattleCode> battleCode;
        /// <summary>
        /// Received treasure entries; CreateWindow rewrites this list in place into one entry per
        /// item id, sorted by id.
        /// </summary>
        private List<FinalResultTreasureCode> TreasureCode;
        /// <summary>
        /// Filled by CreateFinalResultTagTest when test is on; OnOpen feeds these strings into the
        /// view's cue queue.
        /// </summary>
        private List<string> tags;
        /// <summary>
        /// Set false when TagExec starts a cue run and back to true when OnCallback reports that
        /// the run finished.
        /// </summary>
        private bool tagExec;
        private bool unLockFlag;

        /// <summary>
        /// Becomes true at the end of CreateWindow; ShowMove holds the sound and the slide-in until
        /// then.
        /// </summary>
        private bool isCreate;
        private bool isShow;
        /// <summary>
        /// Set when the slide-in tween completes.
        /// </summary>
        private bool onSkilp;

        /// <summary>
        /// Reads the saved game data on every access; MainStart waits until it is no longer null.
        /// </summary>
        private DataSet.GameData gamedata{ get{ return UserDataSet.Save.gameData; } }

        /// <summary>
        /// When set, Start fills tags with random sample results before the main start runs.
        /// </summary>
        [SerializeField] private bool test;
        /// <summary>
        /// 初期化関数(Start())。
        /// </summary>
        private void Start()
        {
            // The lists are created here so that CreateWindow and OnOpen can iterate them even
            // before any data has arrived.
            paymentCode = new FinalResultPaymentCode();
            battleCode = new List<FinalResultBattleCode>();
            TreasureCode = new List<FinalResultTreasureCode>();
            tags = new List<string>();
            vsDataPanels = new List<GameObject>();
            treasureDataPanels = new List<GameObject>();
            // Runs before MainStart so the sample tags are already in place when the modal opens.
            if (test) CreateFinalResultTagTest();
            StartCoroutine(MainStart());
        }

        /// <summary>
        /// Builds a random result as tag strings. It adds one payment tag per battle, then one tag
        /// per battle, then one per treasure item, and finally a createResult tag that makes the
        /// view build the window.
        /// </summary>
        private void CreateFinalResultTagTest()
        {
            FinalResultPaymentCode paym = new FinalResultPaymentCode();
            List<FinalResultBattleCode> battleTest = new List<FinalResultBattleCode>();
            List<FinalResultTreasureCode> TreasureTest = new List<FinalResultTreasureCode>();

            // 支払パートのテストレスポンス作成
            for(int j=0; j<4; j++) paym.payment[j] = UnityEngine.Random.Range(0, 9999);

            // 戦闘数は１～１１回でランダムで生成される
            paym.battles = UnityEngine.Random.Range(1, 12);
            // Each pass builds one battle with 1 to 3 divisions per side, because Range's integer
            // upper bound is exclusive; for the same reason battles is 1 to 11 and the four fixed
            // payment slots hold 0 to 9998.
            for(int i=0; i<paym.battles; i++)
            {
                // ----戦闘数の分のテストレスポンス作成------------
                FinalResultBattleCode battle = new FinalResultBattleCode();

                Debug.Log("----第" + (i + 1) + "戦闘----");
                int userLcount = UnityEngine.Random.Range(1, 4);
                Debug.Log("　自軍レギオン数：" + userLcount);
                int enemyLcount = UnityEngine.Random.Range(1, 4);
                Debug.Log("　敵軍レギオン数：" + enemyLcount);

                battle.index = i + 1;
                // side 0 or 1 picks the invader label, and result falls between -3 and 6.
                battle.side = UnityEngine.Random.Range(0, 2);
                if (battle.side == 0)
                    battle.invader       = "<color＝#84c1ff>地球帝国宇宙軍</color>";
                else
                    battle.invader       = "<color＝#ff8484>エグゼリオ変動重力源</color>";
                battle.result    = UnityEngine.Random.Range(-3, 7);

                // 敵キャラ数を現在のレギオン数から乱数作成------------
                for (int j = 0; j < enemyLcount; j++)
                {
                    FinalResultBattleCode.Divisions div = new FinalResultBattleCode.Divisions();

                    div.name     = "第" + UnityEngine.Random.Range(0, 999) + "即応大隊";
                    // damage stays below maxHp, so hp is at least 1; for maxHp 2000 and damage
                    // 500, hp is 1500 and percent is 0.75.
                    int maxHp    = UnityEngine.Random.Range(1530, 45000);
                    div.damage   = UnityEngine.Random.Range(0, maxHp);
                    div.hp       = maxHp - div.damage;
                    div.percent  = (float)div.hp / (float)maxHp;

                    battle.enemys.Add(div);
                    // Slot 4 totals the damage of enemy divisions across all battles so far, and
                    // slot 5 does the same for player divisions below, so the payment list must
                    // hold at least six entries.
                    paym.payment[4] += div.damage;
                }
                // ---------------------------------------------
                // ユーザーキャラのテストレスポンス作成------------
                for (int j = 0; j < userLcount; j++)
                {
                    FinalResultBattleCode.Divisions div = new FinalResultBattleCode.Divisions();

                    div.name     = "第" + UnityEngine.Random.Range(0, 999) + "魔道大隊";
                    int maxHp    = UnityEngine.Random.Range(1530, 45000);
                    div.damage   = UnityEngine.Random.Range(0, maxHp);
                    div.hp       = maxHp - div.damage;
                    div.percent  = (float)div.hp / (float)maxHp;

                    battle.players.Add(div);
                    paym.payment[5] += div.damage;
                }
                // ---------------------------------------------

                // １戦闘の完成
                tags.Add(paym.Encode());

                // The payment tag added just before this line carries the running totals, so each
                // later payment tag has larger slot 4 and 5 sums.
                battleTest.Add(battle);
            }

            Debug.Log("battleTest.Count=" + battleTest.Count);
            // Battle tags come after all payment tags, in battle order.
            for(int i=0; i<battleTest.Count; i++)
            {
                tags.Add(battleTest[i].Encode());
            }

            List<string> treasure = new List<string>();
            int count = 0;
            // The bound is drawn again on every check, so the loop stops the first time count
            // reaches a freshly drawn value between battles and three times battles minus one;
            // with one battle that value is 1 or 2.
            while(count < UnityEngine.Random.Range(paym.battles, paym.battles * 3))
            {
                // レアリティ９９未満の任意のデータを乗せる
                DataSet.ItemDataSet item;
                // Redraws until it hits a consumable with an id and a rarity under 99; the item
                // table must contain at least one such item, or this loop never ends.
                do
                {
                    // 条件に合わない場合は引き直す
                    item = DataSet.LDItemDataSet.Instance[UnityEngine.Random.Range(0, DataSet.LDItemDataSet.Instance.Count)];
                } while (item.id.IsEmpty() || item.flags != DataSet.ItemDataSet.ItemTypeFlags.Consume || item.rare >= 99);

                treasure.Add(item.id);
                count++;
            }
            int count2=0;
            // Uses the same redrawn bound, here from 0 up to 64 per battle minus one; if the first
            // draw is 0, no trophies are added.
            while(count2 < UnityEngine.Random.Range(0, paym.battles * 64))
            {
                // レアリティ９９未満の任意のデータを乗せる
                DataSet.ItemDataSet item;
                // Trophies only need the VsTrophy type and a rarity under 99; the id is not
                // checked here.
                do
                {
                    // 条件に合わない場合は引き直す
                    item = DataSet.LDItemDataSet.Instance[UnityEngine.Random.Range(0, DataSet.LDItemDataSet.Instance.Count)];
                } while (item.flags != DataSet.ItemDataSet.ItemTypeFlags.VsTrophy || item.rare >= 99);

                treasure.Add(item.id);
                count2++;
            }
            // Each drawn id becomes its own entry with count 1, and CreateWindow merges the
            // duplicates later.
            foreach(var item in treasure)
            {
                FinalResultTreasureCode treasureInfo = new FinalResultTreasureCode();
                treasureInfo.id = item;
                treasureInfo.count = 1;
                treasureInfo.name = DataSet.LDItemDataSet.Instance.Find(a => a.id == item).name;
                TreasureTest.Add(treasureInfo);
            }

            Debug.Log("TreasureTest.Count=" + TreasureTest.Count);
            for(int i=0; i<TreasureTest.Count; i++)
            {
                tags.Add(TreasureTest[i].Encode());
            }

            // Must come last, because the view's createResult handler builds the window from what
            // the earlier tags decoded.
            tags.Add("createResult");
        }
        private void CreateFinalResultTag()
        {
        }
        /// <summary>
        /// [外部] 支払い情報を渡す。
        /// </summary>
        /// <param name="c">支払情報</param>
        public void GetPaymentCode(FinalResultPaymentCode c)
        {
            Debug.Log("FinalResultPaymentCode　代入");
            paymentCode = c;
        }
        /// <summary>
        /// [外部] 戦闘情報を渡す。
        /// </summary>
        /// <param name="c">戦闘情報</param>
        public void GetBattleCode(List<FinalResultBattleCode> c)
        {
            Debug.Log("FinalResultBattleCode　代入");
            battleCode = c;
        }
        /// <summary>
        /// [外部] 取得情報を渡す。
        /// </summary>
        /// <param name="c">取得情報</param>
        public void GetTreasureCode(List<FinalResultTreasureCode> c)
        {
            Debug.Log("FinalResultTreasureCode　代入");
            // The caller's list object is kept, so the Clear and refill in CreateWindow also
            // change the caller's list.
            TreasureCode = c;
        }
        /// <summary>
        /// <para>ウィンドウ作成を行います。</para>
        /// <para>[戦闘情報]をＶＳ一覧に[取得情報]を宝箱一覧にそれぞれ自動計算で追加します。</para>
        /// </summary>
        /// <returns>コルーチン</returns>
        public IEnumerator CreateWindow()
        {
            Debug.Log("結果画面作成開始：" + paymentCode.battles );

            // Loops over the data's payment count, so the payment text list needs at least that
            // many entries; the format "#,0" shows 12345 as 12,345.
            for (int i = 0; i < paymentCode.payment.Count; i++)
            {
                // 支払い総額
                payment[i].text = paymentCode.payment[i].ToString("#,0");
            }
            // 戦闘回数
            clash.text = paymentCode.clash.ToString();

            Debug.Log("戦闘：" + battleCode.Count);
            for(int i=0; i<battleCode.Count; i++)
            {
                // ＶＳ一覧表示
                Debug.Log("---第" + battleCode[i].index + "戦闘表示処理-------------");
                // Each battle gets one VS panel under vsDataParent, initialised with this control
                // and its battle data, and the panel is kept in vsDataPanels.
                GameObject vsData = Instantiate(vsDataPrefab, vsDataParent.transform) as GameObject;
                Debug.Log("　自軍レギオン数[" + i + "]：" + battleCode[i].players.Count);
                Debug.Log("　敵軍レギオン数[" + i + "]：" + battleCode[i].enemys.Count);
                vsData.GetComponent<VsDivisionDataControl>().Init(this, battleCode[i]);
                vsDataPanels.Add(vsData);
            }

            Debug.Log("獲得：" + TreasureCode.Count);
            // 同一アイテムをカウント集計する
            var Compilation = new Dictionary<string, int>();
            // Sums the counts per item id; entries (A,1), (B,2) and (A,3) give A=4 and B=2.
            foreach(var item in TreasureCode)
            {
                if(Compilation.ContainsKey(item.id))
                {
                    Compilation[item.id] += item.count;
                }
                else
                {
                    Compilation.Add(item.id, item.count);
                }
            }
            // 古いリストを削除し、整頓されたリストを作成
            TreasureCode.Clear();
            // Refills the same list in key order; ids whose item lookup returns nothing are
            // dropped and get no panel.
            foreach (var item in Compilation.OrderBy(a => a.Key))
            {
                FinalResultTreasureCode treasureInfo = new FinalResultTreasureCode();
                var itemInfo = DataSet.LDItemDataSet.Instance.Find(a => a.id == item.Key);
                if(!itemInfo.IsNull())
                {
                    treasureInfo.id = item.Key;
                    treasureInfo.count = item.Value;
                    treasureInfo.name = itemInfo.name;
                    TreasureCode.Add(treasureInfo);
                }
            }

            Debug.Log("TreasureTest.Count=" + TreasureCode.Count);
            // Creates one treasure panel per merged item, in the sorted order.
            for(int i=0; i<TreasureCode.Count; i++)
            {
                // 宝箱一覧表示
                GameObject treasureData = Instantiate(treasureDataPrefab, treasureDataParent.transform) as GameObject;
                treasureData.GetComponent<VsTreasureDataControl>().Init(this, TreasureCode[i]);
                treasureDataPanels.Add(treasureData);
            }

            // Moves the arrow 60 units right over one second and restarts it endlessly; HideMove
            // kills this tween.
            next.GetComponent<RectTransform>().DOAnchorPosX(60, 1).SetRelative(true).SetLoops(-1, LoopType.Restart);
            // Releases ShowMove, which has been waiting for this flag.
            isCreate = true;

            yield break;
        }

        private void GoNode()
        {
            // Passes control to the modal node named next.
            CoreModalControl.Instance.RestorModalGoNode("next");
        }
        /// <summary>
        /// 更新関数(Update())。
        /// </summary>
        private void Update()
        {
        }

        /// <summary>
        /// Mounts the page-turn sound bundle, waits for isCreate, plays the sound, then slides the
        /// window to Y 0 over half a second with an overshooting ease.
        /// </summary>
        private IEnumerator ShowMove()
		{
            yield return AssetLoad.AssetBundleMount("effectaudio/ads06_book_page_01");
            yield return new WaitForSecondsSkipFunc(-1f, () => !isCreate);
            AudioClip playSE = AssetLoad.Load<AudioClip>("effectaudio/ads06_book_page_01");
            SoundManager5.Instance.PlaySound("", playSE, 0f);
			yield return Window.GetComponent<RectTransform>().DOAnchorPosY(0, 0.5f).SetEase(Ease.OutBack).
            OnComplete(()=> 
            {
                onSkilp = true;
            }).
                WaitForCompletion(); 
            
		}

        /// <summary>
        /// メインループスターター
        /// </summary>
        private IEnumerator MainStart()
        {
            // ゲームデータのセットアップ待ち
            yield return new WaitForSecondsSkipFunc(-1f, () => gamedata.IsNull());
            Debug.Log("***メインループスターター***");
            // Reached only after the game data is available.
            View();
        }
        public void View()
        {
            Debug.Log("＋＋モーダル化[" + gameObject.name + "]＋＋＋");
            // Registers this object as the active modal before the slide-in starts.
            CoreModalControl.Instance.ActiveModal(gameObject);
            StartCoroutine(ShowMove());
        }
        public void Close()
        {
            GoNode();
        }
        /// <summary>
        /// 非表示動作のメソッド周り
        /// </summary>
        private IEnumerator HideMove()
        {
            // Stops the looping arrow tween so it doesn't keep running on the hidden window.
            next.GetComponent<RectTransform>().DOKill();
            // Slides the window up to Y 720 over half a second with an InBack ease; OnClose waits
            // for this tween to finish.
            yield return Window.GetComponent<RectTransform>().DOAnchorPosY(720, 0.5f).SetEase(Ease.InBack)
                .WaitForCompletion();
        }

        /// <summary>
        /// タグ情報を実行する。
        /// </summary>
        /// <param name="tags">タグ情報。</param>
        public void TagExec(List<string> tags)
        {
            Debug.Log("<color=red><b>　->TagExec() tags.Count=" + tags.Count + "</b></color>");
            // Clears earlier cues so that only the given tags run.
            view.ResetCue();
            foreach (var s in tags)
            {
                view.AddCue(s);
            }
            // 実行完了フラグを下ろす
            tagExec = false;

            Debug.Log("---タグ実行開始(" + tagExec + ")---");
            // When the run finishes, OnCallback receives unLockFlag and sets tagExec back to true.
            view.ExecCue(() => OnCallback(unLockFlag));
        }
        /// <summary>
        /// <para>タグ実行のコールバック処理。</para>
        /// <para>タグの実行完了時に呼ばれ、必要に応じて入力ロックを解除する。</para>
        /// </summary>
        /// <param name="b">入力ロックを解除するかどうか</param>
        public void OnCallback(bool b)
        {
            Debug.Log("<color=magenta><b>タグ実行コールバック(" + b + ")</b></color>");
            // Input is unlocked only when b is true, but tagExec is set in every case.
            if (b)
            {
                OnUnlockInput();
            }
            tagExec = true;
        }

        public override IEnumerator OnOpen()
        {
            Debug.Log("<color=red><b>　->OnOpen(isShow:" + IsShow + ") tagCode.Count=" + tags.Count + "</b></color>");
            /**
             *	キルされた時再度表示する処理が入る
             **/
            if (IsShow)
            {
                // Already shown: skips requeuing the tags and only runs the completion callback.
                OnCallback(unLockFlag);
            }
            else
            {
                // Marked as shown first, so a repeated OnOpen takes the branch above.
                IsShow = true;

                view.ResetCue();
                foreach (var s in tags)
                {
                    view.AddCue(s);
                }

                Debug.Log("unLockFlag=" + unLockFlag);
                view.ExecCue(() => OnCallback(unLockFlag));
            }

            // Input is unlocked on both paths, whatever the value of unLockFlag.
            OnUnlockInput();
            yield break;
        }
        public override IEnumerator OnClose()
        {
            Debug.Log("<color=red>FinalResultControl.OnClose() 実行</color>");
            // Cleared before the slide-out, so the next OnOpen queues the tags again.
            IsShow = false;
            yield return HideMove();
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
            // A right click closes the window only while it is shown.
            if (IsShow)
            {
                Close();
            }
        }
        public override void OnClick()
        {
        }
    }
}
