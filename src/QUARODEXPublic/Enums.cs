namespace QUARODEXPublic
{
    /// <summary>
    /// 道类型
    /// </summary>
    public enum TrackClass
    {
        TextTrackClass
    }

    /// <summary>
    /// 水平对齐方式
    /// </summary>
    public enum AlignMent
    {
        Left, Center, Right
    }

    /// <summary>
    /// 垂直对齐方式
    /// </summary>
    public enum VerticalAlignMent
    {
        Top, Center, Bottom
    }
}
