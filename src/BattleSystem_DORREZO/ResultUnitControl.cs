/*
 * Plays the character part of the result screen. CreateResultUnit fills the portrait, title,
 * unique and comment fields from the parent ResultControl's result data, mirrors the layout for
 * side 1 and starts a coroutine. The coroutine waits on the parent's unit wait event and drops the
 * portrait in. It then pops the message in and plays a sound, and one second after the message
 * tween ends a blinking prompt appears. Start hides the portrait and the message, so each appears
 * only when its tween begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using CoreSystem;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace BattleSystem_DORREZO
{
	/// <summary>
	/// リザルト外装コントロール
	/// </summary>
	public class ResultUnitControl : MonoBehaviour
    {
		//=========================================================
		//　メンバ変数
		//=========================================================

		//親オブジェクト
		public ResultControl master;
        public Image unit;
        public TextMeshProUGUI title;
        public TextMeshProUGUI unique;
        public TextMeshProUGUI comment;
        public TextMeshProUGUI next;

        public GameObject message;
        public GameObject image;

        //リザルト情報
        private ResultCode _co;

        //---------------------------------------------------------
        // ユニット演出作成
        //---------------------------------------------------------
        public void CreateResultUnit()
        {
            _co = master.resultCode;

            //ユニット情報取得
            unit.sprite = AssetLoad.Load<Sprite>(_co.unit ?? "");

            //右にいるキャラは反転させる
            if (_co.side == 1)
            {
                // A scale of -1 on X mirrors the portrait for side 1, and the message bubble is
                // turned 15 degrees clockwise to match.
                unit.GetComponent<RectTransform>().localScale = new Vector3(-1f,1f,1f);
                message.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -15));
            }

            //テキスト設定
            title.text = _co.title;
            unique.text = _co.unique;
            // Each ';' in the comment text becomes a line break.
            comment.text = _co.comment.Replace(';','\n');    

            //表示開始
            StartCoroutine(ViewResult());
        }

        //サウンド再生
        private void PlaySound(int n)
        {
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[n]);
        }


        //---------------------------------------------------------
        // ユニットのリザルト表示
        //---------------------------------------------------------
        private IEnumerator ViewResult()
        {
            //遷移待ち
            master.waitEventUnit = null;
            yield return new WaitForSecondsSkipEvent(-1, ref master.waitEventUnit);
            
            //キャラ立ち絵を移動
            yield return image.GetComponent<RectTransform>().DOAnchorPosY(714, 1 * master.waitSkip).From().SetEase(Ease.OutBounce).OnStart(() =>{
				// From() starts the portrait at anchored Y 714 and moves it to its set position.
				// The duration is 1 * master.waitSkip seconds, so a waitSkip of 0.5 halves it.
				unit.enabled = true;
			}).WaitForCompletion();

            //メッセージ表示
            message.GetComponent<RectTransform>()
			.DOScale(new Vector3(4.5f, 4.5f,4.5f), 0.5f * master.waitSkip).From().SetEase(Ease.OutBounce).OnStart(() => {
                // The message shrinks from 4.5 times its size over 0.5 * waitSkip seconds.
                // ViewNextText is called by name through Invoke, so renaming the method stops the
                // prompt without any error.
                message.SetActive(true);
            }).OnComplete(() => { Invoke("ViewNextText", 1f); });
            
            // The sound starts together with the message tween, because that tween is not yielded
            // on.
            PlaySound(13);
        }




        //進む指示表示
        private void ViewNextText()
        {
            next.gameObject.SetActive(true);
            // The prompt fades to alpha 0 over 5 seconds and back, and repeats without end.
            next.DOFade(0, 5f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
        }

        //------------------------------------------

        private void Start()
        {
            unit.enabled = false;
            message.SetActive(false);
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
