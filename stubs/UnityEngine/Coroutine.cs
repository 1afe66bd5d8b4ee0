// Stand-in for Unity's coroutines and yield instructions. A Coroutine runs its enumerator up to the
// first yield when started, then the stand-in's frame loop steps it: null waits a frame,
// WaitForSeconds(Realtime) waits simulated time, WaitForEndOfFrame resumes at the end of the frame,
// a nested IEnumerator or Coroutine is waited for, CustomYieldInstruction polls keepWaiting from the next frame.
// Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float until;
		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal Action onActivate;
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : (allowSceneActivation ? 0f : 0.9f); } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator root;
		internal readonly string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitFor;
		float waitUntilTime;
		internal bool endOfFrame;
		public bool done { get; private set; }

		internal Coroutine(MonoBehaviour owner, IEnumerator root, string methodName)
		{
			this.owner = owner;
			this.root = root;
			this.methodName = methodName;
			stack.Push(root);
		}

		internal void Stop()
		{
			done = true;
			stack.Clear();
			owner.coroutines.Remove(this);
		}

		bool Ready(bool atEndOfFrame)
		{
			if (endOfFrame) return atEndOfFrame;
			if (atEndOfFrame) return false;
			switch (waitFor)
			{
				case null: return true;
				case WaitForSeconds _: return Time.time >= waitUntilTime;
				case Coroutine c: return c.done;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		// Runs the coroutine until its next wait; returns false once it has ended.
		internal bool Step(bool atEndOfFrame)
		{
			if (done) return false;
			if (!Ready(atEndOfFrame)) return true;
			waitFor = null;
			endOfFrame = false;
			IEnumerator started = null;	// a nested one started in this step: if it ends at once, its caller goes on next frame, as Unity's
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Engine.Exceptions.Add(e);
					Debug.LogError(e);
					Stop();
					return false;
				}
				if (done) return false;
				if (!more)
				{
					stack.Pop();
					if (top == started) return true;
					continue;
				}
				object y = top.Current;
				if (top is CustomYieldInstruction) return true;
				switch (y)
				{
					case null: waitFor = null; return true;
					case WaitForSeconds w: waitFor = w; waitUntilTime = Time.time + w.seconds; return true;
					case WaitForEndOfFrame _: endOfFrame = true; return true;
					case Coroutine c: if (c.done) continue; waitFor = c; return true;
					case AsyncOperation op: if (op.isDone) continue; waitFor = op; return true;
					case CustomYieldInstruction cy: stack.Push(cy); return true;	// first asked the next frame, as Unity does
					case IEnumerator nested: stack.Push(nested); started = nested; continue;
					default: waitFor = null; return true;
				}
			}
			done = true;
			owner.coroutines.Remove(this);
			return false;
		}
	}
}
