// Stand-in for DOTween's Tween, Tweener and TweenerCore. A tween is brought to a time (its delay included)
// by Goto: it starts (reads its start value, calls OnStart) once the delay is over, writes the eased
// value for each loop (Restart, Yoyo or Incremental), and at its end writes the exact end value and calls
// OnComplete. An exception in a callback is logged and the tween goes on. Not DOTween's code.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal object id;
		internal object target;
		internal float delay;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal Ease ease = Ease.OutQuad;
		internal bool isRelative;
		internal bool independentUpdate;
		internal TweenCallback onStart, onUpdate, onComplete;

		internal bool isPlaying = true;
		internal bool isStarted;
		internal bool isComplete;
		internal bool isKilled;
		internal bool isSequenced;
		internal float elapsed;

		/// Delay plus every loop; infinite for endless loops.
		internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; } }

		/// Brings the tween to time t, its delay included, calling its callbacks on the way.
		internal void Goto(float t, bool withCallbacks)
		{
			if (isComplete || isKilled || t < delay) return;
			if (!isStarted)
			{
				isStarted = true;
				Startup();
				Call(onStart);
				if (isKilled) return;
			}
			float p = t - delay;
			bool done = loops >= 0 && p >= duration * loops;
			if (done) ApplyEnd(withCallbacks);
			else ApplyAt(p, withCallbacks);
			Call(onUpdate);
			if (!done) return;
			isComplete = true;
			Call(onComplete);
		}

		/// Calls a callback; an exception in it is logged and the tween goes on, as DOTween's safe mode does.
		internal static void Call(TweenCallback callback)
		{
			if (callback == null) return;
			try { callback(); }
			catch (Exception e)
			{
				UnityEngine.StandIn.Engine.Exceptions.Add(e);
				UnityEngine.Debug.LogError(e);
			}
		}

		/// The loop that position p (after the delay) falls in, and the fraction of it played.
		internal float LoopFraction(float p, out int loop)
		{
			if (duration <= 0f) { loop = 0; return 1f; }
			loop = (int)(p / duration);
			float f = (p - loop * duration) / duration;
			if (loopType == LoopType.Yoyo && loop % 2 == 1) f = 1f - f;
			return f;
		}

		internal abstract void Startup();
		internal abstract void ApplyAt(float p, bool withCallbacks);
		internal abstract void ApplyEnd(bool withCallbacks);
	}

	public abstract class Tweener : Tween
	{
		internal bool isFrom;
		/// From(): the given value becomes the start, the current value the end; the target jumps there at once.
		internal abstract void ApplyFrom();
	}
}

namespace DG.Tweening.Core
{
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
	{
		readonly DOGetter<T1> getter;
		readonly DOSetter<T1> setter;
		readonly Func<T1, T2> toValue;
		readonly Func<T2, T1> fromValue;
		readonly T2 given;
		internal int mask;
		internal Func<T2, T2, T2> adjustEnd;
		T2 startValue, endValue;
		public TPlugOptions plugOptions;

		internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2> toValue, Func<T2, T1> fromValue)
		{
			this.getter = getter;
			this.setter = setter;
			given = endValue;
			this.duration = duration;
			this.toValue = toValue;
			this.fromValue = fromValue;
		}

		T2 Read() { return toValue(getter()); }
		void Write(T2 v)
		{
			if (target is UnityEngine.Object o && o == null) return;
			setter(fromValue(mask == 0 ? v : Values.Merge(Read(), v, mask)));
		}

		T2 Target(T2 from) { return isRelative ? Values.Add(from, given) : Values.Merge(from, given, mask); }

		internal override void Startup()
		{
			if (isFrom) return;
			startValue = Read();
			endValue = Target(startValue);
			if (adjustEnd != null && !isRelative) endValue = adjustEnd(startValue, endValue);
		}

		internal override void ApplyFrom()
		{
			T2 current = isFrom ? endValue : Read();
			isFrom = true;
			endValue = current;
			startValue = Target(current);
			Write(startValue);
		}

		internal override void ApplyAt(float p, bool withCallbacks)
		{
			float f = Easing.Evaluate(ease, LoopFraction(p, out int loop));
			if (loopType == LoopType.Incremental && loop > 0)
			{
				Write(Values.Lerp(Values.Extrapolate(startValue, endValue, loop), Values.Extrapolate(startValue, endValue, loop + 1), f));
			}
			else Write(Values.Lerp(startValue, endValue, f));
		}

		internal override void ApplyEnd(bool withCallbacks)
		{
			if (loopType == LoopType.Yoyo) Write(loops % 2 == 0 ? startValue : endValue);
			else if (loopType == LoopType.Incremental) Write(Values.Extrapolate(startValue, endValue, loops));
			else Write(endValue);
		}
	}
}
