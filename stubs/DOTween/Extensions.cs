// Stand-in for DOTween's setting and control extensions (SetEase, SetDelay, SetLoops, SetRelative, From,
// SetId, SetUpdate, OnStart, OnUpdate, OnComplete, Play, Pause, Kill, Complete, WaitForCompletion) and the
// Sequence builders (Append, Join, Insert, Prepend, AppendInterval, AppendCallback). Settings take effect
// before the tween starts, as the game sets them where it makes the tween. Not DOTween's code.
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// The setters skip a null tween, write into the tween's fields and return the same tween, so
	/// calls can be chained. The sequence builders place items by time: Append at the sequence's
	/// current duration, and Join at the start of the last item added. Kill and Complete go through
	/// TweenManager.
	/// </summary>
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && !t.isStarted) t.delay = delay; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null && !t.isStarted) t.loops = loops == 0 ? 1 : loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t == null || t.isStarted) return t;
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}
		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
		{
			if (t == null || (t.isStarted && !(t is Tweener tw && tw.isFrom))) return t;
			t.isRelative = isRelative;
			if (t is Tweener f && f.isFrom) f.ApplyFrom();
			return t;
		}
		public static T From<T>(this T t) where T : Tweener { if (t != null && !t.isStarted) t.ApplyFrom(); return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { if (t != null) t.id = id; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) t.independentUpdate = isIndependentUpdate; return t; }
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) { s.Add(s.duration, t, null); return s; }
		public static Sequence Join(this Sequence s, Tween t) { s.Add(s.LastAt, t, null); return s; }
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t, null); return s; }
		public static Sequence Prepend(this Sequence s, Tween t) { s.AddFirst(t); return s; }
		public static Sequence AppendInterval(this Sequence s, float interval) { s.AddInterval(interval); return s; }
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.Add(s.duration, null, callback); return s; }
	}

	public static class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween { if (t != null) t.isPlaying = true; return t; }
		public static T Pause<T>(this T t) where T : Tween { if (t != null) t.isPlaying = false; return t; }
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || t.isKilled) return;
			if (complete) TweenManager.Complete(t, true);
			TweenManager.Kill(t);
		}
		public static void Complete(this Tween t, bool withCallbacks = false) { if (t != null) TweenManager.Complete(t, withCallbacks); }

		/// A yield instruction that waits until the tween has completed or was killed.
		public static CustomYieldInstruction WaitForCompletion(this Tween t) { return new TweenWait(t); }

		sealed class TweenWait : CustomYieldInstruction
		{
			readonly Tween tween;
			public TweenWait(Tween tween) { this.tween = tween; }
			public override bool keepWaiting { get { return tween != null && !tween.isComplete && !tween.isKilled; } }
		}
	}
}
