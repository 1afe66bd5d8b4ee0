/*
 * A battle-screen card for one active skill: it fills in its visuals from skill data, shows
 * cooldown and cost warnings, and turns clicks, hover and touch into command input. The owner
 * calls SetInitialize first to supply the info scroll, the battle controller and the card's slot
 * number, then starts the CreateCard coroutine with the party, division, skill and level. On click
 * the card either shakes when the skill can't be paid for, opens a five-slot ally picker, or
 * passes the command straight to BattleControl.InputCommands. Hover state and the stored raised
 * position are shared between OnEnter and OnClick.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
	public class CardCommandControl : MonoBehaviour
	{
		/// <summary>
		/// Looks up the Button component on the serialized _button object on every access rather
		/// than caching it.
		/// </summary>
		public Button button
		{
			get
			{
				return this._button.GetComponent<Button>();
			}
		}

		/// <summary>
		/// Shows the current count and tweens the gauge fill to now/max on an endless restart loop.
		/// The duration shrinks as the ratio grows: max 4 and now 1 give fill 0.25 over 2 × 0.75 =
		/// 1.5 seconds.
		/// </summary>
		private void SetCardRecast(int max, int now)
		{
			this.cardRecast.text = now.ToString();
			this.recastGauge.DOFillAmount((float)now / (float)max, 2f * (1f - (float)now / (float)max)).SetEase(Ease.OutCirc).SetLoops(-1, LoopType.Restart);
		}

		public IEnumerator CreateCard(DataSet.PartyData pd, DataSet.DivisionData dd, DataSet.ActiveSkillData asd, int lv)
		{
			Debug.Log("カードコマンド作成");
			// Both overlays are hidden first, so a reused card only shows them again if this skill
			// needs them.
			this.SwitchRecastView(false);
			this.SwitchUnusableView(false);
			this.skillData = asd;
			this.division = dd;
			this.level = lv;
			// The MP cost is computed here, before the sprites and texts are set, so that
			// SetCardData and the MP check further down read skillData.mp after CalcCostMp has
			// run.
			FunctionDataSet.Instance.battleCalcF.CalcCostMp(asd, pd, dd);
			string path = "commonresource@card_chipset:card_buff_" + this.skillData.datas.flame;
			string path2 = "commonresource@card_chipset:" + this.skillData.datas.header;
			string path3 = "commonresource@card_chipset:" + this.skillData.datas.icon;
			this.SetCardData(AssetLoad.Load<Sprite>(path), AssetLoad.Load<Sprite>(path3), AssetLoad.Load<Sprite>(path2));
			this.SpecialMark.SetActive(this.skillData.datas.classification == 1);
			this.informationSkillText = ExtraConstants.ConvertSkillInformation(this.skillData);
			// A card needs an ally target if any non-null effect with a non-empty id has scope 11
			// or 14. This flag decides which branch OnClick takes.
			for (int i = 0; i < this.skillData.datas.effect.Count; i++)
			{
				if (!this.skillData.datas.effect[i].IsNull())
				{
					if (!this.skillData.datas.effect[i].id.IsEmpty())
					{
						if (this.skillData.datas.effect[i].scope == 11 || this.skillData.datas.effect[i].scope == 14)
						{
							this.isAlly = true;
						}
					}
				}
			}
			// Charge and recast both lock the card. When both are positive, the recast values are
			// applied second and set the gauge and count that remain.
			if (asd.charge > 0)
			{
				this.isRecast = true;
				this.SwitchRecastView(true);
				this.SetCardRecast(asd.CHARGE, asd.charge);
			}
			Debug.Log(asd.datas.name + ".リキャスト(現在)=" + asd.recast.ToString() + " / リキャスト(最大)==" + asd.RECAST.ToString());
			if (asd.recast > 0)
			{
				this.isRecast = true;
				this.SwitchRecastView(true);
				this.SetCardRecast(asd.RECAST, asd.recast);
			}
			// A shortfall only turns the name red and adds a warning to the hover text; the card
			// stays clickable, and OnClick repeats the same checks to refuse the use.
			if (dd.mp.now < asd.mp)
			{
				Debug.Log("使用不能(MP切れ)\u3000" + dd.mp.now.ToString() + " < " + asd.mp.ToString());
				this.cardName.color = new Color(0.98f, 0.02f, 0.02f);
				this.informationSkillText += "\u3000<color=#FF0000>【 MPが不足しています 】</color>";
			}
			Debug.Log(this.skillData.datas.classification);
			// Classification 1 cards also need CheckGauge(1) on the party to pass, which is the
			// same condition OnClick tests against BTL_Player.
			if (this.skillData.datas.classification == 1 && !pd.CheckGauge(1))
			{
				Debug.Log("使用不能(ゲージ未満)\u3000" + pd.CheckGauge(1).ToString());
				this.cardName.color = new Color(0.98f, 0.02f, 0.02f);
				this.informationSkillText += "\u3000<color=#FF0000>【 SPゲージが不足しています 】</color>";
			}
			yield break;
		}

		private void SwitchRecastView(bool sw)
		{
			this.cardRecast.gameObject.SetActive(sw);
			this.recastGauge.gameObject.SetActive(sw);
		}

		/// <summary>
		/// Hiding the view does not stop the fade tween; only the mark is deactivated.
		/// </summary>
		private void SwitchUnusableView(bool sw)
		{
			this.unusableMark.gameObject.SetActive(sw);
			if (sw)
			{
				this.unusableCover.DOFade(0.5f, 2f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
			}
		}

		/// <summary>
		/// Reads the public unusable flag, which outside code sets; nothing in this class writes
		/// it.
		/// </summary>
		public void SetButtonInteractable()
		{
			this.button.interactable = !this.unusable;
		}

		private void SetCardData(Sprite image, Sprite icon, Sprite header)
		{
			this.cardImage.sprite = image;
			this.cardIcon.sprite = icon;
			this.cardHeader.sprite = header;
			this.cardName.text = this.skillData.datas.name;
			this.cardPawer.text = this.skillData.power.ToString();
			this.cardMP.text = this.skillData.mp.ToString();
			this.cardSpeed.text = "";
			// A max recast of 0 leaves the recast label empty instead of showing "0".
			this.cardRecastView.text = ((this.skillData.RECAST == 0) ? "" : this.skillData.RECAST.ToString());
		}

		public void SetInitialize(InformationScroll ix, BattleControl cl, int n)
		{
			Debug.Log("カード初期化:" + n.ToString());
			this.info = ix;
			this.calc = cl.calc;
			this.ctrl = cl;
			this.cardNumber = n;
		}

		/// <summary>
		/// Walks the five division slots of the first battle party. Empty slots are hidden, and
		/// each filled slot shows the face sprite built from its first unit's image. Right-click is
		/// allowed while the picker is open.
		/// </summary>
		private void ViewSelectAlly()
		{
			this.ctrl.ui.rightClickPermit = true;
			this.info.Init(" 対象メンバーを選択してください。");
			for (int i = 0; i < 5; i++)
			{
				DataSet.DivisionData divisionData = this.calc.battleParty[0].division[i];
				if (divisionData.IsNull())
				{
					this.allys[i].SetActive(false);
				}
				else
				{
					this.allyFace[i].sprite = AssetLoad.Load<Sprite>(string.Format("faces@bf_{0}:E00", divisionData.units[0].unitDatas.image));
				}
			}
			this.selectAlly.SetActive(true);
		}

		public void SubmitSelsectAlly(int no)
		{
			this.ctrl.ui.rightClickPermit = false;
			Debug.Log("自軍対象選択ボタン：" + no.ToString());
			this.info.ClearText();
			this.selectAlly.SetActive(false);
			this.ctrl.isAllySelect = false;
			// The chosen slot index becomes the current commander's target before the command is
			// entered, so InputCommands sees the target.
			this.calc.p2pTargetList[this.ctrl.currentCommander] = no;
			this.ctrl.InputCommands(this.cardNumber, this.skillData, this.level);
			this.ctrl.ui.SwitchEnableCommonButtons(true);
			this.ctrl.ui.SwitchStatusButton(true);
		}

		public void CancelSelsectAlly()
		{
			this.ctrl.ui.rightClickPermit = false;
			SoundManager5.Instance.PlaySystem("", "effectaudio/SE0898_general_07", 0f);
			this.selectAlly.SetActive(false);
			this.ctrl.isAllySelect = false;
			this.ctrl.ui.SwitchCardButton(true);
			this.ctrl.ui.SwitchEnableCommonButtons(true);
			this.ctrl.ui.SwitchStatusButton(true);
			this.ctrl.ui.rightClickPermit = true;
		}

		public void OnClick()
		{
			this.ctrl.ui.rightClickPermit = false;
			if (this.isRecast || this.isShake)
			{
				return;
			}
			// Snaps back to the position saved by OnEnter, so an unfinished hover tween can't
			// leave the card mid-move.
			base.GetComponent<RectTransform>().localPosition = this.positionTmp;
			if (this.division.mp.now < this.skillData.mp || (this.skillData.datas.classification == 1 && !this.calc.BTL_Player.CheckGauge(1)))
			{
				SoundManager5.Instance.PlaySystem("", "effectaudio/TMA1_se16", 0f);
				// While the shake runs, isShake blocks further clicks. Right-click is only allowed
				// again once the shake finishes and the card is back at positionTmp.
				base.GetComponent<RectTransform>().DOShakeAnchorPos(0.25f, 25f, 50, 90f, false, true).SetEase(Ease.Linear).OnStart(delegate
				{
					this.isShake = true;
				}).OnComplete(delegate
				{
					this.isShake = false;
					base.GetComponent<RectTransform>().localPosition = this.positionTmp;
					this.ctrl.ui.rightClickPermit = true;
				});
				return;
			}
			this.info.ClearText();
			this.ctrl.ui.currentSkillPlate = this.cardNumber;
			// Ally-target skills stop here: the card, common and status buttons are disabled until
			// SubmitSelsectAlly or CancelSelsectAlly turns them back on.
			if (this.isAlly)
			{
				SoundManager5.Instance.PlaySystem("", "effectaudio/TN03s", 0f);
				Debug.Log("--自軍対象選択処理--");
				this.ctrl.isAllySelect = true;
				this.ctrl.ui.SwitchCardButton(false);
				this.ctrl.ui.SwitchEnableCommonButtons(false);
				this.ctrl.ui.SwitchStatusButton(false);
				this.ViewSelectAlly();
				return;
			}
			// Effects with scope 10 target the acting commander, so that commander's own index is
			// stored as the target.
			for (int i = 0; i < this.skillData.datas.effect.Count; i++)
			{
				if (!this.skillData.datas.effect[i].IsNull())
				{
					if (!this.skillData.datas.effect[i].id.IsEmpty())
					{
						if (this.skillData.datas.effect[i].scope == 10)
						{
							this.calc.p2pTargetList[this.ctrl.currentCommander] = this.ctrl.currentCommander;
						}
					}
				}
			}
			this.ctrl.InputCommands(this.cardNumber, this.skillData, this.level);
			Debug.Log("カードナンバー：" + this.cardNumber.ToString());
		}

		public void OnEnter()
		{
			// The info text and highlight appear even on cooldown; only the lift and the sound are
			// skipped.
			this.info.Init(this.informationSkillText);
			this.onMouseImage.enabled = true;
			if (this.isRecast)
			{
				return;
			}
			SoundManager5.Instance.PlaySystem("", "effectaudio/TMA1_click9h", 0f);
			// Lifts the card 25 units over 0.05 seconds. The raised position is stored in
			// positionTmp only when the tween completes, and OnClick restores it.
			base.GetComponent<RectTransform>().DOAnchorPosY(25f, 0.05f, false).SetEase(Ease.Linear).OnStart(delegate
			{
				this.isMove = true;
			}).OnComplete(delegate
			{
				this.isMove = false;
				this.positionTmp = base.GetComponent<RectTransform>().localPosition;
			});
		}

		public void OnExit()
		{
			this.info.ClearText();
			this.onMouseImage.enabled = false;
			if (this.isRecast)
			{
				return;
			}
			base.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.05f, false).SetEase(Ease.Linear).OnStart(delegate
			{
				this.isMove = true;
			}).OnComplete(delegate
			{
				this.isMove = false;
			});
		}

		/// <summary>
		/// Touch input has no hover, so each tap toggles between the enter and exit behaviour,
		/// tracked by isTouch.
		/// </summary>
		public void OnTouch()
		{
			if (this.isTouch)
			{
				this.isTouch = false;
				this.OnExit();
				return;
			}
			this.isTouch = true;
			this.OnEnter();
		}

		private void Start()
		{
			// Spins the special mark a full turn every 2 seconds, looping forever; it is only
			// visible for classification 1 cards.
			this.SpecialMark.transform.DORotate(new Vector3(0f, 0f, 360f), 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
		}

		[SerializeField]
		private InformationScroll info;

		[SerializeField]
		private BattleControl ctrl;

		[SerializeField]
		private BattleCalc calc;

		[SerializeField]
		private Image cardImage;

		[SerializeField]
		private Image cardHeader;

		[SerializeField]
		private Image cardIcon;

		[SerializeField]
		private Image onMouseImage;

		[SerializeField]
		private GameObject SpecialMark;

		[SerializeField]
		private TextMeshProUGUI cardName;

		[SerializeField]
		private TextMeshProUGUI cardPawer;

		[SerializeField]
		private TextMeshProUGUI cardMP;

		[SerializeField]
		private TextMeshProUGUI cardRecastView;

		[SerializeField]
		private TextMeshProUGUI cardSpeed;

		[SerializeField]
		private TextMeshProUGUI cardRecast;

		[SerializeField]
		private Image recastGauge;

		[SerializeField]
		private Image unusableMark;

		[SerializeField]
		private Image unusableCover;

		[SerializeField]
		private GameObject selectAlly;

		[SerializeField]
		private List<GameObject> allys;

		[SerializeField]
		private List<Image> allyFace;

		[SerializeField]
		private GameObject _button;

		[SerializeField]
		private string informationSkillText;

		[SerializeField]
		private int cardNumber;

		private DataSet.ActiveSkillData skillData;

		private DataSet.DivisionData division;

		private int level;

		private Vector2 positionTmp;

		private bool isAlly;

		private bool isMove;

		private bool isTouch;

		private bool isShake;

		/// <summary>
		/// Set by CreateCard when charge or recast is positive. It blocks clicks and the hover
		/// lift.
		/// </summary>
		public bool isRecast;

		public bool unusable;
	}
}
