// Part of the stand-in for DOTween, the ease curves: the usual textbook formulas (sine, power,
// exponential, circular, back, bounce, elastic); Flash eases run linear. Not DOTween's code.
using System;

namespace DG.Tweening
{
	/// <summary>
	/// Turns a played fraction into an eased one. Evaluate pins any fraction outside 0 to 1 to the
	/// nearer end, and In picks the curve.
	/// </summary>
	internal static class Easing
	{
		/// <summary>
		/// The overshoot for back eases is fixed here, unlike DOTween, whose SetEase can take an
		/// overshoot value.
		/// </summary>
		const float Back = 1.70158f;

		internal static float Evaluate(Ease ease, float t)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			return In(ease, t);
		}

		static float In(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
				case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
				case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
				case Ease.InQuad: return PowIn(t, 2);
				case Ease.OutQuad: return PowOut(t, 2);
				case Ease.InOutQuad: return PowInOut(t, 2);
				case Ease.InCubic: return PowIn(t, 3);
				case Ease.OutCubic: return PowOut(t, 3);
				case Ease.InOutCubic: return PowInOut(t, 3);
				case Ease.InQuart: return PowIn(t, 4);
				case Ease.OutQuart: return PowOut(t, 4);
				case Ease.InOutQuart: return PowInOut(t, 4);
				case Ease.InQuint: return PowIn(t, 5);
				case Ease.OutQuint: return PowOut(t, 5);
				case Ease.InOutQuint: return PowInOut(t, 5);
				case Ease.InExpo: return (float)Math.Pow(2, 10 * t - 10);
				case Ease.OutExpo: return 1f - (float)Math.Pow(2, -10 * t);
				case Ease.InOutExpo: return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
				case Ease.InCirc: return 1f - (float)Math.Sqrt(1 - t * t);
				case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
				case Ease.InOutCirc:
					return t < 0.5f ? (1f - (float)Math.Sqrt(1 - 4 * t * t)) / 2f : ((float)Math.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t)) + 1f) / 2f;
				case Ease.InBack: return (Back + 1) * t * t * t - Back * t * t;
				case Ease.OutBack: return 1f - In(Ease.InBack, 1f - t);
				case Ease.InOutBack: return t < 0.5f ? In(Ease.InBack, 2 * t) / 2f : 1f - In(Ease.InBack, 2 - 2 * t) / 2f;
				case Ease.InBounce: return 1f - BounceOut(1f - t);
				case Ease.OutBounce: return BounceOut(t);
				case Ease.InOutBounce: return t < 0.5f ? (1f - BounceOut(1 - 2 * t)) / 2f : (1f + BounceOut(2 * t - 1)) / 2f;
				case Ease.InElastic: return -(float)(Math.Pow(2, 10 * t - 10) * Math.Sin((10 * t - 10.75) * 2 * Math.PI / 3));
				case Ease.OutElastic: return 1f - In(Ease.InElastic, 1f - t);
				case Ease.InOutElastic: return t < 0.5f ? In(Ease.InElastic, 2 * t) / 2f : 1f - In(Ease.InElastic, 2 - 2 * t) / 2f;
				default: return t;
			}
		}

		static float PowIn(float t, int n) { return (float)Math.Pow(t, n); }
		static float PowOut(float t, int n) { return 1f - (float)Math.Pow(1 - t, n); }
		static float PowInOut(float t, int n) { return t < 0.5f ? (float)Math.Pow(2, n - 1) * (float)Math.Pow(t, n) : 1f - (float)Math.Pow(2 - 2 * t, n) / 2f; }

		static float BounceOut(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1f / d) return n * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		}
	}
}
