// Stand-in for DOTween's enums, delegates and plug-in option types (DG.Tweening, DG.Tweening.Core,
// DG.Tweening.Plugins.Options). Ease keeps DOTween's numbering, since the game casts stored ints to it.
// Not DOTween's code.
namespace DG.Tweening
{
	public enum Ease
	{
		Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
		InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
		InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash
	}

	public enum LoopType { Restart, Yoyo, Incremental }

	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public enum ShakeRandomnessMode { Full, Harmonic }

	public delegate void TweenCallback();
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
	public struct NoOptions { }
	public struct FloatOptions { }
	public struct VectorOptions { }
	public struct ColorOptions { }
	public struct QuaternionOptions { }
}
