/*
 * Shows a tooltip describing one piece of equipment. OnEnter stores the unit for the hovered
 * button index and calls ViewTooltip, which starts InitEquipmentInformation. That coroutine fills
 * the name, equippable-character faces, enchant, price, category and rank icons, stat values,
 * stone type, sockets, passive skills and comment, spread over several frames. OnExit calls
 * HideTooltip, which stops that coroutine and puts faces, passive rows, sockets and the dummy
 * objects back to their starting state. The shared `unit` field has to be set by GetUnitData
 * before ViewTooltip runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3 {
  /// <summary>
  /// 戦闘：装備ツールチップ制御
  /// </summary>
  public class EquipTooltipControl : TooltipControl {

    #region serialize

    [SerializeField]
    private GameObject main = default;
    /// <summary>
    /// Indexed by the ordinal of EquipCategory, so the sprites must be listed in the same order as
    /// that enum's members.
    /// </summary>
    [SerializeField]
    private List<Sprite> icons = default;
    [SerializeField]
    private Image icon = default;
    [SerializeField]
    private Image rank = default;
    [SerializeField]
    private TextMeshProUGUI enchant = default;
    [SerializeField]
    private TextMeshProUGUI price = default;
    [SerializeField]
    private TextMeshProUGUI unique = default;
    [SerializeField]
    private TextMeshProUGUI comment = default;
    [SerializeField]
    private Button close = default;
    /// <summary>
    /// One text per value from GetParameters, so it needs at least eight entries, in the order hp,
    /// mp, pow, def, spd, tec, mnd, she.
    /// </summary>
    [SerializeField]
    private List<TextMeshProUGUI> status = default;
    /// <summary>
    /// Indexed by socket position, so it needs at least as many entries as the largest socket count
    /// shown.
    /// </summary>
    [SerializeField]
    private List<Image> sockets = default;
    [SerializeField]
    private TextMeshProUGUI stoneType = default;
    /// <summary>
    /// Indexed directly by the character numbers parsed from the permission string.
    /// </summary>
    [SerializeField]
    private List<Image> faces = default;
    /// <summary>
    /// Sprite that HideTooltip puts on every socket image.
    /// </summary>
    [SerializeField]
    private Sprite negativeMark = default;
    /// <summary>
    /// Indexed by the position of a stone's name in ExtraConstants.STR_MSTONE_RANGE.
    /// </summary>
    [SerializeField]
    private List<Sprite> stoneIcons = default;
    [SerializeField]
    private List<Sprite> rankIcons = default;
    [SerializeField]
    private GameObject passiveSkillParent = default;
    /// <summary>
    /// Only indices 0 to 17 are ever filled.
    /// </summary>
    [SerializeField]
    private List<GameObject> passives = default;
    [SerializeField]
    private GameObject dummy = default;
    [SerializeField]
    private GameObject dummy2 = default;
    [SerializeField]
    private GameObject dummy3 = default;
    [SerializeField]
    private CharacterInformationController cic = default;
    #endregion

    #region field
    /// <summary>
    /// HDR colors with alpha: `add` for zero and positive stat values, `sub` for negative ones.
    /// </summary>
    [SerializeField]
    [ColorUsage(true, true)]
    private Color add = default;
    [SerializeField]
    [ColorUsage(true, true)]
    private Color sub = default;
    /// <summary>
    /// True from the start of InitEquipmentInformation until its last step; it is only logged.
    /// </summary>
    private bool isInit = false;
    private bool isHide = false;
    private DataSet.UnitData unit = default;
    private Coroutine coroutine = default; //コルーチンの宣言
    /// <summary>
    /// Unique name of the last equipment shown, used in HideTooltip's log lines.
    /// </summary>
    private string named = "【初期：名無し】";
    #endregion

    private void Awake() { }

    /// <summary>
    /// 装備情報の初期化処理
    /// </summary>
    /// <param name="ud">装備情報</param>
    private IEnumerator InitEquipmentInformation(DataSet.UnitData ud) {
      isInit = true;
      named = ud.unique;
      CDebug.Logx(CDEnum.BTL, "装備：初期化開始：" + ud.unique);
      CDebug.Logx(CDEnum.BTL, "　＋ソケット数：" + ud.socket);
      CDebug.Logx(CDEnum.BTL, "　＋接尾値：" + ud.prefix);
      comment.text = "";
      dummy2.SetActive(false);
      // Each WaitForEndOfFrame splits the setup into stages, and HideTooltip can stop the
      // coroutine between any two of them.
      yield return new WaitForEndOfFrame();
      Color col = EffectData.GetEquipmentColorCode(ud);
      // For example, prefix 3 appends "＋3" after suffix and unique name; prefix 0 appends
      // DataSetDef.NULL instead.
      unique.text = ud.suffix + ud.unique + (ud.prefix == 0 ? DataSetDef.NULL : "＋" + ud.prefix);
      unique.color = col;

      // 装備可能キャラの確認
      int[] i = Array.ConvertAll<string, int>(
        ud.unitDatas.permission.Split(';'), delegate (string s) {
          // Entries that are not integers become -1 and are skipped. For example, "0;2;" gives [0,
          // 2, -1], so faces 0 and 2 are shown.
          return int.TryParse(s, out int res) ? res : -1;
        });
      CDebug.Logx(CDEnum.BTL, $"装備可能：{i.Length}");
      for (int n = 0; n < i.Length; n++) {
        CDebug.Logx(CDEnum.BTL, $"　装備番号：{i[n]}");
        if (i[n] != -1) {
          // Faces are only switched on here; HideTooltip switches all of them off again.
          faces[i[n]].gameObject.SetActive(true);
        }
      }
      yield return new WaitForEndOfFrame();
      enchant.text = ud.enchant.ToString();
      // The price is divided by four with integer division and shown with group separators. For
      // example, 10003 gives 2500, shown as "2,500" under the current culture.
      price.text = (ud.price / 4).ToString("N0");

      // カテゴリを列挙体にキャストして実行
      if (Enum.TryParse(ud.unitDatas.category, out EquipCategory cat)) {
        CDebug.Logx(CDEnum.BTL, $" カテゴリアイコン[{cat}]：{(int)cat}");
        icon.sprite = this.icons[(int)cat];
      }
      // Rarity is used directly as an index into rankIcons.
      rank.sprite = rankIcons[ud.unitDatas.rarity];
      CDebug.Logx(CDEnum.BTL, "装備パラメータ：" + GetParametersText(ud));
      List<int> values = GetParameters(ud);
      // Zero shows DataSetDef.NULL. For example, -5 shows "-5" in the sub color, while 0 and
      // positive values take the add color.
      for (int n = 0; n < values.Count; n++) {
        this.status[n].text = values[n] == 0 ? DataSetDef.NULL : values[n].ToString();
        this.status[n].color = values[n] < 0 ? sub : add;
      }
      stoneType.text = "[" + ud.unitDatas.stoneType + "]";
      // Each known stone type gets a fixed color; any other value, including an empty string,
      // takes the default color.
      switch (ud.unitDatas.stoneType) {
        case "攻撃":
          stoneType.color = new Color(0.9372549f, 0.5215687f, 0.4901961f);
          break;
        case "防御":
          stoneType.color = new Color(0.7803922f, 0.6470588f, 0.8f);
          break;
        case "支援":
          stoneType.color = new Color(1.0f, 0.9529412f, 0.7215686f);
          break;
        default:
          stoneType.color = new Color(0.7450981f, 0.8784314f, 0.7607843f);
          break;
      }

      // ソケット処理
      for (int n = 0; n < ud.socketInfo.Count; n++) {
        if (n >= ud.socket) {
          break;
        }
        if (ud.socketInfo[n].IsEmpty()) {
          // An empty socket is made fully transparent.
          sockets[n].color = new Color(1f, 1f, 1f, 0f);
        } else {
          // The stone name has to appear in STR_MSTONE_RANGE for this lookup to give a valid
          // index.
          sockets[n].sprite = this.stoneIcons[Array.IndexOf(ExtraConstants.STR_MSTONE_RANGE, ud.socketInfo[n])];
          sockets[n].color = new Color(1f, 1f, 1f, 1f);
        }
      }

      // パッシブスキル情報：非表示
      foreach (GameObject item in passives) {
        item.SetActive(false);
      }

      // パッシブスキル

      // 覚醒時パッシブを追加
      List<DataSet.SkillData> skills = new List<DataSet.SkillData>();
      // Base passives come first and added passives follow, so the added ones take the later rows.
      skills.AddRange(ud.unitDatas.passive);
      skills.AddRange(ud.addPassive);
      for (int n = 0; n < skills.Count; n++) {
        // Only the first 18 skills (n 0 to 17) get a row.
        if (n > 17) {
          break;
        }
        // A skill with an empty id leaves its row hidden but still uses up that row index.
        if (skills[n].id.IsEmpty() == false) {
          // Power is divided by 10 and shown with at most one decimal: 125 gives "12.5" and 120
          // gives "12".
          passives[n].GetComponentInChildren<TextMeshProUGUI>().text = skills[n].name + " " + (skills[n].power / 10f).ToString("0.#");
          passives[n].name = $"[{skills[n].id}]{skills[n].name}";
          passives[n].SetActive(true);
        }
      }
      // dummy, which ViewTooltip shows, is hidden once the passive rows are in place.
      dummy.SetActive(false);
      yield return new WaitForEndOfFrame();
      // コメント出力
      comment.text = ud.unitDatas.comment;
      dummy3.SetActive(false);
      yield return new WaitForEndOfFrame();
      CDebug.Logx(CDEnum.BTL, "装備：初期化終了");
      isInit = false;
    }

    /// <summary>
    /// ツールチップ表示
    /// </summary>
    public void ViewTooltip() {
      // When tooltips are turned off in ui, nothing is shown and no coroutine starts.
      if (this.ui.isTooltip == false) {
        return;
      }
      // main stays inactive and the text box disabled while the coroutine's first stage runs
      // synchronously inside StartCoroutine. They are re-enabled before the window is measured and
      // placed at the mouse.
      this.main.SetActive(false);
      dummy.SetActive(true);
      this.variableTextBox.enabled = false;
      coroutine = StartCoroutine(InitEquipmentInformation(unit));
      CDebug.Logx(CDEnum.BTL, "isInit=" + isInit + " / isHide=" + isHide);
      this.main.SetActive(true);
      this.GetWindowBoxSize();
      this.SetWindowPostion(this.GetMousePoint());
      this.variableTextBox.enabled = true;
      CDebug.Logx(CDEnum.BTL, "ウインドウサイズ：" + this.windowSize + " (" + this.variableWindow.GetComponent<RectTransform>().sizeDelta.x + "," + this.variableWindow.GetComponent<RectTransform>().sizeDelta.y + ")");
    }

    /// <summary>
    /// ツールチップ非表示
    /// </summary>
    public void HideTooltip() {
      // Stops any setup still in progress so it cannot write into the tooltip after it is cleared.
      if (coroutine.IsNull() == false) {
        StopCoroutine(coroutine);
      }
      isHide = true;
      CDebug.Logx(CDEnum.BTL, "消去開始：" + named);
      // When the passives list is missing, everything after stopping the coroutine is skipped.
      if (passives.IsNull()) {
        return;
      }

      // パッシブスキルのテキストを初期化
      for (int n = 0; n < passives.Count; n++) {
        passives[n].SetActive(false);
      }
      dummy.SetActive(true);
      for (int n = 0; n < faces.Count; n++) {
        faces[n].gameObject.SetActive(false);
      }

      // ソケット情報の初期化
      for (int n = 0; n < sockets.Count; n++) {
        // Sockets are made opaque again and given negativeMark, undoing the transparency set for
        // empty sockets.
        sockets[n].color = new Color(1f, 1f, 1f, 1f);
        sockets[n].sprite = negativeMark;
      }
      this.SetDefaultPosition();
      dummy2.SetActive(true);
      dummy3.SetActive(true);

      CDebug.Logx(CDEnum.BTL, "消去終了：" + named);
      isHide = false;
      // Clears the flag that OnEnter sets after ViewTooltip.
      isShow = false;
    }

    /// <summary>
    /// 装備情報ユニット格納
    /// </summary>
    /// <param name="ud">装備情報</param>
    public void GetUnitData(DataSet.UnitData ud) {
      // Stores the equipment that the next ViewTooltip will display.
      unit = ud;
    }

    /// <summary>
    /// 装備情報ユニット格納
    /// </summary>
    /// <param name="n">隊員番号</param>
    public void GetUnitData(int n) {
      // n indexes the unit list of cic's division data; OnEnter passes the button index.
      unit = cic.dd.units[n];
    }


    /// <summary>
    /// クリック時の呼び出し
    /// </summary>
    public void OnClick(CoreSystem.Expander.ButtonEventData b) {

    }

    /// <summary>
    /// インマウス時の呼び出し
    /// </summary>
    public void OnEnter(CoreSystem.Expander.ButtonEventData b) {
      // Order matters: the unit is stored before ViewTooltip reads it, and isShow is set only
      // after the tooltip is shown.
      CDebug.Logx(CDEnum.BTL, $"[{b.buttonIndex}]装備：インマウス");
      GetUnitData(b.buttonIndex);
      ViewTooltip();
      isShow = true;
    }

    /// <summary>
    /// アウトマウス時の呼び出し
    /// </summary>
    public void OnExit(CoreSystem.Expander.ButtonEventData b) {
      HideTooltip();
      CDebug.Logx(CDEnum.BTL, $"[{b.buttonIndex}]装備：アウトマウス");
    }

    /// <summary>
    /// 各種ステータスを返却
    /// </summary>
    /// <param name="ud">装備データ</param>
    /// <returns>各種ステータス</returns>
    private List<int> GetParameters(DataSet.UnitData ud) {
      // Each value is addStatus plus basic for one stat. For example, basic pow 10 plus added -15
      // gives -5.
      List<int> result = new List<int>();
      result.Add(ud.addStatus.hp + ud.unitDatas.basic.hp);
      result.Add(ud.addStatus.mp + ud.unitDatas.basic.mp);
      result.Add(ud.addStatus.pow + ud.unitDatas.basic.pow);
      result.Add(ud.addStatus.def + ud.unitDatas.basic.def);
      result.Add(ud.addStatus.spd + ud.unitDatas.basic.spd);
      result.Add(ud.addStatus.tec + ud.unitDatas.basic.tec);
      result.Add(ud.addStatus.mnd + ud.unitDatas.basic.mnd);
      result.Add(ud.addStatus.she + ud.unitDatas.basic.she);
      return result;
    }

    /// <summary>
    /// 各種ステータスをテキストで返却
    /// </summary>
    /// <param name="ud">装備データ</param>
    /// <returns>各種ステータスをテキスト</returns>
    private string GetParametersText(DataSet.UnitData ud) {
      // Log text listing all added values, then " <=> ", then all basic values.
      return "" +
        string.Format("追加.hp :{0}/", ud.addStatus.hp) +
        string.Format("追加.mp :{0}/", ud.addStatus.mp) +
        string.Format("追加.pow:{0}/", ud.addStatus.pow) +
        string.Format("追加.def:{0}/", ud.addStatus.def) +
        string.Format("追加.spd:{0}/", ud.addStatus.spd) +
        string.Format("追加.tec:{0}/", ud.addStatus.tec) +
        string.Format("追加.mnd:{0}/", ud.addStatus.mnd) +
        string.Format("追加.she:{0}", ud.addStatus.she) +
        " <=> " +
        string.Format("基本.hp :{0}/", ud.unitDatas.basic.hp) +
        string.Format("基本.mp :{0}/", ud.unitDatas.basic.mp) +
        string.Format("基本.pow:{0}/", ud.unitDatas.basic.pow) +
        string.Format("基本.def:{0}/", ud.unitDatas.basic.def) +
        string.Format("基本.spd:{0}/", ud.unitDatas.basic.spd) +
        string.Format("基本.tec:{0}/", ud.unitDatas.basic.tec) +
        string.Format("基本.mnd:{0}/", ud.unitDatas.basic.mnd) +
        string.Format("基本.she:{0}", ud.unitDatas.basic.she);
    }

    /// <summary>
    /// 装備データの値を変更（仮実装）
    /// </summary>
    /// <param name="ud">装備データ</param>
    private void GetParameterTest(DataSet.UnitData ud) {
      // Random.Range(0, 3) gives 0, 1 or 2, so only a result of 0 (one in three) gives a random
      // value from -99 to 98; otherwise the stat becomes 0. The values are written into
      // ud.addStatus itself.
      ud.addStatus.hp = GetRandom(0, 3) > 0 ? 0 : GetRandom(-99, 99);
      ud.addStatus.mp = GetRandom(0, 3) > 0 ? 0 : GetRandom(-99, 99);
      ud.addStatus.pow = GetRandom(0, 3) > 0 ? 0 : GetRandom(-99, 99);
      ud.addStatus.def = GetRandom(0, 3) > 0 ? 0 : GetRandom(-99, 99);
      ud.addStatus.spd = GetRandom(0, 3) > 0 ? 0 : GetRandom(-99, 99);
      ud.addStatus.tec = GetRandom(0, 3) > 0 ? 0 : GetRandom(-99, 99);
      ud.addStatus.mnd = GetRandom(0, 3) > 0 ? 0 : GetRandom(-99, 99);
      ud.addStatus.she = GetRandom(0, 3) > 0 ? 0 : GetRandom(-99, 99);
      CDebug.Logx(CDEnum.BTL, $"[{ud.unitDatas.category}]HP: " + ud.addStatus.hp);
      CDebug.Logx(CDEnum.BTL, $"[{ud.unitDatas.category}]MP: " + ud.addStatus.mp);
      CDebug.Logx(CDEnum.BTL, $"[{ud.unitDatas.category}]POW: " + ud.addStatus.pow);
      CDebug.Logx(CDEnum.BTL, $"[{ud.unitDatas.category}]DEF: " + ud.addStatus.def);
      CDebug.Logx(CDEnum.BTL, $"[{ud.unitDatas.category}]SPD: " + ud.addStatus.spd);
      CDebug.Logx(CDEnum.BTL, $"[{ud.unitDatas.category}]TEC: " + ud.addStatus.tec);
      CDebug.Logx(CDEnum.BTL, $"[{ud.unitDatas.category}]MND: " + ud.addStatus.mnd);
      CDebug.Logx(CDEnum.BTL, $"[{ud.unitDatas.category}]SHE: " + ud.addStatus.she);
    }

    //各種装備カテゴリ
    private enum EquipCategory {
      /// <summary>
      /// The ordinals 0 to 5 index the icons list.
      /// </summary>
      武器,
      頭部,
      胴部,
      腕部,
      脚部,
      装飾,
    }

    /// <summary>
    /// ランダム取得
    /// </summary>
    /// <param name="min">最小値</param>
    /// <param name="count">件数</param>
    /// <returns>乱数</returns>
    int GetRandom(int min, int count) {
      // The int overload of Random.Range excludes its upper bound, so `count` acts as an exclusive
      // maximum.
      return UnityEngine.Random.Range(min, count);
    }
  }
}
