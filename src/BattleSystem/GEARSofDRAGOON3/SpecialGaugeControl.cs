/*
 * Drives a special-move gauge and its two star icons. SetGauge adds points on a 0–999 scale per
 * bar and wraps the fill into a new stock past 999. SetValues replays a list of fill fractions
 * through the PlayGauge coroutine, with ResetGauge handling each finished step. When two stocks
 * are already held and the bar overflows, limitTime blocks further input and Flash pulses the bar
 * red until UseStock clears it. The stars always follow the party stock in calc, not the local
 * stock counter.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class SpecialGaugeControl : MonoBehaviour
    {
        [SerializeField]
        BattleCalc calc;    // 計算システム
        [SerializeField]
        Image gauge;        // ゲージ
        [SerializeField]
        TextMeshProUGUI text;   // テキスト
        [SerializeField]
        List<UnityEngine.UI.Image> stars;
        /// <summary>
        /// Backing value for the percent text; see gv.
        /// </summary>
        int _gv;

        [HideInInspector]
        public int gaugeValue;   // 値
        /// <summary>
        /// Fill fractions from 0 to 1 replayed by PlayGauge; the entry at index 0 is not animated.
        /// </summary>
        [HideInInspector]
        public List<float> values;   // 値
        /// <summary>
        /// While true, SetValues and SetGauge return at once; set when the gauge overflows with two
        /// stocks held, cleared by UseStock.
        /// </summary>
        [HideInInspector]
        public bool limitTime;   // 制限時間
        /// <summary>
        /// True from the start of a PlayGauge fill tween until ResetGauge runs.
        /// </summary>
        bool isMove;    // 移動中
        /// <summary>
        /// Index into calc.battleParty, set by SetValues and read by ResetGauge and SetStarMark; it
        /// stays 0 until then.
        /// </summary>
        int side;       // サイド
        int stock;      // ストック

        // ゲージMAXストック制
        public int gv {
            get { return _gv; }
            set
            {
                // Values above 1000 are shown less 1000, so a tween from 900 to 1200 reads 900% up
                // to 1000% and then 1% through 200%.
                if (value > 1000)
                {
                    _gv = value - 1000;
                }
                else
                {
                    _gv = value;
                }
                text.text = _gv + "%";
            }
        }


        // Use this for initialization
        void Start()
        {
            text.text = "0%";
            SetStarMark();
        }

        // テストゲージ増加
        public void TestAddGauge()
        {
            // The int overload excludes the upper bound, so this adds 1 to 24 points.
            SetGauge(UnityEngine.Random.Range(1, 25));
        }

        // テストゲージ減少
        public void TestSubGauge()
        {
            SetGauge(UnityEngine.Random.Range(-1, -25));
        }

        public void TestUseStock()
        {
            UseStock();
        }

        public void SetValues(List<float> f, int s)
        {
            values = f;
            side = s;
            CDebug.Logx(
                CDEnum.BTL, " stock=" + this.stock + "  values=" + string.Join("/",
                values.ConvertAll(a => a.ToString()).ToArray()));

            // 制限時間中
            if (limitTime)
            {
                return;
            }

            // Skipped while limitTime is set, so a full, flashing bar is left alone.
            StartCoroutine(PlayGauge());
        }

        IEnumerator PlayGauge()
        {
            CDebug.Logx(
                CDEnum.BTL, "[" + this.side.ToString() + "]奥義ゲージ変動：" + string.Join("/",
                values.ConvertAll(a => a.ToString()).ToArray()));
            // values[0] is taken as the fill already shown. Each later fraction is animated in
            // turn: the text tweens to the fraction times 100 (0.45 gives 45%) alongside a 0.5 s
            // fill, and the loop waits for the fill to finish.
            for (int i = 1; i < values.Count; i++)
            {
                CDebug.Logx(
                    CDEnum.BTL, "奥義％[" + i.ToString() + "]=" + ((int)(values[i] * 100)).ToString());
                DOTween.To(() => gv, n => gv = n, (int)(values[i]*100), 0.5f).SetEase(Ease.Linear);
                yield return gauge.DOFillAmount(values[i], 0.5f)
                    .SetEase(Ease.Linear)
                    .OnStart(() => isMove = true)
                    .OnComplete(() => ResetGauge())
                    .WaitForCompletion();
            }
            yield break;
        }

        void ResetGauge()
        {
            CDebug.Logx(CDEnum.BTL, "ゲージリセット：" + gauge.fillAmount + " stock=" + stock);
            // The exact comparisons hold because DOFillAmount ends on its target. A bar tweened to
            // 1.0 with fewer than two stocks wraps to empty, and one tweened to 0 with a stock
            // left refills to full.
            if (gauge.fillAmount == 1.0f && stock < 2)
            {
                gauge.fillAmount = 0;
                text.text = "0%";
                stock++;
            }
            else if (gauge.fillAmount == 0f && stock > 0)
            {
                gauge.fillAmount = 1;
                text.text = "100%";
                stock--;
            }
            // The counter is then replaced by the party stock held in calc, so that value is what
            // SetGauge and UseStock check afterwards.
            stock = calc.battleParty[side].stock;
            isMove = false;
            SetStarMark();
        }

        public void SetGauge(int val)
        {
            CDebug.Logx(CDEnum.BTL, "gaugeValue:" + gaugeValue + "  val:" + val + " stock=" + stock);
            // 制限時間中
            if (limitTime)
            {
                return;
            }

            // ゲージMAXストック制
            if (stock == 2 && (gaugeValue + val) > 999)
            {
                gaugeValue = 1000;
                limitTime = true;
            }
            else
            {
                gaugeValue += val;
                if (gaugeValue > 999)
                {
                    stock++;
                }
            }
            // Negative totals clamp to 0.
            gaugeValue = gaugeValue < 0 ? 0 : gaugeValue;
            DOTween.To(() => gv, n => gv = n, gaugeValue, 0.5f).SetEase(Ease.Linear);

            // Overflow animates a wrap; otherwise the fill tweens to gaugeValue/1000, and Flash
            // starts if limitTime was just set.
            if (gaugeValue > 999 && !limitTime)
            {
                // ストック発動
                float deg = 1000f - gauge.fillAmount * 1000f;
                // Example: fill 0.9, gaugeValue 900, val 300 gives 1200 and one more stock. deg is
                // 100, so the bar fills to 1 in 0.5*100/300 ≈ 0.17 s and drops to 0, then fills to
                // 0.2 in 0.5*200/300 ≈ 0.33 s, the same 0.5 s total as a normal change.
                float remain = gaugeValue - 1000;

                Sequence seq = DOTween.Sequence();
                seq.Append(gauge.DOFillAmount(1f, 0.5f * (deg / val))
                    .SetEase(Ease.Linear)
                    .OnComplete(() => gauge.fillAmount = 0));

                seq.Append(gauge.DOFillAmount(remain / 1000, 0.5f * (remain / val))
                    .SetEase(Ease.Linear));
                // The remainder becomes the value within the fresh bar.
                gaugeValue = (int)remain;
            }
            else
            {
                // 通常
                gauge.DOFillAmount(gaugeValue / 1000f, 0.5f).SetEase(Ease.Linear).OnComplete(() => Flash());
            }

            SetStarMark();
        }

        // ストック回復
        public void RefreshStok()
        {
            SetStarMark();
        }

        // ストック使用
        private void UseStock()
        {
            if (stock > 0)
            {
                // Ending the timed state does not decrement the stock counter here; only the other
                // branch does.
                if (limitTime)
                {
                    // 制限時間終了
                    gauge.DOKill();
                    // The DOKill above stops Flash's endless color loop, so the color can be
                    // restored to white.
                    gauge.color = new Color(1, 1, 1);
                    gauge.fillAmount = 0;
                    gaugeValue = 0;
                    limitTime = false;
                }
                else
                {
                    stock--;    // ストック使用
                }
            }
            SetStarMark();
        }

        // 制限時間

        private void Flash()
        {
            if (limitTime)
            {
                // Yoyos to red every 0.25 s with no end; only the DOKill in UseStock stops it.
                gauge.DOColor(new Color(1, 0, 0), 0.25f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            }
        }

        private void SetStarMark()
        {
            // Reads the party stock in calc, not the local counter; values other than 0, 1 or 2
            // leave the stars as they are.
            switch (calc.battleParty[side].stock)
            {
                case 0:
                    stars[0].enabled = false;
                    stars[1].enabled = false;
                    break;
                case 1:
                    stars[0].enabled = true;
                    stars[1].enabled = false;
                    break;
                case 2:
                    stars[0].enabled = true;
                    stars[1].enabled = true;
                    break;
                default:
                    break;
            }
        }

    }
}
