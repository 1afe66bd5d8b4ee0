/*
 * Declares uTools tween enums: loop style, play direction with signed values, and the pointer
 * trigger kind.
 */
namespace uTools
{
    public enum LoopStyle
    {
        Once, Loop, PingPong
    }

    public enum PlayDirection
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1
    }

    public enum Trigger
    {
        OnPointerEnter, OnPointerDown, OnPointerClick, OnPointerUp, OnPointerExit
    }
}
