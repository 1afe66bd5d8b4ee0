namespace NTDijkstra
{
    /// <summary>
    /// ノードの属性
    /// </summary>
    public enum ENUM_NTNODE_ATTRIBUTE
    {
        /// <summary>
        /// ロック is -1 and 無し is 0, so an unset attribute reads as 無し.
        /// </summary>
        ロック = -1,
        無し = 0,
        スタート = 10000,
        ゴール = 20000
    }

    /// <summary>
    /// ノードの方向
    /// </summary>
    public enum ENUM_NTNODE_DIRECT
    {
        上, 右, 下, 左
    }
}
