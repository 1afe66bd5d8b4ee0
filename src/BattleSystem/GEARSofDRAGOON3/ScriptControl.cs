/*
 * Plays battle dialogue one line at a time in a panel. ViewScript first waits on the panel's
 * active state and resets the portraits and text. It then slides the speaker's portrait in on the
 * chosen side, plays an optional voice and shows the lines. Finally it waits on a timed or
 * click-driven condition tied to isClick, which WaitClick sets and ViewScript clears after each
 * line. OnOpen and OnClose show and hide the panel and manage input. HideScript deactivates the
 * object and restores the modal only after a line marked as the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using static UserDataSet;
using CoreSystem.SoundManager;
using CoreSystem;

namespace BattleSystem.GEARSofDRAGOON3
{
	public class ScriptControl : ControlBase
	{
		[SerializeField] BattleView view;
		[SerializeField] BattleCalc calc;

		bool end;

		bool isClick;

		Coroutine clickWait;

		DataSet.GameData gamedata
		{
			get { return UserDataSet.Save.gameData; }
		}

		// #:グラフィック...................
		public GameObject panel;
		public List<GameObject> image;
		public UnityEngine.UI.Text namePlate;
		public GameObject lines;


		override public void ResetControlComponents()
		{
			SetControlComponents();
		}
		override public void SetControlComponents()
		{
		}


		void Awake()
		{
		}

		/// <summary>
		/// 【バトル】スクリプト：初期化
		/// </summary>
		public void Init()
		{
			CDebug.Logx(CDEnum.BTL, "戦闘会話開始");

			// Both portraits are cleared and made fully transparent, so a side not used by this
			// line shows nothing.
			image[0].GetComponent<Image>().sprite = null;
			image[1].GetComponent<Image>().sprite = null;
			image[0].GetComponent<Image>().color = new Color(1, 1, 1, 0);
			image[1].GetComponent<Image>().color = new Color(1, 1, 1, 0);
			namePlate.text = "";
			lines.GetComponent<Text>().text = "";

			this.gameObject.SetActive(true);
			isClick = false;
		}

		/// <summary>
		///【バトル】シナリオ再生
		/// </summary>
		public IEnumerator ViewScript(ScriptCode SC)
		{
			yield return new WaitForSecondsSkipFunc(-1, () => !panel.activeSelf);
			end = SC.end;
			Init();

			// Side 0 right-aligns the name and uses portrait 0, and side 1 left-aligns and uses
			// portrait 1. Any other side centres the name and shows no portrait.
			if (SC.side == 0) namePlate.alignment = TextAnchor.MiddleRight;
			else if (SC.side == 1) namePlate.alignment = TextAnchor.MiddleLeft;
			else namePlate.alignment = TextAnchor.MiddleCenter;


			namePlate.text = SC.name;
			if (SC.side == 0 || SC.side == 1)
			{
				// A null image path is passed on as an empty string.
				image[SC.side].GetComponent<Image>().sprite = CoreSystem.AssetLoad.Load<Sprite>(SC.image ?? "");
				image[SC.side].GetComponent<Image>().SetNativeSize();
				image[SC.side].GetComponent<Image>().color = new Color(1, 1, 1, 1);
				// From() animates from anchored x 560 for side 0, or -560 for side 1, to the
				// portrait's placed position over 0.75 × view.xWait seconds.
				image[SC.side].GetComponent<RectTransform>()
					.DOAnchorPosX((SC.side == 0) ? 560 : -560, .75f * view.xWait)
					.From()
					.SetEase(Ease.OutCubic);     // Ease Type
			}
			yield return new WaitForSecondsRealtime(.25f * view.xWait);

			// The voice plays only when the field is not null, not empty and not "none".
			if(SC.voice != "none" && (!string.IsNullOrEmpty(SC.voice)))
            {
				SoundManager5.Instance.PlaySound("", SC.voice);
            }

			// Semicolons in the line text become line breaks.
			lines.GetComponent<Text>().text = SC.lines.Replace(";", "\n");
			// When view.isClick is set, the wait time is -1 instead of view.zWait. In both cases
			// the wait is tied to isClick being false, and isClick is cleared afterwards for the
			// next line.
			yield return new WaitForSecondsSkipFunc((view.isClick) ? -1 : view.zWait, () => 
			{
				return isClick == false;
			});
			isClick = false;
		}

		void WaitClick()
		{

			isClick = true;
			CDebug.Logx(CDEnum.BTL, "※ScriptControl:クリック待ち通過：");
		}

		/// <summary>
		///【バトル】シナリオ終了
		/// </summary>
		public void HideScript()
		{
			CDebug.Logx(CDEnum.BTL, "戦闘会話終了");

			// Only a line marked end restores the modal before the object is deactivated.
			if (end) CoreModalControl.Instance.RestorModal(this.gameObject, false);
			this.gameObject.SetActive(false);
		}

		// Activeメソッド......................................................
		public void OnNext()
		{
			CDebug.Logx(CDEnum.BTL, "<color=red><b>ScriptDialog.OnNext()</b></color>");
			OnlockInput();
		}

		public override IEnumerator OnOpen()
		{
			CDebug.Logx(CDEnum.BTL, "<color=red><b>ScriptDialog.OnOpen(" + IsShow + ")</b></color>");

			// The IsShow guard keeps a repeated open from calling OnUnlockInputFirst again.
			if (!IsShow)
			{
				IsShow = true;
				panel.SetActive(true);

				OnUnlockInputFirst();
				CDebug.Logx(CDEnum.BTL, "戦闘会話.OnOpen() panel=" + panel.activeSelf);
			}
			yield break;
		}

		public override IEnumerator OnClose()
		{
			CDebug.Logx(CDEnum.BTL, "<color=red><b>ScriptDialog.OnClose()</b></color>");
			IsShow = false;
			panel.SetActive(false);
			// Closing also calls view.WaitReleaser once the panel is hidden.
			view.WaitReleaser();
			yield break;
		}

		public override void OnKeyUpdate()
		{
		}

		public override void OnRightClick()
		{
		}

		public override void OnClick()
		{
			CDebug.Logx(CDEnum.BTL, "おんくりっく！");
		}
	}
}
