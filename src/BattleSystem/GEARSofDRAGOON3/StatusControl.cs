/*
 * Drives one unit's battle status panel. MakeStatus sets the NULL and DEATH flags and the name and
 * face once. UpdateStatus refreshes the numbers and recomputes DEATH from current HP. Both keep a
 * copy of the ailment list, which OnEnter shows on a ConditionTipBoardControl. The tip board is
 * shared through BattleView's tipObject and tipView, so only one is open at a time, and OnExit on
 * any panel removes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// バトルの部隊ステータスパネル (名前・顔・HP・MP・状態異常)。
	/// </summary>
	public class StatusControl : MonoBehaviour
	{
		[SerializeField] private BattleView			view;
		[SerializeField] private TextMeshProUGUI	nameText;
		[SerializeField] private TextMeshProUGUI	hpText;
		[SerializeField] private TextMeshProUGUI	mpText;
		[SerializeField] private Image				hpGauge;
		[SerializeField] private Image				mpGauge;
		[SerializeField] private Image				face;
		[SerializeField] private Image				cursor;
		[SerializeField] private Button				button;
		[SerializeField] private GameObject			namePlateButton;
		[SerializeField] private Transform			tipParent;
		[SerializeField] private GameObject			tipPrefab;
		[SerializeField] private float				shakeTime = 0.2f;

		/// <summary>
		/// Ailments from the last update. A non-empty list means hovering opens a tip board.
		/// </summary>
		private List<string> ailment = new List<string>();

		/// 部隊がいない
		public bool NULL { get; private set; }
		/// 戦闘不能
		public bool DEATH { get; private set; }

		/// 状態異常の説明板を置く場所
		public Transform GetTipParent { get { return tipParent; } }

		/// パネルを作る
		public IEnumerator MakeStatus(StatusCode c, DivisionData dd)
		{
			NULL	= dd.IsNull();
			// A missing unit is never counted as dead.
			DEATH	= !NULL && dd.DEATH;
			if (!NULL)
			{
				nameText.text	= dd.unique;
				face.sprite		= AssetLoad.Load<Sprite>(string.Format("faces@bf_{0}:E00", dd.units[0].unitDatas.image));
			}
			SetValues(c);
			CDebug.Logx(CDEnum.BTL, "ステータスパネル作成[{0}] NULL={1} DEATH={2}", c.num, NULL, DEATH);
			yield break;
		}

		/// パネルの値を更新する
		public IEnumerator UpdateStatus(StatusCode c)
		{
			SetValues(c);
			if (c.hp.Count > 1)
			{
				// Current HP at or below zero marks the unit as unable to fight. With fewer than
				// two HP entries, DEATH keeps its previous value.
				DEATH = c.hp[1] <= 0;
			}
			yield break;
		}

		void SetValues(StatusCode c)
		{
			if (c.hp.Count > 1)
			{
				hpText.text			= c.hp[1].ToString();
				// Fill is current divided by max, so 30 of 120 gives 0.25. A max of 0 gives an
				// empty gauge instead of dividing by zero.
				hpGauge.fillAmount	= c.hp[0] > 0 ? (float)c.hp[1] / c.hp[0] : 0f;
			}
			if (c.mp.Count > 1)
			{
				mpText.text			= c.mp[1].ToString();
				mpGauge.fillAmount	= c.mp[0] > 0 ? (float)c.mp[1] / c.mp[0] : 0f;
			}
			// A new list is built so that later changes to the StatusCode's list do not alter the
			// tip text.
			ailment = new List<string>(c.ailment);
		}

		/// 逃走などで部隊がいなくなった
		public void DeleteStatus()
		{
			NULL = true;
			gameObject.SetActive(false);
		}

		public void SetButton(bool sw)
		{
			button.interactable = sw;
		}

		public void HideEnemyNamePlateButton()
		{
			namePlateButton.SetActive(false);
		}

		public void ShowEnemyNamePlateButton()
		{
			namePlateButton.SetActive(true);
		}

		/// カーソルが乗った : 状態異常の説明板を出す
		public void OnEnter()
		{
			cursor.enabled = true;
			// Skipped when another panel already has a tip open, so boards never stack.
			if (ailment.Count > 0 && !view.tipView)
			{
				GameObject tip = Instantiate(tipPrefab, tipParent);
				tip.GetComponent<ConditionTipBoardControl>().SetCondition(ailment);
				tip.SetActive(true);
				view.tipObject	= tip;
				view.tipView	= true;
			}
		}

		/// カーソルが外れた
		public void OnExit()
		{
			cursor.enabled = false;
			if (view.tipView)
			{
				// Destroys whichever board is open, even one opened by another panel.
				view.tipObject.GetComponent<ConditionTipBoardControl>().Deleted();
				view.tipObject	= null;
				view.tipView	= false;
			}
		}

		/// 味方が攻撃を受けた時にパネルを揺らす
		public void PlayerStatusHitEffect(ActionCode ac)
		{
			StartCoroutine(Shake());
		}

		IEnumerator Shake()
		{
			// The start position is captured here and restored after the loop, so the panel ends
			// where it began.
			Vector3 basePos = transform.localPosition;
			for (float t = 0; t < shakeTime; t += Time.deltaTime)
			{
				// Each frame for shakeTime seconds, the panel is offset by a random amount of up
				// to 4 units on x and on y.
				transform.localPosition = basePos + new Vector3(Random.Range(-4f, 4f), Random.Range(-4f, 4f), 0);
				yield return null;
			}
			transform.localPosition = basePos;
		}
	}
}
