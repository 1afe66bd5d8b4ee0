// Part of the stand-in for DOTween, its player: the live tweens, advanced once a frame by a hidden
// GameObject's MonoBehaviour (made on demand, made again if it was destroyed) by Time.deltaTime, or by
// unscaled time for SetUpdate(true). A finished tween is killed; a tween whose target object was destroyed
// is killed without completing. Not DOTween's code.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	internal static class TweenManager
	{
		internal sealed class Runner : MonoBehaviour
		{
			float lastRealtime = Time.realtimeSinceStartup;
			void Update()
			{
				float unscaled = Time.realtimeSinceStartup - lastRealtime;
				lastRealtime = Time.realtimeSinceStartup;
				Step(Time.deltaTime, unscaled);
			}
		}

		static readonly List<Tween> live = new List<Tween>();
		static Runner runner;

		internal static IEnumerable<Tween> Live { get { return live.ToArray(); } }

		internal static void Add(Tween t)
		{
			if (runner == null)
			{
				// A runner that was destroyed went with the player's objects: its tweens are gone too.
				if (!ReferenceEquals(runner, null)) live.Clear();
				var go = new GameObject("[DOTween]");
				go.hideFlags = HideFlags.HideAndDontSave;
				Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<Runner>();
			}
			live.Add(t);
		}

		internal static void Remove(Tween t) { live.Remove(t); }

		static void Step(float dt, float unscaled)
		{
			foreach (Tween t in live.ToArray())
			{
				if (t.isKilled) { live.Remove(t); continue; }
				if (t.target is Object o && o == null) { Kill(t); continue; }
				if (!t.isPlaying) continue;
				t.elapsed += t.independentUpdate ? unscaled : dt;
				t.Goto(t.elapsed, true);
				if (t.isComplete) Kill(t);
			}
		}

		internal static void Kill(Tween t)
		{
			t.isKilled = true;
			live.Remove(t);
			if (t is Sequence s) foreach (Tween n in s.Nested) if (!n.isKilled) Kill(n);
		}

		/// Sends a tween to its end (not one that loops forever), calling OnStart if it had not started and OnComplete.
		internal static bool Complete(Tween t, bool withCallbacks)
		{
			if (t.isKilled || t.isComplete || t.loops < 0) return false;
			t.elapsed = t.FullDuration;
			t.Goto(t.elapsed, withCallbacks);
			if (!t.isSequenced) Kill(t);
			return true;
		}
	}
}
