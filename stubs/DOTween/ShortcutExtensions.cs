// Stand-in for DOTween's shortcuts on Transform, Camera, Light, Material and Component (DOMove, DOScale,
// DORotate, DOShakePosition, DOJump, DOFieldOfView, DOIntensity, DOFloat, DOFade, DOKill, DOComplete,
// DOPause, DOPlay). The tween's target is the object it was called on. Not DOTween's code.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		// ---- Transform ----
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			// snapping is ignored here and in every other move overload, unlike in DOTween, which
			// rounds the tweened values to whole numbers when it is true.
			return Position(target, endValue, duration, 0);
		}
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Position(target, new Vector3(endValue, 0f, 0f), duration, 1);
		}
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Position(target, new Vector3(0f, endValue, 0f), duration, 2);
		}
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return LocalPosition(target, new Vector3(endValue, 0f, 0f), duration, 1);
		}
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return LocalPosition(target, new Vector3(0f, endValue, 0f), duration, 2);
		}
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return LocalPosition(target, new Vector3(0f, 0f, endValue), duration, 4);
		}
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Scale(target, endValue, duration, 0);
		}
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
		{
			return Scale(target, new Vector3(endValue, endValue, endValue), duration, 0);
		}
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
		{
			return Scale(target, new Vector3(endValue, 0f, 0f), duration, 1);
		}
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
		{
			return Scale(target, new Vector3(0f, endValue, 0f), duration, 2);
		}

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.rotation, q => target.rotation = q, endValue, duration, mode);
		}
		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => GetLocalRotation(target), q => SetLocalRotation(target, q), endValue, duration, mode);
		}
		public static TweenerCore<Quaternion, Quaternion, NoOptions> DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
		{
			return DOTween.Make<Quaternion, Quaternion, NoOptions>(() => GetLocalRotation(target), q => SetLocalRotation(target, q), endValue, duration, target);
		}

		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f,
			bool snapping = false, bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full)
		{
			return DOShakePosition(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut, randomnessMode);
		}
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f,
			bool snapping = false, bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full)
		{
			// randomness, snapping and randomnessMode are dropped here, unlike in DOTween, whose
			// shake uses them; only strength, vibrato and fadeOut reach the shaker.
			return Shake(target, () => target.localPosition, v => target.localPosition = v, duration, strength, vibrato, fadeOut);
		}

		public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			// snapping is ignored here, unlike in DOTween, which rounds the jump's positions when
			// it is set.
			Sequence s = DOTween.Sequence();
			s.target = target;
			s.Add(0f, new Jumper(target, endValue, jumpPower, numJumps, duration), null);
			return s;
		}

		// ---- Camera, Light, Material ----
		public static TweenerCore<float, float, FloatOptions> DOFieldOfView(this Camera target, float endValue, float duration)
		{
			return DOTween.Make<float, float, FloatOptions>(() => target.fieldOfView, v => target.fieldOfView = v, endValue, duration, target);
		}
		public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3f, int vibrato = 10, float randomness = 90f,
			bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full)
		{
			Transform t = target.transform;
			// randomness and randomnessMode are dropped here as well, whereas DOTween's camera
			// shake uses them.
			Tweener s = Shake(t, () => t.localPosition, v => t.localPosition = v, duration, new Vector3(strength, strength, 0f), vibrato, fadeOut);
			s.target = target;
			return s;
		}
		public static TweenerCore<float, float, FloatOptions> DOIntensity(this Light target, float endValue, float duration)
		{
			return DOTween.Make<float, float, FloatOptions>(() => target.intensity, v => target.intensity = v, endValue, duration, target);
		}
		public static TweenerCore<float, float, FloatOptions> DOFloat(this Material target, float endValue, string property, float duration)
		{
			return DOTween.Make<float, float, FloatOptions>(() => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration, target);
		}
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, float duration)
		{
			return Tweens.Alpha(() => target.color, c => target.color = c, endValue, duration, target);
		}
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, string property, float duration)
		{
			return Tweens.Alpha(() => target.GetColor(property), c => target.SetColor(property, c), endValue, duration, target);
		}

		// ---- control by target ----
		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
		public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.Complete(target, withCallbacks); }
		public static int DOPause(this Component target) { return Tweens.ForTarget(target, t => t.isPlaying = false); }
		public static int DOPlay(this Component target) { return Tweens.ForTarget(target, t => t.isPlaying = true); }

		// ---- helpers ----
		static TweenerCore<Vector3, Vector3, VectorOptions> Position(Transform target, Vector3 endValue, float duration, int mask)
		{
			TweenerCore<Vector3, Vector3, VectorOptions> t = DOTween.Make<Vector3, Vector3, VectorOptions>(() => target.position, v => target.position = v, endValue, duration, target);
			t.mask = mask;
			return t;
		}
		static TweenerCore<Vector3, Vector3, VectorOptions> LocalPosition(Transform target, Vector3 endValue, float duration, int mask)
		{
			TweenerCore<Vector3, Vector3, VectorOptions> t = DOTween.Make<Vector3, Vector3, VectorOptions>(() => target.localPosition, v => target.localPosition = v, endValue, duration, target);
			t.mask = mask;
			return t;
		}
		static TweenerCore<Vector3, Vector3, VectorOptions> Scale(Transform target, Vector3 endValue, float duration, int mask)
		{
			TweenerCore<Vector3, Vector3, VectorOptions> t = DOTween.Make<Vector3, Vector3, VectorOptions>(() => target.localScale, v => target.localScale = v, endValue, duration, target);
			t.mask = mask;
			return t;
		}

		// Euler angles are tweened. Fast takes the short way round each axis; FastBeyond360 goes to the angles
		// as given; the axis-add modes add them to the current ones.
		static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rotate(Transform target, DOGetter<Quaternion> get, DOSetter<Quaternion> set, Vector3 endValue, float duration, RotateMode mode)
		{
			TweenerCore<Quaternion, Vector3, QuaternionOptions> t = DOTween.Make<Quaternion, Vector3, QuaternionOptions>(get, set, endValue, duration, target,
				q => q.eulerAngles, e => Quaternion.Euler(e));
			// Both axis-add modes only add Euler angles to the current ones here, unlike in
			// DOTween, where WorldAxisAdd turns about world axes and LocalAxisAdd about local
			// ones.
			if (mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd) t.isRelative = true;
			else if (mode == RotateMode.Fast) t.adjustEnd = (s, e) => new Vector3(s.x + Short(e.x - s.x), s.y + Short(e.y - s.y), s.z + Short(e.z - s.z));
			return t;
		}
		static float Short(float d)
		{
			d = (float)Math.IEEERemainder(d, 360.0);
			return d <= -180f ? d + 360f : d;
		}

		static Quaternion GetLocalRotation(Transform t) { return t.parent == null ? t.rotation : Quaternion.Inverse(t.parent.rotation) * t.rotation; }
		static void SetLocalRotation(Transform t, Quaternion q) { t.rotation = t.parent == null ? q : t.parent.rotation * q; }

		static Tweener Shake(Transform target, DOGetter<Vector3> get, DOSetter<Vector3> set, float duration, Vector3 strength, int vibrato, bool fadeOut)
		{
			var s = new Shaker(get, set, duration, strength, vibrato, fadeOut) { target = target };
			TweenManager.Add(s);
			return s;
		}
	}
}
