// Part of the stand-in for DOTween, helpers shared by its shortcuts: alpha-only colour fades, shakes of a
// 2D position, and acting on the live tweens of a target. Not DOTween's code.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	internal static class Tweens
	{
		internal static TweenerCore<Color, Color, ColorOptions> Alpha(DOGetter<Color> get, DOSetter<Color> set, float endValue, float duration, object target)
		{
			TweenerCore<Color, Color, ColorOptions> t = DOTween.Make<Color, Color, ColorOptions>(get, set, new Color(0f, 0f, 0f, endValue), duration, target);
			t.mask = 8;
			return t;
		}

		internal static Tweener Shake2D(DOGetter<Vector2> get, DOSetter<Vector2> set, float duration, Vector2 strength, int vibrato, bool fadeOut, object target)
		{
			var s = new Shaker(() => get(), v => set(v), duration, new Vector3(strength.x, strength.y, 0f), vibrato, fadeOut) { target = target };
			TweenManager.Add(s);
			return s;
		}

		internal static int ForTarget(object target, Action<Tween> action)
		{
			int n = 0;
			foreach (Tween t in TweenManager.Live)
			{
				if (!ReferenceEquals(t.target, target)) continue;
				action(t);
				n++;
			}
			return n;
		}
	}
}
