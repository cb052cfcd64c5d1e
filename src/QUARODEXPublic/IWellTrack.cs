using System.Drawing;

namespace QUARODEXPublic
{
    /// <summary>
    /// 测井道接口，宿主程序通过它调用道
    /// </summary>
    public interface IWellTrack
    {
        string Initialize(string Parameter);

        void Paint(double TopDepth, double BottomDepth, Graphics g, Rectangle PaintRect);

        string GetTipFromDepth(double Depth);

        string SetPropertyValue(string PropertyName, object PropertyValue);

        IWellTrack ReCreate(TrackClass ATrackClass);
    }
}
