//列挙
namespace CoreSystem
{
    /// <summary>
    /// 方向のタイプ ワールド系で使われがち。
    /// 左右側に設置するコンテナについて使われる事がある。
    /// </summary>
    public enum PositionSide { Up=0, Down, Left, Right }

    /// <summary>
    /// Easingタイプ
    /// </summary>
    public enum EasingType { Step, Linear, Sine, Quadratic, Cubic, Quartic, Quintic }

    /// <summary>
    /// Easing移動タイプ
    /// </summary>
    public enum EasingMoveType { EaseIn, EaseOut, EaseInOut }
}
