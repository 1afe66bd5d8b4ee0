// Stand-in for DOTween's Sequence: tweens and callbacks placed on a timeline (Append, Join, Insert,
// Prepend, AppendInterval, AppendCallback). Each nested tween starts when the sequence reaches it, so it
// reads its start value then. The sequence's own ease maps its time; each of its loops restarts it
// (Yoyo and Incremental loops of a whole sequence play as Restart).
// Not DOTween's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		sealed class Item
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
			public bool fired;
		}

		readonly List<Item> items = new List<Item>();
		float lastAt;
		int currentLoop;

		internal Sequence() { ease = Ease.Linear; }

		internal void Add(float at, Tween t, TweenCallback callback)
		{
			if (t != null)
			{
				if (t.isSequenced || t.isKilled || t == this) return;
				TweenManager.Remove(t);
				t.isSequenced = true;
				if (t.loops < 0) t.loops = 1;
			}
			items.Add(new Item { at = at, tween = t, callback = callback });
			lastAt = at;
			duration = Math.Max(duration, at + (t == null ? 0f : t.FullDuration));
		}

		internal void AddFirst(Tween t)
		{
			float shift = t.FullDuration;
			foreach (Item i in items) i.at += shift;
			duration += shift;
			Add(0f, t, null);
			items.Insert(0, items[items.Count - 1]);
			items.RemoveAt(items.Count - 1);
		}

		internal float LastAt { get { return lastAt; } }
		internal IEnumerable<Tween> Nested { get { return items.Where(i => i.tween != null).Select(i => i.tween).ToList(); } }
		internal void AddInterval(float interval)
		{
			lastAt = duration;
			duration += interval;
		}

		internal override void Startup()
		{
			if (!isRelative) return;
			foreach (Item i in items) if (i.tween != null && !i.tween.isStarted) i.tween.isRelative = true;
		}

		internal override void ApplyAt(float p, bool withCallbacks)
		{
			int loop = duration <= 0f ? 0 : (int)(p / duration);
			float f = duration <= 0f ? 1f : (p - loop * duration) / duration;
			if (loop != currentLoop)
			{
				Render(duration, withCallbacks);
				foreach (Item i in items) { i.fired = false; if (i.tween != null) i.tween.isComplete = false; }
				currentLoop = loop;
			}
			Render(Math.Min(Math.Max(Easing.Evaluate(ease, f), 0f), 1f) * duration, withCallbacks);
		}

		internal override void ApplyEnd(bool withCallbacks) { Render(duration, withCallbacks); }

		void Render(float t, bool withCallbacks)
		{
			foreach (Item i in items.OrderBy(x => x.at).ToList())
			{
				if (isKilled) return;
				if (t < i.at) continue;
				if (i.tween != null) i.tween.Goto(t - i.at, withCallbacks);
				else if (!i.fired)
				{
					i.fired = true;
					if (withCallbacks) Call(i.callback);
				}
			}
		}
	}
}
