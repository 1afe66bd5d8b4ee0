/*
 * Shows a secondary unit's face on the result screen. When Play finds the unit levelled up, it
 * reveals the mark with a bounce, an endless fade blink and a sound effect.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem.SoundManager;
using static BattleSystem.GEARSofDRAGOON3.ResultCode;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	///【バトル】リザルトサブユニットクラス
	/// </summary>
	public class ResultSubUnitControl : MonoBehaviour
	{
		[SerializeField] Image face, lvup;      // アイコン, レベルアップマーク


		BattleResultControl resultCtrl;
		ResultUnitDatas unitdata;

		void Start()
		{
			// The mark stays hidden unless Play turns it on.
			lvup.enabled = false;
		}


		/// <summary>
		///【バトル】リザルトサブユニットクラス：初期化
		/// </summary>
		public void Init(BattleResultControl rc, ResultUnitDatas ud, Sprite sp)
		{
			resultCtrl = rc;
			unitdata = ud;
			face.sprite = sp;
		}

		public void Play()
		{
			//レベルが増えていた場合は表記をオン
			if (unitdata.levelUp)
			{
				lvup.enabled = true;
				lvup.GetComponent<RectTransform>().DOJump(Vector3.zero, 25, 1, 1).SetRelative().SetEase(Ease.OutBounce);
				//レベルアップ時に点滅
				lvup.DOFade(0.25f, 0.50f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

				//レベルアップのSEを追加する
				SoundManager5.Instance.PlaySound("", "effectaudio/TN06");
			}
		}
	}
}
