// Stand-in for DOTween's static DOTween class: DOTween.To for float, int and double, Sequence(), and
// completing or killing every tween, or those with an id or target. Not DOTween's code.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Make<float, float, FloatOptions>(getter, setter, endValue, duration, null);
		}
		public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return Make<int, int, NoOptions>(getter, setter, endValue, duration, null);
		}
		public static TweenerCore<double, double, NoOptions> To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
		{
			return Make<double, double, NoOptions>(getter, setter, endValue, duration, null);
		}

		public static Sequence Sequence()
		{
			var s = new Sequence();
			TweenManager.Add(s);
			return s;
		}

		public static int CompleteAll(bool withCallbacks = false)
		{
			int n = 0;
			foreach (Tween t in TweenManager.Live) if (TweenManager.Complete(t, withCallbacks)) n++;
			return n;
		}

		public static int KillAll(bool complete = false)
		{
			int n = 0;
			foreach (Tween t in TweenManager.Live)
			{
				if (complete) TweenManager.Complete(t, true);
				TweenManager.Kill(t);
				n++;
			}
			return n;
		}

		/// Completes the tweens whose id or target is targetOrId (or that are targetOrId).
		public static int Complete(object targetOrId, bool withCallbacks = false)
		{
			int n = 0;
			foreach (Tween t in TweenManager.Live) if (Matches(t, targetOrId) && TweenManager.Complete(t, withCallbacks)) n++;
			return n;
		}

		/// Kills the tweens whose id or target is targetOrId (or that are targetOrId).
		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in TweenManager.Live)
			{
				if (!Matches(t, targetOrId)) continue;
				if (complete) TweenManager.Complete(t, true);
				TweenManager.Kill(t);
				n++;
			}
			return n;
		}

		static bool Matches(Tween t, object targetOrId)
		{
			if (targetOrId == null) return false;
			return ReferenceEquals(t, targetOrId) || ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId);
		}

		internal static TweenerCore<T1, T2, TOptions> Make<T1, T2, TOptions>(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, object target,
			System.Func<T1, T2> toValue = null, System.Func<T2, T1> fromValue = null) where TOptions : struct
		{
			var t = new TweenerCore<T1, T2, TOptions>(getter, setter, endValue, duration,
				toValue ?? (v => (T2)(object)v), fromValue ?? (v => (T1)(object)v));
			t.target = target;
			TweenManager.Add(t);
			return t;
		}
	}
}
