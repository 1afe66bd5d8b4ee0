// Stand-in for DOTween's UI module (the game also calls it by name, DOTweenModuleUI.DOAnchorPosX(...)):
// anchored-position moves and shakes on RectTransform, fades and colours on Graphic (Image, Text, TMP
// text), fill on Image, fade on CanvasGroup. Not DOTween's code.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class DOTweenModuleUI
	{
		/// <summary>
		/// snapping is ignored in this stub, and the same holds for DOAnchorPosX and DOAnchorPosY;
		/// DOTween instead rounds the tweened values to whole numbers when it is true.
		/// </summary>
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return Anchor(target, endValue, duration, 0);
		}
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			return Anchor(target, new Vector2(endValue, 0f), duration, 1);
		}
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			return Anchor(target, new Vector2(0f, endValue), duration, 2);
		}

		public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, float strength = 100f, int vibrato = 10, float randomness = 90f,
			bool snapping = false, bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full)
		{
			return DOShakeAnchorPos(target, duration, new Vector2(strength, strength), vibrato, randomness, snapping, fadeOut, randomnessMode);
		}
		public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, Vector2 strength, int vibrato = 10, float randomness = 90f,
			bool snapping = false, bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full)
		{
			// randomness, snapping and randomnessMode are dropped here, unlike in DOTween, which
			// uses them to vary the shake; only strength, vibrato and fadeOut take effect.
			return Tweens.Shake2D(() => target.anchoredPosition, v => target.anchoredPosition = v, duration, strength, vibrato, fadeOut, target);
		}

		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
		{
			return Tweens.Alpha(() => target.color, c => target.color = c, endValue, duration, target);
		}
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration)
		{
			return DOTween.Make<Color, Color, ColorOptions>(() => target.color, c => target.color = c, endValue, duration, target);
		}
		public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
		{
			return DOTween.Make<float, float, FloatOptions>(() => target.fillAmount, v => target.fillAmount = v, Mathf.Clamp01(endValue), duration, target);
		}
		public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return DOTween.Make<float, float, FloatOptions>(() => target.alpha, v => target.alpha = v, endValue, duration, target);
		}

		static TweenerCore<Vector2, Vector2, VectorOptions> Anchor(RectTransform target, Vector2 endValue, float duration, int mask)
		{
			TweenerCore<Vector2, Vector2, VectorOptions> t = DOTween.Make<Vector2, Vector2, VectorOptions>(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, target);
			t.mask = mask;
			return t;
		}
	}

	public static class DOTweenModuleSprite
	{
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return Tweens.Alpha(() => target.color, c => target.color = c, endValue, duration, target);
		}
	}
}
