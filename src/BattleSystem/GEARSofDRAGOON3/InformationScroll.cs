/*
 * Shows one line of information text and scrolls it horizontally when it is wider than this
 * object. Init sets the text, estimates its width without tags, resets the position and restarts
 * the ScrollPlay loop. ClearText stops scrolling and falls back to defaultText, which
 * ViewDefaultText sets and ClearDefaultText empties. ScrollPause toggles the running tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using System.Text.RegularExpressions;

namespace BattleSystem.GEARSofDRAGOON3 {
  /// <summary>
  /// 戦闘：インフォメーションテキスト制御
  /// </summary>
  public class InformationScroll : MonoBehaviour {
    public GameObject text;
    private Coroutine scrolls;
    private float delay = 4f;
    private bool isPlay;
    private bool isPause;
    /// <summary>
    /// Estimated pixel width per character for each language; language 1 selects 11.
    /// </summary>
    private int[] font = { 18, 11, 18 };
    private int language = 1;
    private string defaultText = "";

    // Start is called before the first frame update
    void Start() {

    }

    /// <summary>
    /// 表示テキストの初期化
    /// </summary>
    /// <param name="str">表示するテキスト</param>
    public void Init(string str) {
      // Removes <...> tags whose content is printable ASCII with no spaces, so rich-text tags do
      // not count toward the width.
      Regex regex = new Regex("<([!-~]*)>"); //! ～ ~は省略しない
      string result = regex.Replace(str, "");
      // Underscores are shown as spaces, and the displayed text keeps its tags.
      text.GetComponent<TextMeshProUGUI>().text = str.Replace("_", " ");
      // For example, 200 characters × 11 gives 2200, while 80 × 11 = 880 is raised to the minimum
      // of 1250.
      var width = result.Length * font[language] < 1250 ? 1250 : result.Length * font[language];
      Vector2 size;
      size = new Vector2(width, text.GetComponent<RectTransform>().sizeDelta.y);
      text.GetComponent<RectTransform>().sizeDelta = size;
      isPlay = true;
      // 座標の初期化
      text.GetComponent<RectTransform>().DOKill(false);
      text.GetComponent<RectTransform>().localPosition = new Vector2(14, 5);
      // Any earlier loop is stopped so only one scroll loop runs at a time.
      if (scrolls != null) {
        StopCoroutine(scrolls);
        scrolls = null;
      }
      scrolls = StartCoroutine(ScrollPlay());
    }

    /// <summary>
    /// デフォルト表示テキストの初期化
    /// </summary>
    /// <param name="txt">表示するテキスト</param>
    public void ViewDefaultText(string txt) {
      defaultText = txt;
      Init(defaultText);
    }

    /// <summary>
    /// デフォルト表示テキストの初期化
    /// </summary>
    public void ClearDefaultText() {
      defaultText = "";
      ClearText();
    }

    /// <summary>
    /// 消去
    /// </summary>
    public void ClearText() {
      isPlay = false;
      text.GetComponent<TextMeshProUGUI>().text = defaultText;
      text.GetComponent<RectTransform>().DOKill(false);
      if (scrolls != null) {
        StopCoroutine(scrolls);
        scrolls = null;
      }
    }

    /// <summary>
    /// 表示サイズとテキスト表示サイズから表示処理をコルーチンで実施
    /// </summary>
    /// <returns>コルーチン</returns>
    private IEnumerator ScrollPlay() {
      // Scrolls only when the text is wider than this object; otherwise the coroutine ends at once
      // and the text stays at its reset position.
      if (text.GetComponent<RectTransform>().sizeDelta.x > this.GetComponent<RectTransform>().sizeDelta.x) {
        while (isPlay) {
          // Each pass resets the text, waits `delay` (4 s), then moves it left by its full width
          // at 0.25 s per displayed character, tags included. For example, 100 characters take 25
          // s.
          yield return null;
          Vector3 pos = text.GetComponent<RectTransform>().position;
          pos = new Vector2(4.5f, 0f);
          text.GetComponent<RectTransform>().localPosition = pos;
          // スクロール
          yield return text.GetComponent<RectTransform>().DOAnchorPosX(-text.GetComponent<RectTransform>().sizeDelta.x, 0.25f * text.GetComponent<TextMeshProUGUI>().text.Length)
            .SetDelay(delay).SetEase(Ease.Linear).WaitForCompletion();
        }
      }
    }

    /// <summary>
    /// スクロールを一時停止/復帰
    /// </summary>
    public void ScrollPause() {
      // isPause records the current state, so the first call pauses and the next one resumes.
      if (isPause) {
        text.GetComponent<RectTransform>().DOPlay();
      } else {
        text.GetComponent<RectTransform>().DOPause();
      }
      isPause = !isPause;
    }
  }
}
