/*
 * Drives a fill-image gauge with a numeric text and a row of life pips. PlayGauge and
 * InitPlayGauge both pass through SetGauge, which tweens the image's fill to current/max and
 * tweens the value property; the property's setter rewrites textNow on every step. The integer
 * overloads use the serialized max as the maximum. InitLifeGage, SetBasePoint, SubActive and
 * AddActive switch individual pip images in lpBase and lpActive on or off.
 */
using System.Collections.Generic;
using CoreSystem;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3 {
  /// <summary>
  /// 戦闘：ゲージ制御
  /// </summary>
  public class GaugeControl : MonoBehaviour {
    #region serialize
    [SerializeField]
    private Image gauge = default;
    [SerializeField]
    private TextMeshProUGUI textNow = default;
    [SerializeField]
    private TextMeshProUGUI textMax = default;
    /// <summary>
    /// Maximum used by the single-int overloads of PlayGauge and SetGauge.
    /// </summary>
    [SerializeField]
    private int max = 9999;
    [SerializeField]
    private string titleText = "";
    [SerializeField]
    private string endText = "";
    /// <summary>
    /// When set, a "+" is put in front of the number in the value setter.
    /// </summary>
    [SerializeField]
    private bool sign = false;
    [SerializeField]
    private bool abbr = true;
    /// <summary>
    /// InitLifeGage and SetBasePoint loop over eight pips, so both lists need at least eight
    /// images.
    /// </summary>
    [SerializeField]
    private List<Image> lpBase = new List<Image>();
    [SerializeField]
    private List<Image> lpActive = new List<Image>();
    #endregion

    private int _val = default;
    public int value {
      get { return _val; }
      // With abbr set: 9999 shows "9,999", 12345 shows "12K" (integer division by 1000), and
      // 1000000 or more shows "????". The setter writes textNow without a null check.
      set {
        string signset = "";
        if (sign) {
          signset = "+";
        }
        _val = value;
        if (abbr) {
          textNow.text = titleText + (_val < 10000 ? signset + string.Format("{0:#,0}", _val) : _val < 1000000 ? signset + string.Format("{0:#,0}K", _val / 1000) : "????") + endText;
        } else {
          textNow.text = titleText + signset + string.Format("{0:#,0}", _val) + endText;
        }
      }
    }


    // Start is called before the first frame update
    void Start() {
      // Falls back to an Image on the same object when none is assigned.
      if (gauge == null) {
        gauge = this.GetComponent<Image>();
      }
    }

    /// <summary>
    /// ゲージ・方法テキストの初期値を代入する関数
    /// </summary>
    /// <param name="f">ゲージの初期値</param>
    /// <param name="s">現在値（テキスト）</param>
    /// <param name="m">満値（テキスト）</param>
    public void InitGauge(float f, string s, string m = "") {
      // Sets the fill directly, with no tween, and writes the texts as given, wrapped in titleText
      // and endText.
      if (gauge != null) {
        gauge.fillAmount = f;
      }
      if (textNow != null) {
        textNow.text = titleText + s + endText;
      }
      if (textMax != null) {
        textMax.text = titleText + m + endText;
      }
    }

    /// <summary>
    /// ゲージを変化させる関数
    /// </summary>
    /// <param name="p">ゲージの量[0]：最大値[1]：現在値</param>
    /// <param name="d">ゲージの変化速度</param>
    public void PlayGauge(List<int> p, float d) {
      SetGauge(p, d);
    }

    /// <summary>
    /// ゲージを変化させる関数
    /// </summary>
    /// <param name="p">ゲージの量[1]：現在値</param>
    /// <param name="d">ゲージの変化速度</param>
    public void PlayGauge(int p, float d) {
      SetGauge(p, d);
    }

    /// <summary>
    /// ゲージを初期化してから変化させる関数
    /// </summary>
    /// <param name="p">ゲージの量[0]：最大値[1]：現在値</param>
    /// <param name="d">ゲージの変化速度</param>
    public void InitPlayGauge(List<int> p, float d) {
      // Resets the fill to 0 and the text to "0" and shows p[0] as the maximum before animating.
      InitGauge(0.0f, "0", p[0].ToString());
      SetGauge(p, d);
    }

    /// <summary>
    /// ゲージを変化させる関数：ゲージ変化＋数値（加算方式）
    /// </summary>
    /// <param name="p">ゲージの量[0]：最大値[1]：現在値</param>
    /// <param name="d">ゲージの変化速度</param>
    private void SetGauge(List<int> p, float d) {
      if (gauge != null) {
        // Fill is p[1]/p[0] as a float. For example, [200, 50] tweens to 0.25 over d seconds.
        gauge.DOFillAmount((float)p[1] / (float)p[0], d);
      }
      if (textNow != null) {
        // Runs only when textNow exists and starts from the current value. The setter runs on
        // every update, so the text counts in step with the fill.
        DOTween.To(() => value, n => value = n, p[1], d).SetEase(Ease.Linear);
      }
    }

    /// <summary>
    /// ゲージを変化させる関数：ゲージ変化＋数値（加算方式）
    /// </summary>
    /// <param name="p">ゲージの量[1]：現在値</param>
    /// <param name="d">ゲージの変化速度</param>
    private void SetGauge(int p, float d) {
      // Builds the same [max, current] pair that the list overload expects.
      List<int> list = new List<int>() {
        max,
        p
      };
      SetGauge(list, d);
    }

    /// <summary>
    /// ライフ表示：初期配置
    /// </summary>
    /// <param name="val">表示数値 [0]基礎値 [1]変動値</param>
    public void InitLifeGage(List<int> val) {
      // For example, [5, 3] enables base pips 0 to 4 and active pips 0 to 2.
      for (int n = 0; n < 8; n++) {
        lpBase[n].enabled = n < val[0] ? true : false;
        lpActive[n].enabled = n < val[1] ? true : false;
      }
    }

    /// <summary>
    /// 基本数値：再計算
    /// </summary>
    /// <param name="val">表示数値</param>
    public void SetBasePoint(int val) {
      // Only the base row changes; active pips keep their state.
      for (int n = 0; n < 8; n++) {
        lpBase[n].enabled = n < val ? true : false;
      }
    }

    /// <summary>
    /// 変動数値：マイナスをライフ表示
    /// </summary>
    /// <param name="sub">変更数値（背負）</param>
    /// <param name="baseValue">表示数値</param>
    public void SubActive(int sub, List<int> baseValue) {
      // Only the first baseValue[1] pips are touched. For example, baseValue [6, 8] with sub 2
      // enables active pips 0 to 3 and disables pips 4 to 7.
      for (int n = 0; n < baseValue[1]; n++) {
        lpActive[n].enabled = n < baseValue[0] - sub ? true : false;
      }
    }

    /// <summary>
    /// 変動数値：プラスをライフ表示
    /// </summary>
    /// <param name="add">変更数値（背負）</param>
    /// <param name="baseValue">表示数値</param>
    public void AddActive(int add, List<int> baseValue) {
      // Same as SubActive with the count raised instead. For example, [3, 8] with add 2 enables
      // pips 0 to 4.
      for (int n = 0; n < baseValue[1]; n++) {
        lpActive[n].enabled = n < baseValue[0] + add ? true : false;
      }
    }
  }
}
