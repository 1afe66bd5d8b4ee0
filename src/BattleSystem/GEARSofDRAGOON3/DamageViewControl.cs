/*
 * Shows floating damage and heal numbers over a battle unit with DamageNumbersPro prefabs, plays a
 * sound effect, updates the unit's total-damage and hit-count labels, and then waits for a click
 * or a timer before destroying itself. Each Create method loads one value from an ActionCode into
 * shared fields (mode, damages, soundFile, parents, unitMotion, the two label references) and
 * starts the ViewDamageNumbers coroutine. The coroutine copies mode and damages before its first
 * wait, so a later Create call can change the fields without changing numbers already queued.
 * view.isViewDamageValues goes up in each Create method and down in Delete.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using CoreSystem;
using CoreSystem.SoundManager;
using DamageNumbersPro;

namespace BattleSystem.GEARSofDRAGOON3 {

  /// <summary>
  // ダメージ/回復表示ビュー
  /// </summary>
  public class DamageViewControl : PanelViewBase {
    /**
    * ビュー設定 
    */
    [SerializeField]
    private BattleCalc calc;
    [SerializeField]
    private BattleExec exec;
    [SerializeField]
    private BattleControl ctrl;
    [SerializeField]
    private List<GameObject> damagePrefabs;
    //
    // パネル

    [SerializeField]
    protected Image plate;
    [SerializeField]
    protected Image attribute;
    //
    // 座標
    [SerializeField]
    private float xoffset;
    //////////////////////////
    //
    private enum Prefabs
    {
      /// <summary>
      /// The order matches the indices ViewDamageNumbers uses on damagePrefabs through mode. Values
      /// above 1 are treated as recovery, so the 2 and 3 set in CreateRecoveryNumbers select HealHP
      /// and HealMP.
      /// </summary>
      DamageHP , DamageMP , HealHP , HealMP
    }
    //////////////////////////
    //
    private int mode = 0;
    [SerializeField]
    private AudioClip soundTest;
    private string soundFile;
    /// <summary>
    /// Hit count shown in the "Hit!" label. It is copied from code.combo each time a total is
    /// shown.
    /// </summary>
    private int viewHit = 0;
    /// <summary>
    /// Running total on this instance. Only damages[0] is added to it, and only on the main-damage
    /// path.
    /// </summary>
    private int viewTotal = 0;
    /// <summary>
    /// Base pause in seconds, scaled by view.xWait. It is used after each spawned number and before
    /// the click wait starts.
    /// </summary>
    private readonly float viewDelay = 0.25f;
    /// <summary>
    /// Holds two entries: index 0 is added to the running total and index 1 is the number spawned.
    /// For example, an extra of "120" gives {0, 120}, so 120 appears and the total does not change.
    /// </summary>
    private List<int> damages = new List<int>();
    /// <summary>
    /// -1 means no tint. Only CreateSubDamageNumbers sets it, and the value stays for later numbers
    /// on the same instance.
    /// </summary>
    private int attributeColor = -1;
    /// <summary>
    /// 属性カラー
    /// </summary>
    private readonly List<string> attributeColors = new List<string>
    {
      "#4169e1", "#ff8c00", "#32cd32", "#ff7f50", "#ffd700", "#7fffd4", "#ba55d3",
    };
    //
    // 親データ
    private Transform parents;
    private UnitMotionControl unitMotion;
    private TextMeshProUGUI totalPrefab;
    private TextMeshProUGUI hitPrefab;
    private ActionCode code;
    /// <summary>
    /// クリック待機中
    /// </summary>
    private bool isClickWait = false;
    /// <summary>
    /// ダメージナンバー速度
    /// </summary>
    private float DmVelocityWait => 2 - ctrl.view.optionData.battleOption.waitTime;


    // 初期化
    public void Initialize(int unit, Camera cam, GameObject obj, Transform target, Vector2 offset, BattleView bv, UnitMotionControl umc)
    {
      // The enemy-side overload calls Init first, then sets the camera, then converts the target
      // transform plus offset into a panel position.
      CDebug.Logx(CDEnum.BTL, $"初期化カメラ設定＆座標変換(敵軍側)");
      Init(unit, bv, umc);
      SetCamera(cam, obj);
      OnConvert(target, offset);
    }

    // 初期化(自軍配置なのでカメラ情報と座標変換が必要無し)
    public void Initialize(int unit, BattleView bv, UnitMotionControl umc)
    {
      // Ally-side units need only Init; no camera or position conversion is done.
      CDebug.Logx(CDEnum.BTL, $"初期化カメラ設定＆座標変換(自軍側)");
      Init(unit, bv, umc);
    }
    // 回復数値を作成
    public void CreateRecoveryNumbers(ActionCode ac, Transform p, UnitMotionControl u)
    {
      // 番号更新
      view.isViewDamageValues++;
      code = ac;
      mode = ac.viewMode;
      CDebug.Logx(CDEnum.BTL, $"<b>!!! [mode:{mode}] ダメージナンバー作成(吸収)!!! [{ac.index}]</b>");
      CDebug.Logx(CDEnum.BTL, $"※吸収変換 [{mode}]");
      // Starts one coroutine per recovery entry. Each coroutine copies mode and damages before it
      // waits, so every entry keeps its own value even though the fields are overwritten on the
      // next pass.
      for (var i = 0; i < ac.recovery.Count; i++)
      {
        // A new list is built on each pass rather than cleared, because an earlier coroutine still
        // holds a reference to the previous list.
        damages = new List<int> { 0, int.Parse(ac.recovery[i]) };
        // The first entry uses prefab 2 and the second uses prefab 3.
        mode = 2 + i;
        soundFile = ac.sound;
        parents = p;
        unitMotion = u;
        totalPrefab = unitMotion.viewTotalObject.GetComponent<TextMeshProUGUI>();
        hitPrefab = unitMotion.viewHitNumberObject.GetComponent<TextMeshProUGUI>();
        totalPrefab.text = "";
        hitPrefab.text = "";
        // ダメージナンバーを表示する
        if (damages[1] > 0) StartCoroutine(ViewDamageNumbers(0.75f));
      }
    }
    // MPダメージ数値を作成
    public void CreateMpDamageNumbers(ActionCode ac, Transform p, UnitMotionControl u)
    {
      // 番号更新
      view.isViewDamageValues++;
      code = ac;
      mode = ac.viewMode;
      CDebug.Logx(CDEnum.BTL, $"<b>!!! [mode:{mode}] ダメージナンバー作成(MP)!!! [{ac.index}]</b>");
      // ダメージ値を設定
      damages.Clear();
      damages.Add(0);
      // extra must be an integer string; int.Parse throws on anything else.
      damages.Add(int.Parse(ac.extra));
      soundFile = ac.sound;
      parents = p;
      unitMotion = u;
      totalPrefab = unitMotion.viewTotalObject.GetComponent<TextMeshProUGUI>();
      hitPrefab = unitMotion.viewHitNumberObject.GetComponent<TextMeshProUGUI>();
      totalPrefab.text = "";
      hitPrefab.text = "";
      // ダメージナンバーを表示する
      StartCoroutine(ViewDamageNumbers(0.5f, ac));
    }
    // 追加ダメージ数値を作成
    public void CreateAddDamageNumbers(ActionCode ac, Transform p, UnitMotionControl u)
    {
      // 番号更新
      view.isViewDamageValues++;
      code = ac;
      mode = ac.viewMode;
      CDebug.Logx(CDEnum.BTL, $"<b>!!! [mode:{mode}] ダメージナンバー作成(追加)!!! [{ac.index}]</b>");
      // ダメージ値を設定
      damages.Clear();
      damages.Add(0);
      damages.Add(int.Parse(ac.additional));
      soundFile = ac.sound;
      parents = p;
      unitMotion = u;
      totalPrefab = unitMotion.viewTotalObject.GetComponent<TextMeshProUGUI>();
      hitPrefab = unitMotion.viewHitNumberObject.GetComponent<TextMeshProUGUI>();
      totalPrefab.text = "";
      hitPrefab.text = "";
      // ダメージナンバーを表示する
      StartCoroutine(ViewDamageNumbers(0.25f));
    }
    // サブダメージ数値を作成
    public void CreateSubDamageNumbers(int n, ActionCode ac, Transform p, UnitMotionControl u)
    {
      // 番号更新
      view.isViewDamageValues++;
      code = ac;
      mode = ac.viewMode;
      CDebug.Logx(CDEnum.BTL, $"<b>!!! [mode:{mode}] ダメージナンバー作成(属性)!!! [{ac.index}]</b>");
      // ダメージ値を設定
      damages.Clear();
      damages.Add(0);
      damages.Add(int.Parse(ac.sub[n]));
      // Picks one of the seven attributeColors entries (0–6) for this number.
      attributeColor = ac.attribute[n];
      soundFile = ac.sound;
      parents = p;
      unitMotion = u;
      totalPrefab = unitMotion.viewTotalObject.GetComponent<TextMeshProUGUI>();
      hitPrefab = unitMotion.viewHitNumberObject.GetComponent<TextMeshProUGUI>();
      totalPrefab.text = "";
      hitPrefab.text = "";
      // ダメージナンバーを表示する
      StartCoroutine(ViewDamageNumbers(0.25f, ac));
    }
    // 回復数値を作成
    public void CreateHealNumbers(ActionCode ac, Transform p, UnitMotionControl u)
    {
      // 番号更新
      view.isViewDamageValues++;
      code = ac;
      mode = ac.viewMode;
      CDebug.Logx(CDEnum.BTL, $"<b>!!! [mode:{mode}] ダメージナンバー作成(ヒール)!!! [{ac.index}]</b>");
      // ダメージ値を設定
      damages.Clear();
      damages.Add(0);
      damages.Add(int.Parse(ac.heal));
      soundFile = ac.sound;
      parents = p;
      unitMotion = u;
      totalPrefab = unitMotion.viewTotalObject.GetComponent<TextMeshProUGUI>();
      hitPrefab = unitMotion.viewHitNumberObject.GetComponent<TextMeshProUGUI>();
      totalPrefab.text = "";
      hitPrefab.text = "";
      // ダメージナンバーを表示する
      StartCoroutine(ViewDamageNumbers());
    }
    // ダメージ数値を作成
    public void CreateDamageNumbers(ActionCode ac, Transform p, UnitMotionControl u)
    {
      // 番号更新
      view.isViewDamageValues++;
      code = ac;
      mode = ac.viewMode;
      CDebug.Logx(CDEnum.BTL, $"<b>!!! [mode:{mode}] ダメージナンバー作成(メイン)!!! [{ac.index}]</b>");
      // ダメージ値を設定
      damages = ac.main.Select(int.Parse).ToList();
      soundFile = ac.sound;
      parents = p;
      unitMotion = u;
      totalPrefab = unitMotion.viewTotalObject.GetComponent<TextMeshProUGUI>();
      hitPrefab = unitMotion.viewHitNumberObject.GetComponent<TextMeshProUGUI>();
      totalPrefab.text = "";
      hitPrefab.text = "";
      // ダメージナンバーを表示する
      StartCoroutine(ViewDamageNumbers(ac: ac));
    }
    // ダメージ数値を表示
    private IEnumerator ViewDamageNumbers(float delay = 0.0f, ActionCode ac = null)
    {
      // 回復値ごとに始まるので、待つ前にその値を持つ
      int mode = this.mode;
      List<int> damages = this.damages;
      CDebug.Logx(CDEnum.BTL, " [" + code.index + "]＋＋ダメージ表示[" + unitMotion.name + "][Mode:" + mode + "]");
      // The delay scales with view.xWait; for example, 0.25 with an xWait of 2 waits 0.5 seconds
      // of real time.
      yield return new WaitForSecondsRealtime(delay * view.xWait);
      // ダメージナンバーを格納するリストを初期化
      var damageNumbers = new List<DamageNumber>();
      CDebug.Logx(CDEnum.BTL, $" ダメージ値 [{(mode > 1 ? "回復" : "ダメージ")}]　[累計：{damages[0]} / 現在：{damages[1]}]");
      //
      // ビュー・ダメージナンバーを生成して、リストに追加する
      damageNumbers.Add(damagePrefabs[mode].GetComponent<DamageNumber>().Spawn(parents.transform.localPosition, damages[1]));
      // SEを鳴らす
      SoundManager5.Instance.PlaySound("", soundFile, 0.0f);
      // ダメージナンバーを順次表示する
      for (var i = 0; i < damageNumbers.Count; i++)
      {
        // The rise speed is multiplied by 2 minus the option's waitTime; for example, a waitTime
        // of 0.5 gives 1.5 times the prefab's speed.
        damageNumbers[i].velocitySettings.minY *= DmVelocityWait;
        damageNumbers[i].velocitySettings.maxY *= DmVelocityWait;
        // Lifetime stretches with the same xWait that scales the delays.
        damageNumbers[i].lifetime *= ctrl.view.xWait;
        //
        Vector2 position = new Vector2(UnityEngine.Random.Range(-xoffset, xoffset) + parents.GetComponent<RectTransform>().anchoredPosition.x, 0);
        // The x position is the parent's anchored x plus a random shift within ±xoffset, and y is
        // 0, so repeated numbers do not stack exactly.
        damageNumbers[i].SetAnchoredPosition(parents, position);
        damageNumbers[i].gameObject.SetActive(true);
        // 色設定
        if (attributeColor > -1 && ColorUtility.TryParseHtmlString(attributeColors[attributeColor], out Color color))
        {
          // The tint is applied only when the hex string parses.
          damageNumbers[i].SetColor(color);
        }
        // サイズ変更
        damageNumbers[i].numberSettings.size = 15f;
        // The size is reset to 15 before any bonus, so the size from the prefab is not kept.
        damageNumbers[i].rightTextSettings.size = 15f;
        damageNumbers[i].rightText = "";
        // 特効追加
        float offset;
        // The bonus marks appear only when an ActionCode is passed. The recovery, additional and
        // heal paths pass none, so their numbers stay at size 15 with no marks.
        if (!ac.IsNull())
        {
          offset = 0.0f;
          if (ac.critical)
          {
            damageNumbers[i].rightText += "!";
            // Each true flag adds one "!" and 7.5 to the size. For example, critical plus weakness
            // gives "!!" and a size of 30.
            offset += 7.5f;
            CDebug.Log($"[{i}]ダメージナンバー："+ "クリティカル");
          }
          if (ac.weakness)
          {
            damageNumbers[i].rightText += "!";
            offset += 7.5f;
            CDebug.Log($"[{i}]ダメージナンバー："+ "弱点攻撃");
          }
          if (ac.tribeStrike)
          {
            damageNumbers[i].rightText += "!";
            offset += 7.5f;
            CDebug.Log($"[{i}]ダメージナンバー："+ "種族特攻");
          }
          if (ac.sizeStrike)
          {
            damageNumbers[i].rightText += "!";
            offset += 7.5f;
            CDebug.Log($"[{i}]ダメージナンバー："+ "体型特攻");
          }
          // サイズ加算
          damageNumbers[i].numberSettings.size += offset;
          damageNumbers[i].rightTextSettings.size += offset;
          CDebug.Log($"[{i}]ダメージナンバー："+ $"累計サイズ：{damageNumbers[i].numberSettings.size}");
          CDebug.Log($"[{i}]ダメージナンバー："+ $"特攻数　　：{damageNumbers[i].rightText}");
        }
        CDebug.Logx(CDEnum.BTL, $" ＋現在位置[{i}]{damageNumbers[i].name}  {damageNumbers[i].GetComponent<RectTransform>().anchoredPosition}");
        // This pause runs once per spawned number.
        yield return new WaitForSecondsRealtime(viewDelay * view.xWait);
      }
      // HP表示 (回復じゃないなら)
      if (mode < 1 && delay == 0)
      {
        // Runs only for a mode below 1 with no start delay, which excludes the delayed and
        // recovery calls. damages[0] is added to the running total.
        viewTotal += damages[0];
        viewHit = code.combo;
        totalPrefab.gameObject.SetActive(true);
        totalPrefab.text = viewTotal.ToString();
        // The hit label is shown only when the combo is greater than one.
        if (viewHit > 1)
        {
          hitPrefab.gameObject.SetActive(true);
          hitPrefab.text = "{0} Hit!".Format(viewHit);
        }
      }
      yield return new WaitForSecondsRealtime(viewDelay * view.xWait);
      // クリック消去開始
      isClickWait = true;
      // ダメージ表示はクリック待ち
      CDebug.Logx(CDEnum.BTL, "※DamageView: [累計ダメージ] クリック消去待機：" + gameObject.name);
      // WaitClick clears isClickWait, and the next line continues once that flag is false.
      StartCoroutine(WaitClick());
      yield return new WaitForSecondsSkipFunc(-1f, () => isClickWait);
      Delete();
    }
    // 削除
    private void Delete()
    {
      // Releases this panel's hold on the unit, if one is still set.
      if (!unitMotion.IsNull()) unitMotion.paneler--;
      // Unity destroys the object at the end of the frame, so the lines after this one still run
      // on this object.
      Destroy(gameObject);
      OnClose();
      totalPrefab.gameObject.SetActive(false);
      hitPrefab.gameObject.SetActive(false);
      // Balances the increment made by the Create method.
      view.isViewDamageValues--;
      CDebug.Logx(CDEnum.BTL, $"削除完了({gameObject.name})  :" + view.isViewDamageValues);
    }
    // 表示クリック待機(累計ダメージのみ)
    private IEnumerator WaitClick()
    {
      while (isClickWait)
      {
        // クリックすると消す
        if (Input.GetMouseButtonUp(0) && view.isAction == 0)
        {
          isClickWait = false;
        }
        // 自動削除タイマー
        if (!view.isClick && view.isAction == 0)
        {
          yield return new WaitForSeconds(view.zWait);
          isClickWait = false;
        }
        // Waits one frame, so the input check runs every frame.
        yield return null;
      }
      CDebug.Logx(CDEnum.BTL, "※DamageView: [累計ダメージ] 待機通過：" + gameObject.name);
    }
  }
}
