using System.Data;

namespace QUARODEXPublic
{
    /// <summary>
    /// 断道绘制接口
    /// </summary>
    public interface IBreakDraw
    {
        bool LoadBreakData(DataTable breakData);
    }
}
