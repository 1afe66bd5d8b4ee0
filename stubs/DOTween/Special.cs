// Part of the stand-in for DOTween, its shake and jump tweens. A shake moves its target around where it
// started, on a fixed pattern (no randomness, so runs repeat), fading out if asked, and ends exactly where
// it started. A jump moves its target to the end value along numJumps arcs of height jumpPower. Not
// DOTween's code.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	internal sealed class Shaker : Tweener
	{
		readonly DOGetter<Vector3> getter;
		readonly DOSetter<Vector3> setter;
		readonly Vector3 strength;
		readonly int vibrato;
		readonly bool fadeOut;
		Vector3 origin;

		internal Shaker(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, Vector3 strength, int vibrato, bool fadeOut)
		{
			this.getter = getter;
			this.setter = setter;
			this.duration = duration;
			this.strength = strength;
			this.vibrato = Math.Max(1, vibrato);
			this.fadeOut = fadeOut;
			ease = Ease.Linear;
		}

		void Write(Vector3 v) { if (!(target is UnityEngine.Object o && o == null)) setter(v); }

		internal override void Startup() { origin = getter(); }
		internal override void ApplyFrom() { }

		internal override void ApplyAt(float p, bool withCallbacks)
		{
			float f = Easing.Evaluate(ease, LoopFraction(p, out int loop));
			double a = 2 * Math.PI * vibrato * f;
			float k = fadeOut ? 1f - f : 1f;
			Write(origin + new Vector3(strength.x * (float)Math.Sin(a), strength.y * (float)Math.Sin(a * 1.3 + 1), strength.z * (float)Math.Sin(a * 0.7 + 2)) * k);
		}

		internal override void ApplyEnd(bool withCallbacks) { Write(origin); }
	}

	internal sealed class Jumper : Tweener
	{
		readonly Transform transform;
		readonly Vector3 given;
		readonly float power;
		readonly int jumps;
		Vector3 start, end;

		internal Jumper(Transform transform, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			this.transform = transform;
			target = transform;
			given = endValue;
			power = jumpPower;
			jumps = Math.Max(1, numJumps);
			this.duration = duration;
			ease = Ease.Linear;
		}

		void Write(Vector3 v) { if (transform != null) transform.position = v; }

		internal override void Startup()
		{
			start = transform.position;
			end = isRelative ? start + given : given;
		}
		internal override void ApplyFrom() { }

		internal override void ApplyAt(float p, bool withCallbacks)
		{
			float f = Easing.Evaluate(ease, LoopFraction(p, out int loop));
			float j = f * jumps;
			float h = j - (float)Math.Floor(j);
			Write(Vector3.Lerp(start, end, f) + Vector3.up * (power * 4f * h * (1f - h)));
		}

		internal override void ApplyEnd(bool withCallbacks) { Write(end); }
	}
}
