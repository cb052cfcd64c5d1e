namespace QUARODEXPublic
{
    /// <summary>
    /// 道上的错误信息事件
    /// </summary>
    public delegate void EventErrorHandle(string parErrorType, string parErrorDescription);

    /// <summary>
    /// 道的系统通知事件
    /// </summary>
    public delegate void EventSystemHandle(string ParName, string CallFunction);
}
