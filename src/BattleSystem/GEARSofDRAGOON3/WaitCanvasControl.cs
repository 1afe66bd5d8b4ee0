/*
 * Modal canvas for a round's actions. Opening it marks it shown and unlocks input. Each click only
 * sets BattleView.isClickSkip, which the battle side reads.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// 戦闘のウエイトモーダル (BattleView の waitCanvas)。ラウンドの行動中のクリックで待機を進める (isClickSkip)。
	/// </summary>
	public class WaitCanvasControl : ControlBase
	{
		[SerializeField] BattleView view;

		public override IEnumerator OnOpen()
		{
			IsShow = true;
			OnUnlockInput();
			yield break;
		}

		public override void OnKeyUpdate()
		{
		}

		public override void OnClick()
		{
			CDebug.Logx(CDEnum.BTL, "WaitCanvasControl.OnClick()");
			view.isClickSkip = true;
		}
	}
}
