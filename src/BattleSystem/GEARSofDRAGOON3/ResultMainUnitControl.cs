/*
 * Animates the lead unit's panel on the result screen. Init fills the face, level and proficiency
 * text and the starting gauge fills. Play then runs the proficiency gauge, a count-up of the
 * experience number and a chain of experience gauge segments. The count-up and each gauge segment
 * raise resultCtrl.isMove when they start and lower it when they finish. When a segment fills to
 * exactly 1, the gauge wraps to 0. If the unit levelled, the level text goes up and Update reveals
 * the bouncing, blinking level-up mark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem.SoundManager;
using static BattleSystem.GEARSofDRAGOON3.ResultCode;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// 【バトル】リザルトメインユニットクラス
	/// </summary>
	public class ResultMainUnitControl : MonoBehaviour
	{
		BattleView view;

		[SerializeField] Image face, lvup;      // ユニットICON, レベルアップマーク
		[SerializeField] Image expGauge;    // レベルアップゲージ
		[SerializeField] Image proGauge;    // 熟練アップゲージ

		[SerializeField] TextMeshProUGUI expText;   // 増加値テキスト
		[SerializeField] TextMeshProUGUI proText;   // 増加値テキスト

		[SerializeField] TextMeshProUGUI LevelText;     // LV値テキスト

		/// <summary>
		/// 経験値テキスト.
		/// </summary>
		int _val; public int value
		{
			get { return _val; }
			// Every set, including each DOTween step, rewrites the text as a plus sign and the
			// value, for example +150.
			set
			{
				_val = value;
				expText.text = "+" + _val.ToString();
			}
		}

		BattleResultControl resultCtrl;
		ResultUnitDatas unitdata;

		bool levelUp;
		float proficiency;


		void Start()
		{
			// #:コントローラー..........................................................
			view = GameObject.Find("System").GetComponent<BattleView>();
		}

		/// <summary>
		/// Polls each frame. The mark turns on once levelUp has been set by a full gauge segment
		/// and the data says the unit levelled. After that, lvup.enabled blocks repeats.
		/// </summary>
		void Update()
		{
			//レベルが増えていた場合は表記をオン
			if (levelUp && unitdata.levelUp && !lvup.enabled)
			{
				lvup.enabled = true;
				LevelUpBlink();
			}
		}

		/// <summary>
		/// レベルアップ点滅
		/// </summary>
		void LevelUpBlink()
		{
			// Jumps 25 units once over one second relative to its position. At the same time the
			// alpha loops between its current value and 0.25 forever.
			lvup.GetComponent<RectTransform>().DOJump(Vector3.zero, 25, 1, 1).SetRelative().SetEase(Ease.OutBounce);
			//レベルアップ時に点滅
			lvup.DOFade(0.25f, 0.50f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
		}


		/// <summary>
		/// 【バトル】リザルトメインユニットクラス：初期化
		/// </summary>
		public void Init(BattleResultControl rc, ResultUnitDatas ud, Sprite sp)
		{
			resultCtrl = rc;
			unitdata = ud;
			face.sprite = sp;


			lvup.enabled = false;
			LevelText.text = "Lv : " + unitdata.level;

			//熟練度表示
			proText.text = "熟練度 : " + unitdata.proficiency[0];
			// A positive gain is appended with its sign, so proficiency [300, 50] shows 熟練度 : 300
			// (+50).
			if (unitdata.proficiency[1] > 0) proText.text += string.Format(" ({0:+#;-#;})", unitdata.proficiency[1]);

			// 通常経験値ゲージの更新：計算元データを配置
			expGauge.fillAmount = unitdata.percent[0];

			// 熟練度経験値ゲージの更新：計算元データを配置
			proficiency = (unitdata.proficiency[0] - unitdata.proficiency[1]) / 2000.000f;

			Debug.Log("熟練度：" + proficiency);
			Debug.Log("練度[0]=" + unitdata.proficiency[0] + "/練度[1]=" + unitdata.proficiency[1]);

			// The starting fill is the proficiency before this battle over 2000. With [300, 50] it
			// is (300 - 50) / 2000 = 0.125.
			proGauge.fillAmount = proficiency;
		}

		/// <summary>
		///【バトル】リザルトメインユニットクラス：再生
		/// </summary>
		public void Play()
		{
			//#：熟練度経験値ゲージ：アニメーション
			if (unitdata.proficiency[1] < 2000)
            {
#pragma warning disable IDE0028 // 簡易初期化を簡略化します
                // Runs only when the gain is below 2000. GaugeControl receives 2000 and the
                // current proficiency, together with the starting fill.
                List<int> pro = new List<int>();
                pro.Add(2000);
				pro.Add(unitdata.proficiency[0]);
				proGauge.GetComponent<GaugeControl>().PlayGauge(pro, 1 * proficiency);
			}

			//#：経験値ゲージ：アニメーション
			if (unitdata.exp < 2220100)
			{
				//#：経験値テキスト
				DOTween.To(() => value, n => value = n, unitdata.exp > 9999999 ? 9999999 : unitdata.exp, 1)
					.SetEase(Ease.Linear)
					.OnStart(() => resultCtrl.isMove++)
					.OnComplete(() => resultCtrl.isMove--);

				//#：ゲージ
				StartCoroutine(PlayExpGauge());
			}
        }

        /// <summary>
        /// 【バトル】リザルトメインユニットクラス：経験値ゲージ更新
        /// </summary>
        IEnumerator PlayExpGauge()
		{
			// percent[0] was already applied as the starting fill in Init, so segments start at
			// index 1. Each segment fills over percent[i] × view.xWait seconds, and the next
			// starts only after the previous completes. For example, [0.4, 1, 0.3] fills to 1,
			// wraps to 0, then fills to 0.3.
			for (int i = 1; i < unitdata.percent.Count; i++)
			{
				yield return expGauge
					.DOFillAmount(unitdata.percent[i], unitdata.percent[i] * view.xWait)
					.SetEase(Ease.Linear)
					.OnStart(() => resultCtrl.isMove++)
					.OnComplete(() => ResetExpGauge())
					.WaitForCompletion();     //続行フェードを差し込む
			}
		}

		void ResetExpGauge()
		{
			// Balances the isMove increment made in this segment's OnStart.
			resultCtrl.isMove--;
			// An exact fill of 1 marks the end of a level. The gauge restarts at 0, and levelUp
			// lets Update show the mark.
			if (expGauge.fillAmount == 1)
			{
				expGauge.fillAmount = 0;
				levelUp = true;
				if (unitdata.levelUp)
				{
					//レベルアップのSEを追加する
					SoundManager5.Instance.PlaySound("", "effectaudio/TN06");
					// Pre-increment stores the new level and shows it, so each full segment raises
					// it by one while unitdata.levelUp holds.
					LevelText.text = "Lv : " + (++unitdata.level);
				}
			}
		}
	}

	}//end namespace.
