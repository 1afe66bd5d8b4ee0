/*
 * Base class for battle HUD panels that follow a unit on screen and animate in and out with
 * DOTween. Subclasses call Init for the unit, view and motion control, then SetCamera before any
 * positioning. OnConvert places the panel over a world object, the Move methods slide, jump or
 * squash it, and FadePlate fades its graphics and signals completion. Every duration is multiplied
 * by view.xWait. OnClose marks the panel, and Update destroys it on the next frame.
 */
using BattleSystem.GEARSofDRAGOON3;
using CoreSystem;
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

namespace BattleSystem.GEARSofDRAGOON3
{
    public abstract class PanelViewBase : MonoBehaviour
    {
        protected BattleView view;
        protected UnitMotionControl UMC;
        protected int unit;
        protected float delay;

        /// <summary>
        /// Both stay null until SetCamera runs, so OnConvert throws if it is called first.
        /// </summary>
        Camera _viweCamera;
        GameObject _HUD;

        bool _isShow;
        /// <summary>
        /// The setter is private, so only this class changes the flag: OnClose raises it and
        /// IsDestroy lowers it.
        /// </summary>
        protected bool isDestroy
        {
            get
            {
                return _isDestroy;
            }
            private set
            {
                _isDestroy = value;
            }
        }
        bool _isDestroy;
        protected bool isShow
        {
            get
            {
                return _isShow;
            }
            private set
            {
                _isShow = value;
            }
        }

        void Awake()
        {
            isDestroy = false;
            isShow = false;
        }

        protected void Init(int u, BattleView bv, UnitMotionControl umc)
        {
            unit = u; view = bv; UMC = umc;
        }


        protected void SetCamera(Camera c, GameObject obj)
        {
            _viweCamera = c;
            _HUD = obj;
            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Viewport coordinates run 0 to 1 and are shifted by half the HUD size to give offsets
        /// from the HUD centre. With a 1920x1080 HUD and p = (0.75, 0.5), the result is (480, 0)
        /// plus offset.
        /// </summary>
        protected void OnConvert(Transform target, Vector2 offset)
        {
            Vector2 p = _viweCamera.WorldToViewportPoint(target.position);
            RectTransform r = _HUD.GetComponent<RectTransform>();
            Vector2 v = new Vector2(
                    p.x * r.sizeDelta.x - r.sizeDelta.x * 0.5f + offset.x,
                    p.y * r.sizeDelta.y - r.sizeDelta.y * 0.5f + offset.y);
            GetComponent<RectTransform>().anchoredPosition = v;
        }

        /// <summary>
        /// The target is X across and 150 below the panel's current world y. One jump of height 250
        /// lasts 2 * xWait and starts after the delay field. The fade starts 1.5 * xWait later.
        /// </summary>
        protected void MoveDamagePanel(float X, Action callback)
        {
            Vector3 v = new Vector3(X, GetComponent<RectTransform>().position.y - 150f, 0f);
            GetComponent<RectTransform>().DOJump(v, 250f, 1, 2 * view.xWait).SetDelay(delay).SetEase(Ease.Linear);

            if(!callback.IsNull()) FadePlate(0.00f, 0.5f, 1.5f, callback);
        }

        protected void MoveDamagePanelHide(Action callback)
        {
            // Because the scale is relative, (2.5, 0, 1) is added, so a panel at scale 1 ends at
            // (3.5, 1, 2): wider, same height. The fade runs at the same time with no delay.
            GetComponent<RectTransform>().DOScale(new Vector3(2.5f, 0f, 1f), 0.25f * view.xWait).SetRelative().SetEase(Ease.OutCubic);
            FadePlate(0.00f, 0.5f, 0f, callback);
        }

        protected void MoveBattleSkillPanelView(bool s, Action callback)
        {
            CDebug.Logx(CDEnum.BTL, "攻防スキルパネル移動");
            // When s is true the panel moves to y = 100; otherwise it moves up 100 from wherever
            // it is.
            if(s) GetComponent<RectTransform>().DOAnchorPosY(100f, 1 * view.xWait).SetEase(Ease.OutCirc);
            else GetComponent<RectTransform>().DOAnchorPosY(100f, 1 * view.xWait).SetRelative().SetEase(Ease.OutCirc);
            if(!callback.IsNull()) FadePlate(0.00f, 0.5f, 1.5f, callback);
        }

        protected void MoveAttackPanelHide(Action callback)
        {
            GetComponent<RectTransform>().DOScale(new Vector3(2.5f, 0f, 1f), 0.25f * view.xWait).SetRelative().SetEase(Ease.OutCubic);
            FadePlate(0.00f, 0.5f, 0f, callback);
        }
        protected void MoveEnvironmentPanelView(float X)
        {
            // From with SetRelative starts the panel X away from its current anchor and slides it
            // back to where it was.
            GetComponent<RectTransform>().DOAnchorPosX(X, 0.5f * view.xWait).From().SetRelative().SetEase(Ease.OutCubic);
        }
        protected void MoveEnvironmentPanelHide(Action callback)
        {
            // The 0.5 s slide delay is not scaled by xWait, unlike the fade, which starts at once.
            GetComponent<RectTransform>().DOAnchorPosX(50f, 0.5f * view.xWait).SetDelay(0.5f).SetRelative().SetEase(Ease.OutCubic);
            FadePlate(0.00f, 0.5f, 0f, callback);
        }

        /// <summary>
        /// The callback is chained only to tweens on this object's own Image and TextMeshProUGUI.
        /// It runs once for each of these that is present, so twice if both exist and never if
        /// neither does. It is called without a null check, so callers with an optional callback
        /// test it first.
        /// </summary>
        protected void FadePlate(float fade, float time, float delay, Action callback)
        {
            if (GetComponent<Image>())
                GetComponent<Image>().DOFade(fade, time * view.xWait).SetDelay(delay * view.xWait).SetEase(Ease.Linear).OnComplete(() => { callback(); });
            if (transform.GetComponentInChildren<Image>())
                transform.GetComponentInChildren<Image>().DOFade(fade, time * view.xWait).SetDelay(delay * view.xWait).SetEase(Ease.Linear);
            if (GetComponent<TextMeshProUGUI>())
                GetComponent<TextMeshProUGUI>().DOFade(fade, time * view.xWait).SetDelay(delay * view.xWait).SetEase(Ease.Linear).OnComplete(() => { callback(); });
            if (transform.GetComponentInChildren<TextMeshProUGUI>())
                transform.GetComponentInChildren<TextMeshProUGUI>().DOFade(fade, time * view.xWait).SetDelay(delay * view.xWait).SetEase(Ease.Linear);
        }

        protected void OnView()
        {
            isShow = true;
        }

        protected void OnDelete(int count)
        {
        }

        /// <summary>
        /// The panel is not destroyed here; Update picks up the flag on the next frame.
        /// </summary>
        protected void OnClose()
        {
            isShow = false;
            isDestroy = true;
        }

        void IsDestroy()
        {
            if(isDestroy)
            {
                // The flag is cleared before Destroy so the call happens only once while Unity
                // finishes the removal at the end of the frame.
                isDestroy = false;
                Destroy(gameObject);
            }
        }

        void Update()
        {
            IsDestroy();
        }
    }
}
