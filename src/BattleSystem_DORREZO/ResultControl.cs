/*
 * Drives the battle result window. View makes it the active modal, stores the ResultCode and
 * starts ShowMove, which slides three panels in with DOTween and then has the reward and unit
 * panels build their contents. One second after the last slide ends, the close button appears, and
 * a click or right click starts HideMove. HideMove fades FadePanel in, restores the modal and
 * stops the background music. waitSkip scales the slide durations and delays, and Skip shrinks it
 * and completes the running tweens.
 */
using System.Collections;
using System.Collections.Generic;
using BattleSystem_DORREZO;
using CoreSystem.SoundManager;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CoreSystem;

namespace BattleSystem_DORREZO
{
    public class ResultControl : ControlBase
    {
        [SerializeField]
        private GameObject masterWindow;

        [SerializeField]
        private GameObject resultWindow;

        [SerializeField]
        private GameObject itmeWindow;

        [SerializeField]
        private GameObject unitWindow;

        [SerializeField]
        private GameObject close;

        [SerializeField]
        private GameObject FadePanel;

        [SerializeField]
        private GameObject skipButton;

        private ResultCode _res;

        public ResultCode resultCode => _res;

        /// <summary>
        /// Target anchored X positions: ShowMove sends the item window to index 1 and the unit
        /// window to index 2.
        /// </summary>
        List<int> windowPositonX = new List<int>() { -430, -103, 383 };

        public bool isViewStart;

        public bool isShow;

        bool isCreate;

        /// <summary>
        /// UnLockSkip sets this and OnClick clears it, so Close runs at most once per unlock.
        /// </summary>
        bool onSkip = false;

        /// <summary>
        /// 飛ばし感覚
        /// </summary>
        public float waitSkip = 1;

        private void Start()
        {
            close.SetActive(false);
            skipButton.SetActive(false);
        }

        /// <summary>
        /// Stores the code, sets isCreate and shows the skip button before ShowMove starts.
        /// </summary>
        private void CreateResult(ResultCode _code)
        {
            _res = _code;
            isCreate = true;
            skipButton.SetActive(true);
        }

        private void UnLockSkip()
        {
            close.SetActive(true);
            onSkip = true;
        }

        private void PlaySound(int n)
        {
            // Plays the effect sound whose file name sits at index n of
            // DataSetDef.STR_BATTLE_SOUNDS, under the effectaudio folder.
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[n], 0);
        }


        public WaitForSecondsSkipEvent waitEventReward = null;
        public WaitForSecondsSkipEvent waitEventUnit = null;

        private IEnumerator ShowMove()
        {
            // The trehun count is filled in from the stored code before any panel moves.
            itmeWindow.GetComponent<ResultRewardControl>().trehun.text = _res.trehun.ToString();

            yield return new WaitForSecondsSkipFunc(-1, () => { return !isCreate; });
            
            // Durations and delays are multiplied by waitSkip. With the default 1, the master
            // window slides for 0.1 s, and the item and unit windows start at 0.25 s and 0.5 s and
            // each slide for 0.5 s.
            masterWindow.GetComponent<RectTransform>().DOAnchorPosX(0, 0.1f * waitSkip).SetEase(Ease.OutSine).OnStart(() => { PlaySound(10); });


            itmeWindow.GetComponent<RectTransform>()
                .DOAnchorPosX(windowPositonX[1], 0.5f * waitSkip)
                .SetDelay(0.25f * waitSkip)
                .SetEase(Ease.OutSine)
                .OnStart(() => { PlaySound(10); });

            // Only the unit window's tween is awaited: it starts last and ends last, at 1.0 s when
            // waitSkip is 1, so the other slides have finished by then. Its OnComplete sets
            // isViewStart and uses Invoke to schedule UnLockSkip, by method name, one second
            // later.
            yield return unitWindow.GetComponent<RectTransform>()
                .DOAnchorPosX(windowPositonX[2], 0.5f * waitSkip)
                .SetDelay(0.5f * waitSkip)
                .SetEase(Ease.OutSine)
                .OnStart(() => { PlaySound(10); })
                .OnComplete(() => { isViewStart = true; Invoke("UnLockSkip", 1); })
                .WaitForCompletion();

            // The panel contents are built only after the slide-in has finished.
            itmeWindow.GetComponent<ResultRewardControl>().CreateResultReward();
            unitWindow.GetComponent<ResultUnitControl>().CreateResultUnit();

        }

        IEnumerator HideMove()
        {
            // WaitForSecondsRealtime ignores Time.timeScale, so the pause lasts one real second
            // even when game time is slowed or stopped.
            yield return new WaitForSecondsRealtime(1);
            // Fades the FadePanel image to full opacity over one second and waits for the fade
            // before the modal is restored.
            yield return FadePanel.GetComponent<Image>().DOFade(1, 1).SetEase(Ease.OutSine).WaitForCompletion();

            CoreModalControl.Instance.RestorModal();
            isShow = false;
            CoreSystem.SoundManager.SoundManager5.Instance.StopBgm();
        }


        public void View(ResultCode r)
        {
            isShow = true;
            Debug.Log("＋＋モーダル化[" + gameObject.name+ "]＋＋＋");
            
            CoreModalControl.Instance.ActiveModal(this.gameObject);

            CreateResult(r);
            StartCoroutine(ShowMove());
        }



        public void Close()
        {
            close.SetActive(false);
            StartCoroutine(HideMove());
        }
        
        public void Skip()
        {
            // With a tiny waitSkip, any tween created after this point finishes almost at once,
            // and DOTween.CompleteAll jumps the tweens already running to their end state.
            waitSkip = 0.001f; //すぐに停止してほしい
            DOTween.CompleteAll();
            skipButton.SetActive(false);
        }



        public override IEnumerator OnOpen()
        {
            // IsShow is a member this class does not declare, separate from the isShow field that
            // View and HideMove set.
            IsShow = true;
            Debug.Log("<color=red>ResultControl.OnOpen() 実行</color>");
            OnUnlockInput();
            yield break;
        }

        public override IEnumerator OnClose()
        {
            Debug.Log("<color=red>ResultControl.OnClose() 実行</color>");
            IsShow = false;
            yield break;
        }

        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }

        public override void OnKeyUpdate()
        {
        }

        public override void OnRightClick()
        {
            OnClick();
        }

        public override void OnClick()
        {
            // Clicks do nothing until UnLockSkip has run. Clearing onSkip first stops a second
            // click from starting another Close.
            if (onSkip == true)
            {
                onSkip = false;
                Close();
            }
        }

    }
}
